/*
 * Form holding three read-write CursoParalelo lists that the presenter sets and reads back. It
 * raises AddCursos for a subscriber to handle.
 */
using JALVIVIK.Models.DataModels;
using System;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICoursesView : IBaseView
    {
        IList<CursoParalelo> CursosInicial { get; set; }
        IList<CursoParalelo> CursosPrimaria { get; set; }
        IList<CursoParalelo> CursosSecundaria { get; set; }

        event Action AddCursos;
        void MessageError(string message, string title);
    }
}
