/*
 * Sits between the inicial notebook control and the presenters stored in the Tag of each of its
 * pages. Most methods inspect the selected page's Tag and forward the call to a
 * NotesInicialPresenter, AntropometricaPresenter or ListaUtilesPresenter when the Tag has that
 * type, and do nothing otherwise. SaveAllNotes walks every page instead of just the selected one.
 * The constructor registers this presenter with the control and gives the control the period list
 * from AppData.Periodos.
 */
using JALVIVIK.Presentation.Views.ViewContracts;
using System;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Presenters
{
    public class NoteBookInicialPresenter
    {
        private readonly INoteBookInicialControl _view;
        public NoteBookInicialPresenter(INoteBookInicialControl view)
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
            // Example: a TextDescription of "2" returns 2, while a non-numeric description makes
            // TryParse fail and returns 0.
            if (_view.SelectedPage != null && int.TryParse(_view.SelectedPage.TextDescription, out int periodo))
            {
                return periodo;
            }
            return 0;
        }

        public void SaveNotes()
        {
            if (_view.SelectedPage.Tag is NotesInicialPresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialPresenter).Save_Notas();
            }
        }

        /// <summary>
        /// Saves every page that holds a presenter, not just the selected one. Notes pages save
        /// through Save_Notas, anthropometric and útiles pages save through SaveDatos, and pages
        /// with a null Tag or another type are skipped.
        /// </summary>
        public void SaveAllNotes()
        {
            foreach (Powersoft.Controls.Navigator.PowersoftPage page in _view.Pages)
            {
                if (page.Tag != null)
                {
                    if (page.Tag is NotesInicialPresenter)
                    {
                        (page.Tag as NotesInicialPresenter).Save_Notas();
                    }
                    else if (page.Tag is AntropometricaPresenter)
                    {
                        (page.Tag as AntropometricaPresenter).SaveDatos();
                    }
                    else if (page.Tag is ListaUtilesPresenter)
                    {
                        (page.Tag as ListaUtilesPresenter).SaveDatos();
                    }
                }
            }
        }

        /// <summary>
        /// Presenter para el wizard de update criterios ver. 4.0
        /// </summary>
        public void EditCriterios(ICriterioInicialEditView view)
        {
            // Forwards the criteria wizard to the notes presenter, which adds or edits the
            // criteria columns.
            if (_view.SelectedPage.Tag is NotesInicialPresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialPresenter).AddEditCriteriosColumns(view);
            }
        }

        public void EditCriteriosCantidad()
        {
            if (_view.SelectedPage.Tag is NotesInicialPresenter)
            {
            }
        }

        /// <summary>
        /// Returns the PDF path from whichever presenter the selected page holds. The notes
        /// presenter builds it through GeneratePdf, and the other two through PreviewPdf. Any other
        /// Tag gives String.Empty.
        /// </summary>
        public string PreviewPdf()
        {
            if (_view.SelectedPage.Tag is NotesInicialPresenter)
            {
                return (_view.SelectedPage.Tag as NotesInicialPresenter).GeneratePdf();
            }
            else if (_view.SelectedPage.Tag is AntropometricaPresenter)
            {
                return (_view.SelectedPage.Tag as AntropometricaPresenter).PreviewPdf();
            }
            else if (_view.SelectedPage.Tag is ListaUtilesPresenter)
            {
                return (_view.SelectedPage.Tag as ListaUtilesPresenter).PreviewPdf();
            }
            return String.Empty;
        }

        /// <summary>
        /// Presenter para importar criterios desde otro archivo
        /// </summary>
        public void ImportarCriterios(ICriterioInicialWizardView wizard, ICriterioInicialWizardPanelCourse curso, ICriterioInicialWizardPanelPeriodo periodo, ICriterioInicialWizardPanelMateria dimension, ICriterioInicialWizardPanelConfirmacion confirmacion)
        {
            // Criteria import is handled by the notes presenter. On any other page the wizard
            // panels are not used.
            if (_view.SelectedPage.Tag is NotesInicialPresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialPresenter).ImportarCriterios(wizard, curso, periodo, dimension, confirmacion);
            }
        }
        /// <summary>
        /// Metodo para exportar el listado de utiles a pdf ver. 4.0
        /// </summary>
        public string PrintPdfListaUtiles()
        {
            // Only the útiles list page can print; on any other page the result is String.Empty.
            if (_view.SelectedPage.Tag is ListaUtilesPresenter)
            {
                return (_view.SelectedPage.Tag as ListaUtilesPresenter).PrintListaUtiles();
            }
            return String.Empty;
        }
        /// <summary>
        /// Metodo para exportar a excel el listado de utiles ve. 4.0
        /// </summary>
        public void ExportExcelListaUtiles()
        {
            if ((_view.SelectedPage.Tag is ListaUtilesPresenter))
            {
                (_view.SelectedPage.Tag as ListaUtilesPresenter).ExportExcel();
            }
        }

        public void EditUtilesEscolares(IListaView view)
        {
            if((_view.SelectedPage.Tag is ListaUtilesPresenter))
            {
                (_view.SelectedPage.Tag as ListaUtilesPresenter).EditColumns(view);
            }
        }

        /// <summary>
        /// Reached from MainPresenter.OnRangoValoracionEvent. The range editor opens only when the
        /// selected page holds a NotesInicialPresenter.
        /// </summary>
        public void EditRangoValoracion(IRangoView view)
        {
            if (_view.SelectedPage.Tag is NotesInicialPresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialPresenter).EditRango(view);
            }
        }

        /// <summary>
        /// Metodo para exportar un borrador en excel de las notas actuales ver. 4.0
        /// </summary>
        public void ExportarBorradorExcel()
        {
            if (_view.SelectedPage.Tag is NotesInicialPresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialPresenter).ExportarBorradorExcel();
            }
        }

        /// <summary>
        /// Passes the change notification back to the control.
        /// </summary>
        public void OnChangeValue()
        {
            _view.OnChangeValue();
        }

        /// <summary>
        /// The final else casts any page that is neither a notes page nor an anthropometric page to
        /// ListaUtilesPresenter.
        /// </summary>
        public void UpdateButtons()
        {
            if (_view.SelectedPage.Tag is NotesInicialPresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialPresenter).UpdateButtons();
            }
            else if (_view.SelectedPage.Tag is AntropometricaPresenter)
            {
                (_view.SelectedPage.Tag as AntropometricaPresenter).UpdateButtons();
            }
            else
            {
                (_view.SelectedPage.Tag as ListaUtilesPresenter).UpdateButtons();
            }
        }

        /// <summary>
        /// Same three-way dispatch as UpdateButtons.
        /// </summary>
        public void Undo()
        {
            if (_view.SelectedPage.Tag is NotesInicialPresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialPresenter).Undo();
            }
            else if (_view.SelectedPage.Tag is AntropometricaPresenter)
            {
                (_view.SelectedPage.Tag as AntropometricaPresenter).Undo();
            }
            else
            {
                (_view.SelectedPage.Tag as ListaUtilesPresenter).Undo();
            }
        }

        /// <summary>
        /// Same three-way dispatch as UpdateButtons.
        /// </summary>
        public void Redo()
        {
            if (_view.SelectedPage.Tag is NotesInicialPresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialPresenter).Redo();
            }
            else if (_view.SelectedPage.Tag is AntropometricaPresenter)
            {
                (_view.SelectedPage.Tag as AntropometricaPresenter).Redo();
            }
            else
            {
                (_view.SelectedPage.Tag as ListaUtilesPresenter).Redo();
            }
        }
    }
}
