/*
 * Keeps the left-hand navigation trees and the tabbed workspaces in step, and sends ribbon, menu
 * and keyboard commands to the presenter of the active page. Pages are created on demand when a
 * course or level node is clicked. Each new page stores its presenter in Tag and is found again by
 * matching its TextDescription against the node Name. The page-change handlers, the export
 * commands and undo all read the presenter back from the active page's Tag, so that Tag must be
 * set before a page is selected. Commands that open other views mostly build the view here and
 * pass it to a delegate field, which does nothing when no handler is attached. Login details kept
 * in fields are used later by the data-extraction command.
 */
using JALVIVIK.Controllers;
using CP.Core;
using JALVIVIK.Core.Interfaces;
using CP.Localization;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.NUpdate;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using Microsoft.VisualBasic.FileIO;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Ribbon;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Workspace;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Path = System.IO.Path;

namespace JALVIVIK.Presentation.Views
{
    /// <summary>
    /// Formulario principal que contiene el árbol de cursos y paralelos y el área de trabajo de la aplicación
    /// </summary>
    public partial class MainView : PowersoftForm, IMainView
    {
        #region Private Methods

        /// <summary>
        /// Gestiona el problema de selección incorrecta sobre el árbol de navegación de los libretas, centralizadores y asistencias.
        /// Este método se ejecuta cuando el usuario cambia la pestaña activa del área de trabajo, es decir cuando selecciona alguna otra
        /// pestaña.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnActivePageAsistenciaChanged(object sender, ActivePageChangedEventArgs e)
        {
            // TreeNodeCollection.Find matches on the node key (Name) and searches every level of
            // the tree. Pages are looked up elsewhere by their TextDescription equal to a node
            // Name, so this reselects the node that owns the page. If no node matches, First()
            // throws.
            if (e.NewPage != null)
            {
                var nodes = materiasTreeViewAsistencia.Nodes.Find(e.NewPage.TextDescription, true);
                materiasTreeViewAsistencia.SelectedNode = nodes.First();

                // Every page in the attendance workspace is expected to carry an
                // AssistanceBookPresenter in Tag; with any other Tag the as-cast gives null
                // and the call throws.
                var presenter = ActivePageAsistencia.Tag as AssistanceBookPresenter;
                presenter.UpdateButtons();
                // The five flags here and in the empty-workspace branch differ only in the first
                // three, which are on while an attendance page is open and off when none is.
                ButtonsTabTools(true, true, true, true, true);

            }
            else
            {
                ButtonsTabTools(false, false, false, true, true);
            }
        }

        /// <summary>
        /// Gestiona el problema de selección incorrecta sobre el árbol de navegación de los estudianets.
        /// Este método se ejecuta cuando el usuario cambia la pestaña activa del área de trabajo, es decir cuando selecciona alguna otra
        /// pestaña.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnActivePageEstudianteChanged(object sender, ActivePageChangedEventArgs e)
        {
            if (e.NewPage != null)
            {
                // Same node resync as in the attendance handler, this time against the student
                // tree.
                var nodes = powersoftTreeView1.Nodes.Find(e.NewPage.TextDescription, true);
                powersoftTreeView1.SelectedNode = nodes.First();

                var presenter = ActivePageEstudiante.Tag as StudentPresenter;
                presenter.UpdateButtons();
                // With a student page open all eleven flags are on; with none open, only the
                // eighth stays on.
                ButtonsPage(true, true, true, true, true, true, true, true, true, true, true);
            }
            else
            {
                ButtonsPage(false, false, false, false, false, false, false, true, false, false, false);
            }
        }

        /// <summary>
        /// Gestiona el problema de selección incorrecta sobre el árbol de navegación de los centralizadores.
        /// Este método se ejecuta cuando el usuario cambia la pestaña activa del área de trabajo, es decir cuando selecciona alguna otra
        /// pestaña.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnActivePageCentralizadorChanged(object sender, ActivePageChangedEventArgs e)
        {
            // The centralizer workspace holds pages of two presenter types, chosen by the course
            // level when the page is created in the mouse-click handler.
            if (e.NewPage != null)
            {
                var nodes = powersoftTreeView2.Nodes.Find(e.NewPage.TextDescription, true);
                powersoftTreeView2.SelectedNode = nodes.First();

                // A CentralizerBookPresenter page turns all eight flags on. An
                // initial-level page turns the first two off and keeps the rest on.
                if (ActivePageCentralizador.Tag is CentralizerBookPresenter)
                {
                    ButtonsFormatTab(true, true, true, true, true, true, true, true);

                    var control = ActivePageCentralizador.Tag as CentralizerBookPresenter;
                    control.UpdateButtons();
                }
                else
                {
                    ButtonsFormatTab(false, false, true, true, true, true, true, true);
                    // Any Tag that is not a CentralizerBookPresenter is assumed to be a
                    // CentralizerBookInicialPresenter; any other type gives null here.
                    var control = ActivePageCentralizador.Tag as CentralizerBookInicialPresenter;
                    control.UpdateButtons();
                }

            }
            else
            {
                // With no centralizer page open, every flag is off.
                ButtonsFormatTab(false, false, false, false, false, false, false, false);
            }
        }

