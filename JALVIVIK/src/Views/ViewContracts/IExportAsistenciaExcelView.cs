/*
 * Export form over CursoMateria items. The presenter fills the list and a period number, then
 * reads back the selection, the chosen Periodo and the SingleFile flag.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Models;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IExportAsistenciaExcelView : IBaseView
    {
        IList<CursoMateria> CursoMaterias { set; }

        IList<CursoMateria> Selected { get; }

        Periodo SelectPeriodo { get; }

        bool SingleFile { get; set; }

        /// <summary>
        /// The period goes in as an int but comes back as a Periodo object through SelectPeriodo.
        /// </summary>
        int Periodo { set; }

        void MessageError(string message);

        void Message();

        void SetController(Presenters.ExportAsistenciaExcelPresenter presenter);
    }
}
