/*
 * Form bound to CriterioInicialPresenter for a Curso. The presenter fills the write-only Materias
 * list, then reads or sets the chosen Materia, Descripcion and EditMode. Errors go through
 * MessageError.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using Infrastructure.Enums;
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface ICriterioInicialView : IBaseView
    {
        Curso Curso { get; set; }
        IList<Materia> Materias { set; }
        Materia Materia { get; set; }
        string Descripcion { get; set; }
        DataFormEditMode EditMode { get; set; }

        void MessageError(string message, string title);

        void SetController(CriterioInicialPresenter presenter);
    }
}
