/*
 * Export form over CursoMateria items wired through AddFiles, not SetController. It returns the
 * selection, the chosen Periodo and the ExportWithAverage flag.
 */
using JALVIVIK.Models.DataModels;
using System;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IExportBoletinExcelView : IBaseView
    {
        IList<CursoMateria> CursoMaterias { set; }
        IList<CursoMateria> SelectedCursoMaterias { get; }
        Periodo SelectPeriodo { get; }
        int Periodo { set; }
        bool ExportWithAverage { get; }

        event Action AddFiles;

        void MessageError(string message);
    }
}
