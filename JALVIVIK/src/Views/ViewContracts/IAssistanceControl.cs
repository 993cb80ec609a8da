/*
 * Internal contract, usable only inside this assembly, for a grid tied to one CursoMateria. The
 * presenter pushes a DataTable in through Data and reads the grid back through its columns, group
 * headers, rows and column selection. It calls into the view for sorting, undo/redo, button
 * refresh and message dialogs.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Packages.Unre;
using System;
using System.Data;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    interface IAssistanceControl
    {
        Models.DataModels.CursoMateria CursoMateria { get; set; }

        ActionManager Action { get; }
        
        /// <summary>
        /// Write-only, so the presenter cannot read the table back here; grid contents are reached
        /// through Rows and Columns.
        /// </summary>
        DataTable Data { set; }

        ColumnGroupHeaderCollection GroupHeaders { get; }

        GridColumnCollection Columns { get; }

        SelectedElementCollection SelectedColumns { get; }

        GridItemsCollection Rows { get; }

        int Periodo { get; set; }

        int SelectedColumnsCount { get; }

        string Relation { get; set; }

        ISubjectCommand SubjectCommand { get; set; }

        IEventAggregator EventAggregator { get; set; }
        
        IMessageService MessageService { get; set; }

        void CalculateRows2();

        void DataUpdate();

        void AddSort();

        void Undo();

        void Redo();

        void UpdateButtons();

        void SetController(Presenters.AssistancePresenter presenter);

        void MessageError(string message, string title);
        
        DialogResult MessageQuestion(string message, string title);
    }
}
