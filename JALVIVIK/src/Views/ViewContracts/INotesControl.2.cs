/*
 * Internal grid control for one CursoMateria and Periodo, bound to NotesPresenter. The presenter
 * pushes a write-only DataTable and works with the grid's columns, group headers, rows and column
 * selection. It calls DataUpdate and AddSort on the grid. An ActionManager sits behind Undo, Redo
 * and UpdateButtons.
 */
using System.Data;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using Infrastructure;
    using Infrastructure.EAggregator;
    using JALVIVIK.Models.DataModels;
    using Packages.Unre;
    using Presenters;

    internal interface INotesControl
    {
        #region Properties

        CursoMateria CursoMateria { get; set; }
        Periodo Periodo { get; set; }
        /// <summary>
        /// Holds the recorded actions that Undo and Redo walk back and forth through.
        /// </summary>
        ActionManager Action { get; }
        DataTable Data { set; }
        ColumnGroupHeaderCollection GroupHeaders { get; }
        GridColumnCollection Columns { get; }
        SelectedElementCollection SelectedColumns { get; }
        GridItemsCollection Rows { get; }
        ISubjectCommand SubjectCommand { get; set; }
        /// <summary>
        /// Settable collaborators injected from outside; MessageError and MessageQuestion sit
        /// beside them.
        /// </summary>
        IMessageService MessageService { get; set; }
        IEventAggregator EventAggregator { get; set; }
        #endregion Properties
        void MessageError(string message, string title);

        DialogResult MessageQuestion(string message, string title);

        void DataUpdate();

        void AddSort();

        void Undo();

        void Redo();

        void UpdateButtons();

        void SetController(NotesPresenter presenter);
    }
}
