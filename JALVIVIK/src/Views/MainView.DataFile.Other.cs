/*
 * Creates, opens and remembers book database files for the main window, loads shared settings into
 * AppData, and saves or closes the book pages open in its four page containers. The create, open,
 * ribbon-recent and start-list handlers each reset the open pages with ActivePageOpenBook and
 * AppBook.Init, set PathFile and then call InitControls. OpenFile moves the path to the front of
 * the recent list, points SessionProvider at it and fills AppData through LoadDatos before the
 * teacher presenter loads its tables. Save handlers pick a container from the selected navigator
 * page and save through NewBook. The ActivePageChanged handlers keep the side trees and ribbon
 * buttons in step with the selected tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CP.Localization;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Implementation;
using JALVIVIK.Models.Models;
using JALVIVIK.Packages.ListControl;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Properties;
using JALVIVIK.Presentation.Views.ViewContracts;
using FlatStore;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Ribbon;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Workspace;

namespace JALVIVIK.Presentation.Views;

public partial class MainView : PowersoftForm, IMainView
{
    /// <summary>
    /// Closes every open book in the four containers in a fixed order: Trabajo, Registro,
    /// Asistencia, then Centralizador. When CloseBook returns true, the close is cancelled and the
    /// walk stops at once, so books in later containers stay open. CloseAllBooks_Click reuses this
    /// routine with a throwaway event args object.
    /// </summary>
    private void FormClosing_(object sender, FormClosingEventArgs e)
    {
        // Layout is suspended for the walk, and each exit path resumes it before returning so the
        // container is never left suspended.
        ActivePageTrabajo.SuspendLayout();
        var page = ActivePageTrabajo.FirstCell();
        while (page != null)
        {
            // Indices run from the last page down, so the indices still to visit stay valid if
            // closing a page removes it from Pages.
            for (var i = page.Pages.Count - 1; i >= 0; i--)
            {
                if (CloseBook(page.Pages[i]))
                {
                    // Resuming before the early return matters because the final ResumeLayout
                    // below is skipped on this path.
                    ActivePageTrabajo.ResumeLayout();
                    e.Cancel = true;
                    return;
                }
            }

            page = ActivePageTrabajo.NextCell(page);
        }

        ActivePageTrabajo.ResumeLayout();
        
        // The same walk repeats for the Registro container. It is reached only when no book in
        // Trabajo cancelled.
        ActivePageRegistro.SuspendLayout();

        page = ActivePageRegistro.FirstCell();
        while (page != null)
        {
            for (var i = page.Pages.Count - 1; i >= 0; i--)
            {
                if (CloseBook(page.Pages[i]))
                {
                    ActivePageRegistro.ResumeLayout();
                    e.Cancel = true;
                    return;
                }
            }
            page = ActivePageRegistro.NextCell(page);
        }
        ActivePageRegistro.ResumeLayout();
        
        // Asistencia is walked third. A cancel here leaves every Centralizador book open.
        ActivePageAsistencia.SuspendLayout();
        page = ActivePageAsistencia.FirstCell();
        while (page != null)
        {
            for (var i = page.Pages.Count - 1; i >= 0; i--)
            {
                if (CloseBook(page.Pages[i]))
                {
                    ActivePageAsistencia.ResumeLayout();
                    e.Cancel = true;
                    return;
                }
            }

            page = ActivePageAsistencia.NextCell(page);
        }
        ActivePageAsistencia.ResumeLayout();
        // Centralizador is walked last. Once it finishes with no cancel, e.Cancel stays as passed
        // in and the form may close.
        ActivePageCentralizador.SuspendLayout();

        page = ActivePageCentralizador.FirstCell();
        while (page != null)
        {
            for (var i = page.Pages.Count - 1; i >= 0; i--)
            {
                if (CloseBook(page.Pages[i]))
                {
                    ActivePageCentralizador.ResumeLayout();
                    e.Cancel = true;
                    return;
                }
            }

            page = ActivePageCentralizador.NextCell(page);
        }
        ActivePageCentralizador.ResumeLayout();
    }

    /// <summary>
    /// Saves one page and clears its unsaved marker. A null page does nothing. A StudentPresenter
    /// page calls SaveData here and the three book presenter types call SaveAllData.
    /// </summary>
    private void NewBook(PowersoftPage page)
    {
        // The unsaved marker is trimmed for any non-null page, even when its Tag is none of the
        // four presenter types and nothing was saved.
        if (page != null)
        {
            if (!(page.Tag is NoteBookPresenter || page.Tag is NoteBookInicialPresenter ||
                  page.Tag is AssistanceBookPresenter))
            {
                if (page.Tag is StudentPresenter presenter)
                {
                    presenter.SaveData();
                }
            }
            else if (page.Tag is NoteBookPresenter noteBook)
            {
                noteBook.SaveAllData();
            }
            else if (page.Tag is NoteBookInicialPresenter noteBookInicial)
            {
                noteBookInicial.SaveAllData();
            }
            else if (page.Tag is AssistanceBookPresenter assistanceBook)
            {
                assistanceBook.SaveAllData();
            }
            // TrimEnd strips every trailing '*', so a title such as "Book**" becomes "Book".
            // SaveAllBook_Click relies on this marker to pick unsaved pages.
            page.Text = page.Text.TrimEnd('*');
        }
    }

    /// <summary>
    /// Opens the database at PathFile. It returns true after settings and tables are loaded, and
    /// false when the file is missing or any step throws. In both false cases the error is shown in
    /// a message box rather than rethrown.
    /// </summary>
    private bool OpenFile()
    {
        try
        {
            if (File.Exists(PathFile))
            {
                var strPassword = string.Empty;

                // Removing before inserting at index 0 keeps the path in the recent list once, at
                // the front. A list [A, B, C] opened with B becomes [B, A, C].
                if (PathDefinitions.RecentFiles.Contains(PathFile))
                {
                    PathDefinitions.RecentFiles.Remove(PathFile);
                }

                PathDefinitions.RecentFiles.Insert(0, PathFile);

                // Only the ribbon list is rebuilt on success. RecentDocuments is refreshed only on
                // the missing-file path below.
                RecentProviders();

                // strPassword is a local set to empty, so the first branch sets the connection
                // string to the bare file path.
                if (string.IsNullOrEmpty(strPassword))
                {
                    SessionProvider.ConnectionString = PathFile;

                }
                else
                {
                    SessionProvider.ConnectionString = string.Format("Data Source={0};Password={1}", PathFile, strPassword);
                }

                // LoadDatos must run before TeacherPresenter.LoadTables, because it fills AppData
                // from the newly set SessionProvider.ConnectionString.
                LoadDatos();
                
                TeacherPresenter.LoadTables();
                return true;

            }

            PowersoftMessageBox.Show(this, ControlsResource.FileNotFound, ControlsResource.MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            // A missing file is dropped from the recent list and both recent views are rebuilt, so
            // it no longer appears on either.
            PathDefinitions.RecentFiles.Remove(PathFile);
            RecentDocuments();
            RecentProviders();
            return false;

        }
        catch (Exception exc)
        {
            // When an exception occurs after the recent-list update, the path stays at the front
            // of the list even though the open failed.
            PowersoftMessageBox.Show(this, exc.Message, ControlsResource.MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return false;
        }
    }

    /// <summary>
    /// Reads periods, dimensions, levels, parameters, classes and two page-setting records into
    /// AppData, then fills defaults where records are absent. It is also passed to
    /// SettingsPresenter as ReloadData, so settings edits can reload AppData.
    /// </summary>
    public void LoadDatos()
    {
        AppData.Periodos = RepositoryFactory.GetPeriodoRepository().GetAll();
        AppData.Dimensiones = RepositoryFactory.GetDimensionRepository().GetAll();
        AppData.Niveles = RepositoryFactory.GetNivelRepository().GetAll();
        AppData.Parametros = RepositoryFactory.GetParametroRepository().Get();
        // Page-setting record 1 holds the note-book print layout and record 2 the attendance print
        // layout. The same ids are used for the defaults below.
        AppData.PageSettingsNote = RepositoryFactory.GetPageSettingsRepository().Get(1);
        AppData.PageSettingsAttendance = RepositoryFactory.GetPageSettingsRepository().Get(2);

        // The parameters record must come back non-null, since its NotasMinimas is read directly.
        // When that dictionary is missing, keys 0 to 3 are filled: key 0 with score 0 and keys 1
        // to 3 with score 20, all disabled. These match the values bCreate_Click seeds into new
        // files.
        if (AppData.Parametros.NotasMinimas == null)
        {
            AppData.Parametros.NotasMinimas = new Dictionary<int, NotaMinima>
            {
                { 0, new NotaMinima { Enabled = false, Score = 0 } },
                { 1, new NotaMinima { Enabled = false, Score = 20 } },
                { 2, new NotaMinima { Enabled = false, Score = 20 } },
                { 3, new NotaMinima { Enabled = false, Score = 20 } }
            };
        }
        AppData.Classes = RepositoryFactory.GetClassRepository().GetAll();
        
        // The default note layout differs from the attendance default below only in Id and
        // ClampLines: 2 for notes, 1 for attendance.
        if (AppData.PageSettingsNote == null)
        {
            AppData.PageSettingsNote = new PageSettings
            {
                Id = 1,
                Margins = new Margins(1.0f, 1.0f, 0.8f, 0.5f),
                PaperSize = new PaperSize(),
                Landscape = true,
                Scale = 88,
                FontHeader = new CFont("Arial", 8),
                FontBody = new CFont("Arial", 8),
                AlternateRowColor = new CColor(238, 238, 238),
                Paddings = new Paddings(2, 2, 2, 1.5f),
                ClampLines = 2,
                WidthColumnName = 185
            };
        }

        if (AppData.PageSettingsAttendance == null)
        {
            AppData.PageSettingsAttendance = new PageSettings
            {
                Id = 2,
                Margins = new Margins(1.0f, 1.0f, 0.8f, 0.5f),
                PaperSize = new PaperSize(),
                Landscape = true,
                Scale = 88,
                FontHeader = new CFont("Arial", 8),
                FontBody = new CFont("Arial", 8),
                AlternateRowColor = new CColor(238, 238, 238),
                Paddings = new Paddings(2, 2, 2, 1.5f),
                ClampLines = 1,
                WidthColumnName = 185
            };
        }
    }

    /// <summary>
    /// Rebuilds the start-view recent list from the first buttonBoxRecent paths. With seven recent
    /// files and buttonBoxRecent at 5, only the first five appear.
    /// </summary>
    private void RecentDocuments()
    {
        var count = 0;
        wdRecentFiles.Clear();
        for (; count < PathDefinitions.RecentFiles.Count; count++)
        {
            if (count >= buttonBoxRecent)
            {
                break;
            }
            // Each entry shows the file name and its directory separately. menuSelectItem_Click
            // joins them back with Path.Combine to get the full path.
            var f = new FileInfo(PathDefinitions.RecentFiles[count]);
            var file = Path.GetFileName(PathDefinitions.RecentFiles[count]);
            var path = Path.GetDirectoryName(PathDefinitions.RecentFiles[count]);
            // The time shown comes from the file's creation time.
            var date = f.CreationTime;

            wdRecentFiles.Add(file, path, date.ToString("HH:mm:ss a z"), iRecentFiles.Images[0]);
        }
    }

    /// <summary>
    /// Rebuilds the ribbon's recent-document items with the same buttonBoxRecent cap. Each item's
    /// Text holds the full path, which RecentProviders_Click reads back.
    /// </summary>
    private void RecentProviders()
    {
        ribbonControl.RibbonAppButton.AppButtonRecentDocs.Clear();
        PowersoftRibbonRecentDoc itemDoc = null;
        for (var count = 0; count < PathDefinitions.RecentFiles.Count; count++)
        {
            if (count >= buttonBoxRecent)
            {
                break;
            }
            itemDoc = new PowersoftRibbonRecentDoc();
            // Every new item is wired to RecentProviders_Click, so clicking one reopens that path.
            itemDoc.Click += RecentProviders_Click;
            itemDoc.Text = PathDefinitions.RecentFiles[count];
            ribbonControl.RibbonAppButton.AppButtonRecentDocs.Add(itemDoc);
        }
    }

    private void RecentProviders_Click(object sender, EventArgs e)
    {
        var item = (PowersoftRibbonRecentDoc)sender;
        // FileInfo.FullName turns the stored text into an absolute path before it becomes
        // PathFile.
        var file = new FileInfo(item.Text);
        PathFile = file.FullName;

        // Open pages are reset before InitControls runs against the new PathFile.
        ActivePageOpenBook();
        AppBook.Init();

        InitControls();
    }

    /// <summary>
    /// Creates a new book file and seeds it with two logos, four dimensions, three periods and a
    /// parameters record. It then opens the file, shows the course editor and switches to the
    /// attendance page.
    /// </summary>
    private void bCreate_Click(object sender, EventArgs e)
    {
        var saveFileDialog1 = new SaveFileDialog();
        // New books default to a year-named folder under the user's Personal folder, created here
        // when missing.
        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Cuadernos Profesor " + DateTime.Now.Year);
        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }

        saveFileDialog1.InitialDirectory = folder;

        saveFileDialog1.Title = "Archivos Documento de Trabajo";
        saveFileDialog1.DefaultExt = "cztc";
        saveFileDialog1.FileName = string.Empty;
        saveFileDialog1.Filter = "Peldeza Trabajo (*.cztc)|*.cztc";

        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {
            // An existing file at the chosen path is deleted, so the seed data goes into an empty
            // database instead of adding to old records.
            if (File.Exists(saveFileDialog1.FileName))
            {
                File.Delete(saveFileDialog1.FileName);
            }

            // Open pages are reset before the new database is written and opened.
            ActivePageOpenBook();
            AppBook.Init();

            var db = new FlatDatabase(saveFileDialog1.FileName);
            try
            {
                var img = Resources.Logo1;
                var ms = new MemoryStream();
                img.Save(ms, ImageFormat.Png);
                // The stream is rewound after Save, so Upload reads the PNG from its first byte
                // and not from the end.
                ms.Position = 0;
                db.FileStorage.Upload("logo", "Logo", ms);

                var img1 = Resources.Logo2;
                var ms1 = new MemoryStream();
                img1.Save(ms1, ImageFormat.Png);
                ms1.Position = 0;
                db.FileStorage.Upload("logoCompany", "Logo Company", ms1);

                // Dimension weights add up to 95: 5 + 45 + 40 + 5; the self-evaluation is the rest of 100.
                var dimension = new List<Dimension>
                {
                    new Dimension{descripcion = "Ser Intelectual",puntaje = 5,fondo = "Blue"},
                    new Dimension{descripcion = "Saber Intelectual",puntaje = 45,fondo = "Red"},
                    new Dimension{descripcion = "Hacer Intelectual",puntaje = 40,fondo = "Green"},
                    new Dimension{descripcion = "Decidir Intelectual",puntaje = 5,fondo = "Gold"}
                };

                // Three periods with ids 1 to 3 are written into the "periods" collection below.
                var periodo = new List<Periodo>
                {
                    new Periodo() {id = 1, descripcion = "Primero", fechaInicio =new DateTime(2025,2,3), fechaFinal = new DateTime(2025,5,9)},
                    new Periodo() {id = 2, descripcion = "Segundo", fechaInicio =new DateTime(2025,5,12), fechaFinal = new DateTime(2025,8,29)},
                    new Periodo() {id = 3, descripcion = "Tercero", fechaInicio =new DateTime(2025,9,1), fechaFinal = new DateTime(2025,12,2)},
                };
                var param = new Parametro
                {
                    unidad = new UnidadEducativa(),
                    profesor = new Profesor(),
                    tipoCalificacion = false,
                    updateAplicacion = true,
                    calificarAsistencia = false,
                    NotasMinimas = new Dictionary<int, NotaMinima>()
                };

                // These four minimum-score entries match the defaults LoadDatos fills for files
                // that lack them.
                param.NotasMinimas.Add(0, new NotaMinima { Enabled = false, Score = 0 });
                param.NotasMinimas.Add(1, new NotaMinima { Enabled = false, Score = 20 });
                param.NotasMinimas.Add(2, new NotaMinima { Enabled = false, Score = 20 });
                param.NotasMinimas.Add(3, new NotaMinima { Enabled = false, Score = 20 });

                // Each collection gets ObjectId auto ids. The collection names used here are the
                // ones the repositories read the seeded records from.
                var col = db.GetCollection<Periodo>("periods",BsonAutoId.ObjectId);
                col.Insert(periodo);

                var colDim = db.GetCollection<Dimension>("dimension",BsonAutoId.ObjectId);
                colDim.Insert(dimension);

                var colCfg = db.GetCollection<Parametro>("parameter",BsonAutoId.ObjectId);
                colCfg.Insert(param);
            }
            finally
            {
                // The database is disposed in finally, so the file is released even when seeding
                // throws, and before InitControls opens it through PathFile.
                db.Dispose();
            }

            PathFile = saveFileDialog1.FileName;
            InitControls();

            // The course editor opens right after creation, linked to the teacher presenter.
            new CoursesPresenter(new CoursesView())
            {
                MainPresenter = TeacherPresenter
            }.Edit();

            // The navigator is switched to the page keyed by nameAttendance's description once
            // setup ends.
            navigatorMain.SelectedPage = navigatorMain.Pages[nameAttendance.TextDescription];
        }
    }

    /// <summary>
    /// Lets the user pick a .cztc file from the same year-named default folder, then resets open
    /// pages and opens it through InitControls.
    /// </summary>
    private void bOpen_Click(object sender, EventArgs e)
    {
        var openFileDialog1 = new OpenFileDialog();
        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Cuadernos Profesor " + DateTime.Now.Year);
        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }

        openFileDialog1.InitialDirectory = folder;
        // RestoreDirectory puts the process's current directory back after the dialog closes.
        openFileDialog1.RestoreDirectory = true;
        openFileDialog1.Title = "Abrir Documento";
        openFileDialog1.DefaultExt = "cztc";
        openFileDialog1.Filter = "Peldeza Trabajo (*.cztc)|*.cztc";

        if (openFileDialog1.ShowDialog() == DialogResult.OK)
        {
            ActivePageOpenBook();
            AppBook.Init();

            // Unlike the create path, PathFile is set after the reset here, but still before
            // InitControls reads it.
            PathFile = openFileDialog1.FileName;

            InitControls();
        }
    }

    /// <summary>
    /// Opens a book from the start-view recent list; open pages are reset here, like the ribbon and
    /// dialog paths.
    /// </summary>
    private void menuSelectItem_Click(object sender, int index)
    {
        var selectItem = (ListControlItem)sender;
        var path = Path.Combine(selectItem.Path, selectItem.File);
        ActivePageOpenBook();
        AppBook.Init();
        PathFile = path;
        InitControls();
    }

    /// <summary>
    /// Saves only the active page of the container chosen by the selected navigator page.
    /// nameCourses maps to Trabajo, nameRegistro to Registro, nameAttendance to Asistencia and
    /// nameSummary to Centralizador. No match saves nothing.
    /// </summary>
    private void SaveBook_Click(object sender, EventArgs e)
    {
        var name = navigatorMain.SelectedPage.Name;
        
        if (name.Equals(nameCourses.TextDescription))
        {
            // NewBook does nothing when a container has no active page.
            NewBook(ActivePageTrabajo.ActivePage);
        }

        if (name.Equals(nameRegistro.TextDescription))
        {
            NewBook(ActivePageRegistro.ActivePage);
        }

        if (name.Equals(nameAttendance.TextDescription))
        {
            NewBook(ActivePageAsistencia.ActivePage);
        }

        if (name.Equals(nameSummary.TextDescription))
        {
            NewBook(ActivePageCentralizador.ActivePage);
        }
    }

    /// <summary>
    /// Saves every page marked with a trailing '*' in the container chosen by the same navigator
    /// mapping as SaveBook_Click. Teacher data is then saved and the success message shown whether
    /// or not any page matched.
    /// </summary>
    private void SaveAllBook_Click(object sender, EventArgs e)
    {
        var name = navigatorMain.SelectedPage.Name;
        
        if (name.Equals(nameCourses.TextDescription))
        {
            ActivePageTrabajo.SuspendLayout();
            var page = ActivePageTrabajo.FirstCell();
            while (page != null)
            {
                for (var i = page.Pages.Count - 1; i >= 0; i--)
                {
                    // Only pages whose title ends in '*' are saved. NewBook then trims the marker,
                    // so a second run finds nothing to save.
                    if (page.Pages[i].Text.EndsWith("*"))
                    {
                        NewBook(page.Pages[i]);
                    }
                }

                page = ActivePageTrabajo.NextCell(page);
            }
            ActivePageTrabajo.ResumeLayout();
        }

        if (name.Equals( nameRegistro.TextDescription))
        {
            ActivePageRegistro.SuspendLayout();

            var page = ActivePageRegistro.FirstCell();
            while (page != null)
            {
                for (var i = page.Pages.Count - 1; i >= 0; i--)
                {
                    if (page.Pages[i].Text.EndsWith("*"))
                    {
                        NewBook(page.Pages[i]);
                    }
                }
                page = ActivePageRegistro.NextCell(page);
            }
            ActivePageRegistro.ResumeLayout();
        }

        if (name.Equals(nameAttendance.TextDescription))
        {
            ActivePageAsistencia.SuspendLayout();
            var page = ActivePageAsistencia.FirstCell();
            while (page != null)
            {
                for (var i = page.Pages.Count - 1; i >= 0; i--)
                {
                    if (page.Pages[i].Text.EndsWith("*"))
                    {
                        NewBook(page.Pages[i]);
                    }
                }

                page = ActivePageAsistencia.NextCell(page);
            }
            ActivePageAsistencia.ResumeLayout();
        }
        
        if (name.Equals(nameSummary.TextDescription))
        {
            ActivePageCentralizador.SuspendLayout();
            var page = ActivePageCentralizador.FirstCell();
            while (page != null)
            {
                for (var i = page.Pages.Count - 1; i >= 0; i--)
                {
                    if (page.Pages[i].Text.EndsWith("*"))
                    {
                        NewBook(page.Pages[i]);
                    }
                }

                page = ActivePageCentralizador.NextCell(page);
            }
            ActivePageCentralizador.ResumeLayout();
        }


        // Teacher data is saved after the page loop, whichever navigator page is selected.
        TeacherPresenter.SaveData();
            
        MessageService.ShowMessage(ControlsResource.DataSuccessfullySaved);
    }


    /// <summary>
    /// Opens the settings editor. ReloadData is LoadDatos, so AppData can be refreshed after edits,
    /// and SaveStructure is forwarded from the teacher presenter.
    /// </summary>
    private void SetupBook_Click(object sender, EventArgs e)
    {
        var settingsView = new SettingsView();
        settingsView.EventAggregator = EventAggregator;

        new SettingsPresenter(settingsView)
        {
            ReloadData = LoadDatos,
            SaveStructure = TeacherPresenter.SaveStructure
        }.Edit();
    }

    private void bAbout_Click(object sender, EventArgs e)
    {
        var settingsView = new AboutView();
        settingsView.ShowDialog();
    }

    private void bQuit_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The Cancel flag on this throwaway args object is never read. A cancelled close only stops
    /// the walk at the first book that refuses to close.
    /// </summary>
    private void CloseAllBooks_Click(object sender, EventArgs e)
    {
        FormClosing_(null, new FormClosingEventArgs(CloseReason.UserClosing, false));
    }

    /// <summary>
    /// Passes nulls because SaveBook_Click reads neither sender nor event args.
    /// </summary>
    private void SaveBookMenu_Click(object sender, EventArgs e)
    {
        SaveBook_Click(null, null);
    }

    private void SaveAllBookMenu_Click(object sender, EventArgs e)
    {
        SaveAllBook_Click(null, null);
    }

    /// <summary>
    /// Enables or disables the six settings buttons together. The status bar shows PathFile when
    /// enabled and "..." when not.
    /// </summary>
    private void GToolTip(bool enabled)
    {
        settingStudent.Enabled = enabled;
        settingLock.Enabled = enabled;
        settingProperties.Enabled = enabled;
        settingSave.Enabled = enabled;
        settingSaveAll.Enabled = enabled;
        settingClose.Enabled = enabled;
        stFileName.Text = enabled ? PathFile : "...";
    }

    /// <summary>
    /// Each flag maps in order to one button. cantidad drives ValueCodePickerCriterios and rango
    /// drives columnRangePesos.
    /// </summary>
    public void ButtonsTabRegistro(bool save, bool criterio, bool importCriterio, bool cantidad, bool extra, bool rango,bool utiles, bool printLista, 
        bool print, bool boletin, bool exportPdf, bool exportExcel, bool exportListaXlsx, bool expoferiaImport)
    {
        bSave_Book.Enabled = save;
        bNewCriteria_Book.Enabled = criterio;
        bImportCriteria_Book.Enabled = importCriterio;
        ValueCodePickerCriterios.Enabled = cantidad;
        bExtraCriteria_Book.Enabled = extra;
        columnRangePesos.Enabled = rango;
        bBookTools_Book.Enabled = utiles;
        bPrintList_Book.Enabled = printLista;
        bPrint_Book.Enabled = print;
        bReportNote_Book.Enabled = boletin;
        bExportPDF_Book.Enabled = exportPdf;
        bExportExcel_Book.Enabled = exportExcel;
        bExportExcelList_Book.Enabled = exportListaXlsx;
        bExportFeriaImport_Book.Enabled = expoferiaImport;
    }

    private void ButtonsTabAsistencia(bool save, bool newStudent, bool newCriteria, bool print, bool exportExcel)
    {
        bSave_Attendance.Enabled = save;
        bNewStudent_Attendance.Enabled = newStudent;
        bNewCriteria_Attendance.Enabled = newCriteria;
        bPrint_Attendance.Enabled = print;
        bExportExcelAttendance.Enabled = exportExcel;
    }

    private void ButtonsTabEstudiante(bool save, bool newPeriod, bool print, bool exportPdf, bool importPeriod, bool changeStudent, bool indicatorSettings, bool deleteStudent, bool periodTools)
    {
        bSave_Student.Enabled = save;
        bNewPeriod_Student.Enabled = newPeriod;
        bPrint_Student.Enabled = print;
        bExportPDF_Student.Enabled = exportPdf;
        bImportPeriod_Student.Enabled = importPeriod;
        bChangeStudent_Student.Enabled = changeStudent;
        bIndicatorSettings_Student.Enabled = indicatorSettings;
        bDeleteStudent_Student.Enabled = deleteStudent;
        bPeriodTools_Student.Enabled = periodTools;
    }

    private void ButtonsTabCentralizador(bool save, bool print, bool exportPdf, bool periodTools, bool reportNote, bool exportList, bool exportExcel, bool promotionCertificate)
    {
        bSave_Summary.Enabled = save;
        bPrint_Summary.Enabled = print;
        bExportPDF_Summary.Enabled = exportPdf;
        bPeriodTools_Summary.Enabled = periodTools;
        bReportNote_Summary.Enabled = reportNote;
        bExportExcelListCentralizador.Enabled = exportList;
        bExportExcelBook.Enabled = exportExcel;
        bPromotionCertificate.Enabled = promotionCertificate;
    }

    /// <summary>
    /// Selects the tree node whose key equals the new page's TextDescription. Such a node must
    /// exist, since First throws on an empty result.
    /// </summary>
    private void ActivePageTrabajo_ActivePageChanged(object sender, ActivePageChangedEventArgs e)
    {
        if (e.NewPage != null)
        {
            var nodes = tbListProviders.Nodes.Find(e.NewPage.TextDescription, true);
            tbListProviders.SelectedNode = nodes.First();

            // The presenter type is read from ActivePageRegistro.Tag, and a matching presenter
            // refreshes the note-book buttons.
            if (ActivePageRegistro.Tag is NoteBookPresenter)
            {
                NoteBookTabChanged();
            }
            if (ActivePageRegistro.Tag is NoteBookInicialPresenter)
            {
                NoteBookInicialTabChange();
            }

        }
        else
        {
            // With no page left, only the report, PDF export, Excel export and fair-import buttons
            // stay enabled.
            ButtonsTabRegistro(false, false, false, false, false, false, false, false, false, true, true, true,false,true);
        }
    }

    /// <summary>
    /// Syncs tvTreeAssistencia to the new page. ActivePageAsistencia.Tag must be an
    /// AssistanceBookPresenter, or the cast throws.
    /// </summary>
    private void ActivePageRegistro_ActivePageChanged(object sender, ActivePageChangedEventArgs e)
    {
        if (e.NewPage != null)
        {
            var nodes = tvTreeAssistencia.Nodes.Find(e.NewPage.TextDescription, true);
            tvTreeAssistencia.SelectedNode = nodes.First();

            ((AssistanceBookPresenter)ActivePageAsistencia.Tag).UpdateButtons();


            // All five attendance buttons are enabled after the presenter's UpdateButtons call, so
            // this setting overrides whatever that call set for these five.
            ButtonsTabAsistencia(true, true, true, true, true);
        }
        else
        {
            // With no page, only printing and Excel export stay enabled.
            ButtonsTabAsistencia(false, false, false, true,true);
        }
    }

    /// <summary>
    /// Syncs tvTreeStudent to the new page. ActivePageEstudiante.Tag must be a StudentPresenter, or
    /// the cast throws.
    /// </summary>
    private void ActivePageAsistencia_ActivePageChanged(object sender, ActivePageChangedEventArgs e)
    {
        if (e.NewPage != null)
        {
            var nodes = tvTreeStudent.Nodes.Find(e.NewPage.TextDescription, true);
            tvTreeStudent.SelectedNode = nodes.First();

            ((StudentPresenter)ActivePageEstudiante.Tag).UpdateButtons();
            ButtonsTabEstudiante(true, true, true, true, true, true, true, true, true);
        }
        else
        {
            // With no page, only the change-student button stays enabled.
            ButtonsTabEstudiante(false, false, false, false, false, true, false, false, false);
        }
    }
    
    /// <summary>
    /// Syncs tvTreeCentralizer to the new page. For a CentralizerBookPresenter, every summary
    /// button is enabled first, and the presenter's UpdateButtons runs afterwards so it can adjust
    /// them.
    /// </summary>
    private void ActivePageCentralizador_ActivePageChanged(object sender, ActivePageChangedEventArgs e)
    {
        if (e.NewPage != null)
        {
            var nodes = tvTreeCentralizer.Nodes.Find(e.NewPage.TextDescription, true);
            tvTreeCentralizer.SelectedNode = nodes.First();
            if (ActivePageCentralizador.Tag is CentralizerBookPresenter readDataPresenter)
            {
                ButtonsTabCentralizador(true, true, true, true, true, true,
                    true, true);
                readDataPresenter.UpdateButtons();
            }
            else
            {
                // Any other Tag is cast to CentralizerBookInicialPresenter: save and print are
                // disabled, the rest enabled, and its UpdateButtons then runs.
                ButtonsTabCentralizador(false, false, true, true, true,
                    true, true, true);
                ((CentralizerBookInicialPresenter)ActivePageCentralizador.Tag).UpdateButtons();
            }
        }
        else
        {
            // With no page, every summary button is disabled.
            ButtonsTabCentralizador(false, false, false, false, false, false, false, false);
        }
    }
}
