/*
 * Drives a paged grade-book control in which each page's Tag holds that page's presenter. Save,
 * discard and preview walk all the pages or only the selected page, and dispatch by presenter
 * type: NotesPresenter first, then BoletinPresenter, then SubcriterioPresenter. A
 * Tag of any other type is ignored. Most other commands apply only to NotesPresenter pages
 * and do nothing elsewhere. The constructor registers this presenter with the view and loads the
 * periods from AppData.
 */
using JALVIVIK.Models;
using JALVIVIK.Presentation.Views.ViewContracts;
using Powersoft.Controls.Navigator;

namespace JALVIVIK.Presentation.Presenters
{
    public class NoteBookPresenter
    {
        private readonly INoteBookControl _View;

        public NoteBookPresenter(INoteBookControl view)
        {
            _View = view;
            _View.SetController(this);
            _View.Periodos = AppData.Periodos;
        }

        public string NamePage { get { return _View.SelectedPage.Name; } }

        public int GetSelectedPeriodo()
        {
            // A period page's TextDescription is the period number written as integer text. With
            // no selected page, or the report card page, the result is 0.
            if (_View.SelectedPage != null && int.TryParse(_View.SelectedPage.TextDescription, out int periodo))
                return periodo;
            return 0;
        }

        public void SaveAllData()
        {
            // Every page is saved, not just the selected one. Pages with a null Tag or an
            // unrelated presenter type are skipped.
            foreach (PowersoftPage item in _View.Pages)
            {
                if (item.Tag != null)
                {
                    NotesPresenter noteControl = item.Tag as NotesPresenter;
                    if (noteControl != null)
                        noteControl.SaveData2();
                    else
                    {
                        BoletinPresenter boletin = item.Tag as BoletinPresenter;
                        if (boletin != null)
                            boletin.SaveData2();
                        else
                        {
                            SubcriterioPresenter sub = item.Tag as SubcriterioPresenter;
                            if (sub != null)
                                sub.SaveData2();
                        }
                    }
                }
            }
        }

        public void DiscardChanges()
        {
            // Walks all pages the same way SaveAllData does, but calls RemoveData2 instead of
            // SaveData2.
            foreach (PowersoftPage item in _View.Pages)
            {
                if (item.Tag != null)
                {
                    NotesPresenter noteControl = item.Tag as NotesPresenter;
                    if (noteControl != null)
                        noteControl.RemoveData2();
                    else
                    {
                        BoletinPresenter boletin = item.Tag as BoletinPresenter;
                        if (boletin != null)
                            boletin.RemoveData2();
                        else
                        {
                            SubcriterioPresenter sub = item.Tag as SubcriterioPresenter;
                            if (sub != null)
                                sub.RemoveData2();
                        }
                    }
                }
            }
        }

        public void EditCriterios(ICriterioEditView view)
        {
            // Criteria editing applies to notes pages and sub-criterion pages; a
            // BoletinPresenter page gets no action.
            NotesPresenter noteControl = _View.SelectedPage.Tag as NotesPresenter;
            if (noteControl != null)
            {
                noteControl.EditCriteriosColumns(view);
                return;
            }
            SubcriterioPresenter sub = _View.SelectedPage.Tag as SubcriterioPresenter;
            if (sub != null)
                sub.EditCriteriosColumns(view);
        }

        public void EditCriteriosCantidad()
        {
            // Only notes pages support changing the number of criteria; on other pages the call is
            // ignored.
            NotesPresenter noteControl = _View.SelectedPage.Tag as NotesPresenter;
            if (noteControl != null)
                noteControl.EditCriteriosCantidad();
        }

        public void ImportPromedioDimensiones(string path)
        {
            NotesPresenter noteControl = _View.SelectedPage.Tag as NotesPresenter;
            if (noteControl != null)
                noteControl.ImportPromedioDimensiones(path);
        }

        public string PreviewPdf()
        {
            NotesPresenter noteControl = _View.SelectedPage.Tag as NotesPresenter;
            // Each page presenter builds its own PDF and returns the file path. string.Empty means
            // the selected page has no printable presenter, which callers can test with
            // IsNullOrEmpty.
            if (noteControl != null)
                return noteControl.GeneratePdf();
            BoletinPresenter boletin = _View.SelectedPage.Tag as BoletinPresenter;
            if (boletin != null)
                return boletin.GeneratePdf();
            SubcriterioPresenter sub = _View.SelectedPage.Tag as SubcriterioPresenter;
            if (sub != null)
                return sub.GeneratePdf();
            return string.Empty;
        }

        public void ImportarCriterios(ICriterioWizardView wizard, ICriterioWizardPanelCourse curso, 
            ICriterioWizardPanelPeriodo periodo, ICriterioWizardPanelDimension dimension, ICriterioWizardPanelConfirmacion confirmacion)
        {
            // The wizard and its four panels are passed unchanged to the notes page presenter.
            NotesPresenter noteControl = _View.SelectedPage.Tag as NotesPresenter;
            if (noteControl != null)
                noteControl.ImportarCriterios(wizard, curso, periodo, dimension, confirmacion);
        }

        public void PuntosExtras()
        {
            // AddRemovePuntosExtras on the notes page presenter decides what is added or removed.
            NotesPresenter noteControl = _View.SelectedPage.Tag as NotesPresenter;
            if (noteControl != null)
                noteControl.AddRemovePuntosExtras();
        }

        public void OnChangeValue()
        {
            _View.OnChangeValue();
        }

        public void ExportarBorradorExcel()
        {
            // Excel exports exist only for notes pages.
            NotesPresenter noteControl = _View.SelectedPage.Tag as NotesPresenter;
            if (noteControl != null)
                noteControl.ExportarBorradorExcel();
        }

        public void ExportarEstadisticaExcel()
        {
            NotesPresenter noteControl = _View.SelectedPage.Tag as NotesPresenter;
            if (noteControl != null)
                noteControl.ExportExcelStatistics();
        }

        public void UpdateButtons()
        {
            // Only a notes page presenter refreshes the button state; other pages leave the
            // buttons as they are.
            NotesPresenter noteControl = _View.SelectedPage.Tag as NotesPresenter;
            if (noteControl != null)
                noteControl.UpdateButtons();
        }

        public void Undo()
        {
            // Undo and Redo try the notes page first and then the sub-criterion page. Report-card
            // pages have no undo or redo here.
            NotesPresenter noteControl = _View.SelectedPage.Tag as NotesPresenter;
            if (noteControl != null)
            {
                noteControl.Undo();
                return;
            }
            SubcriterioPresenter sub = _View.SelectedPage.Tag as SubcriterioPresenter;
            if (sub != null)
                sub.Undo();
        }

        public void Redo()
        {
            NotesPresenter noteControl = _View.SelectedPage.Tag as NotesPresenter;
            if (noteControl != null)
            {
                noteControl.Redo();
                return;
            }
            SubcriterioPresenter sub = _View.SelectedPage.Tag as SubcriterioPresenter;
            if (sub != null)
                sub.Redo();
        }
    }
}
