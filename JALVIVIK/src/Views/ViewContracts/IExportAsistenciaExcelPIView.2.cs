/*
 * Export form bound to ExportAsistenciaExcelPIPresenter. The presenter fills Cursos, then reads
 * the selected Cursos, the chosen Mes and the SingleFile flag. MessageError and Message report the
 * outcome.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface IExportAsistenciaExcelPIView : IBaseView
    {
        IList<Curso> Cursos { set; }
        IList<Curso> Selected { get; }
        
        Mes SelectMes { get; }
       
        bool SingleFile { get; set; }
        /// <summary>
        /// This integer setter and the Mes-typed SelectMes getter are separate members despite the
        /// shared name.
        /// </summary>
        int Mes { set; }

        void MessageError(string message);

        void Message();

        void SetController(ExportAsistenciaExcelPIPresenter presenter);
    }
}
