/*
 * Grid control for one Curso, bound to CentralizerInicialAnualPresenter. It takes a write-only
 * DataTable and exposes its column and group-header collections. AddSort and the error and OK
 * messages complete it. Unlike the Anual contract, it carries no message service.
 */
using System.Data;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface ICentralizerInicialAnualControl
    {
        Curso Curso { get; set; }

        DataTable Data { set; }

        ColumnGroupHeaderCollection GroupHeaders { get; }

        GridColumnCollection Columns { get; }

        void AddSort();

        void MessageError(string message, string title);

        void MessageOk(string message, string title);

        void SetController(CentralizerInicialAnualPresenter presenter);
    }
}
