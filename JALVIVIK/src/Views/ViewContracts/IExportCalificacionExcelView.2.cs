/*
 * Export form bound to ExportCalificacionExcelPresenter. It takes CursoMaterias and an integer
 * Periodo, and returns the selection, the chosen Periodo and SingleFile. Message and MessageError
 * report the outcome.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface IExportCalificacionExcelView : IBaseView
    {
        IList<CursoMateria> CursoMaterias { set; }
        IList<CursoMateria> Selected { get; }
        Periodo SelectPeriodo { get; }
        bool SingleFile { get; set; }
        int Periodo { set; }

        void MessageError(string message);

        void Message();

        void SetController(ExportCalificacionExcelPresenter presenter);
    }
}
