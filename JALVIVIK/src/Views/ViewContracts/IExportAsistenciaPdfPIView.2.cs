/*
 * Export form bound to ExportAsistenciaPdfPIPresenter. It takes a write-only Curso list and an
 * integer Mes, and returns the selected Cursos, the chosen Mes object, the SingleFile flag and the
 * grid's Rows. Message and MessageError report results.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using JALVIVIK.Models.DataModels;
    using Presenters;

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

        void SetController(ExportAsistenciaPdfPIPresenter presenter);
    }
}
