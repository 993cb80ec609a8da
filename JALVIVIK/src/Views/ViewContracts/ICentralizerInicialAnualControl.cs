using JALVIVIK.Models.DataModels;
using DevComponents.DotNetBar.SuperGrid;
using System.Data;
using DevComponents.DotNetBar.SuperGrid.Style;
using JALVIVIK.Infrastructure;
using JALVIVIK.Presentation.Presenters;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    /// <summary>
    /// Same members as ICentralizerAnualControl: a Curso, a write-only DataTable, and column and
    /// group-header collections for the presenter to shape. The only difference is the presenter
    /// type SetController accepts.
    /// </summary>
    public interface ICentralizerInicialAnualControl
    {
        Curso Curso { get; set; }
        System.Data.DataTable Data { set; }
        ColumnGroupHeaderCollection GroupHeaders { get; }
        GridColumnCollection Columns { get; }
        JALVIVIK.Infrastructure.IMessageService MessageService { get; set;}

        void AddSort();
        void MessageError(string message, string title);
        void MessageOk(string message, string title);
        void SetController(CentralizerInicialAnualPresenter presenter);
    }
}
