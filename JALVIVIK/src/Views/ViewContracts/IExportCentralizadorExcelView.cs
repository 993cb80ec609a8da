/*
 * Export form over Curso items with its own grid Rows. The presenter fills Cursos and an int
 * period, then reads back the selected courses, the chosen Periodo object and the SingleFile flag.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
using DevComponents.DotNetBar.SuperGrid;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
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

        void SetController(Presenters.ExportCentralizadorExcelPresenter presenter);
    }
}
