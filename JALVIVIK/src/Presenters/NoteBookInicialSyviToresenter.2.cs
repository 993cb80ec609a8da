using JALVIVIK.Presentation.Views.ViewContracts;
using System;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// The preschool version of the notebook dispatcher. Its pages can hold notes, anthropometric
    /// or school-supply-list presenters.
    /// </summary>
    public class NoteBookInicialSyviToresenter
    {
        private readonly INoteBookInicialControl _view;
        public NoteBookInicialSyviToresenter(INoteBookInicialControl view)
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
        /// The page TextDescription must hold a whole number, or int.Parse throws. With no page
        /// selected the result is 0.
        /// </summary>
        public int GetSelectedPeriodo()
        {
            if (_view.SelectedPage != null)
            {
                return int.Parse(_view.SelectedPage.TextDescription);
            }
            return 0;
        }

        public void SaveNotes()
        {
            if (_view.SelectedPage.Tag is NotesInicialSyviToresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialSyviToresenter).Save_Notas();
            }
        }

        /// <summary>
        /// Saves every page, not just the selected one. Pages with a null Tag or a presenter of
        /// another type are skipped.
        /// </summary>
        public void SaveAllNotes()
        {
            foreach (Powersoft.Controls.Navigator.PowersoftPage page in _view.Pages)
            {
                if (page.Tag != null)
                {
                    if (page.Tag is NotesInicialSyviToresenter)
                    {
                        (page.Tag as NotesInicialSyviToresenter).Save_Notas();
                    }
                    else if (page.Tag is AntropometricaSyviToresenter)
                    {
                        (page.Tag as AntropometricaSyviToresenter).SaveDatos();
                    }
                    else if (page.Tag is ListaUtilesSyviToresenter)
                    {
                        (page.Tag as ListaUtilesSyviToresenter).SaveDatos();
                    }
                }
            }
        }

        /// <summary>
        /// Presenter para el wizard de update criterios ver. 4.0
        /// </summary>
        public void EditCriterios(ICriterioInicialEditView view)
        {
            if (_view.SelectedPage.Tag is NotesInicialSyviToresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialSyviToresenter).AddEditCriteriosColumns(view);
            }
        }

        /// <summary>
        /// Type check only: nothing runs for either outcome.
        /// </summary>
        public void EditCriteriosCantidad()
        {
            if (_view.SelectedPage.Tag is NotesInicialSyviToresenter)
            {
            }
        }

        /// <summary>
        /// Any page that is not notes, anthropometric or supply list gives an empty string, and
        /// callers treat that as no PDF.
        /// </summary>
        public string PreviewPdf()
        {
            if (_view.SelectedPage.Tag is NotesInicialSyviToresenter)
            {
                return (_view.SelectedPage.Tag as NotesInicialSyviToresenter).GeneratePdf();
            }
            else if (_view.SelectedPage.Tag is AntropometricaSyviToresenter)
            {
                return (_view.SelectedPage.Tag as AntropometricaSyviToresenter).PreviewPdf();
            }
            else if (_view.SelectedPage.Tag is ListaUtilesSyviToresenter)
            {
                return (_view.SelectedPage.Tag as ListaUtilesSyviToresenter).PreviewPdf();
            }
            return String.Empty;
        }

        /// <summary>
        /// Presenter para importar criterios desde otro archivo
        /// </summary>
        public void ImportarCriterios(ICriterioInicialWizardView wizard, ICriterioInicialWizardPanelCourse curso, ICriterioInicialWizardPanelPeriodo periodo, ICriterioInicialWizardPanelMateria dimension, ICriterioInicialWizardPanelConfirmacion confirmacion)
        {
            if (_view.SelectedPage.Tag is NotesInicialSyviToresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialSyviToresenter).ImportarCriterios(wizard, curso, periodo, dimension, confirmacion);
            }
        }
        /// <summary>
        /// Metodo para exportar el listado de utiles a pdf ver. 4.0
        /// </summary>
        public string PrintPdfListaUtiles()
        {
            if (_view.SelectedPage.Tag is ListaUtilesSyviToresenter)
            {
                return (_view.SelectedPage.Tag as ListaUtilesSyviToresenter).PrintListaUtiles();
            }
            return String.Empty;
        }
        /// <summary>
        /// Metodo para exportar a excel el listado de utiles ve. 4.0
        /// </summary>
        public void ExportExcelListaUtiles()
        {
            if ((_view.SelectedPage.Tag is ListaUtilesSyviToresenter))
            {
                (_view.SelectedPage.Tag as ListaUtilesSyviToresenter).ExportExcel();
            }
        }

        public void EditUtilesEscolares(IListaView view)
        {
            if((_view.SelectedPage.Tag is ListaUtilesSyviToresenter))
            {
                (_view.SelectedPage.Tag as ListaUtilesSyviToresenter).EditColumns(view);
            }
        }

        public void EditRangoValoracion(IRangoView view)
        {
            if (_view.SelectedPage.Tag is NotesInicialSyviToresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialSyviToresenter).EditRango(view);
            }
        }

        /// <summary>
        /// Metodo para exportar un borrador en excel de las notas actuales ver. 4.0
        /// </summary>
        public void ExportarBorradorExcel()
        {
            if (_view.SelectedPage.Tag is NotesInicialSyviToresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialSyviToresenter).ExportarBorradorExcel();
            }
        }

        public void OnChangeValue()
        {
            _view.OnChangeValue();
        }

        /// <summary>
        /// Undo, Redo and UpdateButtons treat any page that is not notes or anthropometric as a
        /// supply-list page. A page with another Tag type, or none, makes the cast yield null and
        /// throws NullReferenceException.
        /// </summary>
        public void UpdateButtons()
        {
            if (_view.SelectedPage.Tag is NotesInicialSyviToresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialSyviToresenter).UpdateButtons();
            }
            else if (_view.SelectedPage.Tag is AntropometricaSyviToresenter)
            {
                (_view.SelectedPage.Tag as AntropometricaSyviToresenter).UpdateButtons();
            }
            else
            {
                (_view.SelectedPage.Tag as ListaUtilesSyviToresenter).UpdateButtons();
            }
        }

        public void Undo()
        {
            if (_view.SelectedPage.Tag is NotesInicialSyviToresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialSyviToresenter).Undo();
            }
            else if (_view.SelectedPage.Tag is AntropometricaSyviToresenter)
            {
                (_view.SelectedPage.Tag as AntropometricaSyviToresenter).Undo();
            }
            else
            {
                (_view.SelectedPage.Tag as ListaUtilesSyviToresenter).Undo();
            }
        }

        public void Redo()
        {
            if (_view.SelectedPage.Tag is NotesInicialSyviToresenter)
            {
                (_view.SelectedPage.Tag as NotesInicialSyviToresenter).Redo();
            }
            else if (_view.SelectedPage.Tag is AntropometricaSyviToresenter)
            {
                (_view.SelectedPage.Tag as AntropometricaSyviToresenter).Redo();
            }
            else
            {
                (_view.SelectedPage.Tag as ListaUtilesSyviToresenter).Redo();
            }
        }
    }
}
