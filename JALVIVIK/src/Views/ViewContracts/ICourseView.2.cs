/*
 * Form that takes write-only Levels and Grades lists and exposes IdNivel, Abreviatura, Grado and
 * Paralelo, with EditMode holding its edit state. It raises AddCurso, EditCurso, DeleteCurso and
 * NivelChanged for a subscriber to handle. MessageError reports failures.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using Infrastructure.Enums;
    using JALVIVIK.Models.DataModels;
    using System;
    using System.Collections.Generic;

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
