/*
 * Form tied to a selected CursoMateria. A subscriber supplies the Dimension choices, reads or sets
 * Dimension, Descripcion and EditMode, and handles the SaveCriterio and DeleteCriterio events the
 * view raises. MessageError shows failures.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using Infrastructure.Enums;
    using JALVIVIK.Models.DataModels;
    using System;
    using System.Collections.Generic;

    public interface ICriterioView : IBaseView
    {
        IList<Dimension> Dimensiones { set; }
        Dimension Dimension { get; set; }
        string Descripcion { get; set; }
        CursoMateria SelectedCursoMateria { get; set; }
        DataFormEditMode EditMode { get; set; }

        event Action SaveCriterio;

        event Action DeleteCriterio;

        void MessageError(string message, string title);
    }
}
