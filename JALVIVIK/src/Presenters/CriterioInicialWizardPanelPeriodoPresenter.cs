/*
 * Fills the period page of the initial-criteria wizard by giving the view every period returned by
 * the period repository when the presenter is constructed.
 */
using JALVIVIK.Models;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioInicialWizardPanelPeriodoPresenter
    {
        #region Fields and Properties

        private readonly ICriterioInicialWizardPanelPeriodo _view;
        private readonly IPeriodoRepository _periodoRepository;
        #endregion

        public CriterioInicialWizardPanelPeriodoPresenter(ICriterioInicialWizardPanelPeriodo view)
        {
            _view = view;
            _periodoRepository = RepositoryFactory.GetPeriodoRepository();
            _view.Periodos = _periodoRepository.GetAll();
        }

    }
}
