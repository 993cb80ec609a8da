/*
 * Contract for a grid of one Curso and Periodo filled from a write-only DataTable. It exposes its
 * rows and offers row calculation, note setting, undo/redo and dialogs.
 */
using JALVIVIK.Models.DataModels;
using System.Data;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Models;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICentralizerControl
    {
        Curso Curso { get; set; }
        Periodo Periodo { get; set; }
        /// <summary>
        /// No getter; values are read back through Rows.
        /// </summary>
        DataTable Data { set; }
        GridItemsCollection Rows { get; }
        JALVIVIK.Infrastructure.IMessageService MessageService { get; set;}

        void CalculateRows();
        void SetNote(string nombre, string abrev, string note);
        void MessageError(string message, string title);
        void MessageOk(string message, string title);

        void Undo();
        void Redo();
        void UpdateButtons();
        void SetController(CentralizerPresenter presenter);
        
    }
}