        /// <summary>
        /// Actualiza los botones de la cinta de opciones
        /// </summary>
        private void UpdateRibbonButton()
        {
            // Scans four workspaces in a fixed order: presentation, grades, students, then
            // centralizer. Within each cell it checks the pages from last to first and stops at
            // the first page for which IsVisibleOrUpdated returns true. For example, if a page in
            // the grades workspace returns true, the presentation workspace has already been fully
            // scanned and resumed, the grades workspace is resumed, and the method returns without
            // touching the student or centralizer workspaces.
            powersoftDockableWorkspace2.SuspendLayout();
            var page = powersoftDockableWorkspace2.FirstCell();
            while (page != null)
            {
                for (int i = page.Pages.Count - 1; i >= 0; i--)
                {
                    // Every early return resumes the layout first, so each SuspendLayout call
                    // stays paired with a ResumeLayout.
                    if (this.IsVisibleOrUpdated(page.Pages[i]))
                    {
                        powersoftDockableWorkspace2.ResumeLayout();
                        return;
                    }
                }

                // NextCell returns null after the last cell, which ends the walk over this
                // workspace.
                page = powersoftDockableWorkspace2.NextCell(page);
            }
            powersoftDockableWorkspace2.ResumeLayout();

            // This workspace is reached only when no page in the presentation workspace returned
            // true.
            this.powersoftDockableWorkspace1.SuspendLayout();
            page = powersoftDockableWorkspace1.FirstCell();
            while (page != null)
            {
                for (int i = page.Pages.Count - 1; i >= 0; i--)
                {
                    if (this.IsVisibleOrUpdated(page.Pages[i]))
                    {
                        powersoftDockableWorkspace1.ResumeLayout();
                        return;
                    }
                }

                page = powersoftDockableWorkspace1.NextCell(page);
            }
            powersoftDockableWorkspace1.ResumeLayout();

            // This workspace is reached only when neither earlier workspace had a page that
            // returned true.
            this.powersoftDockableWorkspace3.SuspendLayout();
            page = powersoftDockableWorkspace3.FirstCell();
            while (page != null)
            {
                for (int i = page.Pages.Count - 1; i >= 0; i--)
                {
                    if (this.IsVisibleOrUpdated(page.Pages[i]))
                    {
                        powersoftDockableWorkspace3.ResumeLayout();
                        return;
                    }
                }

                page = powersoftDockableWorkspace3.NextCell(page);
            }
            powersoftDockableWorkspace3.ResumeLayout();

            // This is the last workspace scanned; it is reached only if all three earlier ones
            // returned nothing.
            this.powersoftDockableWorkspace4.SuspendLayout();
            page = powersoftDockableWorkspace4.FirstCell();
            while (page != null)
            {
                for (int i = page.Pages.Count - 1; i >= 0; i--)
                {
                    if (this.IsVisibleOrUpdated(page.Pages[i]))
                    {
                        powersoftDockableWorkspace4.ResumeLayout();
                        return;
                    }
                }

                page = powersoftDockableWorkspace4.NextCell(page);
            }
            // Reached only when no page in any of the four workspaces returned true. Only in that
            // case is the ribbon tab at index 4 hidden afterwards.
            powersoftDockableWorkspace4.ResumeLayout();

            //Se oculta la pestaña asistencia ya que al actualizar los botones de la cinta en caso de no tener ningun boton despues de la actualización no se muestra
            powersoftRibbon1.RibbonTabs[4].Visible = false;
        }

        /// <summary>
        /// Comando que genera la portada del CBA
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPortadaCommandClick(object sender, EventArgs e)
        {
            // Reuses the tray-menu handler and passes it a null sender and null event arguments.
            OnOpenClick(null, null);
        }

        /// <summary>
        /// Comando que genera la portada de la boleta ASE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBoletaCommandClick(object sender, EventArgs e)
        {
            // Reuses the second tray-menu handler, again with a null sender and null arguments.
            OnNewDocumentClick(null, null);
        }

        /// <summary>
        /// Comando que muestra el sitio web del SIGED BOLIVIA
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSigedCommandClick(object sender, EventArgs e)
        {
            // On .NET Framework, Process.Start with an address string goes through the shell, so
            // the page opens in the user's default browser. The address is read from the profile
            // (section "Hosts"), so a run can point it elsewhere.
            Process.Start(Profile.GetValue("Hosts", "SigedWeb", "https://sie.minedu.gob.bo/"));
        }

