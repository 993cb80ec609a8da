/*
 * Coordinates the tabbed book for initial-level courses, with the same layout as the general book.
 * Each page's Name is a period number, and its Tag is either a term or an annual initial-level
 * presenter. Save and discard go to every page that has a presenter. The other actions go only to
 * the selected page.
 */
using System.Windows.Forms;
using JALVIVIK.Controllers;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Presenters
{
    public class CentralizerBookInicialPresenter
    {
        private readonly ICentralizerBookInicial view;

        public CentralizerBookInicialPresenter(ICentralizerBookInicial view)
        {
            this.view = view;
            this.view.SetController(this);
            this.view.Periodos = AppData.Periodos;
        }

        /// <summary>
        /// Parses the selected page's Name as the period number. When no page is selected, or
        /// the annual page (named ANUAL) is, the result is 0.
        /// </summary>
        public int GetSelectedPeriodo()
        {
            return this.view.SelectedPage != null && int.TryParse(this.view.SelectedPage.Name, out int periodo) ? periodo : 0;
        }

        public void SaveAllData()
        {
            foreach (PowersoftPage page in this.view.Pages)
            {
                // Pages that have no presenter yet are skipped.
                if (page.Tag == null) continue;
                if (page.Tag is CentralizerInicialPresenter) ((CentralizerInicialPresenter)page.Tag).SaveData2();
                else if (page.Tag is CentralizerInicialAnualPresenter) ((CentralizerInicialAnualPresenter)page.Tag).SaveData2();
            }
        }

        public void DiscardChanges()
        {
            foreach (PowersoftPage page in this.view.Pages)
            {
                if (page.Tag == null) continue;
                if (page.Tag is CentralizerInicialPresenter) ((CentralizerInicialPresenter)page.Tag).RemoveData2();
                else if (page.Tag is CentralizerInicialAnualPresenter) ((CentralizerInicialAnualPresenter)page.Tag).RemoveData2();
            }
        }

        /// <summary>
        /// A page that does not hold a term presenter is cast directly to the annual presenter.
        /// </summary>
        public string PreviewPdf()
        {
            if (this.view.SelectedPage.Tag is CentralizerInicialPresenter) 
                return ((CentralizerInicialPresenter)this.view.SelectedPage.Tag).GeneratePdf();

            return ((CentralizerInicialAnualPresenter)this.view.SelectedPage.Tag).GeneratePdf();
        }

        /// <summary>
        /// Annual pages have no pre-book, so they return an empty path.
        /// </summary>
        public string PreviewPreBookPdf()
        {
            if (this.view.SelectedPage.Tag is CentralizerInicialPresenter)
                return ((CentralizerInicialPresenter)this.view.SelectedPage.Tag).PreBookPdf();

            return string.Empty;
        }

        /// <summary>
        /// Both SIGED actions call the selected page's presenter directly. They therefore require
        /// that page to hold a term presenter.
        /// </summary>
        public void AcademicoSiged(string user, string password, Browser browser)
        {
            (this.view.SelectedPage.Tag as CentralizerInicialPresenter).LlenarAcademico(user, password, browser);
        }

        public void SigedLibretas(string user, string password, Browser browser)
        {
            (this.view.SelectedPage.Tag as CentralizerInicialPresenter).DescargarLibretas(user, password, browser);
        }

        /// <summary>
        /// Sends a change notification from a page presenter back to the view.
        /// </summary>
        public void OnChangeValue() => this.view.OnChangeValue();

        /// <summary>
        /// Button state, undo and redo apply only to term pages. On annual pages they do nothing.
        /// </summary>
        public void UpdateButtons()
        {
            if (this.view.SelectedPage.Tag is CentralizerInicialPresenter)
                ((CentralizerInicialPresenter)this.view.SelectedPage.Tag).UpdateButtons();
        }

        public void Undo()
        {
            if (this.view.SelectedPage.Tag is CentralizerInicialPresenter)
                ((CentralizerInicialPresenter)this.view.SelectedPage.Tag).Undo();
        }

        public void Redo()
        {
            if (this.view.SelectedPage.Tag is CentralizerInicialPresenter) 
                ((CentralizerInicialPresenter)this.view.SelectedPage.Tag).Redo();
        }
    }
}
