/*
 * Fills the student transfer dialog with the grade book's courses, grouped by level, so the user
 * can pick where the selected students go.
 */
using JALVIVIK.Models;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    internal class StudentTransferPresenter
    {
        private readonly IStudentTransferView view;

        public StudentTransferPresenter(IStudentTransferView view)
        {
            this.view = view;
            this.view.Cursos = RepositoryFactory.GetCursoRepository().GetAll();
        }
    }
}
