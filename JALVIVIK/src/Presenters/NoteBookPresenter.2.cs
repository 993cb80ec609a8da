/*
 * Links the regular notebook control to the presenters stored in its pages' Tags. It registers
 * itself with the control and gives the control AppData.Periodos. Criteria editing, criteria
 * import, extra points, draft export, button updates and undo/redo are forwarded to the
 * NotesPresenter on the selected page, when that page holds one. PreviewPdf also handles a
 * BoletinPresenter page and returns String.Empty for any other page.
 */
using JALVIVIK.Presentation.Views.ViewContracts;
using System;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Presenters
{
    public class NoteBookPresenter
    {
        private readonly INoteBookControl _view;
        public NoteBookPresenter(INoteBookControl view)
        {
            _view = view;
            _view.SetController(this);
            _view.Periodos = Models.AppData.Periodos;
        }

        public string NamePage
        {
            get
            {
                return _view.SelectedPage.Name;
            }
        }

        /// <summary>
        /// A period page's TextDescription holds its number. With no page selected, or another
        /// page, the result is 0.
        /// </summary>
        public int GetSelectedPeriodo()
        {
            // Example: a TextDescription of "3" returns 3, while a non-numeric description makes
            // TryParse fail and returns 0.
            if (_view.SelectedPage != null && int.TryParse(_view.SelectedPage.TextDescription, out int periodo))
            {
                return periodo;
            }
            return 0;
        }

        /// <summary>
        /// Presenter para el wizard de update criterios
        /// </summary>
        public void EditCriterios(ICriterioEditView view)
        {
            // The notes presenter rebuilds its criteria columns through the wizard view. Other
            // pages ignore the request.
            if (_view.SelectedPage.Tag is NotesPresenter)
            {
                (_view.SelectedPage.Tag as NotesPresenter).EditCriteriosColumns(view);
            }
        }

        /// <summary>
        /// Presenter para el cantidad de criterios
        /// </summary>
        public void EditCriteriosCantidad()
        {
            if (_view.SelectedPage.Tag is NotesPresenter)
            {
                (_view.SelectedPage.Tag as NotesPresenter).EditCriteriosCantidad();
            }
        }

        /// <summary>
        /// Returns the PDF path from the notes or boletin presenter on the selected page. Any other
        /// page gives String.Empty.
        /// </summary>
        public string PreviewPdf()
        {
            if (_view.SelectedPage.Tag is NotesPresenter)
            {
                return (_view.SelectedPage.Tag as NotesPresenter).GeneratePdf();
            }
            else if (_view.SelectedPage.Tag is BoletinPresenter)
            {
                return (_view.SelectedPage.Tag as BoletinPresenter).GeneratePdf();
            }
            return String.Empty;
        }

        /// <summary>
        /// Presenter para importar criterios desde otro archivo
        /// </summary>
        public void ImportarCriterios(ICriterioWizardView wizard, ICriterioWizardPanelCourse curso, ICriterioWizardPanelPeriodo periodo, ICriterioWizardPanelDimension dimension, ICriterioWizardPanelConfirmacion confirmacion)
        {
            if (_view.SelectedPage.Tag is NotesPresenter)
            {
                (_view.SelectedPage.Tag as NotesPresenter).ImportarCriterios(wizard, curso, periodo, dimension, confirmacion);
            }
        }

        /// <summary>
        /// Metodo para calcular los puntos extras de un estudiante
        /// </summary>
        public void PuntosExtras()
        {
            // The notes presenter's AddRemovePuntosExtras handles the extra points. Other pages
            // ignore the request.
            if (_view.SelectedPage.Tag is NotesPresenter)
            {
                (_view.SelectedPage.Tag as NotesPresenter).AddRemovePuntosExtras();
            }
        }

        public void OnChangeValue()
        {
            _view.OnChangeValue();
        }
        /// <summary>
        /// Metodo para exportar un borrador en excel de las notas actuales
        /// </summary>
        public void ExportarBorradorExcel()
        {
            // Asks the notes presenter for the Excel draft of the current notes.
            if (_view.SelectedPage.Tag is NotesPresenter)
            {
                (_view.SelectedPage.Tag as NotesPresenter).ExportarBorradorExcel();
            }
        }

        /// <summary>
        /// Pages without a NotesPresenter are skipped here and in Undo and Redo; they are not cast
        /// to another presenter type.
        /// </summary>
        public void UpdateButtons()
        {
            if (_view.SelectedPage.Tag is NotesPresenter)
            {
                (_view.SelectedPage.Tag as NotesPresenter).UpdateButtons();
            }
        }

        public void Undo()
        {
            if (_view.SelectedPage.Tag is NotesPresenter)
            {
                (_view.SelectedPage.Tag as NotesPresenter).Undo();
            }
        }

        public void Redo()
        {
            if (_view.SelectedPage.Tag is NotesPresenter)
            {
                (_view.SelectedPage.Tag as NotesPresenter).Redo();
            }
        }
    }
}
