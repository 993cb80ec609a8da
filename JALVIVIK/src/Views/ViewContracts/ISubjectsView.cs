/*
 * Contract for assigning subjects to a course: the available Subjects and existing CursoMaterias
 * are written in, and the picks are read back from SubjectsAsign as ItemSubject entries.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.Presenters;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ISubjectsView : IBaseView
    {
        Curso Curso { get; set; }
        List<ItemSubject> SubjectsAsign { get; }
        IList<Subjects> Subjects { set; }
        IList<CursoMateria> CursoMaterias { set; }
        void SetController(SubjectsPresenter presenter);
        void MessageError(string message);
        void MessageOk(string message);
    }
}
