/*
 * Contract for the student grid control. A presenter pushes a DataTable through the write-only
 * Data setter, then works on the SuperGrid's exposed columns, group headers, rows and selected
 * rows. Undo, Redo and UpdateButtons sit beside the ActionManager exposed as Action, and
 * SetController attaches the StudentPresenter.
 */
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Presentation.Presenters;
using System.Data;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    interface IStudentControl
    {
        Curso Curso { get; set; }
        DataTable Data { set; }
        ActionManager Action { get; }
        ColumnGroupHeaderCollection GroupHeaders { get; }
        SelectedElementCollection SelectedRows { get; }
        GridColumnCollection Columns { get; }
        GridItemsCollection Rows { get; }
        ISubjectCommand Command { get; set; }
        IMessageService MessageService { get; set; }
        IEventAggregator Aggregator { get; set; }

        void MessageError(string message);
        void MessageOk(string message);
        void DataUpdate();
        void RemoveSort();
        void AddSort();
        void Undo();
        void Redo();
        void UpdateButtons();
        void CellChangeValue();
        void SetController(StudentPresenter presenter);
        void EndEdit();
        void DeleteStudentTransfer();
    }
}