        /// <summary>
        /// Exporta el registro de notas actual a archivo PDF
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPdfRegistroClick(object sender, EventArgs e)
        {
            // A grades page carries one of two presenter types. The standard presenter is tried
            // first and the initial-level one second; if neither matches, the command does
            // nothing.
            var control = ActivePageRegistro.Tag as NoteBookPresenter;
            if (control != null)
            {
                // An empty or null path means no PDF was produced, and in that case no preview
                // window is opened.
                string pathFilePdf = control.PreviewPdf();
                if (!string.IsNullOrEmpty(pathFilePdf))
                {
                    PreviewPresenter previewPresenter = new PreviewPresenter(new PreviewView());
                    previewPresenter.OpenPdf(pathFilePdf);
                }
            }
            else
            {
                var controlInicial = ActivePageRegistro.Tag as NoteBookInicialPresenter;
                if (controlInicial != null)
                {
                    string pathFilePdf = controlInicial.PreviewPdf();
                    if (!string.IsNullOrEmpty(pathFilePdf))
                    {
                        PreviewPresenter previewPresenter = new PreviewPresenter(new PreviewView());
                        previewPresenter.OpenPdf(pathFilePdf);
                    }
                }
            }
        }

        /// <summary>
        /// Comando del registro de calificaciones que abre una vista previa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImportarRegistroClick(object sender, EventArgs e)
        {
            // The view is built here and passed to whoever handles _printPreview; with no
            // handler attached, the click does nothing.
            IPreviewView previewView = new PreviewView();
            _printPreview?.Invoke(previewView);
        }

