/*
 * Export form bound to ExportCentralizadorExcelPresenter. It takes a Curso list and an integer
 * Periodo, and returns the selected Cursos, the chosen Periodo, SingleFile and the grid's Rows.
 * Message and MessageError report results.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface IExportCentralizadorExcelView : IBaseView
    {
        IList<Curso> Cursos { set; }

        IList<Curso> SelectedCursos { get; }

        GridItemsCollection Rows { get; }

        int Periodo { set; }

        Periodo SelectPeriodo { get; }

        bool SingleFile { get; set; }

        void MessageError(string message);

        void Message();

        void SetController(ExportCentralizadorExcelPresenter presenter);
    }
}
