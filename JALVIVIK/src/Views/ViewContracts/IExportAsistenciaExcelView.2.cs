/*
 * Export form bound to ExportAsistenciaExcelPresenter. The presenter fills CursoMaterias, then
 * reads the selected entries, the chosen Periodo and SingleFile. Message and MessageError report
 * the outcome.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface IExportAsistenciaExcelView : IBaseView
    {
        IList<CursoMateria> CursoMaterias { set; }
        IList<CursoMateria> Selected { get; }
        Periodo SelectPeriodo { get; }
        bool SingleFile { get; set; }
        /// <summary>
        /// Integer setter, distinct from the Periodo object returned by SelectPeriodo.
        /// </summary>
        int Periodo { set; }

        void MessageError(string message);

        void Message();

        void SetController(ExportAsistenciaExcelPresenter presenter);
    }
}
