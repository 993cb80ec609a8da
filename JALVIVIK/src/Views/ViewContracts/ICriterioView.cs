/*
 * Form that edits a Descripcion under a chosen Dimension for the selected CursoMateria. It raises
 * save and delete events for a subscriber.
 */
using JALVIVIK.Models.DataModels;
using System;
using System.Collections.Generic;
using JALVIVIK.Infrastructure.Enums;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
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

        /// <summary>
        /// Write-only switch for whether the Dimension combo box can be changed.
        /// </summary>
        bool EnableComboboxDimensiones { set; }
    }
}
