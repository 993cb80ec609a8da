/*
 * Grid control for one Curso and Periodo, bound to CentralizerInicialPresenter. It takes a
 * write-only DataTable and exposes Rows, with Undo, Redo and UpdateButtons for edit history. It
 * also holds settable event aggregator, message service and subject command references. It has no
 * CalculateRows or SetNote.
 */
using System.Data;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using Infrastructure;
    using Infrastructure.EAggregator;
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface ICentralizerInicialControl
    {
        Curso Curso { get; set; }
        Periodo Periodo { get; set; }
        DataTable Data { set; }
        GridItemsCollection Rows { get; }
        IEventAggregator EventAggregator { get; set; }
        IMessageService MessageService { get; set; }
        ISubjectCommand SubjectCommand { get; set; }
        void MessageError(string message, string title);
        void MessageOk(string message, string title);
        void Undo();
        void Redo();
        void UpdateButtons();
        void SetController(CentralizerInicialPresenter presenter);
    }
}
