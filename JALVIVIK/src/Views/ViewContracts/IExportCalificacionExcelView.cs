/*
 * Export form over CursoMateria items. The presenter fills the list and an int period, then reads
 * back the selection, the chosen Periodo object and the SingleFile flag.
 */
using JALVIVIK.Models.DataModels;
using DevComponents.DotNetBar.SuperGrid;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IExportCalificacionExcelView : IBaseView
    {
        IList<CursoMateria> CursoMaterias { set; }

        IList<CursoMateria> Selected { get; }

        Periodo SelectPeriodo { get; }

        bool SingleFile { get; set; }

        int Periodo { set; }

        void MessageError(string message);

        void Message();

        void SetController(Presenters.ExportCalificacionExcelPresenter presenter);
    }
}
