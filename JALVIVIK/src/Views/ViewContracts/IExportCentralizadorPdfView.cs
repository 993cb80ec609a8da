/*
 * Export form over Curso items with its own grid Rows. The presenter fills Cursos and an int
 * period, then reads back the selected courses, the chosen Periodo object and whether to produce a
 * single file.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IExportCentralizadorPdfView : IBaseView
    {
        IList<Curso> Cursos { set; }

        IList<Curso> SelectedCursos { get; }

        Periodo SelectPeriodo { get; }

        GridItemsCollection Rows { get; }

        int Periodo { set; }

        bool SingleFile { get; set; }

        void MessageError(string message);

        void Message();

        void SetController(Presenters.ExportCentralizadorPdfPresenter presenter);
    }
}
