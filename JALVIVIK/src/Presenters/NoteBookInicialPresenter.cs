/*
 * Routes the notebook's commands to the presenter stored in each tab page's Tag, which is a notes,
 * anthropometric or supplies-list presenter. The constructor registers itself with the view and
 * loads the periods from the shared AppData. Saving and discarding walk every page, while the
 * other actions look only at the selected page's Tag at call time. Actions that do not apply to
 * that kind of tab do nothing, or return an empty string where a string is expected.
 */
using JALVIVIK.Models;
using JALVIVIK.Presentation.Views;
using JALVIVIK.Presentation.Views.ViewContracts;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Presenters
{
    public class NoteBookInicialPresenter
    {
        /// <summary>
        /// The tabbed view. Every method reads Pages or SelectedPage from it when called, so
        /// results always follow whichever tab is currently active.
        /// </summary>
        private readonly INoteBookInicialControl view;

        /// <summary>
        /// Hands itself to the view so the view can call back into it, then fills the view's period
        /// list from AppData.
        /// </summary>
        public NoteBookInicialPresenter(INoteBookInicialControl view)
        {
            this.view = view;
            this.view.SetController(this);
            this.view.Periodos = AppData.Periodos;
        }

        /// <summary>
        /// Reads Name straight from SelectedPage, so a page must be selected before this is used.
        /// </summary>
        public string NamePage => this.view.SelectedPage.Name;

        /// <summary>
        /// The tab's TextDescription holds the period number, so a tab whose text is "2" returns 2.
        /// With no selection, or on the anthropometric or supplies tab, it returns 0.
        /// </summary>
        public int GetSelectedPeriodo()
        {
            if (view.SelectedPage != null && int.TryParse(view.SelectedPage.TextDescription, out int periodo))
                return periodo;
            else
                return 0;
        }

        public void SaveAllData()
        {
            // Pages with a null Tag hold no presenter and are skipped. A Tag of any type other
            // than the three checked is skipped too.
            foreach (var item in view.Pages)
            {
                if (item.Tag != null)
                {
                    if (item.Tag is NotesInicialPresenter)
                        (item.Tag as NotesInicialPresenter).SaveData2();
                    else if (item.Tag is AntropometricaPresenter)
                        (item.Tag as AntropometricaPresenter).SaveData2();
                    else if (item.Tag is ListaUtilesPresenter)
                        (item.Tag as ListaUtilesPresenter).SaveData2();
                }
            }
        }

        public void DiscardChanges()
        {
            // Mirrors SaveAllData page by page, but calls RemoveData2 instead of SaveData2.
            foreach (var item in view.Pages)
            {
                if (item.Tag != null)
                {
                    if (item.Tag is NotesInicialPresenter)
                        (item.Tag as NotesInicialPresenter).RemoveData2();
                    else if (item.Tag is AntropometricaPresenter)
                        (item.Tag as AntropometricaPresenter).RemoveData2();
                    else if (item.Tag is ListaUtilesPresenter)
                        (item.Tag as ListaUtilesPresenter).RemoveData2();
                }
            }
        }

        /// <summary>
        /// The parameter view hides the field, so this.view is the notebook and view is the
        /// criteria editor passed through.
        /// </summary>
        public void EditCriterios(ICriterioInicialEditView view)
        {
            if (this.view.SelectedPage.Tag is NotesInicialPresenter)
                (this.view.SelectedPage.Tag as NotesInicialPresenter).AddEditCriteriosColumns(view);
        }

        public void EditCriteriosCantidad()
        {
            if (this.view.SelectedPage.Tag is NotesInicialPresenter)
            {
            }
        }

        /// <summary>
        /// The notes tab uses GeneratePdf while the other two tabs use PreviewPdf. Each one's
        /// returned string is passed back unchanged.
        /// </summary>
        public string PreviewPdf()
        {
            if (this.view.SelectedPage.Tag is NotesInicialPresenter)
                return (this.view.SelectedPage.Tag as NotesInicialPresenter).GeneratePdf();
            else if (this.view.SelectedPage.Tag is AntropometricaPresenter)
                return (this.view.SelectedPage.Tag as AntropometricaPresenter).PreviewPdf();
            else if (this.view.SelectedPage.Tag is ListaUtilesPresenter)
                return (this.view.SelectedPage.Tag as ListaUtilesPresenter).PreviewPdf();

            // Reached when the selected Tag matches none of the three presenter types.
            return string.Empty;
        }

        /// <summary>
        /// All wizard panels go unchanged to the notes presenter. Other tabs ignore the import.
        /// </summary>
        public void ImportarCriterios(ICriterioInicialWizardView wizard, ICriterioInicialWizardPanelCourse curso, 
            ICriterioInicialWizardPanelPeriodo periodo, ICriterioInicialWizardPanelMateria dimension, ICriterioInicialWizardPanelConfirmacion confirmacion)
        {
            if (this.view.SelectedPage.Tag is NotesInicialPresenter)
                (this.view.SelectedPage.Tag as NotesInicialPresenter).ImportarCriterios(wizard, curso, periodo, dimension, confirmacion);
        }

        /// <summary>
        /// Printing applies only to the supplies-list tab. Every other tab gets an empty string.
        /// </summary>
        public string PrintPdfListaUtiles()
        {
            if (this.view.SelectedPage.Tag is ListaUtilesPresenter)
                return (this.view.SelectedPage.Tag as ListaUtilesPresenter).PrintListaUtiles() ;

            return string.Empty;
        }

        public void ExportExcelListaUtiles()
        {
            if (this.view.SelectedPage.Tag is ListaUtilesPresenter)
                (this.view.SelectedPage.Tag as ListaUtilesPresenter).ExportExcel();
        }

        /// <summary>
        /// Column editing for school supplies runs only when the supplies-list tab is selected.
        /// </summary>
        public void EditUtilesEscolares(IListaView view)
        {
            if (this.view.SelectedPage.Tag is ListaUtilesPresenter)
                (this.view.SelectedPage.Tag as ListaUtilesPresenter).EditColumns(view);
        }

        /// <summary>
        /// Rating ranges belong only to the notes tab.
        /// </summary>
        public void EditRangoValoracion(IRangoView view)
        {
            if (this.view.SelectedPage.Tag is NotesInicialPresenter)
                (this.view.SelectedPage.Tag as NotesInicialPresenter).EditRango(view);
        }

		/// <summary>
		/// Both Excel exports here act only on the notes tab and do nothing elsewhere.
		/// </summary>
		public void ExportarBorradorExcel()
		{
			if (this.view.SelectedPage.Tag is NotesInicialPresenter)
				(this.view.SelectedPage.Tag as NotesInicialPresenter).ExportarBorradorExcel();
		}

		public void ExportarEstadisticaExcel()
		{
			if (this.view.SelectedPage.Tag is NotesInicialPresenter)
				(this.view.SelectedPage.Tag as NotesInicialPresenter).ExportExcelStatistics();
		}

        /// <summary>
        /// Passes a value-change notice on to the view.
        /// </summary>
        public void OnChangeValue()
        {
            view.OnChangeValue();
        }

        /// <summary>
        /// Any Tag that is neither notes nor anthropometric is treated as the supplies-list
        /// presenter.
        /// </summary>
        public void UpdateButtons()
        {
            if (this.view.SelectedPage.Tag is NotesInicialPresenter)
                (this.view.SelectedPage.Tag as NotesInicialPresenter).UpdateButtons();
            else if (this.view.SelectedPage.Tag is AntropometricaPresenter)
                (this.view.SelectedPage.Tag as AntropometricaPresenter).UpdateButtons();
            else
                (this.view.SelectedPage.Tag as ListaUtilesPresenter).UpdateButtons();
        }


        /// <summary>
        /// Uses the same three-way dispatch as UpdateButtons, so undo history is per tab.
        /// </summary>
        public void Undo()
        {
            if (this.view.SelectedPage.Tag is NotesInicialPresenter)
                (this.view.SelectedPage.Tag as NotesInicialPresenter).Undo();
            else if (this.view.SelectedPage.Tag is AntropometricaPresenter)
                (this.view.SelectedPage.Tag as AntropometricaPresenter).Undo();
            else
                (this.view.SelectedPage.Tag as ListaUtilesPresenter).Undo();
        }

        /// <summary>
        /// Redo follows the same per-tab dispatch as Undo.
        /// </summary>
        public void Redo()
        {
            if (this.view.SelectedPage.Tag is NotesInicialPresenter)
                (this.view.SelectedPage.Tag as NotesInicialPresenter).Redo();
            else if (this.view.SelectedPage.Tag is AntropometricaPresenter)
                (this.view.SelectedPage.Tag as AntropometricaPresenter).Redo();
            else
                (this.view.SelectedPage.Tag as ListaUtilesPresenter).Redo();
        }
    }
}
