/*
 * These are the main window's handlers for ribbon buttons, tree clicks, keyboard shortcuts and
 * form closing. Most of them build a view and then either pass it to an event such as
 * OnPreviewPdfPage or hand it to a new presenter. The export handlers read the period selected on
 * the active page by casting that page's Tag to its presenter type. Tree clicks open workspace
 * pages for the clicked course or level, reusing an open page that has the same name, and store
 * the page's presenter in page.Tag. Undo and redo choose a presenter from the selected tree node,
 * the selected editor page name and the level abbreviation.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel.Composition;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Powersoft.Controls.Docking;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Ribbon;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Workspace;
using JALVIVIK.Packages.NUpdate;
using JALVIVIK.Localization;
using JALVIVIK.Models;
using JALVIVIK.Models.AppConstants;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Views
{
    public partial class MainView : PowersoftForm, IMainView
    {
        /// <summary>
        /// Checks the pages of four workspace controls in order: Server, File, Edit, then Database.
        /// Within each cell the pages are checked from last to first. The first page for which
        /// IsCurrentNavigator is true ends the method at once, and ribbon tab 4 keeps its
        /// visibility. Tab 4 is hidden only when no page in any of the four controls matches,
        /// including when the controls have no cells at all.
        /// </summary>
        private void SetGroupsVisible()
        {
            ServerTabControl.SuspendLayout();
            var cell = ServerTabControl.FirstCell();
            while (cell != null)
            {
                for (int i = cell.Pages.Count - 1; i >= 0; i--)
                {
                    // Layout is resumed before each early return, so every SuspendLayout call is
                    // paired with a ResumeLayout on every path.
                    if (IsCurrentNavigator(cell.Pages[i]))
                    {
                        ServerTabControl.ResumeLayout();
                        return;
                    }
                }
                cell = ServerTabControl.NextCell(cell);
            }
            ServerTabControl.ResumeLayout();

            FileTabControl.SuspendLayout();
            cell = FileTabControl.FirstCell();
            while (cell != null)
            {
                for (int i = cell.Pages.Count - 1; i >= 0; i--)
                {
                    if (IsCurrentNavigator(cell.Pages[i]))
                    {
                        FileTabControl.ResumeLayout();
                        return;
                    }
                }
                cell = FileTabControl.NextCell(cell);
            }
            FileTabControl.ResumeLayout();

            EditTabControl.SuspendLayout();
            cell = EditTabControl.FirstCell();
            while (cell != null)
            {
                for (int i = cell.Pages.Count - 1; i >= 0; i--)
                {
                    if (IsCurrentNavigator(cell.Pages[i]))
                    {
                        EditTabControl.ResumeLayout();
                        return;
                    }
                }
                cell = EditTabControl.NextCell(cell);
            }
            EditTabControl.ResumeLayout();

            DatabaseTabControl.SuspendLayout();
            cell = DatabaseTabControl.FirstCell();
            while (cell != null)
            {
                for (int i = cell.Pages.Count - 1; i >= 0; i--)
                {
                    if (IsCurrentNavigator(cell.Pages[i]))
                    {
                        DatabaseTabControl.ResumeLayout();
                        return;
                    }
                }
                cell = DatabaseTabControl.NextCell(cell);
            }
            DatabaseTabControl.ResumeLayout();

            // This line is reached only after all four controls have been scanned without a match.
            Tabs.RibbonTabs[4].Visible = false;
        }
        #region Eventos Server
        /// <summary>
        /// Passes null for both sender and arguments, so SetConnectionProfile must not depend on
        /// either of them.
        /// </summary>
        private void EnableProfile(object sender, EventArgs e)
        {
            SetConnectionProfile(null, null);
        }
        private void CloseConection(object sender, EventArgs e)
        {
            CloseConnection(null, null);
        }
        private void OpenWeb(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(UrlSistem);
        }
        /// <summary>
        /// The two type tests are separate ifs, not an if-else. A Tag of any other type, or a null
        /// path from PreviewPdf, opens no preview.
        /// </summary>
        private void PreviewPdfBook(object sender, EventArgs e)
        {
            if (ActivePageRegistro.Tag is NoteBookPresenter)
            {
                var pdfPath = ((NoteBookPresenter)ActivePageRegistro.Tag).PreviewPdf();

                // An empty or null path from the presenter means there is no PDF to show, so no
                // preview window is created.
                if (!String.IsNullOrEmpty(pdfPath))
                {
                    var preview = new PreviewPresenter(new PreviewView());
                    preview.OpenPdf(pdfPath);

                }
            }
            if (ActivePageRegistro.Tag is NoteBookInicialPresenter)
            {
                var pdfPath = ((NoteBookInicialPresenter)ActivePageRegistro.Tag).PreviewPdf();

                if (!String.IsNullOrEmpty(pdfPath))
                {
                    var preview = new PreviewPresenter(new PreviewView());
                    preview.OpenPdf(pdfPath);

                }
            }
        }

        /// <summary>
        /// The handler only creates a PreviewView and passes it to the OnPreviewPdfPage
        /// subscribers. If nothing is subscribed, the view is created and then dropped. Several
        /// handlers below follow the same pattern.
        /// </summary>
        private void PreviewPdfPage(object sender, EventArgs e)
        {
            var preview = new PreviewView();
            OnPreviewPdfPage?.Invoke(preview);
        }

        private void ExportExcelBoletin(object sender, EventArgs e)
        {
            var view = new ExportBoletinExcelView();
            OnExportBoletinExcel?.Invoke(view);
        }

        private void FormUpdate(object sender, EventArgs e)
        {
            // Any exception from hooking the handler or starting the check is caught and ignored,
            // so a failed check shows nothing and leaves btLnkVersion as it was.
            try
            {
                // The handler is removed before it is added, so however many clicks there are,
                // one update check fires AutoUpdaterOnCheckForUpdateEvent once.
                AutoUpdater.CheckForUpdateEvent -= AutoUpdaterOnCheckForUpdateEvent;
                AutoUpdater.CheckForUpdateEvent += AutoUpdaterOnCheckForUpdateEvent; AutoUpdater.Start("https://updates.example/publish/update/AppCalificacion-Siged.xml");

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Starts the update for the user after clearing the checked state of the version button.
        /// This path does not use the check callback; it wires ClosingApplication so the app can
        /// close when the updater asks it to exit.
        /// </summary>
        private void InstallManualUpdate(object sender, EventArgs e)
        {
            try
            {
                btLnkVersion.Checked = ButtonCheckState.Unchecked;
                // The exit handler is removed before it is added again, so repeated clicks leave
                // exactly one ClosingApplication subscription.
                AutoUpdater.ApplicationExitEvent -= ClosingApplication;
                // AutoUpdaterOnCheckForUpdateEvent is unhooked here, so this start does not change
                // btLnkVersion through that callback.
                AutoUpdater.CheckForUpdateEvent -= AutoUpdaterOnCheckForUpdateEvent; AutoUpdater.ApplicationExitEvent += ClosingApplication; AutoUpdater.Start("https://updates.example/publish/update/AppCalificacion-Siged.xml");
            }
            catch (Exception)
            {
               
            }
        }

        /// <summary>
        /// Shows the localized "lblUpdating" text in the window title, blocks the calling thread
        /// for 5000 ms, then calls Application.Exit.
        /// </summary>
        private void ClosingApplication()
        {
            Text = LoclHelper.GetString("lblUpdating");
            System.Threading.Thread.Sleep(5000);
            Application.Exit();

        }

        /// <summary>
        /// Makes btLnkVersion visible only when the check reports an available update. Exceptions
        /// raised here are swallowed.
        /// </summary>
        private void AutoUpdaterOnCheckForUpdateEvent(UpdateInfoEventArgs args)
        {
            try
            {
                // When args.Error is set, the button's visibility is left unchanged, so an earlier
                // result stays on screen.
                if (args.Error == null)
                {
                    btLnkVersion.Visible = args.IsUpdateAvailable;
                    if (args.IsUpdateAvailable)
                    {

                        btLnkVersion.Visible = true;
                    }
                    else
                    {
                        btLnkVersion.Visible = false;

                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region WorkspaceDockEvents
        /// <summary>
        /// A double-click only brings an already open course page to the front in the active cell.
        /// It never creates a page. If there is no active cell or no page with a matching name,
        /// nothing happens.
        /// </summary>
        private void TreeEstudiante_NodeMouseDoubleClick(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is Curso)
            {
                var cell = DatabaseTabControl.ActiveCell;
                if (cell != null)
                {
                    var pageName = e.Node.Name;
                    var page = DatabaseTabControl.AllPages().FirstOrDefault(x => x.Name == pageName);
                    if (page != null)
                    {
                        cell.SelectedPage = page;
                    }
                }

            }



        }

        /// <summary>
        /// Opens or brings forward the course's page in the Database workspace. Pages are matched
        /// by the tree node's Name, so a second click on the same course selects the existing page
        /// instead of adding a duplicate. Nodes whose Tag is not a Curso are ignored.
        /// </summary>
        private void TreeEstudiante_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag is Curso)
            {

                var cell = DatabaseTabControl.ActiveCell;
                // With no active cell, a new cell is added under the workspace root so the page
                // has a container to go into.
                if (cell == null)
                {
                    cell = new PowersoftWorkspaceCell();
                    DatabaseTabControl.Root.Children.Add(cell);
                }

                var curso = e.Node.Tag as Curso;
                var pageName = e.Node.Name;
                var page = DatabaseTabControl.AllPages().FirstOrDefault(x => x.Name == pageName);
                if (page != null)
                {
                    cell.SelectedPage = page;
                }
                else
                {
                    // The page title is the first three characters of the level abbreviation, then
                    // the grade label from AppData.Grados, then the parallel, e.g.
                    // "SEC_<grade>_A". A shorter abbreviation is used whole, and the grade must
                    // be a key in AppData.Grados.
                    var course = curso.nivel.abreviatura.Substring(0, Math.Min(3, curso.nivel.abreviatura.Length)) + "_" + AppData.Grados[curso.grado] + "_" +
                                 curso.paralelo;

                    // The level abbreviation "PE" selects the CentralizerBookInicial control and
                    // presenter. Every other abbreviation uses CentralizerBook. Both branches name
                    // the page after the node, so the lookup above can find it later.
                    if (curso.nivel.abreviatura.Equals("PE"))
                    {
                        var screen = new CentralizerBookInicialControl(wCentralisador) { Curso = curso };
                        var presenter = new CentralizerBookInicialPresenter(screen);
                        page = CreatePage(course, screen, pageName, curso);
                        page.Tag = presenter;

                        screen.Page = page;
                        page.Name = pageName;
                       
                        cell.Pages.Add(page);
                        cell.SelectedPage = page;
                    }
                    else
                    {
                        var screen = new CentralizerBookControl(wCentralisador) { Curso = e.Node.Tag as Curso };
                        var presenter = new CentralizerBookPresenter(screen);
                        page = CreatePage(course, screen, pageName, curso);
                        page.Tag = presenter;

                        screen.Page = page;
                        page.Name = pageName;
                      
                        cell.Pages.Add(page);
                        cell.SelectedPage = page;
                        // Only the non-"PE" branch refreshes its buttons right after the page is
                        // added.
                        presenter.UpdateButtons();
                    }
                }

                // The node is set in bold to mark that its page has been opened. The bold font is
                // set on both paths: new page and existing page.
                e.Node.NodeFont = new Font("Tahoma", 8.25F, FontStyle.Bold);
            }
        }
        #endregion
        #region Registro Evaluacion
        private void ImportExcelBoletin(object sender, EventArgs e)
        {
            var view = new ImportBoletinView();
            OnImportBoletinExcel?.Invoke(view);
        }
        
        private void PreviewPdfBookTrimestral(object sender, EventArgs e)
        {
            var preview = new PreviewView();
            OnPreviewPdfBookTrimestral?.Invoke(preview);
        }

        private void PreviewPdfBookTrimestralAsync(object sender, EventArgs e)
        {
            var preview = new PreviewView();
            OnPreviewPdfBookTrimestralAsync?.Invoke(preview);
        }


        /// <summary>
        /// The export presenter is built first. The active registration page, if there is one,
        /// supplies the period to use; otherwise the presenter uses the current period. Edit opens
        /// the dialog only after the period has been set.
        /// </summary>
        private void PDFExport_Click(object sender, EventArgs e)
        {
              

           var presenter =new ExportCalificacionPdfPresenter(new ExportCalificacionPdfView());
           if (ActivePageRegistro!=null)
           {
               // Any tag that is not a NoteBookPresenter is cast to
               // NoteBookInicialPresenter, so the page tag must be one of these two types
               // or the cast throws.
               if (ActivePageRegistro.Tag is NoteBookPresenter)
               {
                   var p = ((NoteBookPresenter)ActivePageRegistro.Tag).GetSelectedPeriodo();
                   presenter.SelectedPeriodo(p);
               }
               else
               {
                   var p = ((NoteBookInicialPresenter)ActivePageRegistro.Tag).GetSelectedPeriodo();
                   presenter.SelectedPeriodo(p);
               }
           }
           else
           {
               // With no active registration page there is no Tag to read, so the current period
               // is used.
               presenter.SelectedPeriodoActual();
           }
           
           presenter.Edit();

        }

        
        #endregion
        #region Cuadro Honor
        /// <summary>
        /// Opens a honor-roll page for the clicked level, matched by node Name in the same way as
        /// course pages. An existing page is selected and the method returns before a second
        /// CuadroHonorControl is built.
        /// </summary>
        private void TreeViewCuadro_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag is Nivel)
            {
                var cell = WiewCuadroHonorControl.ActiveCell;
                if (cell == null)
                {
                    cell = new PowersoftWorkspaceCell();
                    WiewCuadroHonorControl.Root.Children.Add(cell);
                }

                var pageName = e.Node.Name;
                var page = WiewCuadroHonorControl.AllPages().FirstOrDefault(x => x.Name == pageName);
                if (page != null)
                {
                    cell.SelectedPage = page;
                    return;
                }

                var screen = new CuadroHonorControl(){Nivel = (Nivel) e.Node.Tag};
                var presenter = new CuadroHonorPresenter(screen);
                // The node name is used both as the page title and as the page name. No course is
                // passed, so the last argument is null.
                page = CreatePage(pageName, screen, e.Node.Name, null);
                page.Tag = presenter;
                page.Name = pageName;
                
                cell.Pages.Add(page);
                cell.SelectedPage = page;
            }
        }
      #endregion
        #region Centralizador-Aprendizaje

        /// <summary>
        /// Exports the centralizer to Excel. The period comes from the active centralizer page when
        /// there is one. A Tag that is not a CentralizerBookPresenter is cast to
        /// CentralizerBookInicialPresenter, so only these two Tag types work here.
        /// </summary>
        private void PDFCentralizadorExportExcel_Click(object sender, EventArgs e)
        {
            var presenter = new ExportCentralizadorExcelPresenter(new ExportCentralizadorExcelView());
            if (ActivePageCentralizador != null)
            {
                if (ActivePageCentralizador.Tag is CentralizerBookPresenter)
                {
                    var p = ((CentralizerBookPresenter)ActivePageCentralizador.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(p);
                }
                else
                {
                    var p = ((CentralizerBookInicialPresenter)ActivePageCentralizador.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(p);
                }
            }
            else
            {
                presenter.SelectedPeriodoActual();
            }

            presenter.Edit();
        }

        /// <summary>
        /// This is the PDF counterpart of the Excel handler above. It uses the same Tag cast and
        /// the same fallback to the current period.
        /// </summary>
        private void PDFCentralizadorExport_Click(object sender, EventArgs e)
        {
            var presenter = new ExportCentralizadorPdfPresenter(new ExportCentralizadorPdfView());
            if (ActivePageCentralizador != null)
            {
                if (ActivePageCentralizador.Tag is CentralizerBookPresenter)
                {
                    var p = ((CentralizerBookPresenter)ActivePageCentralizador.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(p);
                }
                else
                {
                    var p = ((CentralizerBookInicialPresenter)ActivePageCentralizador.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(p);
                }
            }
            else
            {
                presenter.SelectedPeriodoActual();
            }

            presenter.Edit();

        }

        #endregion
        #region Acciones CuadroHonor

        /// <summary>
        /// These three handlers differ only in the presenter method they call: report by parallel,
        /// by grade, or general.
        /// </summary>
        private void CuadroHonorPreviewReporteParalelo(object sender, EventArgs e)
        {
            var preview = new PreviewView();
            Presenter.CuadroHonorPreviewReporteParalelo(preview);
        }
        private void CuadroHonorPreviewReporteCurso(object sender, EventArgs e)
        {
            var preview = new PreviewView();
            Presenter.CuadroHonorPreviewReporteGrado(preview);
        }
        private void CuadroHonorPreviewReporteGeneralNivel(object sender, EventArgs e)
        {
            var preview = new PreviewView();
            Presenter.CuadroHonorPreviewReporteGeneral(preview);
        }

        /// <summary>
        /// Passes the number from txtNumberPrincipios to the presenter. The int cast drops any
        /// fractional part; for example 5.7 becomes 5.
        /// </summary>
        private void AppCuadroHonorNumberCantidad(object sender, EventArgs e)
        {
            var num = (int)txtNumberPrincipios.Value;
            Presenter.CuadroHonorChangeCantidadReporte(num);
        }


        #endregion

        #region Exportacion Reporte
        /// <summary>
        /// When a file is open, copies it into a per-month folder under AppDataPath before the app
        /// ends. Every error is caught and ignored, so a failed copy never blocks closing.
        /// </summary>
        private void MainView_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(PathFile))
                {
                    // The folder is named with the six-digit year and month, for example a folder
                    // named yyyyMM. All copies made in the same month go into it.
                    var pathJournal = Path.Combine(Paths.AppDataPath, DateTime.Now.ToString("yyyyMM"));

                    if (!Directory.Exists(pathJournal))
                    {
                        Directory.CreateDirectory(pathJournal);
                    }

                    var destFile = new FileInfo(PathFile);
                    var fileName = Path.GetFileNameWithoutExtension(destFile.Name);
                    // The file name without its extension gets a 14-digit timestamp, and then the
                    // original extension is added back. For example, "libro.db" becomes "libro"
                    // followed by yyyyMMddHHmmss, then ".db".
                    var newPathFile = Path.Combine(pathJournal, fileName + DateTime.Now.ToString("yyyyMMddHHmmss"));
                    newPathFile = newPathFile + Path.GetExtension(destFile.Name);

                    // File.Copy does not overwrite an existing file. A second copy made within the
                    // same second throws, and the catch below swallows it.
                    File.Copy(PathFile, newPathFile);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Popup-Eliminar

        /// <summary>
        /// Deletes the selected course after a Yes answer. If the selected node is not a Curso, an
        /// error message is shown instead.
        /// </summary>
        private void PopupDeleteCurso(object sender, EventArgs e)
        {
            if (SelectedNode is Curso)
            {
                if (MessageQuestion(LoclHelper.GetString("lblDeleteCurso"), LoclHelper.GetString("lblDeleteCaption")) ==
                    DialogResult.Yes)
                {
                    var p = new StudentPresenter(null);
                    var r = p.DeleteCurso(SelectedNode as Curso);

                    // The open student page is closed using the tree's selected node name. This
                    // happens before r is checked, so the page closes whether or not the delete
                    // succeeded.
                    if (ActivePageEstudiante != null)
                    {
                        ClosePage2(TreeEstudiante.SelectedNode.Name);
                    }

                    // Data is saved and the tree views are rebuilt only when DeleteCurso reports
                    // success.
                    if (r)
                    {
                        Presenter.SaveData();
                        Presenter.BuildTreeViews();
                    }

                }
            }
            else
            {
                MessageError(LoclHelper.GetString("msgChoose"), LoclHelper.GetString("lblSelecteCurso"));
            }

        }

        /// <summary>
        /// Opens the subject editor for the selected course. It does nothing when the selected node
        /// is not a Curso.
        /// </summary>
        private void PopupAgregarMateria(object sender, EventArgs e)
        {
            if (SelectedNode is Curso)
            {
                // If any of the unit's department, name or SIE code is empty, the user is warned
                // and the settings editor opens with reload and save callbacks. After that, the
                // subject editor opens anyway.
                if (string.IsNullOrEmpty(AppData.Parametros.unidad.departamento) ||
                    string.IsNullOrEmpty(AppData.Parametros.unidad.nombre) ||
                    string.IsNullOrEmpty(AppData.Parametros.unidad.sie))
                {
                    PowersoftMessageBox.Show(this, LoclHelper.GetString("msgAgregarMateria"), LoclHelper.GetString("lblMessage"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    var view = new SettingsView();
                    view.EventAggregator = EventAggregator;
                    var presenter = new SettingsPresenter(view) { ReloadData = LoadDatos, SaveStructure = Presenter.SaveStructure };
                    presenter.Edit();
                }

                var v = new SubjectsView();
                v.Curso = SelectedNode as Curso;
                var p = new SubjectsPresenter(v) { MainPresenter = Presenter, EventAggregator = EventAggregator };
                p.Edit();
            }

        }


        #endregion
        #region Asistencia
        /// <summary>
        /// Exports attendance by month. The month comes from the active attendance page, or the
        /// current month is used when no such page is open.
        /// </summary>
        private void ExportExcelPIAsistencia(object sender, EventArgs e)
        {
            var presenter = new ExportAsistenciaPdfPIPresenter(new ExportAsistenciaPdfPIView());
            if (ActivePageAsistencia != null)
            {
                // The active attendance page's Tag must be an AssistanceBookPresenter, or
                // this cast throws.
                var p = ((AssistanceBookPresenter)ActivePageAsistencia.Tag).GetSelectedPeriodo();
                // The value from GetSelectedPeriodo is passed as a month. ExportPdfAsistencia
                // passes the same call's result as a period.
                presenter.SelectedMes(p);
            }
            else
            {
                presenter.SelectedMesActual();
            }

            presenter.Edit();
        }

        /// <summary>
        /// Works the same way as the handler above, but sets a period, or the current period,
        /// instead of a month.
        /// </summary>
        private void ExportPdfAsistencia(object sender, EventArgs e)
        {
            var presenter = new ExportAsistenciaPdfPresenter(new ExportAsistenciaPdfView());
            if (ActivePageAsistencia != null)
            {
                var p = ((AssistanceBookPresenter)ActivePageAsistencia.Tag).GetSelectedPeriodo();
                presenter.SelectedPeriodo(p);
            }
            else
            {
                presenter.SelectedPeriodoActual();
            }

            presenter.Edit();
        }

        private void AssitanceExportOption(object sender, EventArgs e)
        {
            var view = new AssistanceEditView();
            OnAssitanceExportOption?.Invoke(view);
        }

        /// <summary>
        /// Because this is an async void handler, an exception from ExportAllDataAssistance is not
        /// caught here. It surfaces on the UI synchronization context.
        /// </summary>
        private async void AssistanceExpoWebSiged(object sender, EventArgs e)
        {
            await ExportAllDataAssistance();
        }
        #endregion

        /// <summary>
        /// Nothing is awaited, so the event handlers run synchronously and the returned task is
        /// already complete when they return. BrowserCurrent is whatever was last stored, for
        /// example by TbLogUser.
        /// </summary>
        private async Task DescargarBoletinAsync(string user, string pass)
        {
            OnDownLoadStuddentSiged?.Invoke(user, pass, BrowserCurrent);
        }

        private void PreviewPdfBookInscrito(object sender, EventArgs e)
        {
            var view = new PreviewView();
            OnPreviewPdfPageInscrito?.Invoke(view);
        }

        private void StatisEstudianteBook(object sender, EventArgs e)
        {
            OnStatisEstudianteBook?.Invoke();
        }

        private void ShowRangoView(object sender, EventArgs e)
        {
            var view = new RangoView();
            OnAddRango?.Invoke(view);
        }

        /// <summary>
        /// Acts only when the selected node is a CursoMateria whose course level abbreviation is
        /// "PE" and the registration page's Tag is a NoteBookInicialPresenter. In every other case
        /// the click does nothing.
        /// </summary>
        private void ShowNewUtilesEscolares(object sender, EventArgs e)
        {
            if (SelectedNode is CursoMateria && (SelectedNode as CursoMateria).curso.nivel.abreviatura.Equals("PE"))
            {
                var presenter = ActivePageRegistro.Tag as NoteBookInicialPresenter;
                if (presenter != null)
                {
                    var view = new ListaView();
                    presenter.EditUtilesEscolares(view);
                }
            }
        }

        /// <summary>
        /// On OK, stores the user, password and chosen browser in WSigedn, WSigedp and
        /// BrowserCurrent for later use, then raises the bulk student download with them.
        /// </summary>
        private void TbLogUser(object sender, EventArgs e)
        {
            // The fields are read before the using declaration disposes the dialog at the end of
            // the method.
            using var r = new LoginSiged(Profile);
            if (r.ShowDialog() == DialogResult.OK)
            {
             
                    WSigedn = r.txtUser.Text;
                    WSigedp = r.txtPassword.Text;
                    BrowserCurrent = r.cboBrowser.SelectedItem as Browser;
                    OnDownLoadAllStuddentSiged?.Invoke(WSigedn, WSigedp, BrowserCurrent);
             
            }

        }
        #region Control+"XXX"

        /// <summary>
        /// Each shortcut is checked on its own, and Shift is not excluded. Ctrl+Shift+G still
        /// triggers TbCheckChildsForm, and Ctrl+Shift+Z or Ctrl+Shift+Y still trigger undo or redo.
        /// </summary>
        private void ChildrenForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.G))
            {
                TbCheckChildsForm.PerformClick();
            }

            if (e.Control && (e.KeyCode == Keys.Z))
            {
                // Undo and redo are clicked only while their buttons are enabled, so a shortcut
                // cannot run them when the ribbon has them disabled.
                if (btUndo.Enabled)
                {
                    btUndo.PerformClick();
                }
            }

            if (e.Control && (e.KeyCode == Keys.Y))
            {
                if (btRedo.Enabled)
                {
                    btRedo.PerformClick();
                }
            }

            // Ctrl+Shift+O opens a DSEditorView on AppBook.DbBook as a non-modal window.
            if (e.Control && e.Shift && (e.KeyCode == Keys.O))
            {
                var dsView = new DSEditorView(AppBook.DbBook);
                dsView.Show();
            }
        }
        #endregion
        /// <summary>
        /// Routes undo to the presenter of the page being edited. For a CursoMateria node, the
        /// selected editor page name picks grades or attendance. For any other node, it picks
        /// students or centralizer. Page names not listed do nothing.
        /// </summary>
        private void Button4_Click(object sender, EventArgs e)
        {
            if (SelectedNode is CursoMateria)
            {
                var materia = SelectedNode as CursoMateria;

                switch (PowersoftBookEditor.SelectedPage.Name)
                {
                    case "NotebookPage1":   /// Calificaciones
                    {
                        // Under grades, the "PE" level uses NoteBookInicialPresenter and every
                        // other level uses NoteBookPresenter, matching how the pages are created.
                        if (materia.curso.nivel.abreviatura.Equals("PE"))
                        {
                            (ActivePageRegistro.Tag as NoteBookInicialPresenter).Undo();
                        }
                        else
                        {
                            (ActivePageRegistro.Tag as NoteBookPresenter).Undo();
                        }
                        break;
                    }
                    case "NotebookPage2":  /// Asistencia
                    {
                        (ActivePageAsistencia.Tag as AssistanceBookPresenter).Undo();
                        break;
                    }
                }
            }
            else
            {
                // This branch also runs when the node is not a Curso. In that case curso is null,
                // and only the "bookPageEstudiante" case can run without it.
                var curso = SelectedNode as Curso;

                switch (PowersoftBookEditor.SelectedPage.Name)
                {
                    case "bookPageEstudiante":  /// Estudiante
                    {
                        (ActivePageEstudiante.Tag as StudentPresenter).Undo();
                        break;
                    }
                    case "NotebookPage3":  /// Centralizador
                    {
                        // For the centralizer page, the course's level picks the same presenter
                        // type that TreeEstudiante_NodeMouseClick put into the Tag.
                        if (curso.nivel.abreviatura.Equals("PE"))
                        {
                            (ActivePageCentralizador.Tag as CentralizerBookInicialPresenter).Undo();
                        }
                        else
                        {
                            (ActivePageCentralizador.Tag as CentralizerBookPresenter).Undo();
                        }
                        break;
                    }
                }
            }


        }

        /// <summary>
        /// This is the redo counterpart of Button4_Click. It uses the same node test, page names
        /// and "PE" presenter choice, but calls Redo.
        /// </summary>
        private void Button5_Click(object sender, EventArgs e)
        {
            if (SelectedNode is CursoMateria)
            {
                var materia = SelectedNode as CursoMateria;

                switch (PowersoftBookEditor.SelectedPage.Name)
                {

                    case "NotebookPage1": //// Calificaciones
                    {
                        if (materia.curso.nivel.abreviatura.Equals("PE"))
                        {
                            (ActivePageRegistro.Tag as NoteBookInicialPresenter).Redo();
                        }
                        else
                        {
                            (ActivePageRegistro.Tag as NoteBookPresenter).Redo();
                        }
                        break;
                    }
                    case "NotebookPage2": /// Asistencia
                    {
                        (ActivePageAsistencia.Tag as AssistanceBookPresenter).Redo();
                        break;
                    }

                }
            }
            else
            {
                var curso = SelectedNode as Curso;

                switch (PowersoftBookEditor.SelectedPage.Name)
                {
                   
                    case "bookPageEstudiante": /// Estudiante
                    {
                        (ActivePageEstudiante.Tag as StudentPresenter).Redo();
                        break;
                    }
                    case "NotebookPage3": /// Centralizador
                    {
                        if (curso.nivel.abreviatura.Equals("PE"))
                        {
                            (ActivePageCentralizador.Tag as CentralizerBookInicialPresenter).Redo();
                        }
                        else
                        {
                            (ActivePageCentralizador.Tag as CentralizerBookPresenter).Redo();
                        }
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Runs only while a student page is active. It gives the new ChooseColumnsView to that
        /// page's StudentPresenter.
        /// </summary>
        private void btnChooseColumns_Click(object sender, EventArgs e)
        {
            if (ActivePageEstudiante != null)
            {
                var view = new ChooseColumnsView();
                (ActivePageEstudiante.Tag as StudentPresenter).ChooseColumns(view);
            }
        }
    }
}
