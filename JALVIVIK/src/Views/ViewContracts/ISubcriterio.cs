/*
 * Contract for the sub-criteria grid of one course subject and period. CursoMateria, Periodo,
 * Dimension and Criterio identify what is graded, and a DataTable arrives through the write-only
 * Data setter. The grid's columns, headers, rows and selected columns are exposed for direct work.
 * MessageQuestion returns a DialogResult that the caller can act on.
 */
using System.Data;
using System.Windows.Forms;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.Unre;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Presentation.Presenters;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    interface ISubcriterio
    {
        CursoMateria CursoMateria { get; set; }
        Periodo Periodo { get; set; }
        string Dimension { get; set; }
        string Criterio { get; set; }
        ActionManager Action { get; }
        DataTable Data { set; }
        ColumnGroupHeaderCollection GroupHeaders { get; }
        GridColumnCollection Columns { get; }
        SelectedElementCollection SelectedColumns { get; }
        GridItemsCollection Rows { get; }
        ISubjectCommand SubjectCommand { get; set; }
        IMessageService MessageService { get; set; }
        IEventAggregator EventAggregator { get; set; }

        void MessageError(string message, string title);
        DialogResult MessageQuestion(string message, string title);
        void DataUpdate();
        void AddSort();
        void Undo();
        void Redo();
        void UpdateButtons();
        void SetController(SubcriterioPresenter presenter);
    }
}
