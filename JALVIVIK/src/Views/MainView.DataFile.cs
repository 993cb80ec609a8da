/*
 * Runs the gradebook's main window: it creates or opens a data file, loads shared settings into
 * AppData (with defaults where the file has none), and keeps the recent-file list shown both in
 * the start-page list and in the ribbon menu. Four tab containers hold pages whose Tag is a
 * presenter, and the container used is chosen by the name of the selected navigator page. Saving,
 * discarding and closing all dispatch on that Tag's type, and a trailing '*' in a page title marks
 * unsaved changes. The dialog and ribbon open paths close pages and call AppBook.Init before
 * PathFile changes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Powersoft.Controls.Navigator;
using Powersoft.Controls.Ribbon;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Workspace;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Models.Implementation;
using JALVIVIK.Models;
using JALVIVIK.Models.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.ListControl;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
using System.Linq;
using LiteDB;
using System.Collections.Generic;
using JALVIVIK.Presentation.Properties;
using System.Drawing.Imaging;

namespace JALVIVIK.Presentation.Views
{
	public partial class MainView : PowersoftForm, IMainView
	{
		#region Procedimientos Privados
		/// <summary>
		/// Walks every cell of the four tab containers in turn and stops at the first page whose
		/// CloseRegistroPage returns true, setting e.Cancel so the form stays open; pages of later
		/// containers are then left untouched.
		/// </summary>
		private void CierraPaginas(object sender, FormClosingEventArgs e)
		{
			this.powersoftDockableWorkspace1.SuspendLayout();

			var celda = this.powersoftDockableWorkspace1.FirstCell();
			while (celda != null)
			{
				// Iterating from the last index keeps the lower indices valid if closing a page
				// removes it from the cell's collection.
				for (var i = celda.Pages.Count - 1; i >= 0; i--)
				{
					if (CloseRegistroPage(celda.Pages[i]))
					{
						// Layout is resumed before the early return so the container is not left
						// suspended.
						this.powersoftDockableWorkspace1.ResumeLayout();
						e.Cancel = true;
						return;
					}
				}
				celda = this.powersoftDockableWorkspace1.NextCell(celda);
			}
			this.powersoftDockableWorkspace1.ResumeLayout();

			this.powersoftDockableWorkspace2.SuspendLayout();

			celda = this.powersoftDockableWorkspace2.FirstCell();
			while (celda != null)
			{
				for (var i = celda.Pages.Count - 1; i >= 0; i--)
				{
					if (CloseRegistroPage(celda.Pages[i]))
					{
						this.powersoftDockableWorkspace2.ResumeLayout();
						e.Cancel = true;
						return;
					}
				}
				celda = this.powersoftDockableWorkspace2.NextCell(celda);
			}
			this.powersoftDockableWorkspace2.ResumeLayout();

			this.powersoftDockableWorkspace3.SuspendLayout();

			celda = this.powersoftDockableWorkspace3.FirstCell();
			while (celda != null)
			{
				for (var i = celda.Pages.Count - 1; i >= 0; i--)
				{
					if (CloseRegistroPage(celda.Pages[i]))
					{
						this.powersoftDockableWorkspace3.ResumeLayout();
						e.Cancel = true;
						return;
					}
					
				}
				celda = this.powersoftDockableWorkspace3.NextCell(celda);
			}
			this.powersoftDockableWorkspace3.ResumeLayout();

			this.powersoftDockableWorkspace4.SuspendLayout();

			celda = this.powersoftDockableWorkspace4.FirstCell();
			while (celda != null)
			{
				for (var i = celda.Pages.Count - 1; i >= 0; i--)
				{
					if (CloseRegistroPage(celda.Pages[i]))
					{
						this.powersoftDockableWorkspace4.ResumeLayout();
						e.Cancel = true;
						return;
					}

				}
				celda = this.powersoftDockableWorkspace4.NextCell(celda);
			}
			this.powersoftDockableWorkspace4.ResumeLayout();
		}

		/// <summary>
		/// Calls the save method matching the presenter stored in the page's Tag; a student page
		/// uses SaveData while the book presenters use SaveAllData, and a null page does nothing.
		/// </summary>
		private void SavePage(PowersoftPage tabpage)
		{
			if (tabpage != null)
			{
				if (tabpage.Tag is NoteBookPresenter)
				{
					(tabpage.Tag as NoteBookPresenter).SaveAllData();
				}
				else if (tabpage.Tag is NoteBookInicialPresenter)
				{
					(tabpage.Tag as NoteBookInicialPresenter).SaveAllData();
				}
				else if (tabpage.Tag is AssistanceBookPresenter)
				{
					(tabpage.Tag as AssistanceBookPresenter).SaveAllData();
				}
				else if (tabpage.Tag is StudentPresenter)
				{
					(tabpage.Tag as StudentPresenter).SaveData();
				}
				else if (tabpage.Tag is CentralizerBookPresenter)
				{
					(tabpage.Tag as CentralizerBookPresenter).SaveAllData();
				}
				else if (tabpage.Tag is CentralizerBookInicialPresenter)
				{
					(tabpage.Tag as CentralizerBookInicialPresenter).SaveAllData();
				}
				
				// Strips every trailing '*', even when the Tag matched none of the presenter
				// types; for example "Curso A**" becomes "Curso A".
				tabpage.Text = tabpage.Text.TrimEnd(new char[] { '*' });
			}
		}

		/// <summary>
		/// Mirrors SavePage but calls DiscardChanges on the same six presenter types, then clears
		/// the unsaved marker from the title.
		/// </summary>
		private void DescartarPagina(PowersoftPage tabpage)
		{
			if (tabpage != null)
			{
				if (tabpage.Tag is NoteBookPresenter)
				{
					(tabpage.Tag as NoteBookPresenter).DiscardChanges();
				}
				else if (tabpage.Tag is NoteBookInicialPresenter)
				{
					(tabpage.Tag as NoteBookInicialPresenter).DiscardChanges();
				}
				else if (tabpage.Tag is AssistanceBookPresenter)
				{
					(tabpage.Tag as AssistanceBookPresenter).DiscardChanges();
				}
				else if (tabpage.Tag is StudentPresenter)
				{
					(tabpage.Tag as StudentPresenter).DiscardChanges();
				}
				else if (tabpage.Tag is CentralizerBookPresenter)
				{
					(tabpage.Tag as CentralizerBookPresenter).DiscardChanges();
				}
				else if (tabpage.Tag is CentralizerBookInicialPresenter)
				{
					(tabpage.Tag as CentralizerBookInicialPresenter).DiscardChanges();
				}
				tabpage.Text = tabpage.Text.TrimEnd(new char[] { '*' });
			}
		}
		/// <summary>
		/// Returns true only when the file exists and every load step completes. On success the
		/// path moves to the front of the recent list before loading; for example [a, b, c] with b
		/// opened becomes [b, a, c].
		/// </summary>
		private bool ConectarseBaseDatos()
		{
			try
			{
				if (File.Exists(this.PathFile))
				{
					this.wf.Show(this);
					this.wf.Message = Resources.LoadingData;

					string password = null;

					// Removing an existing entry before inserting at index 0 keeps the recent list
					// free of duplicates.
					if (PathDefinitions.RecentFiles.Contains(this.PathFile))
					{
						PathDefinitions.RecentFiles.Remove(this.PathFile);
					}
					PathDefinitions.RecentFiles.Insert(0, PathFile);
					// Only the ribbon menu is rebuilt here, while the missing-file branch below
					// rebuilds both lists.
					this.LoadRecentDocumentsRibbon();

					if (string.IsNullOrEmpty(password))
					{
						SessionProvider.ConnectionString = this.PathFile;
					}
					else
					{
						SessionProvider.ConnectionString = string.Format("{0};Password={1}",this.PathFile, password);
					}
					LoadDatos();
					AppBook.LoadBookStructure();
					AppBook.LoadAllDataTables();
					
					this.wf.Close();
					return true;
				}
				else
				{
					// A missing file is dropped from the recent list, both recent displays are
					// rebuilt and false is returned, so nothing is loaded.
					PowersoftMessageBox.Show(this, Resources.NotFoundFile, Resources.OpenDatabase, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					PathDefinitions.RecentFiles.Remove(this.PathFile);
					this.LoadRecentDocuments();
					this.LoadRecentDocumentsRibbon();
					this.wf.Close();
					return false;
				}
			}
			catch (Exception e)
			{
				// Any exception from the loads closes the wait window first, so it is not left on
				// screen behind the error message.
				this.wf.Close();
				PowersoftMessageBox.Show(this, e.Message, Resources.OpenDatabase, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
		}

		/// <summary>
		/// Fills AppData from the repositories of the current connection. Missing minimum scores
		/// and page settings fall back to built-in defaults held only in memory; nothing here
		/// writes them to the file.
		/// </summary>
		public void LoadDatos()
		{
			AppData.Periodos = (IList<Periodo>)RepositoryFactory.GetPeriodoRepository().GetAll();
			AppData.Dimensiones = (IList<Dimension>)RepositoryFactory.GetDimensionRepository().GetAll();
			AppData.Niveles = (IList<Nivel>)RepositoryFactory.GetNivelRepository().GetAll();
			AppData.Parametros = RepositoryFactory.GetParametroRepository().Get();
			// Page settings record 1 is for the grade sheet and record 2 for attendance; the
			// fallbacks below keep those Ids.
			AppData.PageSettingsNote = RepositoryFactory.GetPageSettingsRepository().Get(1);
			AppData.PageSettingsAttendance = RepositoryFactory.GetPageSettingsRepository().Get(2);
			if (AppData.Parametros.NotasMinimas == null)
			{
				// Default minimum scores have keys 0 to 3, all disabled, with a score of 0 for key
				// 0 and 20 for the rest, matching the values a new file receives.
				AppData.Parametros.NotasMinimas = new Dictionary<int, NotaMinima>() {
					{ 0, new NotaMinima() { Enabled = false, Score = 0} },
					{ 1, new NotaMinima() { Enabled = false, Score = 20} },
					{ 2, new NotaMinima() { Enabled = false, Score = 20} },
					{ 3, new NotaMinima() { Enabled = false, Score = 20} } };
			}
			AppData.Classes = (IList<Classes>)RepositoryFactory.GetClassRepository().GetAll();

			if (AppData.PageSettingsNote == null)
			{
				AppData.PageSettingsNote = new PageSettings()
				{
					Id = 1,
					Margins = new Margins(1, 1, 0.8f, 0.5f),
					PaperSize = new PaperSize(),
					Landscape = true,
					Scale = 88,
					FontHeader = new CFont("Verdana", 8f),
					FontBody = new CFont("Verdana", 8f),
					AlternateRowColor = new CColor(238, 238, 238),
					Paddings = new Paddings(2, 2, 2, 1.5f),
					ClampLines = 2,
					WidthColumnName = 185
				};
			}

			if (AppData.PageSettingsAttendance == null)
			{
				AppData.PageSettingsAttendance = new PageSettings()
				{
					Id = 2,
					Margins = new Margins(1, 1, 0.8f, 0.5f),
					PaperSize = new PaperSize(),
					Landscape = true,
					Scale = 88,
					FontHeader = new CFont("Verdana", 8f),
					FontBody = new CFont("Verdana", 8f),
					AlternateRowColor = new CColor(238, 238, 238),
					Paddings = new Paddings(2, 2, 2, 1.5f),
					ClampLines = 1,
					WidthColumnName = 185
				};
			}
		}

		/// <summary>
		/// Rebuilds the start-page list from the recent files, stopping at _recentSize entries;
		/// each row shows the file name, its folder and the file's creation time in long date
		/// format.
		/// </summary>
		private void LoadRecentDocuments()
		{
			int i = 0;
			this.listControl1.Clear();
			for (; i < PathDefinitions.RecentFiles.Count; i++)
			{
				// With _recentSize at 5 and eight recent files, only indices 0 to 4 are shown.
				if (i >= _recentSize)
				{
					break;
				}
				FileInfo fi = new FileInfo(PathDefinitions.RecentFiles[i]);
				string file = Path.GetFileName(PathDefinitions.RecentFiles[i]);
				string path = Path.GetDirectoryName(PathDefinitions.RecentFiles[i]);
				DateTime date = fi.CreationTime;
				this.listControl1.Add(file, path, date.ToString("D"), this.imageList1.Images[0]);
			}
		}

		/// <summary>
		/// Rebuilds the ribbon's recent menu under the same _recentSize cap. Each item's text is
		/// the full path, which LoadDataBaseRecentDocument reads back when it is clicked.
		/// </summary>
		private void LoadRecentDocumentsRibbon()
		{
			this.powersoftRibbon1.RibbonAppButton.AppButtonRecentDocs.Clear();
			PowersoftRibbonRecentDoc doc = null;
			for (int i = 0; i < PathDefinitions.RecentFiles.Count; i++)
			{
				if (i >= _recentSize)
				{
					break;
				}
				doc = new PowersoftRibbonRecentDoc();
				doc.Click += new EventHandler(this.LoadDataBaseRecentDocument);
				doc.Text = PathDefinitions.RecentFiles[i];
				this.powersoftRibbon1.RibbonAppButton.AppButtonRecentDocs.Add(doc);
			}
		}
		#endregion
		#region EventoControles

		private void LoadDataBaseRecentDocument(object sender, EventArgs e)
		{
			// FileInfo.FullName turns the item's text into an absolute path before it becomes
			// PathFile.
			FileInfo fi = new FileInfo(((PowersoftRibbonRecentDoc)sender).Text);
			PathFile = fi.FullName;
			// Pages are closed and AppBook reset before RefreshListPath runs against the
			// new path.
			CloseAllPages();
			AppBook.Init();
			RefreshListPath();
		}

		private void OnNewDocumentClick(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			// New files default to a per-year folder under the user's documents, named from
			// ProductInfo.Description and the current year, which is created on first use.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), $".{ProductInfo.Description}-{DateTime.Now.Year}");
			if(!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			saveFileDialog1.InitialDirectory = path;
			saveFileDialog1.Title = Resources.CreateDataBase;
			saveFileDialog1.DefaultExt = "*.database";
			saveFileDialog1.FileName = string.Empty;
			saveFileDialog1.Filter = "Database (*.database)| *.database";

			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// An existing file of the chosen name is deleted so the new database starts empty
				// instead of adding to old collections.
				if (File.Exists(saveFileDialog1.FileName)) {
					File.Delete(saveFileDialog1.FileName);
				}

				this.CloseAllPages();
				AppBook.Init();

				LiteDatabase db = new LiteDatabase(saveFileDialog1.FileName);
				try {
					//Agregar imagen 
					Bitmap source = Resources.ESCUDO_OFICIAL;

					// Image to byte[]
					MemoryStream ms = new MemoryStream();
					source.Save(ms, ImageFormat.Png);
					// The stream is rewound after Save, otherwise the upload would read from the
					// end and store no bytes.
					ms.Position = 0;
					db.FileStorage.Upload("idLogoAnterior", "Logo_Anterior.png", ms);

					Bitmap source2 = Resources.Logo2;

					// Image to byte[]
					MemoryStream ms2 = new MemoryStream();
					source2.Save(ms2, ImageFormat.Png);
					ms2.Position = 0;
					db.FileStorage.Upload("idLogoMinisterio", "Logo Ministerio.png", ms2);

					// Three default grading dimensions, each with a score and a background color
					// used as a hex string.
					List<Dimension> dimension = new List<Dimension> {
						new Dimension { descripcion = "SER",        puntaje = 10, fondo = "#E4BFB7" },
						new Dimension { descripcion = "SABER",      puntaje = 45, fondo = "#F3F3C4" },
						new Dimension { descripcion = "HACER/DECIDIR", puntaje = 40, fondo = "#CAE8CF" },
					};

					// Crear elementos de periodos escolares
					var periodos = new List<Periodo>
					{
						new Periodo { id = 1,   descripcion = "PRIMER TRIMESTRE", fechaInicio = new DateTime(2026, 2, 2), fechaFinal = new DateTime(2026, 5, 8)   },
						new Periodo { id = 2,   descripcion = "SEGUNDO TRIMESTRE", fechaInicio = new DateTime(2026, 5, 11), fechaFinal = new DateTime(2026, 8, 31)  },
						new Periodo { id = 3,   descripcion = "TERCER TRIMESTRE", fechaInicio = new DateTime(2026, 9, 1),  fechaFinal = new DateTime(2026, 12, 2)  }
					};

					Parametro pm = new Parametro { // Parametros iniciales
						unidad = new UnidadEducativa(),
						profesor = new Profesor(),
						tipoCalificacion = false,
						updateAplicacion = true,
						calificarAsistencia = false,
						NotasMinimas = new Dictionary<int, NotaMinima>()
					};
					// The four minimum-score entries are keyed by the Notas values cast to int,
					// all disabled, with a score of 0 for Ninguna and 20 for each dimension.
					pm.NotasMinimas.Add((int)Notas.Ninguna, new NotaMinima { Enabled = false, Score = 0 });
					pm.NotasMinimas.Add((int)Notas.Dimension1, new NotaMinima { Enabled = false, Score = 20 });
					pm.NotasMinimas.Add((int)Notas.Dimension2, new NotaMinima { Enabled = false, Score = 20 });
					pm.NotasMinimas.Add((int)Notas.Dimension3, new NotaMinima { Enabled = false, Score = 20 });

					db.GetCollection<Periodo>("periodo", BsonAutoId.ObjectId).Insert(periodos);
					db.GetCollection<Dimension>("dimension", BsonAutoId.ObjectId).Insert(dimension);
					db.GetCollection<Parametro>("parametro", BsonAutoId.ObjectId).Insert(pm);
					
				}
				finally
				{
					// The database is disposed in finally, so the file is released even if an
					// upload or insert throws, before PathFile points at it.
					db.Dispose();
				}

				PathFile = saveFileDialog1.FileName;
				RefreshListPath();

				// After the file is created, the course editor opens with the main presenter
				// attached, and the navigator then switches to the student section.
				var view = new CoursesView();
				var presenter = new CoursesPresenter(view) { MainPresenter = _presenter};
				presenter.Edit();

				this.powersoftNavigator1.SelectedPage = powersoftPage2;
			}
		}

		private void OnOpenClick(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			// Uses the same per-year documents folder as new files, creating it if needed.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), $".{ProductInfo.Description}-{DateTime.Now.Year}");
			if(!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			openFileDialog1.InitialDirectory = path;
			// RestoreDirectory puts the process's current directory back after the dialog closes.
			openFileDialog1.RestoreDirectory = true;
			openFileDialog1.Title = Resources.DataBasePathOpen;
			openFileDialog1.DefaultExt = "*.database";
			openFileDialog1.Filter = "Database (*.database)|*.database";

			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				// Open pages are closed and AppBook reset before PathFile changes, so no page
				// stays bound to the previous file.
				this.CloseAllPages();
				AppBook.Init();
				
				PathFile = openFileDialog1.FileName;
				RefreshListPath();
			}
		}

		/// <summary>
		/// Rebuilds the full path from the row's Path and File columns. Like the dialog and
		/// ribbon paths, it closes pages and calls AppBook.Init before switching.
		/// </summary>
		private void lstpath_DoubleClickControlItem(object sender, int e)
		{
			ListControlItem select = sender as ListControlItem;
			string x = Path.Combine(select.Path, select.File);
			this.CloseAllPages();
			AppBook.Init();
			PathFile = x;
			RefreshListPath();
		}

		/// <summary>
		/// Saves only the active page of the container that belongs to the selected navigator page.
		/// The mapping is the grade section to powersoftDockableWorkspace1, attendance to
		/// powersoftDockableWorkspace2, students to powersoftDockableWorkspace3 and the centralizer to powersoftDockableWorkspace4; any
		/// other section saves nothing.
		/// </summary>
		private void OnSaveClick(object sender, EventArgs e)
		{
			PowersoftPage tabpage = this.powersoftNavigator1.SelectedPage;

			if (tabpage == powersoftPage1)
			{
				SavePage(this.powersoftDockableWorkspace1.ActivePage);
			}
			if (tabpage == powersoftPage7)
			{
				SavePage(this.powersoftDockableWorkspace2.ActivePage);
			}

			if (tabpage == powersoftPage2)
			{
				SavePage(this.powersoftDockableWorkspace3.ActivePage);
			}

			if (tabpage == powersoftPage9)
			{
				SavePage(this.powersoftDockableWorkspace4.ActivePage);
			}
			// As Save all does: columns a page added (criteria) are kept only in the structure.
			AppBook.SaveBookStructure();
		}

		/// <summary>
		/// Uses the same page-to-container mapping as OnSaveClick but saves every page whose title
		/// ends in '*', leaving pages without the marker alone.
		/// </summary>
		private void OnSaveAllClick(object sender, EventArgs e)
		{
			PowersoftPage tabpage = this.powersoftNavigator1.SelectedPage;

			if (tabpage == powersoftPage1)
			{
				this.powersoftDockableWorkspace1.SuspendLayout();

				var celda = this.powersoftDockableWorkspace1.FirstCell();
				while (celda != null)
				{
					for (var i = celda.Pages.Count - 1; i >= 0; i--)
					{
						if (celda.Pages[i].Text.EndsWith("*")) {
							SavePage(celda.Pages[i]);
						}
							
					}
					celda = this.powersoftDockableWorkspace1.NextCell(celda);
				}
				this.powersoftDockableWorkspace1.ResumeLayout();
			}
			if (tabpage == powersoftPage7)
			{
				this.powersoftDockableWorkspace2.SuspendLayout();

				var celda = this.powersoftDockableWorkspace2.FirstCell();
				while (celda != null)
				{
					for (var i = celda.Pages.Count - 1; i >= 0; i--)
					{
						if (celda.Pages[i].Text.EndsWith("*")) {
							SavePage(celda.Pages[i]);
						}
					}
					celda = this.powersoftDockableWorkspace2.NextCell(celda);
				}
				this.powersoftDockableWorkspace2.ResumeLayout();
			}

			if (tabpage == powersoftPage2)
			{
				this.powersoftDockableWorkspace3.SuspendLayout();

				var celda = this.powersoftDockableWorkspace3.FirstCell();
				while (celda != null)
				{
					for (var i = celda.Pages.Count - 1; i >= 0; i--)
					{
						if (celda.Pages[i].Text.EndsWith("*")) {
							SavePage(celda.Pages[i]);
						}
					}
					celda = this.powersoftDockableWorkspace3.NextCell(celda);
				}
				this.powersoftDockableWorkspace3.ResumeLayout();
			}

			if (tabpage == powersoftPage9)
			{
				this.powersoftDockableWorkspace4.SuspendLayout();

				var celda = this.powersoftDockableWorkspace4.FirstCell();
				while (celda != null)
				{
					for (var i = celda.Pages.Count - 1; i >= 0; i--)
					{
						if (celda.Pages[i].Text.EndsWith("*")) {
							SavePage(celda.Pages[i]);
						}
					}
					celda = this.powersoftDockableWorkspace4.NextCell(celda);
				}
				this.powersoftDockableWorkspace4.ResumeLayout();
			}
			// The book structure is saved and the confirmation is shown whichever navigator page
			// is selected, even if no container matched.
			AppBook.SaveBookStructure();
			MessageService.ShowMessage(Resources.SaveData);
		}
		
		private void OnSettingsClick(object sender, EventArgs e)
		{
			var view = new SettingsView();
			view.EventAggregator = this.EventAggregator;
			// LoadDatos is handed over as ReloadData so the settings presenter can refresh AppData
			// after edits, and the main presenter saves the rebuilt tables' structure.
			var presenter = new SettingsPresenter(view) { 
				ReloadData = new Action(LoadDatos),
				SaveStructure = _presenter.SaveStructure
			};
			presenter.Edit();
		}

		private void OnAboutClick(object sender, EventArgs e)
		{
			AboutView auth = new AboutView();
			auth.ShowDialog();
		}

		private void UpdateSoftClick(object sender, EventArgs e) {
			try {
				// Mandatory is set before Start so the update run uses it; any exception from
				// starting the update is swallowed.
				JALVIVIK.Packages.NUpdate.AutoUpdater.Mandatory = true;
				JALVIVIK.Packages.NUpdate.AutoUpdater.Start(ProductInfo.Uri, (Assembly)null);
			}
			catch (Exception) {
			}
		}
		
		private void ExitToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Runs the same page-closing prompts as form closing, using a fresh event argument
			// instead of a real closing event.
			var args = new FormClosingEventArgs(CloseReason.UserClosing, false);
			this.CierraPaginas(null, args);
			if (!args.Cancel)
			{
				this.Close();
			}
		}

		private void downsaveFiles_DownClick(object sender, EventArgs e)
		{
			// Null sender and arguments are enough because OnSaveClick reads neither.
			this.OnSaveClick(null, null);
		}

		private void ribsaveSheetALl_Click(object sender, EventArgs e)
		{
			this.OnSaveAllClick(null, null);
		}
		#endregion

		#region Otros Metodos
		/// <summary>
		/// The status text shows the open file's path when the buttons are enabled, and the
		/// not-open message otherwise.
		/// </summary>
		private void ButtonsTabSave(bool enabled)
		{
			this.powersoftContextMenuItem3.Enabled = enabled;
			this.powersoftContextMenuItem4.Enabled = enabled;
			this.powersoftRibbonQATButton1.Enabled = enabled;
			this.powersoftRibbonQATButton2.Enabled = enabled;
			this.powersoftContextMenuItem10.Enabled = enabled;
			this.powersoftContextMenuItem11.Enabled = enabled;
			this.toolStripStatusLabel1.Text = enabled ? this.PathFile : Resources.notOpenDatabase;
		}
		/// <summary>
		/// Sixteen positional flags, each setting one ribbon button's Enabled state, so callers
		/// must keep this exact argument order.
		/// </summary>
		public void ButtonsTabRegistro(bool save, 
			bool criterio, bool importCriterio, bool cantidad, bool extra, bool rango,  bool utiles, 
			bool printLista, bool print, bool boletin, bool exportPdf, bool exportExcel, bool exportListaXlsx,
			bool expoferiaImport,  bool importProm, bool estadistica)
		{
			this.powersoftRibbonGroupButton38 .Enabled = save;
			this.powersoftRibbonGroupButton29.Enabled = criterio;
			this.powersoftRibbonGroupButton30.Enabled = importCriterio;
			this.powersoftRibbonGroupButton43.Enabled = cantidad;
			this.powersoftRibbonGroupButton31.Enabled = extra;
			this.powersoftRibbonGroupButton26.Enabled = rango;
			this.powersoftRibbonGroupButton27.Enabled = utiles;
			this.powersoftRibbonGroupButton37.Enabled = printLista;

			this.powersoftRibbonGroupButton1.Enabled = print;

			this.powersoftRibbonGroupButton13.Enabled = boletin;
			this.powersoftRibbonGroupButton17.Enabled = exportPdf;
			this.powersoftRibbonGroupButton33.Enabled = exportExcel;
			this.powersoftRibbonGroupButton42.Enabled = exportListaXlsx;
			this.powersoftRibbonGroupButton46.Enabled = expoferiaImport;
			this.powersoftRibbonGroupButton51.Enabled = importProm;
			this.powersoftRibbonGroupButton50.Enabled = estadistica;
		}

		private void ButtonsTabTools(bool inicialNote, bool inicialCritAsis, bool inicialRange, bool inicialUtiles, bool inicialExtra) {
			this.powersoftRibbonGroupButton39.Enabled = inicialNote;
			this.powersoftRibbonGroupButton22.Enabled = inicialCritAsis;
			this.powersoftRibbonGroupButton12.Enabled = inicialRange;
			this.powersoftRibbonGroupButton18.Enabled = inicialUtiles;
			this.powersoftRibbonGroupButton34.Enabled = inicialExtra;
		}

		private void ButtonsPage(bool pDelet, bool pRename, bool pProperties, bool pAttendance, bool pCollapseAll,
			bool pCalendary, bool pDeletPrepare, bool pRenamePrepare, bool pPropertiesPrepare, bool promDimension, bool assitance)
		{
			this.powersoftRibbonGroupButton40.Enabled = pDelet;
			this.powersoftRibbonGroupButton23.Enabled = pRename;
			this.powersoftRibbonGroupButton35.Enabled = pProperties;
			this.powersoftRibbonGroupButton36.Enabled = pAttendance;
			this.powersoftRibbonGroupButton47.Enabled = pCollapseAll;
			this.powersoftRibbonGroupButton49.Enabled = pCalendary;
			this.powersoftRibbonGroupButton2.Enabled = pDeletPrepare;
			this.powersoftRibbonGroupButton8.Enabled = pRenamePrepare;
			this.powersoftRibbonGroupButton21.Enabled = pPropertiesPrepare;
			this.powersoftRibbonGroupButton25.Enabled = promDimension;
			this.powersoftRibbonGroupButton45.Enabled = assitance;
		}

		private void ButtonsFormatTab(bool instruccions, bool moral, bool values, bool behavior,
			bool backColor, bool fontType, bool gridColors, bool alignment)
		{
			this.powersoftRibbonGroupButton41.Enabled = instruccions;
			this.powersoftRibbonGroupButton14.Enabled = moral;
			this.powersoftRibbonGroupButton16.Enabled = values;
			this.powersoftRibbonGroupButton28.Enabled = behavior;
			this.powersoftRibbonGroupButton15.Enabled = backColor;
			this.powersoftRibbonGroupButton24.Enabled = fontType;
			this.powersoftRibbonGroupButton20.Enabled = gridColors;
			this.powersoftRibbonGroupButton44.Enabled = alignment;
		}

		/// <summary>
		/// When a page becomes active, the navigator node whose text equals the page's
		/// TextDescription is selected, searching all levels; First() throws if no node matches.
		/// </summary>
		private void pwTabsRegistro_ActivePageChanged(object sender, ActivePageChangedEventArgs e)
		{
			if (e.NewPage != null)
			{
				var tn = this.materiasTreeViewRegistro.Nodes.Find(e.NewPage.TextDescription, true); 
                this.materiasTreeViewRegistro.SelectedNode = tn.First();
				// The button refresh is chosen from ActivePageRegistro's Tag rather than from
				// e.NewPage.
				if (this.ActivePageRegistro.Tag is NoteBookPresenter)
				{
					this.NoteBookTabChanged();
				}
				if (this.ActivePageRegistro.Tag is NoteBookInicialPresenter)
				{
					this.NoteBookInicialTabChange();
					return;
				}
			}
			else
			{
				// With no active page, only the boletin, PDF export, Excel export and
				// expoferiaImport buttons stay enabled.
				this.ButtonsTabRegistro(false, false, false, false, false, false, false, false, false, true, true, true, false,true, false, false);
				return;
			}
		}
		#endregion
	}
}
