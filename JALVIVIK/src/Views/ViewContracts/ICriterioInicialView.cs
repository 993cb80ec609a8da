/*
 * Form that edits one Materia and Descripcion for a Curso.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Infrastructure.Enums;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioInicialView : IBaseView
    {
        Curso Curso { get; set; }
        IList<Materia> Materias { set; }
        Materia Materia { get; set; }
        string Descripcion { get; set; }
        /// <summary>
        /// Read-write, so the presenter can switch the form's DataFormEditMode and read the current
        /// one back.
        /// </summary>
        DataFormEditMode EditMode { get; set; }

        void MessageError(string message, string title);

        void SetController(Presenters.CriterioInicialPresenter presenter);
    }
}
