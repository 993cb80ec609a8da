/*
 * Contract of the workshop-assignment dialog: the presenter reads the course, writes the grid of
 * students against the course's workshop subjects, and links itself to the view.
 */
using System.Data;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IAssignStudents : IBaseView
    {
        Curso Curso { get; set; }
        DataTable Data { set; }

        void SetController(Presenters.AssignStudentsPresenter controller);
    }
}
