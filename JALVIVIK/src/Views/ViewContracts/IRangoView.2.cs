/*
 * Form bound to RangoPresenter. It takes a write-only Title and holds read-write Rango entries for
 * a given Curso and Periodo.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface IRangoView : IBaseView
    {
        /// <summary>
        /// Setter only, so the view cannot report its title back.
        /// </summary>
        string Title
        {
            set;
        }

        IList<Rango> Rangos
        {
            get;
            set;
        }

        Curso Curso
        {
            get;
            set;
        }

        Periodo Periodo
        {
            get;
            set;
        }

        void SetController(RangoPresenter presenter);
    }
}
