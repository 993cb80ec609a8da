/*
 * Export form that takes CursoMateria entries and returns those selected. It raises AddFiles for a
 * subscriber, and Message and MessageError report results.
 */
using System;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;

    public interface IExportBoletinExcelView : IBaseView
    {
        IList<CursoMateria> CursoMaterias { set; }
        IList<CursoMateria> SelectedCursoMaterias { get; }

        event Action AddFiles;

        void MessageError(string message);

        void Message();
    }
}
