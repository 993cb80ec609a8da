/*
 * Holds three CursoParalelo lists, for Inicial, Primaria and Secundaria. It raises AddCursos for a
 * subscriber to handle. MessageError reports failures.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public interface ICoursesView : IBaseView
    {
        IList<CursoParalelo> CursosInicial { get; set; }
        IList<CursoParalelo> CursosPrimaria { get; set; }
        IList<CursoParalelo> CursosSecundaria { get; set; }
        event Action AddCursos;

        void MessageError(string message, string title);
    }
}
