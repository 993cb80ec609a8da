/*
 * Coordinates the main window. It opens the repositories, hides the secondary tabs and wires the
 * view's events, then sends each menu action to the presenter stored in the Tag of the active page
 * of the matching tab. Every preview follows one path: the page presenter writes a PDF and returns
 * its path, and a non-empty path is opened in a new PreviewPresenter. The whole gradebook lives in
 * AppBook.DbBook. LoadTables fills it from the first stored NoteBook record, and SaveData and
 * SaveStructure serialize it back into that record, which is kept in _NoteBook between calls.
 * BuildTreeViews fills the navigation lists once a file path is set.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using CP.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Representa un controlador Presenter de la clase MainView 
    /// dentro del patron de diseño MVP o CardView
    /// </summary>
    public class MainPresenter
    {
        private readonly IMainView _View;
        private readonly ICursoMateriaRepository _CursoMateriaRepository;
        private readonly ICursoRepository _CursoRepository;
        private readonly INivelRepository _NivelRepository;
        private readonly INoteBookRepository _NoteBookRepository;
        private readonly INoteTableRepository _NoteTableRepository;
        /// <summary>
        /// Record that holds the serialized gradebook. LoadTables sets it to the first stored
        /// record; otherwise the first save creates it. Every later save reuses it, so Insert
        /// always receives the same object.
        /// </summary>
        private NoteBook _NoteBook;

        /// <summary>
        /// Constructor de la clase MainPresenter y 
        /// se requiere una interfaz IMainView
        /// </summary>
        /// <param name="view"> Parámetro requerido para ser manipulado</param>
        public MainPresenter(IMainView view)
        {
            _View = view;
            // Every repository comes from RepositoryFactory, so the view is the only thing the
            // constructor needs.
            _CursoMateriaRepository = RepositoryFactory.GetCursoMateriaRepository();
            _CursoRepository = RepositoryFactory.GetCursoRepository();
            _NivelRepository = RepositoryFactory.GetNivelRepository();
            _NoteBookRepository = RepositoryFactory.GetNoteBookRepository();
            _NoteTableRepository = RepositoryFactory.GetNoteTableRepository();
            // Se ocultan las paginas
            _View.TabAsistencia.Visible = false;
            _View.TabEstudiante.Visible = false;
            _View.TabCalendario.Visible = false;
            _View.TabCentralizador.Visible = false;
            _View.TabReportes.Visible = false;
            // Se seleccionan par iniciar la aplicación
            _View.NavigatorMenu.SelectedIndex = _View.NavigatorDetail.SelectedIndex = 0;
            // Evento del boton de la libreta de matricula
            _View.PreviewStudent += _View_PreviewStudent;
            _View.ExportFiliacionExcel += ExportarFiliacionExcel;
            _View.RangoValoracion += EditRangoValoracion;
            _View.EditAssists += _View_EditAssists;
            _View.PreviewAsistencia += _View_PreviewAsistencia;
            _View.ImportBoletin += _View_ImportBoletin;
            _View.PreviewCentralizer += _View_PreviewCentralizer;
            _View.RPANotebooks += _View_RPANotebooks;
            _View.PrebookCentralizer += _View_PrebookCentralizer;
        }

        public void SaveStructure()
        {
            try
            {
                // With no record loaded yet, a new one is stamped with the running program's
                // version, under the id the grade book's structure is read back with. A loaded
                // record keeps the version it was read with.
                if (_NoteBook == null)
                    _NoteBook = new NoteBook() { Id = AppBook.DbBook.DataSetName, Version = Program.VERSION };
                using (StringWriter textWriter = new StringWriter())
                {
                    // Only the schema is refreshed here; the record's Data is left untouched.
                    AppBook.DbBook.WriteXmlSchema(textWriter);
                    _NoteBook.Schema = textWriter.ToString();
                }
                _NoteBookRepository.Insert(_NoteBook);
            }
            catch (Exception e)
            {
                // Any failure in serialization or storage is shown to the user with its message
                // and is not rethrown.
                _View.MessageError(e.Message, Glosario.ERROR);
            }
        }

        public void SaveData()
        {
            try
            {
                if (_NoteBook == null)
                    _NoteBook = new NoteBook() { Id = AppBook.DbBook.DataSetName, Version = Program.VERSION };
                using (StringWriter textWriter = new StringWriter())
                {
                    // Rows and schema go into the same record, so LoadTables can rebuild the table
                    // definitions and then refill them.
                    AppBook.DbBook.WriteXml(textWriter);
                    _NoteBook.Data = textWriter.ToString();
                }
                using (StringWriter textWriter = new StringWriter())
                {
                    AppBook.DbBook.WriteXmlSchema(textWriter);
                    _NoteBook.Schema = textWriter.ToString();
                }
                _NoteBookRepository.Insert(_NoteBook);
            }
            catch (Exception e)
            {
                _View.MessageError(e.Message, Glosario.ERROR);
            }
        }

        public void LoadTables()
        {
            // Only the first stored record is used. When none is stored, DbBook is not touched and
            // _NoteBook stays null, so the next save creates a new record.
            IList<NoteBook> noteBooks = _NoteBookRepository.GetAll();
            if(noteBooks.Count > 0)
            {
                try
                {
                    _NoteBook = noteBooks.First();

                    using (StringReader stringReader = new StringReader(_NoteBook.Schema))
                    {
                        // The schema is read before the data, so ReadXml loads rows into tables
                        // and columns that are already defined.
                        AppBook.DbBook.ReadXmlSchema(stringReader);
                    }
                    using (StringReader stringReader = new StringReader(_NoteBook.Data))
                    {
                        AppBook.DbBook.ReadXml(stringReader);
                    }
                }
                catch (Exception e)
                {
                    _View.MessageError(e.Message, Glosario.ERROR);
                }
            }
        }

        private void AddRelationCalificacionCentralizador()
        {
            // For every course-subject, AddRelationCalificacionCentralizador is called three
            // times, with 1, 2 and 3 in that order.
            foreach (CursoMateria item in _CursoMateriaRepository.GetAll())
            {
                AppCreate.AddRelationCalificacionCentralizador(item, 1);
                AppCreate.AddRelationCalificacionCentralizador(item, 2);
                AppCreate.AddRelationCalificacionCentralizador(item, 3);
            }
        }

        /// <summary>
        /// The Tag of the active attendance page must hold an AssistanceBookPresenter, which
        /// receives the edit dialog.
        /// </summary>
        private void _View_EditAssists(IAssistanceEditView view)
        {
            (_View.ActivePageAsistencia.Tag as AssistanceBookPresenter).OpenEditAssists(view);
        }

        private void EditRangoValoracion(IRangoView view)
        {
            // Acts only when the selected tree node is a course-subject and the active grade-book
            // page holds a NoteBookInicialPresenter; otherwise the request is dropped
            // without a message.
            if (_View.SelectedNode is CursoMateria && _View.ActivePageRegistro.Tag is NoteBookInicialPresenter)
            {
                // Only an initial-level course opens the range editor.
                if ((_View.SelectedNode as CursoMateria).curso.nivel.abreviatura.Equals(NivelEnum.INI.ToString()))
                    (_View.ActivePageRegistro.Tag as NoteBookInicialPresenter).EditRangoValoracion(view);
            }
        }

        public void CuadroHonorChangeCantidadReporte(int cantidad)
        {
            // With no active reports page there is nothing to change, so the call is ignored.
            if(_View.ActivePageReportes == null)
                return;
            (_View.ActivePageReportes.Tag as CuadroHonorPresenter).Change_Cantidad(cantidad);
        }

        public void CuadroHonorPreviewReporteParalelo(IPreviewView view)
        {
            if (_View.ActivePageReportes == null)
                return;
            // The honor-roll presenter writes the PDF and returns its path. A null or empty path
            // means nothing was produced, so no preview opens.
            string path = (_View.ActivePageReportes.Tag as CuadroHonorPresenter).PreviewPdfParalelo();
            if (!string.IsNullOrEmpty(path))
            {
                PreviewPresenter preview = new PreviewPresenter(view);
                preview.OpenPdf(path);
            }
        }

        public void CuadroHonorPreviewReporteGrado(IPreviewView view)
        {
            if (_View.ActivePageReportes == null)
                return;
            // Same flow as CuadroHonorPreviewReporteParalelo, with the report built by
            // PreviewPdfGrado.
            string path = (_View.ActivePageReportes.Tag as CuadroHonorPresenter).PreviewPdfGrado();
            if (!string.IsNullOrEmpty(path))
            {
                PreviewPresenter preview = new PreviewPresenter(view);
                preview.OpenPdf(path);
            }
        }

        public void CuadroHonorPreviewReporteGeneral(IPreviewView view)
        {
            if (_View.ActivePageReportes == null)
                return;
            string path = (_View.ActivePageReportes.Tag as CuadroHonorPresenter).PreviewPdfGeneral();
            if (!string.IsNullOrEmpty(path))
            {
                PreviewPresenter preview = new PreviewPresenter(view);
                preview.OpenPdf(path);
            }
        }

        /// <summary>
        /// The credentials and browser are passed unchanged to AcademicoSigedDownloadLista of the
        /// student page presenter.
        /// </summary>
        public void AcademicoSigedList(string user, string password, Browser browser)
        {
            (_View.ActivePageEstudiante.Tag as StudentPresenter)
                .AcademicoSigedDownloadLista(user, password, browser);
        }

        public void AcademicoSigedFillNotes(string user, string password, Browser browser)
        {
            // A centralizer page holds one of two presenter types. Any Tag that is not a
            // CentralizerBookPresenter is treated as a CentralizerBookInicialPresenter.
            if (_View.ActivePageCentralizador.Tag is CentralizerBookPresenter)
                (_View.ActivePageCentralizador.Tag as CentralizerBookPresenter).AcademicoSiged(user, password, browser);
            else
                (_View.ActivePageCentralizador.Tag as CentralizerBookInicialPresenter).AcademicoSiged(user, password, browser);
        }

        private void _View_RPANotebooks(string user, string password, Browser browser)
        {
            // Uses the same two-way dispatch as AcademicoSigedFillNotes.
            if (_View.ActivePageCentralizador.Tag is CentralizerBookPresenter)
                (_View.ActivePageCentralizador.Tag as CentralizerBookPresenter).SigedLibretas(user, password, browser);
            else
                (_View.ActivePageCentralizador.Tag as CentralizerBookInicialPresenter).SigedLibretas(user, password, browser);
        }

        private void _View_PreviewCentralizer(IPreviewView view)
        {
            string path;
            if (_View.ActivePageCentralizador.Tag is CentralizerBookPresenter)
                path = (_View.ActivePageCentralizador.Tag as CentralizerBookPresenter).PreviewPdf();
            else
                path = (_View.ActivePageCentralizador.Tag as CentralizerBookInicialPresenter).PreviewPdf();
            if (!string.IsNullOrEmpty(path))
            {
                // A returned string that contains "WebService" is treated as error text rather
                // than a file path. It is shown to the user under a connection-denied title, and
                // no preview opens.
                if(path.Contains("WebService"))
                {
                    _View.MessageError(path, "Conexión al servidor denegada");
                    return;
                }
                PreviewPresenter preview = new PreviewPresenter(view);
                preview.OpenPdf(path);
            }
        }

        private void _View_PrebookCentralizer(IPreviewView view)
        {
            string path;
            if (_View.ActivePageCentralizador.Tag is CentralizerBookPresenter)
                path = (_View.ActivePageCentralizador.Tag as CentralizerBookPresenter).PreviewPreBookPdf();
            else
                path = (_View.ActivePageCentralizador.Tag as CentralizerBookInicialPresenter).PreviewPreBookPdf();
            if (!string.IsNullOrEmpty(path))
            {
                // Same check as the centralizer preview; the pre-book PDF opens only when the
                // result is a real path.
                if(path.Contains("WebService"))
                {
                    _View.MessageError(path, "Conexión al servidor denegada");
                    return;
                }
                PreviewPresenter preview = new PreviewPresenter(view);
                preview.OpenPdf(path);
            }
        }

        private void _View_ImportBoletin(IImportBoletinView view)
        {
            // Only the regular centralizer supports importing report cards. On a page that holds a
            // CentralizerBookInicialPresenter the as-cast gives null and nothing happens.
            CentralizerBookPresenter centralizer = _View.ActivePageCentralizador.Tag as CentralizerBookPresenter;
            if (centralizer != null)
            {
                // The import presenter receives the active centralizer through its Presenter
                // property before Edit opens the dialog.
                ImportBoletinPresenter presenter = new ImportBoletinPresenter(view) { Presenter = centralizer };
                presenter.Edit();
            }
        }

        private void ExportarFiliacionExcel()
        {
            // The export runs only when a course node is selected; any other node type does
            // nothing.
            if (_View.SelectedNode is Curso)
                (_View.ActivePageEstudiante.Tag as StudentPresenter).ExportarFiliacionExcel();
        }

        public void ExportarExpoFeriaExcel()
        {
            if (_View.SelectedNode is Curso)
                (_View.ActivePageEstudiante.Tag as StudentPresenter).ExportarPlantillaExpoFeria();
        }

        private void _View_PreviewAsistencia(IPreviewView view)
        {
            // An empty path from the attendance presenter skips the preview.
            string path = (_View.ActivePageAsistencia.Tag as AssistanceBookPresenter).PreviewPdf();
            if (!string.IsNullOrEmpty(path))
            {
                PreviewPresenter preview = new PreviewPresenter(view);
                preview.OpenPdf(path);
            }
        }

        private void _View_PreviewStudent(IPreviewView view)
        {
            string path = (_View.ActivePageEstudiante.Tag as StudentPresenter).GeneratePdf();
            if (!string.IsNullOrEmpty(path))
            {
                PreviewPresenter preview = new PreviewPresenter(view);
                preview.OpenPdf(path);
            }
        }

        public void BuildTreeViews()
        {
            // Lists are loaded only once a gradebook file path is set. Each tab gets its own
            // GetAll call: course-subjects for the grade-book and attendance tabs, courses for the
            // student and centralizer tabs, and levels for reports.
            if (!string.IsNullOrEmpty(_View.PathFile))
            {
                // Aqui se carga los primeros Lista
                _View.CursosMateriasRegistro = _CursoMateriaRepository.GetAll();
                _View.CursosMateriasAsistencia = _CursoMateriaRepository.GetAll();
                _View.CursosMateriasEstudiante = _CursoRepository.GetAll();
                _View.CursosMateriasCentralizador = _CursoRepository.GetAll();
                _View.CursosMateriasReporte = _NivelRepository.GetAll();
            }
        }

        public void ImportExpoferia(IImportExpoferiaView view)
        {
            // The import dialog needs no state from this presenter; a new ImportExpoferiaPresenter
            // opens it through Edit.
            ImportExpoferiaPresenter presenter = new ImportExpoferiaPresenter(view);
            presenter.Edit();
        }
    }
}
