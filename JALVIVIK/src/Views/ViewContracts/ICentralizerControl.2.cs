/*
 * Grid control for one Curso and Periodo, bound to CentralizerPresenter. The presenter pushes a
 * write-only DataTable, reads Rows and asks the control to recompute them with CalculateRows.
 * SetNote writes a note value keyed by a nombre and an abrev string. Undo, Redo and UpdateButtons
 * drive edit history.
 */
using System.Data;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using Infrastructure;
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface ICentralizerControl
    {
        Curso Curso { get; set; }

        Periodo Periodo { get; set; }
        DataTable Data { set; }
        GridItemsCollection Rows { get; }
        void CalculateRows();
        void SetNote(string nombre, string abrev, string note);
        void MessageError(string message, string title);
        void MessageOk(string message, string title);
        void Undo();
        void Redo();
        void UpdateButtons();
        void SetController(CentralizerPresenter presenter);
        IMessageService MessageService { get; set; }
    }
}
