/*
 * Coordinates the main window by hiding five tabs, subscribing to the view's events and forwarding
 * each event to the presenter kept in the Tag of the active page of the matching tab (registro,
 * asistencia, estudiante, centralizador or reportes). It also persists the shared AppBook.DbBook
 * data set through the notebook repository, writing its XML data and schema into a NoteBook
 * record, and LoadTables restores it from the first stored record. Most preview handlers follow
 * one pattern: ask the page presenter for a PDF path and, when a non-empty path comes back, open
 * it in a new PreviewPresenter. BuildTreeViews fills the navigation trees from the repositories
 * once the view has a file path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Events;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class MainPresenter
    {
        private readonly IMainView _view;
        private readonly ICursoMateriaRepository _cursoMateriaRepository;
        private readonly ICursoRepository _cursoRepository;
        private readonly INoteBookRepository _notebookRepository;
        private readonly INivelRepository _nivelRepository;
        /// <summary>
        /// The stored record being worked on. LoadTables sets it to the first repository entry, and
        /// otherwise the first save creates it. Later calls to SaveStructure and SaveData write
        /// into this same object.
        /// </summary>
        private NoteBook _notebook;

        /// <summary>
        /// Each repository comes from RepositoryFactory. The view is set up before any handler is
        /// attached, so no event reaches this presenter while its tabs are still being hidden.
        /// </summary>
        public MainPresenter(IMainView view)
        {
            _view = view;
            _cursoMateriaRepository = RepositoryFactory.GetCursoMateriaRepository();
            _cursoRepository = RepositoryFactory.GetCursoRepository();
            _notebookRepository = RepositoryFactory.GetNoteBookRepository();
            _nivelRepository = RepositoryFactory.GetNivelRepository();

            _view.TabAsistencia.Visible = false;
            _view.TabEstudiante.Visible = false;
            _view.TabCalendario.Visible = false;
            _view.TabCentralizador.Visible = false;
            _view.TabReportes.Visible = false;
            // This is a chained assignment: NavigatorDetail.SelectedIndex is set to 0 first, and
            // that value is then assigned to NavigatorMenu.SelectedIndex.
            _view.NavigatorMenu.SelectedIndex = _view.NavigatorDetail.SelectedIndex = 0;

            _view.PreviewStudent += OnPreviewStudentEvent;
            _view.ExportFiliacionExcel += OnExportFiliacionExcelEvent;
            _view.RangoValoracion += OnRangoValoracionEvent;
            _view.ExportBoletin += OnExportBoletinExcelEvent;
            _view.EditAssists += OnEditAssistsEvent;
            _view.PreviewAsistencia += OnPreviewAsistenciaEvent;
            _view.ImportBoletin += OnImportBoletinEvent;
            _view.PreviewCentralizer += OnPreviewCentralizerEvent;

            //Modulo para importar libretas registradas en Academico
            _view.RPANotebooks += OnLibretasAcademico;
            // The pre-book preview has its own handler so that the centralizer page produces its
            // pre-book PDF rather than the regular centralizer PDF.
            _view.PrebookCentralizer += OnPreviewCentralizerPrebookEvent;
        }

        /// <summary>
        /// Stores only the schema of AppBook.DbBook, so the notebook's Data keeps its previous
        /// value. Errors are shown to the user with the caption Guardar Cuaderno instead of being
        /// thrown.
        /// </summary>
        public void SaveStructure()
        {
            try
            {
                if (_notebook == null)
                {
                    // A newly created record is stamped with AppData.General as its Version.
                    _notebook = new NoteBook { Version = AppData.General };
                }
                using (StringWriter sw = new StringWriter())
                {
                    AppBook.DbBook.WriteXmlSchema(sw);
                    _notebook.Schema = sw.ToString();
                }
                // The record goes to the repository's Insert each time, whether it was loaded by
                // LoadTables or just created above.
                _notebookRepository.Insert(_notebook);
            }
            catch (Exception ex)
            {
                _view.MessageError(ex.Message, "Guardar Cuaderno");
            }
        }

        /// <summary>
        /// Writes both the rows and the schema of AppBook.DbBook into the notebook record, so that
        /// LoadTables can later rebuild the data set from it.
        /// </summary>
        public void SaveData()
        {
            try
            {
                if (_notebook == null)
                {
                    _notebook = new NoteBook { Version = AppData.General };
                }
                using (StringWriter sw = new StringWriter())
                {
                    AppBook.DbBook.WriteXml(sw);
                    _notebook.Data = sw.ToString();
                }
                using (StringWriter sw = new StringWriter())
                {
                    AppBook.DbBook.WriteXmlSchema(sw);
                    _notebook.Schema = sw.ToString();
                }
                _notebookRepository.Insert(_notebook);
            }
            catch (Exception ex)
            {
                _view.MessageError(ex.Message, "Guardar Cuaderno");
            }
        }

        /// <summary>
        /// Restores AppBook.DbBook from the first notebook record. When the repository returns no
        /// records, nothing is read and _notebook keeps its current value.
        /// </summary>
        public void LoadTables()
        {
            IList<NoteBook> nb = _notebookRepository.GetAll();
            if (nb.Count > 0)
            {
                try
                {
                    // The loaded record becomes _notebook, so later saves write back into it.
                    _notebook = nb.First();
                    using (var sr = new StringReader(_notebook.Schema))
                    {
                        // The schema is read before the data so that the tables and columns
                        // already exist when ReadXml fills them.
                        AppBook.DbBook.ReadXmlSchema(sr);
                    }
                    using (var sr = new StringReader(_notebook.Data))
                    {
                        AppBook.DbBook.ReadXml(sr);
                    }
                }
                catch (Exception ex)
                {
                    _view.MessageError(ex.Message, "Leer Cuaderno");
                }
            }
        }

        /// <summary>
        /// For each CursoMateria in the repository, calls
        /// AppCreate.AddRelationCalificacionCentralizador three times, passing 1, 2 and 3 as the
        /// second argument.
        /// </summary>
        private void LoadRelationCentralizadorDetalle()
        {
            IList<CursoMateria> cursoMateriaList = _cursoMateriaRepository.GetAll();
            foreach (CursoMateria cursoMateria in cursoMateriaList)
            {
                AppCreate.AddRelationCalificacionCentralizador(cursoMateria, 1);
                AppCreate.AddRelationCalificacionCentralizador(cursoMateria, 2);
                AppCreate.AddRelationCalificacionCentralizador(cursoMateria, 3);
            }
        }

        /// <summary>
        /// Treats the active asistencia page's Tag as an AssistanceBookPresenter and hands it the
        /// edit view.
        /// </summary>
        private void OnEditAssistsEvent(IAssistanceEditView obj)
        {
            ((_view.ActivePageAsistencia.Tag as AssistanceBookPresenter)).OpenEditAssists(obj);
        }

        /// <summary>
        /// Opens the rating-range editor only when a CursoMateria is selected, the registro page
        /// holds a NoteBookInicialPresenter, and the level abbreviation is "IE1". In any
        /// other case the event is ignored.
        /// </summary>
        private void OnRangoValoracionEvent(IRangoView view)
        {
            // The CursoMateria test comes first, so the later cast and the curso.nivel.abreviatura
            // lookup run only when the selected node is a CursoMateria.
            if (_view.SelectedNode is CursoMateria && (_view.ActivePageRegistro.Tag as NoteBookInicialPresenter != null) && (_view.SelectedNode as CursoMateria).curso.nivel.abreviatura.Equals("IE1"))
            {
                (_view.ActivePageRegistro.Tag as NoteBookInicialPresenter).EditRangoValoracion(view);
            }
        }

        /// <summary>
        /// The honour-roll methods need the reportes page Tag to be a CuadroHonorPresenter.
        /// A null page returns early, but the Tag itself is not checked.
        /// </summary>
        public void CuadroHonorChangeCantidadReporte(int cantidad)
        {
            if (_view.ActivePageReportes == null)
                return;

            (_view.ActivePageReportes.Tag as CuadroHonorPresenter).Change_Cantidad(cantidad);
        }

        /// <summary>
        /// Asks the honour-roll presenter for the parallel PDF. A null or empty path means nothing
        /// is opened.
        /// </summary>
        public void CuadroHonorPreviewReporteParalelo(IPreviewView view)
        {
            if (_view.ActivePageReportes == null)
                return;

            string path = (_view.ActivePageReportes.Tag as CuadroHonorPresenter).PreviewPdfParalelo();

            if (!string.IsNullOrEmpty(path))
            {
                PreviewPresenter presenter = new PreviewPresenter(view);
                presenter.OpenPdf(path);
            }
        }

        /// <summary>
        /// Same flow as the parallel report, but for the grade-level PDF.
        /// </summary>
        public void CuadroHonorPreviewReporteGrado(IPreviewView view)
        {
            if (_view.ActivePageReportes == null)
                return;

            string path = (_view.ActivePageReportes.Tag as CuadroHonorPresenter).PreviewPdfGrado();
            if (!string.IsNullOrEmpty(path))
            {
                PreviewPresenter presenter = new PreviewPresenter(view);
                presenter.OpenPdf(path);
            }
        }

        /// <summary>
        /// Same flow as the parallel report, but for the general PDF.
        /// </summary>
        public void CuadroHonorPreviewReporteGeneral(IPreviewView view)
        {
            if (_view.ActivePageReportes == null)
                return;

            string path = (_view.ActivePageReportes.Tag as CuadroHonorPresenter).PreviewPdfGeneral();
            if (!string.IsNullOrEmpty(path))
            {
                PreviewPresenter presenter = new PreviewPresenter(view);
                presenter.OpenPdf(path);
            }
        }

        /// <summary>
        /// Downloads the student list through the estudiante page's StudentPresenter, using the
        /// given credentials and browser.
        /// </summary>
        public void AcademicoSigedList(string user, string password, Browser browser)
        {
            (_view.ActivePageEstudiante.Tag as StudentPresenter).AcademicoSigedDownloadLista(user, password, browser);
        }

        /// <summary>
        /// The centralizador page holds one of two presenter types. Any Tag that is not a
        /// CentralizerBookPresenter is cast to CentralizerBookInicialPresenter.
        /// </summary>
        public void AcademicoSigedFillNotes(string user, string password, Browser browser)
        {
            if (_view.ActivePageCentralizador.Tag is CentralizerBookPresenter)
            {
                (_view.ActivePageCentralizador.Tag as CentralizerBookPresenter).AcademicoSiged(user, password, browser);
            }
            else
            {
                (_view.ActivePageCentralizador.Tag as CentralizerBookInicialPresenter).AcademicoSiged(user, password, browser);
            }
        }

        /// <summary>
        /// Handles the RPANotebooks event. It dispatches the same way as AcademicoSigedFillNotes
        /// but calls SigedLibretas.
        /// </summary>
        private void OnLibretasAcademico(string user, string password, Browser browser)
        {
            if (_view.ActivePageCentralizador.Tag is CentralizerBookPresenter)
            {
                (_view.ActivePageCentralizador.Tag as CentralizerBookPresenter).SigedLibretas(user, password, browser);
            }
            else
            {
                (_view.ActivePageCentralizador.Tag as CentralizerBookInicialPresenter).SigedLibretas(user, password, browser);
            }
        }

        /// <summary>
        /// The string returned by the page presenter can be a file path or a message. Example: a
        /// result containing "Error" is shown through MessageError and no preview opens; a result
        /// of a plain file path is opened in PreviewPresenter.
        /// </summary>
        private void OnPreviewCentralizerEvent(IPreviewView view)
        {
            string path;
            if (_view.ActivePageCentralizador.Tag is CentralizerBookPresenter)
            {
                path = (_view.ActivePageCentralizador.Tag as CentralizerBookPresenter).PreviewPdf();
            }
            else
            {
                path = (_view.ActivePageCentralizador.Tag as CentralizerBookInicialPresenter).PreviewPdf();
            }
            if (!string.IsNullOrEmpty(path))
            {
                if (path.Contains(@"Error"))
                {
                    _view.MessageError(path, "Centralizador");
                    return;
                }
                PreviewPresenter presenter = new PreviewPresenter(view);
                presenter.OpenPdf(path);
            }
        }

        /// <summary>
        /// Same checks as OnPreviewCentralizerEvent, including the "Error" test, but it asks for
        /// the pre-book PDF.
        /// </summary>
        private void OnPreviewCentralizerPrebookEvent(IPreviewView view)
        {
            string path;
            if (_view.ActivePageCentralizador.Tag is CentralizerBookPresenter)
            {
                path = (_view.ActivePageCentralizador.Tag as CentralizerBookPresenter).PreviewPreBookPdf();
            }
            else
            {
                path = (_view.ActivePageCentralizador.Tag as CentralizerBookInicialPresenter).PreviewPreBookPdf();
            }
            if (!string.IsNullOrEmpty(path))
            {
                if (path.Contains(@"Error"))
                {
                    _view.MessageError(path, "Centralizador");
                    return;
                }
                PreviewPresenter presenter = new PreviewPresenter(view);
                presenter.OpenPdf(path);
            }
        }

        /// <summary>
        /// Import works only on the regular centralizer. With a CentralizerBookInicialPresenter or
        /// a null Tag, the as-cast yields null and nothing happens.
        /// </summary>
        private void OnImportBoletinEvent(IImportBoletinView view)
        {
            CentralizerBookPresenter presenter = (_view.ActivePageCentralizador.Tag as CentralizerBookPresenter);
            if (presenter != null)
            {
                // The import presenter receives the centralizer presenter through its Presenter
                // property before Edit opens the view.
                ImportBoletinPresenter importar = new ImportBoletinPresenter(view) { Presenter = presenter };
                importar.Edit();
            }
        }

        /// <summary>
        /// The export does not depend on page state, so a new ExportBoletinExcelPresenter is built
        /// for each request.
        /// </summary>
        private void OnExportBoletinExcelEvent(IExportBoletinExcelView view)
        {
            ExportBoletinExcelPresenter exportar = new ExportBoletinExcelPresenter(view);
            exportar.Edit();
        }

        /// <summary>
        /// Acts only when a Curso node is selected in the tree.
        /// </summary>
        private void OnExportFiliacionExcelEvent()
        {
            if (_view.SelectedNode is Curso)
            {
                (_view.ActivePageEstudiante.Tag as StudentPresenter).ExportarFiliacionExcel();
            }
        }

        /// <summary>
        /// Metodo exportar plantilla para expo feria 
        /// </summary>
        public void ExportarExpoFeriaExcel()
        {
            if (_view.SelectedNode is Curso)
            {
                (_view.ActivePageEstudiante.Tag as StudentPresenter).ExportarPlantillaExpoFeria();
            }
        }

        /// <summary>
        /// Same preview flow as the other tabs, using the asistencia page's presenter.
        /// </summary>
        private void OnPreviewAsistenciaEvent(IPreviewView view)
        {
            string path = (_view.ActivePageAsistencia.Tag as AssistanceBookPresenter).PreviewPdf();
            if (!string.IsNullOrEmpty(path))
            {
                PreviewPresenter presenter = new PreviewPresenter(view);
                presenter.OpenPdf(path);
            }
        }

        /// <summary>
        /// The student preview takes its path from StudentPresenter.PreviewPdf2.
        /// </summary>
        private void OnPreviewStudentEvent(IPreviewView view)
        {
            string path = (_view.ActivePageEstudiante.Tag as StudentPresenter).PreviewPdf2();
            if (!string.IsNullOrEmpty(path))
            {
                PreviewPresenter presenter = new PreviewPresenter(view);
                presenter.OpenPdf(path);
            }
        }

        /// <summary>
        /// Nothing is loaded until the view has a file path. Each tree gets its own GetAll call:
        /// registro and asistencia receive CursoMateria lists, estudiante and centralizador receive
        /// Curso lists, and reportes receives the Nivel list.
        /// </summary>
        public void BuildTreeViews()
        {
            if (!string.IsNullOrEmpty(_view.PathFile))
            {
                _view.CursosMateriasRegistro = _cursoMateriaRepository.GetAll();
                _view.CursosMateriasAsistencia = _cursoMateriaRepository.GetAll();
                _view.CursosMateriasEstudiante = _cursoRepository.GetAll();
                _view.CursosMateriasCentralizador = _cursoRepository.GetAll();
                _view.CursosMateriasReporte = _nivelRepository.GetAll();
            }
        }

        /// <summary>
        /// Importar lista anexo expoferia
        /// </summary>
        public void ImportExpoferia(IImportExpoferiaView view)
         {
            // Builds a new import presenter on each call; its Edit method opens the import view.
            ImportExpoferiaPresenter presenter = new ImportExpoferiaPresenter(view);
            presenter.Edit();     
        }

    }
}
