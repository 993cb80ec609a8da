/*
 * Drives a wizard that gathers a course, a period and a set of initial criteria into one
 * ImportCriterioInicialWizard settings object. Iniciar registers only the course step and the
 * confirmation step. The later pages are added as sub-steps from the Next callbacks, each after
 * the previous choice is stored in settings, because the next page needs it; for example, the
 * subject page loads criteria for the chosen course and period. The confirmation page is shown
 * with the collected settings, and the caller reads them through GetSetting.
 */
using System.Windows.Forms;
using JALVIVIK.CoreServices;
using JALVIVIK.Localization;
using JALVIVIK.Models.Configuration;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioInicialWizardPresenter : WizardPresenter
    {
        #region Fields and Properties

        private readonly ICriterioInicialWizardView _wizardView;

        private readonly ICriterioInicialWizardPanelCourse _wizardPanelCourse;
        private readonly ICriterioInicialWizardPanelPeriodo _wizardPanelPeriodo;
        private readonly ICriterioInicialWizardPanelMateria _wizardPanelMateria;
        private readonly ICriterioInicialWizardPanelConfirmacion _wizardPanelConfirmacion;
        /// <summary>
        /// Shared state filled in step by step: Curso, then Periodo, then Criterios.
        /// </summary>
        public ImportCriterioInicialWizard settings;

        #endregion

        #region Presenters

        public CriterioInicialWizardPresenter
        (
            ICriterioInicialWizardView wizardForm,
            ICriterioInicialWizardPanelCourse wizardPanelCourse,
            ICriterioInicialWizardPanelPeriodo wizardPanelPeriodo,
            ICriterioInicialWizardPanelMateria wizardPanelMateria,
            ICriterioInicialWizardPanelConfirmacion wizardPanelConfirmacion
        )
            : base(wizardForm)
        {
            _wizardView = wizardForm;
            _wizardPanelCourse = wizardPanelCourse;
            _wizardPanelPeriodo = wizardPanelPeriodo;
            _wizardPanelMateria = wizardPanelMateria;
            _wizardPanelConfirmacion = wizardPanelConfirmacion;
            settings = new ImportCriterioInicialWizard();
        }

        #endregion

        #region Steps

        /// <summary>
        /// Each step's check is left to the panel passed in, which must implement IWizardPanel.
        /// </summary>
        bool ValidateStep(object sender)
        {
            return (sender as IWizardPanel).ValidatePanel();
        }

        public ImportCriterioInicialWizard GetSetting()
        {
            return settings;
        }

        #endregion

        #region Events

        public bool Iniciar()
        {
            // The presenter is not kept, because constructing it is enough to load the course list
            // into the panel.
            new CriterioInicialWizardPanelCoursePresenter(_wizardPanelCourse);
            WizardStep step;
            addWizardStep(step = new WizardStep(_wizardPanelCourse as UserControl, StringId.PanelWizardOneStep, null, new VerifyStepCallback(ValidateStep), new NextCallback(NextStepNumberFive), null, null));
            step.WantsFocus = false;
            var confirm = new WizardStep(_wizardPanelConfirmacion as UserControl, StringId.PanelWizardConfirm, new DisplayCallback(ConfirmStep), null, new NextCallback(NextEmpty), null, null);
            addWizardStep(confirm);
            // The string argument selects the string overload, which shows the wizard dialog and
            // returns true only when it closes with OK. The string value itself is not used.
            return ValidateStep("n5");
        }

        /// <summary>
        /// The confirmation step has nothing to store on Next.
        /// </summary>
        private void NextEmpty(object s)
        {
        }

        private void ConfirmStep(object sender)
        {
            (sender as ICriterioInicialWizardPanelConfirmacion).ShowPanel(settings);
        }

        /// <summary>
        /// Stores the chosen course before adding the period page, so that the later criteria load
        /// can use it.
        /// </summary>
        private void NextStepNumberFive(object sender)
        {
            var viewCurso = sender as ICriterioInicialWizardPanelCourse;
            settings.Curso = viewCurso.SelectedCurso;
            new CriterioInicialWizardPanelPeriodoPresenter(_wizardPanelPeriodo);
            addWizardSubStep(new WizardSubStep(_wizardPanelPeriodo as UserControl, StringId.PanelWizardSubStep, null, new VerifyStepCallback(ValidateStep), new NextCallback(NextStepNumberSeven), null, null));

        }

        private void NextStepNumberSeven(object sender)
        {
            var viewPeriodo = sender as ICriterioInicialWizardPanelPeriodo;

            settings.Periodo = viewPeriodo.SelectedPeriodo;

            var wizardPresenter = new CriterioInicialWizardPanelMateriaPresenter(_wizardPanelMateria);
            // Loads the criteria for the course and period stored in settings before the subject
            // page is added.
            wizardPresenter.LoadCriterios(settings.Curso, settings.Periodo);
            addWizardSubStep(new WizardSubStep(_wizardPanelMateria as UserControl, StringId.PanelWizardSubStep, null, new VerifyStepCallback(ValidateStep), new NextCallback(NextStepNumberEight), null, null));
        }

        /// <summary>
        /// Stores the criteria chosen on the subject page as the last part of settings.
        /// </summary>
        private void NextStepNumberEight(object sender)
        {
            var viewMateria = sender as ICriterioInicialWizardPanelMateria;
            settings.Criterios = viewMateria.SelectedCriterios;
        }

        private bool ValidateStep(string sender)
        {
            if (Show_dlgEditar(sender) == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The using block disposes the wait cursor as soon as ShowDialogEdit returns.
        /// </summary>
        private DialogResult Show_dlgEditar(string sender)
        {
            using (var mouse = new WaitCursor())
            {
                return _wizardView.ShowDialogEdit();
            }
        }
        #endregion
    }
}
