/*
 * Fills a course page of the criteria wizard by giving the view every course–subject record
 * returned by the course–subject repository, loaded once at construction.
 */
using JALVIVIK.Models;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioWizardPanelCoursePresenter
    {
        #region Fields and Properties

        private readonly ICriterioWizardPanelCourse _view;

        private readonly ICursoMateriaRepository _cursoRepository;

        #endregion

        public CriterioWizardPanelCoursePresenter(ICriterioWizardPanelCourse view)
        {
            _view = view;
            _cursoRepository = RepositoryFactory.GetCursoMateriaRepository();
            _view.CursoMaterias = _cursoRepository.GetAll();
        }
    }
}