        /// <summary>
        /// Exporta el registro de calificaciones actual a un archivo Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExportarBoletinExcelClick(object sender, EventArgs e)
        {
            // Shared pattern for the export commands. If a grades page is active, the period
            // selected on its presenter is passed to the export. Otherwise the export falls back
            // to the current period. Edit then opens the export dialog.
            ExportBoletinExcelPresenter presenter = new ExportBoletinExcelPresenter(new ExportBoletinExcelView());
            if (ActivePageRegistro != null)
            {
                if (ActivePageRegistro.Tag is NoteBookPresenter)
                {
                    int periodo = ((NoteBookPresenter)ActivePageRegistro.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(periodo);
                }
                else
                {
                    // This is a direct cast, so any Tag other than NoteBookPresenter must
                    // be a NoteBookInicialPresenter or an InvalidCastException is thrown.
                    int periodo = ((NoteBookInicialPresenter)ActivePageRegistro.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(periodo);
                }
            }
            else
            {
                presenter.SelectedPeriodoActual();
            }

            presenter.Edit();
        }

        /// <summary>
        /// Checks the update feed when the window loads; OnCheckforUpdateEvent then shows the
        /// install button when a newer version is found.
        /// </summary>
        private void FormUpdate(object sender, EventArgs e)
        {
            try
            {
                AutoUpdater.CheckForUpdateEvent += OnCheckforUpdateEvent;
                AutoUpdater.Start(ProductInfo.Uri);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Metodo para actualizar la aplicacion al cerrarse.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnActualizarClick(object sender, EventArgs e)
        {
            try
            {
                // The exit handler is attached before Start, so it is already in place if the
                // updater asks the application to close.
                AutoUpdater.Mandatory = true;
                AutoUpdater.ApplicationExitEvent += AutoUpdater_ApplicationExitEvent;
                AutoUpdater.Start(ProductInfo.Uri);
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Verificar versión
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnActualizarBarraClick(object sender, EventArgs e)
        {
            try
            {
                // Same update start as the menu command, but without attaching the exit handler;
                // that handler is attached only by OnActualizarClick.
                AutoUpdater.Mandatory = true;
                AutoUpdater.Start(ProductInfo.Uri);
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Metodo que verifica si se inicio una actualizacion cerrar la aplicacion.
        /// </summary>
        private void AutoUpdater_ApplicationExitEvent()
        {
            // Shows the closing message in the title bar and waits five seconds before exiting.
            // Thread.Sleep blocks whichever thread raised the event during that wait.
            Text = @"Cerrando aplicación y actualizando";
            Thread.Sleep(5000);
            Application.Exit();
        }

        /// <summary>
        /// Metodo para informar si hay nueva actualizacion.
        /// </summary>
        /// <param name="args"></param>
        private void OnCheckforUpdateEvent(UpdateInfoEventArgs args)
        {
            try
            {
                // When the check succeeds, the update button is shown exactly when an update is
                // available. When the check fails, the button keeps its previous visibility.
                if (args.Error == null)
                {
                    buttonSpecAny1.Visible = args.IsUpdateAvailable;
                    if (!args.IsUpdateAvailable)
                    {
                        buttonSpecAny1.Visible = false;
                        
                    }
                    else
                    {
                        buttonSpecAny1.Visible = true;
                        
                    }
                }
                else
                {
                    var message = args.Error.Message;
                }
            }
            catch (Exception exception)
            {
            }
        }

        #region Eventos para mostrar los paralelos y estudiantes de los cursos en el árbol al costado izquierdo

        /// <summary>
        /// Método que se ejecuta cuando el usuario selecciona un elemento del árbol de navegación (área de la izquierda)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTvwItemSelected(object sender, TreeViewEventArgs e)
        {
            //Gestiona los problemas de selección incorrecta cuando el usuario cambia de pestaña.
            if (e.Node.Tag is Curso && powersoftDockableWorkspace4.ActiveCell != null)
            {
                // Selecting a course node only switches to a page that already exists, and only
                // when the centralizer workspace has an active cell. Pages are never created here;
                // that happens in the mouse-click handler below.
                var predicate = new Func<PowersoftPage, bool>(pi => pi.TextDescription == e.Node.Name);
                var page = powersoftDockableWorkspace4.AllPages().FirstOrDefault(predicate);
                if (page != null)
                {
                    powersoftDockableWorkspace4.ActiveCell.SelectedPage = page;
                }
            }
        }

        /// <summary>
        /// Método que se ejecuta cuando el usuario selecciona un elemento del árbol de navegación (área de la izquierda)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTvwItemSelected(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Clicking a course node either reuses its centralizer page or builds a new one. A new
            // page gets a control and presenter that match the course level.
            if (e.Node.Tag is Curso)
            {
                var workSpaceCell = powersoftDockableWorkspace4.ActiveCell;
                if (workSpaceCell == null)
                {
                    // With no active cell, a new cell is added under the workspace root so that
                    // the page has a place to go.
                    workSpaceCell = new PowersoftWorkspaceCell();
                    powersoftDockableWorkspace4.Root.Children.Add(workSpaceCell);
                }

                // The page lookup covers every cell, so a page already open in another cell is
                // selected instead of being duplicated.
                var predicate = new Func<PowersoftPage, bool>(pi => pi.TextDescription == e.Node.Name);
                var page = powersoftDockableWorkspace4.AllPages().FirstOrDefault(predicate);
                if (page != null)
                {
                    workSpaceCell.SelectedPage = page;
                }
                else
                {
                    if (e.Node.Tag is Curso)
                    {
                        var curso = e.Node.Tag as Curso;

                        // The sheet name joins the first three characters of the level name,
                        // the grade text from AppData.Grados and the parallel, separated by
                        // underscores. For example, level "PRIMARIA", grade text G and parallel
                        // "A" give "PRI_G_A".
                        string sheetName = curso.nivel.descripcion.Substring(0, 3) + "_" +
                            AppData.Grados[curso.grado] + "_" + curso.paralelo;

                        // Level "I" gets the initial-level centralizer control and presenter;
                        // every other level gets the standard ones.
                        if (curso.nivel.abreviatura.Equals("I"))
                        {
                            CentralizerBookInicialControl centralizadorControl = new CentralizerBookInicialControl(_serviceContainer) { Curso = curso };
                            CentralizerBookInicialPresenter presenter = new CentralizerBookInicialPresenter(centralizadorControl);
                            page = CreatePage(sheetName, centralizadorControl, e.Node.Name, curso);
                            // Tag and Name are set before the page is added and selected, so the
                            // page-change handler and the export commands find the presenter when
                            // the page becomes active.
                            page.Tag = presenter;
                            centralizadorControl.Page = page;
                            page.Name = e.Node.Name;
                            workSpaceCell.Pages.Add(page);
                            workSpaceCell.SelectedPage = page;
                        }
                        else
                        {
                            CentralizerBookControl centralizadorControl = new CentralizerBookControl(_serviceContainer) { Curso = e.Node.Tag as Curso };
                            CentralizerBookPresenter presenter = new CentralizerBookPresenter(centralizadorControl);
                            page = CreatePage(sheetName, centralizadorControl, e.Node.Name, curso);
                            page.Tag = presenter;
                            centralizadorControl.Page = page;
                            page.Name = e.Node.Name;
                            workSpaceCell.Pages.Add(page);
                            workSpaceCell.SelectedPage = page;
                            // Only the standard presenter has its buttons refreshed when the page
                            // is created.
                            presenter.UpdateButtons();
                        }
                    }
                }

                // Makes the clicked course node bold, whether its page was just created or reused.
                e.Node.NodeFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            }
        }

        #endregion Eventos para mostrar los paralelos y estudiantes de los cursos en el árbol al costado izquierdo

        /// <summary>
        /// Comando que muestra la vista de importación de boletines
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImportarDatosSieClick(object sender, EventArgs e)
        {
            // The view is built here and passed to _printMostrarNotasAcumuladoAporte; nothing happens when no
            // handler is attached.
            IImportBoletinView importBoletinView = new ImportBoletinView();
            _printMostrarNotasAcumuladoAporte?.Invoke(importBoletinView);
        }

        /// <summary>
        /// Comando para extraer datos del siged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectBrowserClick(object sender, EventArgs e)
        {
            // Passes a new preview view to _printPreviewAcumuladoAporte; nothing happens when no handler is
            // attached.
            IPreviewView previewView = new PreviewView();
            _printPreviewAcumuladoAporte?.Invoke(previewView);
        }

        /// <summary>
        /// Comando para abrir los datos del siged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnOpenExtractDataFileClick(object sender, EventArgs e)
        {

            // If an earlier run left a path, the image task is awaited first, and a loaded image
            // is closed when the task reports true.
            if (_pathExcel != null)
            {
                System.Threading.Tasks.Task<bool> task = LoadImageTask();
                var valorTask = await task;
                if (valorTask)
                {
                    if (_imageLoader != null)
                    {
                        CloseImage();
                    }
                }
            }

            // The file from an earlier run is deleted before a new one is requested, so the
            // File.Exists check further down only sees a file written by this request.
            if (File.Exists(CoreUtily.ConvertPath()))
            {
                string path = CoreUtily.ConvertPath();
                File.Delete(path);
            }

            // The path is cleared so that a failed or skipped request does not leave a stale value
            // for the next click.
            _pathExcel = null;

            // _usuario is set by the SIGED login dialog. Only a value that passes the email check
            // goes on to the request; anything else, including a user who never logged in, gets
            // the error message.
            if (CoreUtily.IsValidEmail(_usuario))
            {
                _pathExcel = CoreUtily.ObtenerAyudaAsync(_usuario);
                // The image is loaded only when no loader is open yet and the request actually
                // produced the file.
                if (_imageLoader == null)
                {
                    if (File.Exists(CoreUtily.ConvertPath()))
                    {
                        LoadImage();
                    }
                }
            }
            else
            {
                MessageError("El SIGED regresó a la versión antigua por lo que terminó la vigencia de esta opción. \n\nLe invitamos a contribuir con  el SIGED y reportarlo desde el botón SIGED \n\nMuchas gracias.");
            }

        }

        /// <summary>
        /// Exporta la lista de calificaciones actual a PDF
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExportarCalificacionPdfClick(object sender, EventArgs e)
        {
            // Same period selection as the Excel bulletin export, but it feeds the PDF grade-list
            // export.
            ExportCalificacionPdfPresenter presenter = new ExportCalificacionPdfPresenter(new ExportCalificacionPdfView());
            if (ActivePageRegistro != null)
            {
                if (ActivePageRegistro.Tag is NoteBookPresenter)
                {
                    int periodo = ((NoteBookPresenter)ActivePageRegistro.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(periodo);
                }
                else
                {
                    int periodo = ((NoteBookInicialPresenter)ActivePageRegistro.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(periodo);
                }
            }
            else
            {
                presenter.SelectedPeriodoActual();
            }

            presenter.Edit();
        }

        /// <summary>
        /// Método que se ejecuta cuando el usuario selecciona un elemento del árbol de navegación (área de la izquierda)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTvwCuadroHonorItemSelected(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only level nodes open a page in the honor-roll workspace. An existing page whose
            // TextDescription matches the node Name is reused; otherwise a new one is created.
            if (e.Node.Tag is Nivel)
            {
                var workSpaceCell = powersoftDockableWorkspace5.ActiveCell;
                if (workSpaceCell == null)
                {
                    workSpaceCell = new PowersoftWorkspaceCell();
                    powersoftDockableWorkspace5.Root.Children.Add(workSpaceCell);
                }

                var predicate = new Func<PowersoftPage, bool>(pi => pi.TextDescription == e.Node.Name);
                var page = powersoftDockableWorkspace5.AllPages().FirstOrDefault(predicate);
                if (page != null)
                {
                    workSpaceCell.SelectedPage = page;
                }
                else
                {
                    CuadroHonorControl verificarControl = new CuadroHonorControl()
                    {
                        Nivel = (Nivel)e.Node.Tag
                    };
                    CuadroHonorPresenter verificarPresenter = new CuadroHonorPresenter(verificarControl);
                    // The page text and description are both the node Name, which is what the
                    // lookup above matches. No course is passed, because this page belongs to a
                    // whole level.
                    page = CreatePage(e.Node.Name, verificarControl, e.Node.Name, null);
                    page.Tag = verificarPresenter;
                    page.Name = e.Node.Name;
                    workSpaceCell.Pages.Add(page);
                    workSpaceCell.SelectedPage = page;
                }
            }

        }

        /// <summary>
        /// Comando que exporta el centralizador actual a un archivo Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExportarCentralizadorExcel(object sender, EventArgs e)
        {
            // Uses the centralizer page's selected period when one is active and the current
            // period otherwise. The else branch casts directly to CentralizerBookInicialPresenter.
            ExportCentralizadorExcelPresenter presenter = new ExportCentralizadorExcelPresenter(new ExportCentralizadorExcelView());
            if (ActivePageCentralizador != null)
            {
                if (ActivePageCentralizador.Tag is CentralizerBookPresenter)
                {
                    int periodo = ((CentralizerBookPresenter)ActivePageCentralizador.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(periodo);
                }
                else
                {
                    int periodo = ((CentralizerBookInicialPresenter)ActivePageCentralizador.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(periodo);
                }
            }
            else
            {
                presenter.SelectedPeriodoActual();
            }

            presenter.Edit();
        }

        /// <summary>
        /// Comando que exporta el centralizador a un archivo Pdf
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExportarCentralizadorPdf(object sender, EventArgs e)
        {
            // Same period selection as the centralizer Excel export, but it feeds the PDF export.
            ExportCentralizadorPdfPresenter presenter = new ExportCentralizadorPdfPresenter(new ExportCentralizadorPdfView());
            if (ActivePageCentralizador != null)
            {
                if (ActivePageCentralizador.Tag is CentralizerBookPresenter)
                {
                    int periodo = ((CentralizerBookPresenter)ActivePageCentralizador.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(periodo);
                }
                else
                {
                    int periodo = ((CentralizerBookInicialPresenter)ActivePageCentralizador.Tag).GetSelectedPeriodo();
                    presenter.SelectedPeriodo(periodo);
                }
            }
            else
            {
                presenter.SelectedPeriodoActual();
            }

            presenter.Edit();
        }

        /// <summary>
        /// Comando que genena el preview del Cuadro de Honor por paralelo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCuadroHonorReporteParalelo(object sender, EventArgs e)
        {
            // Each honor-roll report gets a new preview view, which _presenter fills with
            // the by-parallel report.
            var pdf = new PreviewView();
            _presenter.CuadroHonorPreviewReporteParalelo(pdf);
        }

        /// <summary>
        /// Comando que genena el preview del Cuadro de Honor por grado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCuadroHonorReporteGrado(object sender, EventArgs e)
        {
            // Same as the by-parallel report, but asks _presenter for the by-grade report.
            var pdf = new PreviewView();
            _presenter.CuadroHonorPreviewReporteGrado(pdf);
        }

        /// <summary>
        /// Comando que genena el preview del Cuadro de Honor por "Colegio"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCuadroHonorReporteGeneral(object sender, EventArgs e)
        {
            // Same pattern again, this time for the whole-school report.
            var pdf = new PreviewView();
            _presenter.CuadroHonorPreviewReporteGeneral(pdf);
        }

        /// <summary>
        /// Comando que cambia la cantidad de mejores estudiantes a mostrar en el reporte del cuadro de honor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCuadroHonorValor(object sender, EventArgs e)
        {
            // Casting the decimal control value to int truncates toward zero; for example, 3.7
            // becomes 3. The result is the number of top students the reports show.
            int cantidad = (int)powersoftRibbonGroupNumericUpDown1.Value;
            _presenter.CuadroHonorChangeCantidadReporte(cantidad);
        }

        /// <summary>
        /// Metodo que guarda una copia de respaldo del archivo actual al cerrar la ventana
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMainViewClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // A backup is made only when a file is open. It is copied into a per-day folder
                // under AppDataPath named day-month-year. The copy's name is the original name
                // with the closing time added before the extension; for example, "libro.dat"
                // closed at 14:05:09 becomes "libro-14-05-09.dat". File.Copy does not overwrite,
                // so a second close within the same second throws, and the catch below handles it.
                if (!string.IsNullOrEmpty(PathFile))
                {
                    var dir = System.IO.Path.Combine(Paths.AppDataPath, DateTime.Now.ToString("dd-MM-yyyy"));
                    if (!System.IO.Directory.Exists(dir))
                        System.IO.Directory.CreateDirectory(dir);

                    var fi = new System.IO.FileInfo(PathFile);
                    var fileName = System.IO.Path.GetFileNameWithoutExtension(fi.Name);
                    var destinie = System.IO.Path.Combine(dir, fileName + DateTime.Now.ToString("-HH-mm-ss"));
                    destinie += System.IO.Path.GetExtension(fi.Name);
                    // LiteDB keeps the last saves in its log file beside the book until a
                    // checkpoint writes them into the book, so the copy follows one.
                    using (var session = JALVIVIK.Models.Implementation.SessionProvider.SessionFactory.OpenSession())
                        session.Database.Checkpoint();
                    System.IO.File.Copy(PathFile, destinie);
                }
            }
            catch (Exception ex)
            {
            }


        }

        /// <summary>
        /// Comando para eliminar un curso
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEliminarCurso(object sender, EventArgs e)
        {
            // Works only when the selected tree item is a Curso, and asks for confirmation first.
            var course = SelectedNode as Curso;
            if (course != null)
            {
                if (MessageQuestion("¿Está seguro de borrar el curso?", "¡Atención!") == DialogResult.Yes)
                {
                    // The course's student table is removed from AppBook before the presenter
                    // deletes the course.
                    AppBook.RemoveDataTableByCourse(AppBook.GetNameTableEstudiante(course));
                    // The presenter is built with a null view and used only to call DeleteCurso.
                    StudentPresenter studentPresenter = new StudentPresenter(null);
                    bool result = studentPresenter.DeleteCurso(course);
                    if (ActivePageEstudiante != null)
                    {
                        // Closes the student page keyed by the Name of the node selected in the
                        // student tree.
                        ClosePage2(powersoftTreeView1.SelectedNode.Name);
                    }

                    if (result)
                    {
                        // Only a successful delete saves the book structure and rebuilds the
                        // trees, so the trees are built from the saved structure.
                        AppBook.SaveBookStructure();
                        _presenter.BuildTreeViews();
                    }
                }
            }
            else
            {
                MessageError("No se puede eliminar el curso porque no se cargó su información correctamente.");
            }
        }

        /// <summary>
        /// Comando para agregar asignatura al curso actual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGestionarAsignaturas(object sender, EventArgs e)
        {
            if (SelectedNode is Curso)
            {
                // Settings may first open a modal settings dialog if the unit data is missing; the
                // subjects view opens afterwards in either case.
                Settings();
                SubjectsView view = new SubjectsView();
                view.Curso = SelectedNode as Curso;

                SubjectsPresenter presenter = new SubjectsPresenter(view);
                presenter.MainPresenter = _presenter;
                presenter.EventAggregator = EventAggregator;
                presenter.Edit();
            }
        }

        /// <summary>
        /// Funcion que comprueba si los datos de la empresa estan registrados, caso contrario lo obliga a ingresar
        /// estos datos.
        /// </summary>
        private void Settings()
        {
            // The prompt appears when any one of department, name or SIE code is empty.
            if (string.IsNullOrEmpty(AppData.Parametros.unidad.departamento) ||
                string.IsNullOrEmpty(AppData.Parametros.unidad.nombre) ||
                string.IsNullOrEmpty(AppData.Parametros.unidad.sie))
            {
                PowersoftMessageBox.Show(this, "Antes de realizar esta acción por favor \nregistre los datos de la unidad educativa en ",
                    "¡Atención!", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                var settingsView = new SettingsView();
                settingsView.EventAggregator = EventAggregator;
                SettingsPresenter settingsController = new SettingsPresenter(settingsView);
                // LoadDatos is passed as the reload callback so that the main view can refresh
                // after the settings are saved.
                settingsController.ReloadData = LoadDatos;
                settingsController.SaveStructure = _presenter.SaveStructure;
                settingsController.Edit();
            }
        }

        /// <summary>
        /// Comando que exporta la asistencia en formato pdf Primaria / Inicial
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExportarAsistenciaPdfPI(object sender, EventArgs e)
        {
            ExportAsistenciaPdfPIPresenter presenter = new ExportAsistenciaPdfPIPresenter(new ExportAsistenciaPdfPIView());
            if (ActivePageAsistencia != null)
            {
                // The initial-level and primary export takes a month from the attendance
                // presenter, whereas the secondary export below takes a period.
                var control = ActivePageAsistencia.Tag as AssistanceBookPresenter;
                int mes = control.GetSelectedPeriodo();
                presenter.SelectedMes(mes);
            }
            else
            {
                presenter.SelectedMesActual();
            }

            presenter.Edit();
        }

        /// <summary>
        /// Comando que exporta la asistencia en formato Pdf SECUNDARIA
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExportarAsistenciaPdf(object sender, EventArgs e)
        {
            ExportAsistenciaPdfPresenter presenter = new ExportAsistenciaPdfPresenter(new ExportAsistenciaPdfView());
            if (ActivePageAsistencia != null)
            {
                // This also assumes the active attendance page carries an
                // AssistanceBookPresenter in Tag.
                var control = ActivePageAsistencia.Tag as AssistanceBookPresenter;
                int periodo = control.GetSelectedPeriodo();
                presenter.SelectedPeriodo(periodo);
            }
            else
            {
                presenter.SelectedPeriodoActual();
            }

            presenter.Edit();
        }

        /// <summary>
        /// Comando que edita la asistencia del mes actual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditarAsistenciaMesActual(object sender, EventArgs e)
        {
            // Passes a new edit view to _assistanceEdit; nothing happens when no handler is
            // attached.
            JALVIVIK.Presentation.Views.ViewContracts.IAssistanceEditView pdf = new AssistanceEditView();
            _assistanceEdit?.Invoke(pdf);
        }

        private async void AssistanceExpoWebSiged(object sender, EventArgs e)
        {
            await ExportAllDataAssistance();
        }

        /// <summary>
        /// Metodo asincrono que verifica si el estudiante esta registrado en la RUDE
        /// </summary>
        /// <param name="_apPaterno"></param>
        /// <param name="_apMaterno"></param>
        /// <returns></returns>
        private async Task TaskVerificarEstudianteCursosAsync(string _apPaterno, string _apMaterno)
        {
            // The list holds the paternal surname first and the maternal surname second. The
            // method contains no await, so it shows the view without blocking and returns a task
            // that has already completed.
            List<string> rude = new List<string>();
            rude.Add(_apPaterno);
            rude.Add(_apMaterno);

            VerificarRudeTodosCursosView verificarRude = new VerificarRudeTodosCursosView();

            verificarRude.MainPresenter = _presenter;
            verificarRude.Rudeinfo = rude;
            verificarRude.EventAggregator = EventAggregator;
            verificarRude.Show();
        }

        /// <summary>
        /// Comando que muestra la vista previa del registro de notas actual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVistaPrevia(object sender, EventArgs e)
        {
            // Passes a new preview view to _printPreviewAcumuladoQ2; nothing happens when no handler is
            // attached.
            IPreviewView pdf = new PreviewView();
            _printPreviewAcumuladoQ2?.Invoke(pdf);
        }

        /// <summary>
        /// Comando que retrocede el estado del registro de notas actual su estado final guardado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUndoCambios(object sender, EventArgs e)
        {
            // Undo is delegated entirely to whoever handles _eventsAndesStudents.
            _eventsAndesStudents?.Invoke();
        }

        /// <summary>
        /// Comando que edita la comparativa del trimestre actual de asistencia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCopiarRangoTrimestre(object sender, EventArgs e)
        {
            // Passes a new range view to _importantDate; nothing happens when no handler is attached.
            IRangoView rango = new RangoView();
            _importantDate?.Invoke(rango);
        }

        /// <summary>
        /// Comando que muestra el formulario de los textos de utiles escolares a imprimir.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickCarpetaUtilesEscolares(object sender, EventArgs e)
        {
            // Applies only to a subject node of an initial-level course whose active grades page
            // carries the initial-level presenter; every other case does nothing.
            if (SelectedNode is CursoMateria && (SelectedNode as CursoMateria).curso.nivel.abreviatura.Equals("I"))
            {
                var controlNoteBook = ActivePageRegistro.Tag as NoteBookInicialPresenter;
                if (controlNoteBook != null)
                {
                    IListaView listaView = new ListaView();
                    controlNoteBook.EditUtilesEscolares(listaView);
                }
            }
        }

        /// <summary>
        /// Comando para logear a siged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickLoginSiged(object sender, EventArgs e)
        {
            // The login dialog is modal. Only after OK are the user, password and chosen browser
            // kept in fields; _usuario is later read by the data-extraction command.
            // _studentsEnlace is then raised with those values if a handler is attached.
            using LoginSiged loginSiged = new LoginSiged(Profile);
            if (loginSiged.ShowDialog() == DialogResult.OK)
            {
                _usuario = loginSiged.txtUser.Text;
                _contraseña = loginSiged.txtPassword.Text;
                _browser = loginSiged.cboBrowser.SelectedItem as Browser;
                _studentsEnlace?.Invoke(_usuario, _contraseña, _browser);
            }
        }

        /// <summary>
        /// Atajos de teclado de la ventana principal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMainViewKeyDown(object sender, KeyEventArgs e)
        {
            // Each shortcut is checked on its own and only tests for Control, so Ctrl+Shift+G also
            // triggers save. Undo and redo fire only while their buttons are enabled. Ctrl+Shift+O
            // opens a non-modal editor over AppBook.DbBook.
            if (e.Control && e.KeyCode == Keys.G)
            {
                powersoftRibbonQATButton1.PerformClick();
            }

            if (e.Control && e.KeyCode == Keys.Z && powersoftRibbonQATButton3.Enabled)
            {
                powersoftRibbonQATButton3.PerformClick();
            }

            if (e.Control && e.KeyCode == Keys.Y && powersoftRibbonQATButton4.Enabled)
            {
                powersoftRibbonQATButton4.PerformClick();
            }

            if (e.Control && e.Shift && e.KeyCode == Keys.O)
            {
                DSEditorView editorView = new DSEditorView(AppBook.DbBook);
                editorView.Show();
            }
        }

        /// <summary>
        /// Da uso del comando undo al centralizador o registro de notas activo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickUndoCambios(object sender, EventArgs e)
        {
            // Undo is routed by the type of the selected item and the active navigation page. A
            // subject node handles the grade and attendance pages; any other node handles the
            // student and centralizer pages. Other pairs do nothing; for example, a
            // subject node selected while the centralizer page is active falls through the switch.
            if (SelectedNode is CursoMateria)
            {
                var curso = SelectedNode as CursoMateria;

                switch (powersoftNavigator1.SelectedPage)
                {
                    case var page when page == powersoftPage1:
                        // Level "I" courses use the initial-level grades presenter; all others use
                        // the standard one.
                        if (curso.curso.nivel.abreviatura.Equals("I"))
                        {
                            var controlNoteBook = ActivePageRegistro.Tag as NoteBookInicialPresenter;
                            controlNoteBook.Undo();
                        }
                        else
                        {
                            var controlNoteBook = ActivePageRegistro.Tag as NoteBookPresenter;
                            controlNoteBook.Undo();
                        }

                        break;

                    case var page when page == powersoftPage7:
                        var controlAsistencia = ActivePageAsistencia.Tag as AssistanceBookPresenter;
                        controlAsistencia.Undo();
                        break;
                }
            }
            else
            {
                // curso is null when the selected item is not a Curso. Only the centralizer case
                // reads it.
                var curso = SelectedNode as Curso;
                switch (powersoftNavigator1.SelectedPage)
                {
                    case var page when page == powersoftPage2:
                        var studentControl = ActivePageEstudiante.Tag as StudentPresenter;
                        studentControl.Undo();
                        break;

                    case var page when page == powersoftPage9:
                        // The level chooses the presenter type, the same way it did when the
                        // centralizer page was created.
                        if (curso.nivel.abreviatura.Equals("I"))
                        {
                            var controlNoteBook = ActivePageCentralizador.Tag as CentralizerBookInicialPresenter;
                            controlNoteBook.Undo();
                        }
                        else
                        {
                            var controlCentralizador = ActivePageCentralizador.Tag as CentralizerBookPresenter;
                            controlCentralizador.Undo();
                        }
                        break;
                }
            }
        }
        #endregion Private Methods
    }
}
