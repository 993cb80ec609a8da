/*
 * Grid control bound to CentralizerAnualPresenter for one Curso. The presenter pushes a write-only
 * DataTable and can reach the grid's column and group-header collections. It can call AddSort and
 * show error or OK messages through the control.
 */
using System.Data;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using Infrastructure;
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface ICentralizerAnualControl
    {
        Curso Curso { get; set; }

        DataTable Data { set; }

        ColumnGroupHeaderCollection GroupHeaders { get; }

        GridColumnCollection Columns { get; }

        IMessageService MessageService { get; set; }

        void AddSort();

        void MessageError(string message, string title);

        void MessageOk(string message, string title);

        void SetController(CentralizerAnualPresenter presenter);
    }
}
