/*
 * Fills the course page of the initial-criteria wizard: at construction it reads all courses from
 * the course repository and gives them to the view as a list.
 */
using System.Linq;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioInicialWizardPanelCoursePresenter
    {
        #region Fields and Properties

        private readonly ICriterioInicialWizardPanelCourse _view;

        private readonly ICursoRepository _cursoRepository;

        #endregion

        public CriterioInicialWizardPanelCoursePresenter(ICriterioInicialWizardPanelCourse view)
        {
            _view = view;
            _cursoRepository = RepositoryFactory.GetCursoRepository();
            // Every course of the grade book is offered (a course holds no absence flag).
            _view.Cursos = _cursoRepository.GetAll().ToList();
        }
    }
}
