/*
 * Drives a wizard: the steps added with addWizardStep are shown in order; a step's NextCallback
 * may add sub-steps with addWizardSubStep, which are shown right after it and before the next
 * step. Back returns to the step shown before; Next on the last step finishes the wizard.
 */
using System.Collections.Generic;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class WizardPresenter
    {
        public delegate void DisplayCallback(object panel);
        public delegate bool VerifyStepCallback(object panel);
        public delegate void NextCallback(object panel);
        public delegate void BackCallback(object panel);

        private readonly IWizardView _view;
        private readonly List<WizardStep> _pending = new List<WizardStep>();
        private readonly Stack<WizardStep> _shown = new Stack<WizardStep>();
        private WizardStep _current;
        private int _insertAt;

        public WizardPresenter(IWizardView view)
        {
            _view = view;
            _view.SetPresenter(this);
        }

        protected void addWizardStep(WizardStep step)
        {
            if (_current == null)
            {
                _current = step;
                Display();
            }
            else
            {
                _pending.Add(step);
                // The step shown counts the steps added after it.
                _view.DisplayWizardStep(_current, _shown.Count + 1, _shown.Count + 1 + _pending.Count);
            }
        }

        /// <summary>
        /// Called from the current step's NextCallback: the sub-steps it adds come next, in the
        /// order they are added.
        /// </summary>
        protected void addWizardSubStep(WizardSubStep step)
        {
            _current.SubSteps.Add(step);
            _pending.Insert(_insertAt++, step);
        }

        public void Next()
        {
            if (_current.VerifyStep != null && !_current.VerifyStep(_current.Control))
                return;

            // Going through a step again replaces the sub-steps it added the last time.
            RemoveSubSteps(_current);
            _insertAt = 0;
            _current.Next?.Invoke(_current.Control);

            if (_pending.Count == 0)
            {
                _view.Finish();
                return;
            }
            _shown.Push(_current);
            _current = _pending[0];
            _pending.RemoveAt(0);
            Display();
        }

        public void Back()
        {
            if (_shown.Count == 0)
                return;
            _current.Back?.Invoke(_current.Control);
            _pending.Insert(0, _current);
            _current = _shown.Pop();
            Display();
        }

        public void Cancel()
        {
            _current?.Cancel?.Invoke(_current.Control);
            _view.Cancel();
        }

        private void RemoveSubSteps(WizardStep step)
        {
            foreach (var sub in step.SubSteps)
            {
                RemoveSubSteps(sub);
                _pending.Remove(sub);
            }
            step.SubSteps.Clear();
        }

        private void Display()
        {
            _current.Display?.Invoke(_current.Control);
            _view.DisplayWizardStep(_current, _shown.Count + 1, _shown.Count + 1 + _pending.Count);
        }
    }
}
