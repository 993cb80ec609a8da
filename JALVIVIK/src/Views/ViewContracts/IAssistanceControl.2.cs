/*
 * Declares what a grid control offers AssistancePresenter once SetController links them. The
 * presenter pushes a DataTable through Data and reads the grid's columns, group headers, rows and
 * column selection. Undo, Redo and UpdateButtons sit beside an ActionManager. MessageQuestion
 * returns the DialogResult the user chose.
 */
using System;
using System.Data;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using Infrastructure.EAggregator;
    using JALVIVIK.Models.DataModels;
    using Packages.Unre;
    using Presenters;
    using System.Windows.Forms;
    using Infrastructure;

    internal interface IAssistanceControl
    {
        ActionManager Action { get; }
        /// <summary>
        /// Write-only, so callers cannot read the bound table back through this interface.
        /// </summary>
        DataTable Data { set; }
        ColumnGroupHeaderCollection GroupHeaders { get; }
        GridColumnCollection Columns { get; }
        SelectedElementCollection SelectedColumns { get; }
        GridItemsCollection Rows { get; }
        int SelectedColumnsCount { get; }
        CursoMateria CursoMateria { get; set; }
        int Periodo { get; set; }
        string Relation { get; set; }
        ISubjectCommand SubjectCommand { get; set; }
        IEventAggregator EventAggregator { get; set; }
        IMessageService MessageService { get; set; }
        void CalculateRows2();
        void MessageError(string message, string title);
        DialogResult MessageQuestion(string message, string title);
        void DataUpdate();
        void SetController(AssistancePresenter presenter);
        void AddSort();
        void Undo();
        void Redo();
        void UpdateButtons();
    }
}
