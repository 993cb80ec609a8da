/*
 * Internal grid control bound to ListaUtilesPresenter for one CursoMateria. The presenter pushes a
 * write-only DataTable and works through the grid's columns, group headers, rows and column
 * selection. An ActionManager sits behind Undo, Redo and UpdateButtons.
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
    using System.Drawing;

    internal interface IListaUtilesControl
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
        /// Check and Uncheck are images the control exposes so callers can read them back, for
        /// example to set or compare a cell image.
        /// </summary>
        Image Check { get; }
        Image Uncheck { get; }
        ISubjectCommand SubjectCommand { get; set; }
        IEventAggregator EventAggregator { get; set; }
        /// <summary>
        /// Settable collaborators; the control holds these references rather than creating them.
        /// </summary>
        IMessageService MessageService { get; set; }
        void MessageError(string message, string title);

        DialogResult MessageQuestion(string message, string title);

        void DataUpdate();

        void SetController(ListaUtilesPresenter presenter);

        void Undo();

        void Redo();

        void UpdateButtons();
    }
}
