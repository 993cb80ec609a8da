/*
 * Fills the period-selection panel of the criteria wizard: on construction it gets a period
 * repository from the factory and assigns every period it returns to the view.
 */
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models;
using JALVIVIK.Models.Interfaces;

namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioWizardPanelPeriodoPresenter
    {
        private readonly ICriterioWizardPanelPeriodo _view;
        private readonly IPeriodoRepository _periodoRepository;
        public CriterioWizardPanelPeriodoPresenter(ICriterioWizardPanelPeriodo view)
        {
            _view = view;
            _periodoRepository = RepositoryFactory.GetPeriodoRepository();
            _view.Periodos = _periodoRepository.GetAll();
        }
    }
}
