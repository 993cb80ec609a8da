/*
 * One page of a wizard: the panel it shows, its title and the callbacks the WizardPresenter runs
 * when the page is shown (Display), left forward (VerifyStep, then Next), left backward (Back) or
 * cancelled (Cancel).
 */
using System.Collections.Generic;
using System.Windows.Forms;
using JALVIVIK.Localization;

namespace JALVIVIK.Presentation.Presenters
{
    public class WizardStep
    {
        public WizardStep(UserControl control, StringId? title, WizardPresenter.DisplayCallback display,
            WizardPresenter.VerifyStepCallback verifyStep, WizardPresenter.NextCallback next,
            WizardPresenter.NextCallback cancel = null, WizardPresenter.BackCallback back = null)
        {
            Control = control;
            Title = title.HasValue ? LocalizationManager.GetLocalizedString(title.Value) : string.Empty;
            Display = display;
            VerifyStep = verifyStep;
            Next = next;
            Cancel = cancel;
            Back = back;
            WantsFocus = true;
        }

        public UserControl Control { get; }
        public string Title { get; }
        public bool WantsFocus { get; set; }
        internal WizardPresenter.DisplayCallback Display { get; }
        internal WizardPresenter.VerifyStepCallback VerifyStep { get; }
        internal WizardPresenter.NextCallback Next { get; }
        internal WizardPresenter.NextCallback Cancel { get; }
        internal WizardPresenter.BackCallback Back { get; }
        internal List<WizardSubStep> SubSteps { get; } = new List<WizardSubStep>();
    }

    /// <summary>
    /// A step added while the wizard runs, by the NextCallback of the step it follows.
    /// </summary>
    public class WizardSubStep : WizardStep
    {
        public WizardSubStep(UserControl control, StringId? title, WizardPresenter.DisplayCallback display,
            WizardPresenter.VerifyStepCallback verifyStep, WizardPresenter.NextCallback next,
            WizardPresenter.NextCallback cancel = null, WizardPresenter.BackCallback back = null)
            : base(control, title, display, verifyStep, next, cancel, back)
        {
        }
    }
}
