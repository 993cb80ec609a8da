/*
 * Forwards actions on the grade book to the presenter kept in the Tag of the selected tab. Period
 * tabs hold a CentralizerPresenter, and PreviewPdf treats any other tab as a
 * CentralizerAnualPresenter. The constructor links the view and gives it AppData.Periodos, from
 * which it builds the tabs. Actions that exist only for periods do nothing on the annual tab.
 */
namespace JALVIVIK.Presentation.Presenters
{
    using JALVIVIK.Models;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Presentation.Views.ViewContracts;

    public class CentralizerBookPresenter
    {
        private readonly ICentralizerBookControl _control;

        public CentralizerBookPresenter(ICentralizerBookControl view)
        {
            _control = view;
            _control.SetController(this);

            _control.Periodos = AppData.Periodos;
        }

        /// <summary>
        /// Period tabs are named by period number; no selected page, or the annual tab, gives 0.
        /// </summary>
        public int GetSelectedPeriodo()
        {
            if (_control.SelectedPage != null && int.TryParse(_control.SelectedPage.Name, out int periodo))
                return periodo;
            return 0;
        }

        public void LoadNotes(CentralizadorDatos datos)
        {
            // There is no type check, so LoadNotes needs a period tab selected; on the annual tab
            // the cast gives null.
            var controll = _control.SelectedPage.Tag as CentralizerPresenter;
            controll.LoadNotes(datos);
        }

        public string PreviewPdf()
        {
            if (_control.SelectedPage.Tag is CentralizerPresenter)
                return (_control.SelectedPage.Tag as CentralizerPresenter).GeneratePdf();

            // Any tab not holding a period presenter must hold a CentralizerAnualPresenter.
            return (_control.SelectedPage.Tag as CentralizerAnualPresenter).GeneratePdf();
        }

        public string PreviewPreBookPdf()
        {
            if (_control.SelectedPage.Tag is CentralizerPresenter)
                return (_control.SelectedPage.Tag as CentralizerPresenter).PreBookPdf();
            // The annual tab produces no pre-book, so the result is an empty path.
            return string.Empty;
        }

        public void AcademicoSiged(string user, string password, Browser browser)
        {
            // Unlike the initial-level book, both of these actions check the type, so they are
            // skipped on the annual tab.
            if (_control.SelectedPage.Tag is CentralizerPresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerPresenter;
                presenter.LlenarAcademico(user, password, browser);
            }
        }

        public void SigedLibretas(string user, string password, Browser browser)
        {
            if (_control.SelectedPage.Tag is CentralizerPresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerPresenter;
                presenter.DescargarLibretas(user, password, browser);
            }
        }

        public void OnChangeValue()
        {
            // Forwarded back to the view, which decides what a changed value triggers.
            _control.OnChangeValue();
        }

        public void UpdateButtons()
        {
            // UpdateButtons, Undo and Redo reach only period presenters; the annual tab ignores
            // them.
            if (_control.SelectedPage.Tag is CentralizerPresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerPresenter;
                presenter.UpdateButtons();
            }
        }

        public void Undo()
        {
            if (_control.SelectedPage.Tag is CentralizerPresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerPresenter;
                presenter.Undo();
            }
        }

        public void Redo()
        {
            if (_control.SelectedPage.Tag is CentralizerPresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerPresenter;
                presenter.Redo();
            }
        }
    }
}
