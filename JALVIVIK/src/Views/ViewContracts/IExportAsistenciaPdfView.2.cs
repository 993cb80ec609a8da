/*
 * Export form that takes CursoMaterias and an integer Periodo, and returns the selected entries,
 * the chosen Periodo, SingleFile and the grid's Rows. It raises AddFiles for a subscriber rather
 * than exposing SetController.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using JALVIVIK.Models.DataModels;
    using Presenters;
    using System;

    public interface IExportAsistenciaPdfView : IBaseView
    {
        IList<CursoMateria> CursoMaterias { set; }
        IList<CursoMateria> SelectedCursoMaterias { get; }
        GridItemsCollection Rows { get; }
        Periodo SelectPeriodo { get; }
        bool SingleFile { get; set; }
        int Periodo { set; }

        event Action AddFiles;

        void MessageError(string message);

        void Message();
    }
}
