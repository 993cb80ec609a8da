/*
 * Runs the criteria import wizard. It registers a course step and a confirmation step, then
 * extends the flow as the user advances: a period sub-step is added after the course, and a
 * dimension sub-step after the period. Each next-callback copies its panel's selection into the
 * shared settings object, so the course and period are stored before criteria are loaded, and the
 * confirmation panel shows whatever settings holds. Starting the wizard shows the form as a modal
 * dialog and reports whether it closed with OK.
 */
using System;
using System.Windows.Forms;

using JALVIVIK.Localization;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.CoreServices;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Configuration;


namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioWizardPresenter : WizardPresenter
    {
        // Variables
        private readonly ICriterioWizardView _wizardForm;
        private readonly ICriterioWizardPanelCourse _wizardPanelCourse;
        private readonly ICriterioWizardPanelPeriodo _wizardPanelPeriodo;
        private readonly ICriterioWizardPanelDimension _wizardPanelDimension;
        private readonly ICriterioWizardPanelConfirmacion _wizardPanelConfirmacion;
        /// <summary>
        /// Collects the course, period and criteria as the steps complete; GetSetting hands out
        /// this same instance, and the confirmation step shows it.
        /// </summary>
        public ImportCriterioWizard settings;

        public CriterioWizardPresenter(
            ICriterioWizardView wizardForm,
            ICriterioWizardPanelCourse wizardPanelCourse,
            ICriterioWizardPanelPeriodo wizardPanelPeriodo,
            ICriterioWizardPanelDimension wizardPanelDimension,
            ICriterioWizardPanelConfirmacion wizardPanelConfirmacion) : base(wizardForm)
        {
            _wizardForm = wizardForm;
            _wizardPanelCourse = wizardPanelCourse;
            _wizardPanelPeriodo = wizardPanelPeriodo;
            _wizardPanelDimension = wizardPanelDimension;
            _wizardPanelConfirmacion = wizardPanelConfirmacion;
            settings = new ImportCriterioWizard();
            
        }

        /// <summary>
        /// Passes only when the panel reports itself valid; the argument must implement
        /// IWizardPanel.
        /// </summary>
        bool VerifyStep(Object obj)
        {
            return (obj as IWizardPanel).ValidatePanel();
        }

        public ImportCriterioWizard GetSetting()
        {
            return settings;
        }


        public bool Iniciar()
        {

            CriterioWizardPanelCoursePresenter courseP = new CriterioWizardPanelCoursePresenter(_wizardPanelCourse);    
            WizardStep step1;
            addWizardStep(step1 = new WizardStep((UserControl)_wizardPanelCourse, StringId.ProyectoWizardPanelNameDatosGeneral, null,
                new VerifyStepCallback(VerifyStep), new NextCallback(Step1K)));
            step1.WantsFocus = false;
            addWizardStep(new WizardStep((UserControl)_wizardPanelConfirmacion, StringId.ProyectoWizardPanelNameConfirmacion,
                new DisplayCallback(Step2),
                null, new NextCallback(Step3)
            ));


            // A string argument binds to the string overload, so this shows the dialog rather than
            // validating a panel.
            return VerifyStep("");
        }

        void Step3(Object obj)
        {

        }

        void Step2(Object obj)
        {
            (obj as ICriterioWizardPanelConfirmacion).ShowPanel(settings);
        }

        void Step1K(Object obj)
        {

            ICriterioWizardPanelCourse wizardPanelStep = obj as ICriterioWizardPanelCourse;
            settings.CursoMateria = wizardPanelStep.SelectedCursoMateria;
            // Constructing the presenter is enough to fill the period panel with every period from
            // the repository.
            CriterioWizardPanelPeriodoPresenter p1 = new CriterioWizardPanelPeriodoPresenter(_wizardPanelPeriodo);
            addWizardSubStep(new WizardSubStep((UserControl)_wizardPanelPeriodo, StringId.ProyectoWizardPanelNameDatosGeneral, null,
                new VerifyStepCallback(VerifyStep), new NextCallback(Step2K)));
        }

        void Step2K(Object obj)
        {
            ICriterioWizardPanelPeriodo wizardPanelStep = obj as ICriterioWizardPanelPeriodo;
            settings.Periodo = wizardPanelStep.SelectedPeriodo;
            CriterioWizardPanelDimensionPresenter p1 = new CriterioWizardPanelDimensionPresenter(_wizardPanelDimension);
            // Uses the course stored in Step1K and the period just stored to read the grade table
            // and group its criteria for the dimension panel.
            p1.LoadCriterios(settings.CursoMateria, settings.Periodo);
            addWizardSubStep(new WizardSubStep((UserControl)_wizardPanelDimension, StringId.ProyectoWizardPanelNameDatosGeneral, null,
                new VerifyStepCallback(VerifyStep), new NextCallback(Step3K)));
        }

        /// <summary>
        /// Last sub-step callback; stores the criteria picked on the dimension panel so the
        /// confirmation step can show them.
        /// </summary>
        void Step3K(Object obj)
        {
            ICriterioWizardPanelDimension wizardPanelStep = obj as ICriterioWizardPanelDimension;
            settings.Criterios = wizardPanelStep.SelectedCriterios;
        }

        bool VerifyStep(string s)
        {
            if (ShowDialogEdit(s) == DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        private DialogResult ShowDialogEdit(string url)
        {
            // The wait cursor lasts only while the modal call runs and is disposed when the dialog
            // returns.
            using (new WaitCursor())
            {
                return _wizardForm.ShowDialogEdit();
            }
        }
    }
}
