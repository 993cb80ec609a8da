/*
 * Coordinates a tabbed book of grade pages for a course. Each page's Name holds a period number,
 * and its Tag holds the presenter for that page, either a term centralizer or an annual
 * centralizer. Save and discard go to every page that has a presenter. Preview, pre-book, the
 * SIGED actions, undo, redo and button updates go only to the selected page, and most of these
 * apply only to term pages.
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
    public class CentralizerBookPresenter
    {
        private readonly ICentralizerBookControl view;

        public CentralizerBookPresenter(ICentralizerBookControl view)
        {
            this.view = view;
            this.view.SetController(this);
            this.view.Periodos = AppData.Periodos;
        }

        /// <summary>
        /// The selected page's Name parses as the period number. When no page is selected, or
        /// the annual page (named Anual) is, the result is 0.
        /// </summary>
        public int GetSelectedPeriodo()
        {
            return this.view.SelectedPage != null && int.TryParse(this.view.SelectedPage.Name, out int periodo) ? periodo : 0;
        }

        public void SaveAllData()
        {
            foreach (PowersoftPage page in this.view.Pages)
            {
                // Pages whose presenter has not been created yet are skipped.
                if (page.Tag == null) continue;
                if (page.Tag is CentralizerPresenter) ((CentralizerPresenter)page.Tag).SaveData2();
                else if (page.Tag is CentralizerAnualPresenter) ((CentralizerAnualPresenter)page.Tag).SaveData2();
            }            
        }

        public void DiscardChanges()
        {
            foreach (PowersoftPage page in this.view.Pages)
            {
                if (page.Tag == null) continue;
                if (page.Tag is CentralizerPresenter) ((CentralizerPresenter)page.Tag).RemoveData2();
                else if (page.Tag is CentralizerAnualPresenter) ((CentralizerAnualPresenter)page.Tag).RemoveData2();
            }
        }

        /// <summary>
        /// The selected page must hold a term presenter, because the annual one has no LoadNotes.
        /// </summary>
        public void LoadNotes(CentralizadorDatos datos)
        {
            (this.view.SelectedPage.Tag as CentralizerPresenter).LoadNotes(datos);
        }

        /// <summary>
        /// Any page that does not hold a term presenter is treated as an annual page.
        /// </summary>
        public string PreviewPdf()
        {
            if (this.view.SelectedPage.Tag is CentralizerPresenter) 
                return ((CentralizerPresenter)this.view.SelectedPage.Tag).GeneratePdf();

            return (this.view.SelectedPage.Tag as CentralizerAnualPresenter).GeneratePdf();
        }

        /// <summary>
        /// Only term pages produce a pre-book, so annual pages return an empty path.
        /// </summary>
        public string PreviewPreBookPdf()
        {
            if (this.view.SelectedPage.Tag is CentralizerPresenter)
                return ((CentralizerPresenter)this.view.SelectedPage.Tag).PreBookPdf();

            return string.Empty;
        }

        /// <summary>
        /// Runs the SIGED action only when the selected page is a term page. Otherwise it does
        /// nothing.
        /// </summary>
        public void AcademicoSiged(string user, string password, Browser browser)
        {            
            if (this.view.SelectedPage.Tag is CentralizerPresenter controller)
                controller.LlenarAcademico(user, password, browser);
        }

        public void SigedLibretas(string user, string password, Browser browser)
        {
            if (this.view.SelectedPage.Tag is CentralizerPresenter controller)
                controller.DescargarLibretas(user, password, browser);
        }

        /// <summary>
        /// Passes a change notification from a page presenter back to the view.
        /// </summary>
        public void OnChangeValue() => this.view.OnChangeValue();

        /// <summary>
        /// Button state, undo and redo are forwarded only to term pages. On annual pages they do
        /// nothing.
        /// </summary>
        public void UpdateButtons()
        {
            if (this.view.SelectedPage.Tag is CentralizerPresenter) 
                ((CentralizerPresenter)this.view.SelectedPage.Tag).UpdateButtons();
        }

        public void Undo()
        {
            if (this.view.SelectedPage.Tag is CentralizerPresenter) 
                ((CentralizerPresenter)this.view.SelectedPage.Tag).Undo();
        }

        public void Redo()
        {
            if (view.SelectedPage.Tag is CentralizerPresenter)
                ((CentralizerPresenter)view.SelectedPage.Tag).Redo();
        }
    }
}
