/*
 * Event-driven course form. The presenter fills Niveles and Cursos, reads IdNivel, Abreviatura,
 * Grado and Paralelo, and handles the add, edit, delete and level-change events the view raises.
 */
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Models.DataModels;
using System;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICourseView : IBaseView
    {
        IList<Levels> Niveles { set; }
        IList<Grades> Cursos { set; }
        int IdNivel { get; }
        string Nivel { get; set; }
        string Abreviatura { get; }
        string Grado { get; set; }
        string Paralelo { get; set; }
        DataFormEditMode EditMode { get; set; }

        event Action AddCurso;
        event Action EditCurso;
        event Action DeleteCurso;
        event Action NivelChanged;
        void MessageError(string message, string title);
    }
}
