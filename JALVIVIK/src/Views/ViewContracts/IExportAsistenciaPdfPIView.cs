/*
 * Export form over Curso items with its own grid Rows. The presenter fills Cursos and an int Mes,
 * then reads back the selected courses, the chosen Mes object and whether to write a single file.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IExportAsistenciaPdfPIView : IBaseView
    {
        IList<Curso> Cursos { set; }

        IList<Curso> SelectedCursos { get; }

        GridItemsCollection Rows { get; }

        Mes SelectedMes { get; }

        bool SingleFile { get; set; }

        int Mes { set; }

        void MessageError(string message);

        void Message();

        void SetController(Presenters.ExportAsistenciaPdfPIPresenter presenter);
    }
}
