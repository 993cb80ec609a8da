/*
 * Form holding a read-write Rango list for a given Curso and Periodo, with a write-only Title,
 * linked to its presenter.
 */
using JALVIVIK.Models.DataModels;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IRangoView : IBaseView
    {
        string Title { set; }
        List<Rango> Rangos { get; set; }
        Curso Curso { get; set; }
        Periodo Periodo { get; set; }

        void SetController(Presenters.RangoPresenter presenter);
    }
}
