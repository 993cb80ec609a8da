/*
 * Export form bound to ExportCalificacionPdfPresenter. It takes CursoMaterias and an integer
 * Periodo, and returns the selected entries, the chosen Periodo, SingleFile and the grid's Rows.
 * Message and MessageError report results.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface IExportCalificacionPdfView : IBaseView
    {
        IList<CursoMateria> CursoMaterias { set; }
        IList<CursoMateria> SelectedCursoMaterias { get; }
        Periodo SelectPeriodo { get; }
        GridItemsCollection Rows { get; }
        int Periodo { set; }
        bool SingleFile { get; set; }

        void MessageError(string message);

        void Message();

        void SetController(ExportCalificacionPdfPresenter presenter);
    }
}
