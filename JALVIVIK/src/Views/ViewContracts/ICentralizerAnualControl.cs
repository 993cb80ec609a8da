/*
 * Contract for a grid bound to a whole Curso. The presenter pushes a DataTable, then shapes the
 * grid through its column and group-header collections and asks the view to add sorting. Results
 * go out through error and OK dialogs.
 */
using JALVIVIK.Models.DataModels;
using DevComponents.DotNetBar.SuperGrid;
using System.Data;
using DevComponents.DotNetBar.SuperGrid.Style;
using JALVIVIK.Infrastructure;
using JALVIVIK.Presentation.Presenters;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICentralizerAnualControl
    {
        Curso Curso { get; set; }
        System.Data.DataTable Data { set; }
        ColumnGroupHeaderCollection GroupHeaders { get; }
        GridColumnCollection Columns { get; }
        JALVIVIK.Infrastructure.IMessageService MessageService { get; set;}

        void AddSort();
        void MessageError(string message, string title);
        void MessageOk(string message, string title);
        void SetController(CentralizerAnualPresenter presenter);
    }
}
