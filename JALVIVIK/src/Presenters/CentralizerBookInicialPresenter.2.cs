/*
 * Forwards actions on the initial-level book to the presenter kept in the Tag of the selected
 * page. Period pages hold a CentralizerInicialPresenter. Only PreviewPdf serves any other page,
 * casting its Tag to CentralizerInicialAnualPresenter. The constructor links the view and gives it
 * AppData.Periodos, from which it builds the pages.
 */
namespace JALVIVIK.Presentation.Presenters
{
    using JALVIVIK.Models;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Presentation.Views.ViewContracts;

    public class CentralizerBookInicialPresenter
    {
        private readonly ICentralizerBookInicial _control;
        public CentralizerBookInicialPresenter(ICentralizerBookInicial view)
        {
            _control = view;
            _control.SetController(this);

            _control.Periodos = AppData.Periodos;
        }

        /// <summary>
        /// Period pages are named by period number; 0 means no page, or the annual page, is selected.
        /// </summary>
        public int GetSelectedPeriodo()
        {
            if (_control.SelectedPage != null && int.TryParse(_control.SelectedPage.Name, out int periodo))
                return periodo;
            return 0;
        }

        public string PreviewPdf()
        {
            // Any page not holding a period presenter is treated as the annual page; its Tag must
            // then be a CentralizerInicialAnualPresenter.
            if (_control.SelectedPage.Tag is CentralizerInicialPresenter)
                return (_control.SelectedPage.Tag as CentralizerInicialPresenter).GeneratePdf();

            return
                (_control.SelectedPage.Tag as CentralizerInicialAnualPresenter).PreviewPdf();
        }

        public string PreviewPreBookPdf()
        {
            if (_control.SelectedPage.Tag is CentralizerInicialPresenter)
                return (_control.SelectedPage.Tag as CentralizerInicialPresenter).PreBookPdf();
            // The annual page has no pre-book, so an empty string stands for no file.
            return string.Empty;
        }

        public void AcademicoSiged(string user, string password, Browser browser)
        {
            // There is no type check here, so a period page must be selected; on another page the
            // cast gives null.
            var presenter = _control.SelectedPage.Tag as CentralizerInicialPresenter;
            presenter.LlenarAcademico(user, password, browser);
        }

        public void SigedLibretas(string user, string password, Browser browser)
        {
            var presenter = _control.SelectedPage.Tag as CentralizerInicialPresenter;
            presenter.DescargarLibretas(user, password, browser);
        }

        public void OnChangeValue()
        {
            // Forwarded straight back to the view, so the view decides what a value change
            // triggers.
            _control.OnChangeValue();
        }

        public void UpdateButtons()
        {
            // Buttons, Undo and Redo act only on period pages; on the annual page they do nothing.
            if (_control.SelectedPage.Tag is CentralizerInicialPresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerInicialPresenter;
                presenter.UpdateButtons();
            }
        }

        public void Undo()
        {
            if (_control.SelectedPage.Tag is CentralizerInicialPresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerInicialPresenter;
                presenter.Undo();
            }
        }

        public void Redo()
        {
            if (_control.SelectedPage.Tag is CentralizerInicialPresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerInicialPresenter;
                presenter.Redo();
            }
        }
    }
}
