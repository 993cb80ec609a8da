/*
 * Internal contract, usable only inside this assembly, for a grid bound to one CursoMateria. The
 * presenter pushes a DataTable in and works through the columns, group headers, rows and selected
 * columns. It drives undo/redo through the ActionManager and the view's buttons.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JALVIVIK.Packages.Unre;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    interface IListaUtilesControl
    {
        ActionManager Action { get; }
        CursoMateria CursoMateria { get; set; }
        DataTable Data { set; }
        ColumnGroupHeaderCollection GroupHeaders { get; }
        GridColumnCollection Columns { get; }
        SelectedElementCollection SelectedColumns { get; }
        int SelectedColumnsCount { get; }
        GridItemsCollection Rows { get; }
        /// <summary>
        /// Read-only images the presenter can take from the view.
        /// </summary>
        Image Check { get; }
        Image Uncheck { get; }
        ISubjectCommand SubjectCommand { get; set; }
        IEventAggregator EventAggregator { get; set; }
        IMessageService MessageService { get; set; }

        void MessageError(string message, string title);
        DialogResult MessageQuestion(string message, string title);
        void DataUpdate();
        void SetController(Presenters.ListaUtilesPresenter presenter);
        void Undo();
        void Redo();
        void UpdateButtons();
    }
}
