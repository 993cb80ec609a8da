namespace JALVIVIK.Presentation.Presenters
{
    using JALVIVIK.Models;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Presentation.Views.ViewContracts;

    /// <summary>
    /// Routes toolbar actions to the presenter stored in the Tag of the selected period tab.
    /// </summary>
    public class CentralizerBookSyviToresenter
    {
        private readonly ICentralizerBookControl _control;

        public CentralizerBookSyviToresenter(ICentralizerBookControl view)
        {
            _control = view;
            _control.SetController(this);

            _control.Periodos = AppData.Periodos;
        }

        /// <summary>
        /// Tab pages are named by period number; a name that is not an integer throws, and no
        /// selected page gives 0.
        /// </summary>
        public int GetSelectedPeriodo()
        {
            if (_control.SelectedPage != null)
                return int.Parse(_control.SelectedPage.Name);
            return 0;
        }

        public void LoadNotes(CentralizadorDatos datos)
        {
            // Assumes the selected tab is a period tab; on the annual tab the cast gives null and
            // this throws.
            var controll = _control.SelectedPage.Tag as CentralizerSyviToresenter;
            controll.LoadNotes(datos);
        }

        public string PreviewPdf()
        {
            // Any tab that is not a period tab is treated as the annual summary.
            if (_control.SelectedPage.Tag is CentralizerSyviToresenter)
                return (_control.SelectedPage.Tag as CentralizerSyviToresenter).GeneratePdf();

            return (_control.SelectedPage.Tag as CentralizerAnualSyviToresenter).GeneratePdf();
        }

        /// <summary>
        /// Pre-book PDF exists only for period tabs; the annual tab returns an empty path.
        /// </summary>
        public string PreviewPreBookPdf()
        {
            if (_control.SelectedPage.Tag is CentralizerSyviToresenter)
                return (_control.SelectedPage.Tag as CentralizerSyviToresenter).PreBookPdf();
            return string.Empty;
        }

        /// <summary>
        /// SIGED actions, undo and redo do nothing on the annual tab.
        /// </summary>
        public void AcademicoSiged(string user, string password, Browser browser)
        {
            if (_control.SelectedPage.Tag is CentralizerSyviToresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerSyviToresenter;
                presenter.LlenarAcademico(user, password, browser);
            }
        }

        public void SigedLibretas(string user, string password, Browser browser)
        {
            if (_control.SelectedPage.Tag is CentralizerSyviToresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerSyviToresenter;
                presenter.DescargarLibretas(user, password, browser);
            }
        }

        public void OnChangeValue()
        {
            _control.OnChangeValue();
        }

        public void UpdateButtons()
        {
            if (_control.SelectedPage.Tag is CentralizerSyviToresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerSyviToresenter;
                presenter.UpdateButtons();
            }
        }

        public void Undo()
        {
            if (_control.SelectedPage.Tag is CentralizerSyviToresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerSyviToresenter;
                presenter.Undo();
            }
        }

        public void Redo()
        {
            if (_control.SelectedPage.Tag is CentralizerSyviToresenter)
            {
                var presenter = _control.SelectedPage.Tag as CentralizerSyviToresenter;
                presenter.Redo();
            }
        }
    }
}
