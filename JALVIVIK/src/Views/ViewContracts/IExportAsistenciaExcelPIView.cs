/*
 * Export form over Curso items. The presenter fills Cursos and an int Mes, then reads back the
 * selected courses, the chosen Mes object and the SingleFile flag.
 */
using JALVIVIK.Models.DataModels;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IExportAsistenciaExcelPIView : IBaseView
    {
        IList<Curso> Cursos { set; }

        IList<Curso> Selected { get; }

        Mes SelectMes { get; }

        bool SingleFile { get; set; }

        int Mes { set; }

        void MessageError(string message);

        void Message();

        void SetController(Presenters.ExportAsistenciaExcelPIPresenter presenter);
    }
}
