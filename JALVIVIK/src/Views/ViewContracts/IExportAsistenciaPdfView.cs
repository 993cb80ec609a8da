/*
 * Export form over CursoMateria items with its own grid Rows. It has no SetController and is wired
 * through the AddFiles event instead. The presenter reads back the selection, the Periodo and
 * SingleFile.
 */
using System;
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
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
