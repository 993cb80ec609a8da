/*
 * Export form over CursoMateria items with its own grid Rows. The presenter fills the list and an
 * int period, then reads back the selected items, the chosen Periodo and whether output goes to
 * one file.
 */
using JALVIVIK.Models.DataModels;
using DevComponents.DotNetBar.SuperGrid;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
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

        void SetController(Presenters.ExportCalificacionPdfPresenter presenter);
    }
}
