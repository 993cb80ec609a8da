/*
 * Internal contract, usable only inside this assembly, for a grid of one CursoMateria and Periodo.
 * The presenter pushes a DataTable, then works through the columns, group headers, rows and
 * selected columns. It drives undo/redo through the ActionManager, with sorting, button refresh
 * and dialogs offered by the view.
 */
using System;
using JALVIVIK.Models.DataModels;
using System.Data;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Models;
using System.Windows.Forms;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Packages.Unre;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    interface INotesControl
    {
        CursoMateria CursoMateria { get; set; }
        Periodo Periodo { get; set; }
        ActionManager Action { get; }
        /// <summary>
        /// Write-only, so values are read back through Rows.
        /// </summary>
        DataTable Data { set; }
        ColumnGroupHeaderCollection GroupHeaders { get; }
        GridColumnCollection Columns { get; }
        SelectedElementCollection SelectedColumns { get; }
        GridItemsCollection Rows { get; }
        ISubjectCommand SubjectCommand { get; set; }
        IMessageService MessageService { get; set; }
        IEventAggregator EventAggregator { get; set; }

        void MessageError(string message, string title);
        /// <summary>
        /// A plain notice alongside the error dialog and the yes/no question.
        /// </summary>
        void Message(string message, string title);
        DialogResult MessageQuestion(string message, string title);
        void DataUpdate();
        void AddSort();
        void Undo();
        void Redo();
        void UpdateButtons();
        void SetController(Presenters.NotesPresenter presenter);
    }
}
