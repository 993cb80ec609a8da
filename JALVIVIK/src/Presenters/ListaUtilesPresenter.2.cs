/*
 * Manages a school-supplies checklist held in a shared DataTable and edited through a grid view,
 * where each material is a bool column per student row. Material columns are tied together by the
 * extended properties "GroupMaterials", "Cantidad" and "Descripcion". These drive grid group
 * headers, captions shaped "quantity de description", a per-student PDF preview, a landscape
 * printable list, and an Excel export. Every column add, edit or delete is recorded as an undo
 * action holding callbacks back into this presenter, and each such change then notifies the
 * notebook presenter through CellChangeValue. LoadData must find the table before any other method
 * runs, because they all read this.table directly.
 */
namespace JALVIVIK.Presentation.Presenters
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using JALVIVIK.Controllers;
    using JALVIVIK.Infrastructure;
    using JALVIVIK.Models;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Models.Events;
    using JALVIVIK.Models.Interfaces;
    using JALVIVIK.Packages.Unre;
    using JALVIVIK.Presentation.Models;
    using JALVIVIK.Presentation.UnreAction;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using DevComponents.DotNetBar.SuperGrid;
    using iText.IO.Image;
    using iText.Kernel.Colors;
    using iText.Kernel.Events;
    using iText.Kernel.Font;
    using iText.Kernel.Pdf;
    using iText.Layout;
    using iText.Layout.Borders;
    using iText.Layout.Element;
    using iText.Layout.Properties;

    /// <summary>
    /// Presenter del control de la <see cref="ListaUtilesControl"/>
    /// </summary>
    internal class ListaUtilesPresenter
	{
		private readonly IListaUtilesControl view;

		private readonly IRegistroInicialRepository registroInicialRepository;

        private readonly IStorageRepository storageRepository;

		/// <summary>
		/// Bold font applied in DataComplete to headers and cells of columns whose "HeaderBold"
		/// property is true.
		/// </summary>
		private readonly System.Drawing.Font fontHeaderBold = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);

		/// <summary>
		/// Font applied in DataComplete to each group header created there.
		/// </summary>
		private readonly System.Drawing.Font fontGroupHeader = new System.Drawing.Font("Arial", 7.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);

        /// <summary>
        /// Shared table from AppBook; ListaChangeColumns and the add, edit and delete methods
        /// change its columns in step with view.Columns by name or by index.
        /// </summary>
        private DataTable table;

		private string note;

		private RegistroInicial notaInicial;

		/// <summary>
		/// Group name to the materials in that group, rebuilt from the table's extended properties
		/// by EditColumns and PrintListaUtiles, and read by ListaChangeColumns and
		/// createHeaderTable.
		/// </summary>
		private Dictionary<string, List<Material>> materialByCategory = new Dictionary<string, List<Material>>();

		/// <summary>
		/// Material being added or edited; AddMaterial and EditMaterial set it, and the Save and
		/// Verify callbacks they register read it.
		/// </summary>
		private Material material;

		/// <summary>
		/// The same list instance is handed to ListaPresenter as DeleteGroups, so
		/// ListaChangeColumns reads whatever group names it holds when the ChangedColumns callback
		/// fires.
		/// </summary>
		private List<string> groupNameToDelete = new List<string>();

		private NoteBookInicialPresenter noteBookPresenter;

		/// <summary>
		/// Inicializar una nueva instancia de la clase 
        /// <see cref="ListaUtilesPresenter"/>
		/// </summary>
		/// <param name="view">Vista que maneja</param>
		public ListaUtilesPresenter(IListaUtilesControl view)
		{
			this.view = view;
			// The controller is registered with the view before data is loaded, so the view is
			// already bound when LoadData assigns view.Data.
			this.view.SetController(this);
			this.registroInicialRepository = RepositoryFactory.GetRegistroInicialRepository();
            this.storageRepository = RepositoryFactory.GetStorageRepository();
			this.LoadData();
		}

		public NoteBookInicialPresenter bookPresenter
		{
			get
			{
				return this.noteBookPresenter;
			}
			set
			{
                this.noteBookPresenter = value;
			}
		}

		/// <summary>
		/// Cargar datos en la vista
		/// </summary>
		public void LoadData()
        {
            // The table key comes from the view's course; when AppBook lacks it, table and
            // view.Data stay as they were, which is null on first construction.
            string nameTableKey = AppBook.GetNameTableListaUtiles(view.CursoMateria.curso);
            if (AppBook.Contains(nameTableKey))
            {
                this.table = AppBook.Get(nameTableKey);
                this.view.Data = this.table;
            }
		}

        public void SaveDatos()
		{
		}

		/// <summary>
		/// Editar la columnas de la tabla
		/// </summary>
		/// <param name="view">La vista de la lista de utiles</param>
		public void EditColumns(IListaView view)
		{
			// Both collections are cleared first so groups and deletions from a previous edit
			// session do not carry over.
			this.materialByCategory.Clear();
			this.groupNameToDelete.Clear();

			// Columns without "GroupMaterials" are skipped; every material column must also carry
			// a numeric "Cantidad" and a "Descripcion", or int.Parse or ToString throws.
			foreach (DataColumn row in this.table.Columns)
			{
				if (row.ExtendedProperties["GroupMaterials"] != null)
				{
					if (!this.materialByCategory.ContainsKey(row.ExtendedProperties["GroupMaterials"].ToString()))
					{
						this.materialByCategory.Add(row.ExtendedProperties["GroupMaterials"].ToString(), new List<Material>());
					}

					this.materialByCategory[row.ExtendedProperties["GroupMaterials"].ToString()].Add(new Material { Nombre = row.ColumnName, Cantidad = int.Parse(row.ExtendedProperties["Cantidad"].ToString()), Descripcion = row.ExtendedProperties["Descripcion"].ToString(), Existe = true });
				}
			}

			// A missing note gets a default text stored on the table, so later reads of "Note"
			// always succeed.
			if (this.table.ExtendedProperties.Contains("Note"))
			{
                this.note = this.table.ExtendedProperties["Note"].ToString();
			}
			else
			{
				this.table.ExtendedProperties.Add("Note", "Se recomienda que el trabajo realizado por usted lo mantenga en el respectivo reposo o archivador. Confirmar el listado de útiles \nescolares y/o gastos, separando la lista exacta y en las especies, marcas, tamaños y colores solicitados.");
				this.note = this.table.ExtendedProperties["Note"].ToString();
			}

			ListaPresenter presenter = new ListaPresenter(view);
			presenter.Columns = this.materialByCategory;
			presenter.DeleteGroups = this.groupNameToDelete;
			presenter.Nota = this.note;
			// When the editor confirms, the returned note is kept and the table and grid are
			// rebuilt from the edited materialByCategory.
			presenter.ChangedColumns += nota =>
			{
				this.note = nota;
				this.ListaChangeColumns();
			};
			presenter.Edit();
		}

		public void ListaChangeColumns()
		{
			this.table.ExtendedProperties["Note"] = this.note;

			// Groups are removed from the highest start index down, so deleting one group never
			// shifts the indexes of a group still waiting. For example, groups starting at 3 and 8
			// are removed as 8 then 3.
			foreach (string groupName in this.groupNameToDelete.OrderByDescending(g => this.view.GroupHeaders[g] != null ? this.view.GroupHeaders[g].StartDisplayIndex : -1).ToList())
			{
				if (this.view.GroupHeaders[groupName] != null)
				{
					// Each column is removed from the end of the group back to its start, at the
					// same index in table and grid; this relies on table ordinals matching grid
					// positions.
					for (int i = this.view.GroupHeaders[groupName].EndDisplayIndex; i >= this.view.GroupHeaders[groupName].StartDisplayIndex; i--)
					{
						this.table.Columns.RemoveAt(i);
						this.view.Columns.RemoveAt(i);
					}

					this.view.GroupHeaders.Remove(this.view.GroupHeaders[groupName]);
				}
			}

			// index tracks where the next new column goes. It starts at 2, so a new material with
			// no existing column before it lands at ordinal 3.
			int index = 2;
			List<ColumnChange> columns = new List<ColumnChange>();

			foreach (KeyValuePair<string, List<Material>> keyValue in this.materialByCategory)
			{
				foreach (Material material in keyValue.Value)
				{
					string caption = $"{material.Cantidad}{" de "}{material.Descripcion}";

					// An existing material keeps its column, gets its caption and properties
					// refreshed, and moves index to its ordinal so later new materials are placed
					// right after it.
					if (this.table.Columns.Contains(material.Nombre))
					{
						this.table.Columns[material.Nombre].Caption = caption;
						this.table.Columns[material.Nombre].ExtendedProperties["Cantidad"] = material.Cantidad.ToString();
						this.table.Columns[material.Nombre].ExtendedProperties["Descripcion"] = material.Descripcion;
						this.view.Columns[material.Nombre].HeaderText = caption;
						index = this.table.Columns[material.Nombre].Ordinal;
						continue;
					}

					var column = new DataColumn(material.Nombre, typeof(bool));
					column.Caption = caption;
					column.DefaultValue = false;
					column.ExtendedProperties.Add("Cantidad", material.Cantidad.ToString());
					column.ExtendedProperties.Add("Descripcion", material.Descripcion);
					column.ExtendedProperties.Add("GroupMaterials", keyValue.Key);
					column.ExtendedProperties.Add("Alignment", "izquierda");
					this.table.Columns.Add(column);
					// Each new column goes one slot after the previous material. For example,
					// after an existing column at ordinal 6, two new ones take ordinals 7 and 8.
					index++;
					column.SetOrdinal(index);

					columns.Add(new ColumnChange { Column = column, Index = index, Name = column.ColumnName });
				}
			}

			// Only columns created in this pass go into the single undo action; updated captions
			// are not recorded.
			if (columns.Count > 0)
			{
				AddColumnsActionChange column2 = new AddColumnsActionChange(this.UndoAddColumnsActionChange, this.RedoAddColumnsActionChange, columns.ToArray());
				this.view.Action.RecordAction(column2);

				this.view.UpdateButtons();
			}

			this.CellChangeValue();
			this.view.DataUpdate();
		}

		/// <summary>
		/// Generar la vista previa de la lista de utiles por estudiante
		/// </summary>
		/// <returns>Path del Pdf</returns>
		public string PreviewPdf()
		{
			// A document is only built once the teacher's name is set; otherwise an error is shown
			// and an empty path is returned.
			if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
			{
				this.view.MessageService.ShowError("Registre los datos del profesor antes de generar el documento.");
				return string.Empty;
			}

			// Rows are sorted by "apellidos" into a separate table, so the grid's own data order
			// is left as it is.
			this.table.DefaultView.Sort = "apellidos";
			DataTable sortedTable = this.table.DefaultView.ToTable("ListaUtiles");

			foreach (ColumnGroupHeader group in this.view.GroupHeaders)
			{
				// Each group's last grid position is used as a column index into the sorted copy
				// to mark where the thick right border goes.
				sortedTable.Columns[group.EndDisplayIndex].ExtendedProperties.Add("BorderRight", "true");
			}

			// Fonts are loaded from fixed Windows font paths, so this needs those files on the
			// machine.
			PdfFont fontbold = PdfFontFactory.CreateFont("c:/windows/fonts/arialbd.ttf");
			PdfFont font = PdfFontFactory.CreateFont("c:/windows/fonts/arial.ttf");

			// The file name is the current timestamp with seconds, placed in the user's temp
			// folder.
			string hour = string.Format("{0}.pdf", DateTime.Now.ToString("MM-dd-yyyy hh-mm-ss"));

			string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), hour);
			MemoryStream images = this.storageRepository.DownloadImage("escudo");
			MemoryStream images2 = this.storageRepository.DownloadImage("educacionbg");
			string direccionInstitucion = "lblAMIE";

			try
			{
				using (PdfWriter writer = new PdfWriter(path))
				{
					using (PdfDocument pdfDoc = new PdfDocument(writer))
					{
						PdfDocumentInfo info = pdfDoc.GetDocumentInfo();
						info.SetTitle("Lista de Utiles");
						info.SetAuthor("Learnsoft " + DateTime.Now.Year.ToString());
						info.SetSubject("Formulario Lista de útiles");
						info.SetKeywords("educativo, formulario, cursos, materia");
						info.SetCreator("learnsoft.example");

                        HeaderNotasInicialPdf header = new HeaderNotasInicialPdf(images.ToArray(), images2.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, this.view.CursoMateria, direccionInstitucion);
                        // The header handler runs at the start of every page, so each page gets
                        // the school header built from both downloaded images.
                        pdfDoc.AddEventHandler(PdfDocumentEvent.START_PAGE, header);

                        Document document = new Document(pdfDoc, iText.Kernel.Geom.PageSize.LETTER);
						document.SetMargins(80, 30, 28, 26);

						List<float> widthColumn = new List<float>() { 15, 145 };
						// Two fixed widths of 15 and 145 are followed by equal widths for Count -
						// 5 columns that share 395.3 points. For example, 9 columns give 4 widths
						// of about 98.8 each, and 15 + 145 + 395.3 = 555.3, which matches the
						// table width set below.
						widthColumn.AddRange(Enumerable.Repeat<float>(395.3f / (this.table.Columns.Count - 5), this.table.Columns.Count - 5).ToArray());

						Table tableAsignatura = new Table(widthColumn.ToArray()).UseAllAvailableWidth();
						tableAsignatura.SetWidth(555.3f);
						tableAsignatura.SetFixedLayout();
						tableAsignatura.SetSkipFirstHeader(false);

						// Header cells come from the extension's layout. A key that names a column
						// uses its caption and styling; any other key is printed as a bold group
						// label with its own spans.
						Dictionary<string, HeaderTable> headerT = sortedTable.GetHeaderTableListaUtilesInicial();

						foreach (var item in headerT)
						{
							if (sortedTable.Columns.Contains(item.Key))
							{
								DataColumn column = sortedTable.Columns[item.Key];
                                tableAsignatura.AddHeaderCell(createCellTable(column.Caption, column.GetDataBold() ? fontbold : font, 7, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, column.GetDataRotate(), item.Value.RowSpan, item.Value.ColSpan, item.Value.Width, null, column.GetDataBorderRight()));
							}
							else
							{
                                tableAsignatura.AddHeaderCell(createCellTable(item.Key, fontbold, 8, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, false, item.Value.RowSpan, item.Value.ColSpan, 0, null, item.Value.BorderRight));
							}
						}

						int index = 0;
						bool grayCell = false;
						Color cellColor = ColorConstants.WHITE;
						string value = string.Empty;

						foreach (DataRow row in sortedTable.Rows)
						{
							index++;
							// Rows alternate between white and light gray, starting with white.
							if (grayCell)
							{
								cellColor = ColorConstants.LIGHT_GRAY;
							}
							else
							{
								cellColor = ColorConstants.WHITE;
							}

							foreach (DataColumn column in sortedTable.Columns)
							{
								// Columns tagged with "TagOrder" are left out of the body rows.
								if (column.ExtendedProperties["TagOrder"] == null)
								{
									if (column.DataType.Equals(typeof(string)))
									{
										value = row.Field<string>(column);
									}
									else if (column.DataType.Equals(typeof(int)))
									{
										// Integer columns print the running row number in sorted
										// order rather than the stored value.
										value = index.ToString();
									}
									else if (column.DataType.Equals(typeof(bool)))
									{
										// A checked material is passed as the "BallotChecked"
										// marker, which createCellTable draws as a check image;
										// unchecked cells stay empty.
										value = row.Field<bool>(column) ? "BallotChecked" : string.Empty;
									}

                                    tableAsignatura.AddCell(this.createCellTable(value ?? string.Empty, column.GetDataBold() ? fontbold : font, 8, column.GetDataTextAlignment(), cellColor, column.GetDataBorderRight()));
								}
							}

							grayCell = !grayCell;
						}

                        document.Add(tableAsignatura);

                        document.Add(new Paragraph("Nota:")
                            .SetTextAlignment(TextAlignment.CENTER)
                            .SetFontSize(9)
                            .SetFont(fontbold));

                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));
                        document.Add(new Paragraph(string.Empty));

                        Table tableFooter = new PdfExtensions().AgregarFooter();

                        document.Add(tableFooter);

						document.Close();
					}
				}

				// The path is returned only after the writer is closed; any exception while
				// building gives an empty string instead.
				return path;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Crear celda
		/// </summary>
		/// <param name="text">Texto de la celda</param>
		/// <param name="font">Fuente</param>
		/// <param name="fontSize">Tamaño de la fuente</param>
		/// <param name="alignment">Alineacion del texto</param>
		/// <param name="backgroundColor">Color de fondo</param>
		/// <param name="borderRight">Valida si es que poner borde a la derecha</param>
		/// <returns>Celda de la tabla</returns>
		private Cell createCellTable(string text, PdfFont font, int fontSize, TextAlignment alignment, Color backgroundColor, bool borderRight)
		{
			Cell cell = new Cell();
			Paragraph paragraph = new Paragraph(text).SetTextAlignment(alignment).SetFixedLeading(7);
			cell.SetBackgroundColor(backgroundColor);
			// The "BallotChecked" marker text is replaced by the view's check image scaled to 4 by
			// 4 points and centred, so that word itself never shows.
			if (text.Equals("BallotChecked"))
			{
				Image ballotChecked = new Image(ImageDataFactory.Create(this.view.Check, null, false)).ScaleToFit(4, 4).SetHorizontalAlignment(HorizontalAlignment.CENTER);
				cell.Add(ballotChecked);
			}
			else
			{
				cell.Add(paragraph);
			}

			cell.SetFont(font).SetFontSize(fontSize);
			if (borderRight)
			{
				cell.SetBorderRight(new SolidBorder(1.5f));
			}

			return cell;
		}

		private Cell createCellTable(string text, PdfFont font, int fontSize, TextAlignment alignment, VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment, bool rot, int rowS, int colS, int w, Color color, bool borderRight)
		{
			Cell cell;
			// A span of 0 rows and 0 columns means a plain one-by-one cell; any other pair is
			// passed to the spanning constructor.
			if (rowS.Equals(0) && colS.Equals(0))
			{
				cell = new Cell();
			}
			else
			{
				cell = new Cell(rowS, colS);
			}

			Paragraph p0 = new Paragraph(text).SetTextAlignment(alignment).SetHorizontalAlignment(horizontalAlignment).SetFixedLeading(7);
			// A rotated header is turned a quarter turn, left-aligned and anchored to the bottom,
			// so its text reads upward from the base of the cell.
			if (rot)
			{
				p0.SetRotationAngle(Math.PI / 2);
				p0.SetTextAlignment(TextAlignment.LEFT);
				cell.SetVerticalAlignment(VerticalAlignment.BOTTOM);
			}
			else
			{
				cell.SetVerticalAlignment(verticalAlignment);
			}

			// A width of 0 leaves the paragraph width to the layout.
			if (w != 0)
			{
				p0.SetWidth(w);
			}

			cell.Add(p0);
			cell.SetFont(font);
			cell.SetFontSize(fontSize);
			if (borderRight)
			{
				cell.SetBorderRight(new SolidBorder(1.5f));
			}

			if (color != null)
			{
				cell.SetBackgroundColor(color);
			}

			return cell;
		}

		/// <summary>
		/// Exportar a excel
		/// </summary>
		public void ExportExcel()
		{
			List<Material> materials = new List<Material>();
			// Here each Material's Nombre holds the group name, not the column name as in
			// EditColumns, and one entry is added per material column.
			foreach (DataColumn row in this.table.Columns)
			{
				if (row.ExtendedProperties["GroupMaterials"] != null)
				{
					materials.Add(new Material { Nombre = row.ExtendedProperties["GroupMaterials"].ToString(), Cantidad = int.Parse(row.ExtendedProperties["Cantidad"].ToString()), Descripcion = row.ExtendedProperties["Descripcion"].ToString(), Existe = true });
				}
			}

			// The workbook is written to the temp folder under a timestamp name and opened after
			// saving; Dispose runs even when filling or saving throws.
			UtilsFileInfo.OutputDir = new DirectoryInfo(System.IO.Path.GetTempPath());
			var excel = new ListaUtilesExcel(string.Format("{0}.xlsx", DateTime.Now.ToString("MM-dd-yyyy hh-mm-ss")));
			try
			{
				excel.FillMateriales(materials);
				excel.FillData(this.table);
                excel.FillDataSchool(AppData.Parametros.profesor, AppData.Parametros.unidad, this.view.CursoMateria.curso);
                excel.Logo2(this.storageRepository.DownloadImage("educacionbg"));
                excel.Save();
				excel.OpenFile();
			}
			finally
			{
				excel.Dispose();
			}
		}

		/// <summary>
		/// Imprimir lista de utiles
		/// </summary>
		/// <returns>Path del Pdf</returns>
		public string PrintListaUtiles()
		{
			try
			{
				// The groups are rebuilt from the current columns because createHeaderTable reads
				// materialByCategory for the list contents.
				this.materialByCategory.Clear();

				foreach (DataColumn row in this.table.Columns)
				{
					if (row.ExtendedProperties["GroupMaterials"] != null)
					{
						if (!this.materialByCategory.ContainsKey(row.ExtendedProperties["GroupMaterials"].ToString()))
						{
							this.materialByCategory.Add(row.ExtendedProperties["GroupMaterials"].ToString(), new List<Material>());
						}

						this.materialByCategory[row.ExtendedProperties["GroupMaterials"].ToString()].Add(new Material { Nombre = row.ColumnName, Cantidad = int.Parse(row.ExtendedProperties["Cantidad"].ToString()), Descripcion = row.ExtendedProperties["Descripcion"].ToString(), Existe = true });
					}
				}

                float margin = Util.MillimetersToPoints(10f);

                PdfFont fontbold = PdfFontFactory.CreateFont("c:/windows/fonts/arialbd.ttf");
                PdfFont font = PdfFontFactory.CreateFont("c:/windows/fonts/arial.ttf");

				string hour = string.Format("{0}.pdf", DateTime.Now.ToString("MM-dd-yyyy hh-mm-ss"));

				string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), hour);

				using (PdfWriter writer = new PdfWriter(path))
				{
					using (PdfDocument pdfDoc = new PdfDocument(writer))
					{
						PdfDocumentInfo info = pdfDoc.GetDocumentInfo();
						info.SetTitle("Utiles Escolares");
						info.SetAuthor("Learnsoft " + DateTime.Now.Year.ToString());
						info.SetSubject("Formulario Utiles Escolares");
						info.SetKeywords("educativo, formulario, cursos, materia");
						info.SetCreator("Learnsoft");

                        // Landscape letter with 10 mm margins on all sides.
                        Document document = new Document(pdfDoc, iText.Kernel.Geom.PageSize.LETTER.Rotate());
						document.SetMargins(margin, margin, margin, margin);

						// Four copies of the same list, 160 points each, are separated by 30-point
						// empty spacer cells; 4 × 160 + 3 × 30 = 730 fits within the 735 table
						// width.
						Table tableLista = new Table(new float[] { 160, 30, 160, 30, 160, 30, 160 }).UseAllAvailableWidth();
						tableLista.SetWidth(735);
						tableLista.SetFixedLayout();
						tableLista.SetSkipFirstHeader(false);

						Table headerTable = this.createHeaderTable(fontbold, font);

						Cell cell = new Cell().Add(headerTable).SetBorder(Border.NO_BORDER);
						tableLista.AddCell(cell);
						tableLista.AddCell(new Cell().SetBorder(Border.NO_BORDER));
						cell = new Cell().Add(headerTable).SetBorder(Border.NO_BORDER);
						tableLista.AddCell(cell);
						tableLista.AddCell(new Cell().SetBorder(Border.NO_BORDER));
						cell = new Cell().Add(headerTable).SetBorder(Border.NO_BORDER);
						tableLista.AddCell(cell);
						tableLista.AddCell(new Cell().SetBorder(Border.NO_BORDER));
						cell = new Cell().Add(headerTable).SetBorder(Border.NO_BORDER);
						tableLista.AddCell(cell);

						document.Add(tableLista);
						document.Close();
					}
				}

				return path;
			}
			catch (iText.Kernel.PdfException)
			{
				return string.Empty;
			}
		}

		public void AddMaterial(ICriterioListaView view, int resp)
		{
			// A resp of 0 means nothing is done; any other value is taken as the index of the
			// table column the new material is placed at.
			if (resp.Equals(0))
			{
				return;
			}

			List<ListBoxItem> groupColumns = new List<ListBoxItem>();
			foreach (var group in this.view.GroupHeaders)
			{
				groupColumns.Add(new ListBoxItem
				{
					Category = group.Name,
					Text = group.HeaderText,
				});
			}

			CriterioListaPresenter presenter = new CriterioListaPresenter(view, groupColumns);
			DataColumn newCol = this.table.Columns[resp];

			this.material = new Material()
			{
				Index = newCol.Ordinal,
				Cantidad = 1,
				Descripcion = string.Empty,
				Nombre = string.Empty,
				Existe = false,
				Categoria = groupColumns.FirstOrDefault((ListBoxItem x) => x.Category.Equals((string)newCol.ExtendedProperties["GroupMaterials"], StringComparison.OrdinalIgnoreCase)),
			};

			presenter.UtilEscolar = this.material;
			presenter.Save += this.UtilEscolarSave;
			presenter.Verify += this.UtilEscolarVerify;
			presenter.Edit();
		}

		/// <summary>
		/// A material counts as existing when any column caption equals its "quantity de
		/// description" text without regard to case. For example, Cantidad 2 and Descripcion
		/// "lapices" match a caption "2 de lapices".
		/// </summary>
		private void UtilEscolarVerify(object sender, VerifyEventArgs e)
		{
			e.Exists = false;
			string caption = string.Empty;
			foreach (DataColumn column in this.table.Columns)
			{
				caption = $"{this.material.Cantidad}{" de "}{this.material.Descripcion}";
				if (column.Caption.Equals(caption, StringComparison.OrdinalIgnoreCase))
				{
					e.Exists = true;
					return;
				}
			}
		}

		private void UtilEscolarSave()
		{
			DataColumn column;
			string category = this.material.Categoria.Category;
			// The ordinals of every column already in the chosen category, compared without regard
			// to case.
			int[] indexs = this.table.Columns.Cast<DataColumn>().Where((DataColumn x) => x.ExtendedProperties["GroupMaterials"] != null && x.ExtendedProperties["GroupMaterials"].ToString().Equals(category, StringComparison.OrdinalIgnoreCase)).Select((DataColumn x) => x.Ordinal).ToArray();
			// The column is only created when the grid has a group header named after the
			// category.
			if (this.view.GroupHeaders[this.material.Categoria.Category] != null)
			{
				// The new column name is the category plus one more than its highest ordinal. For
				// example, category "A" with columns at 5, 6 and 7 gives "A8".
				column = new DataColumn(category + (indexs.Max() + 1), typeof(bool));
				column.DefaultValue = false;
				column.Caption = $"{this.material.Cantidad}{" de "}{this.material.Descripcion}";
				column.ExtendedProperties.Add("Cantidad", this.material.Cantidad.ToString());
				column.ExtendedProperties.Add("Descripcion", this.material.Descripcion);
				column.ExtendedProperties.Add("GroupMaterials", this.material.Categoria.Category);
				column.ExtendedProperties.Add("Alignment", "izquierda");
				this.table.Columns.Add(column);
				// The new column takes the ordinal of the column picked in AddMaterial, pushing
				// that column and those after it one place right.
				column.SetOrdinal(this.material.Index);
				AddColumnActionChange columnAction = new AddColumnActionChange(this.UndoAddColumnActionChange, this.RedoAddColumnActionChange, column);
				this.view.Action.RecordAction(columnAction);

				this.view.UpdateButtons();
				this.CellChangeValue();
				this.view.DataUpdate();
			}
		}

		public void EditMaterial(ICriterioListaView view, string nombre)
		{
			List<ListBoxItem> groupColumns = new List<ListBoxItem>();
			foreach (var group in this.view.GroupHeaders)
			{
				groupColumns.Add(new ListBoxItem
				{
					Category = group.Name,
					Text = group.HeaderText,
				});
			}

			CriterioListaPresenter presenter = new CriterioListaPresenter(view, groupColumns);

			// Throws if the named column lacks "Cantidad" or "Descripcion", since both are parsed
			// or converted without a null check.
			DataColumn column = this.table.Columns[nombre];
			this.material = new Material
			{
				Cantidad = int.Parse(column.ExtendedProperties["Cantidad"].ToString()),
				Descripcion = column.ExtendedProperties["Descripcion"].ToString(),
				Nombre = column.ColumnName,
				Existe = true,
				Categoria = groupColumns.FirstOrDefault((ListBoxItem x) => x.Category.Equals((string)column.ExtendedProperties["GroupMaterials"], StringComparison.OrdinalIgnoreCase)),
			};

			presenter.Save += this.EditExistColumn;
			presenter.Verify += this.UtilEscolarVerify;
			presenter.UtilEscolar = this.material;
			presenter.Edit();
		}

		public void EditExistColumn()
		{
			string captionOld;
			string caption = $"{this.material.Cantidad}{" de "}{this.material.Descripcion}";
			DataColumn column = this.table.Columns[this.material.Nombre];
			// The old caption is kept so the undo callback can rebuild the quantity and
			// description from it.
			captionOld = column.Caption;
			column.Caption = caption;
			column.ExtendedProperties["Cantidad"] = this.material.Cantidad.ToString();
			column.ExtendedProperties["Descripcion"] = this.material.Descripcion;
			this.view.Columns[this.material.Nombre].HeaderText = column.Caption;
			EditColumnActionChange columnAction = new EditColumnActionChange(this.UndoEditColumnAction, this.material.Nombre, captionOld, caption);
			this.view.Action.RecordAction(columnAction);

			this.view.UpdateButtons();
			this.CellChangeValue();
		}

		public void DeleteMaterial(string nombre)
		{
			// Each row's bool value is copied before the column is removed, so undo can restore
			// every checkbox state.
			var data = new object[this.table.Rows.Count];
			for (int i = 0; i < this.table.Rows.Count; i++)
			{
				data[i] = this.table.Rows[i].Field<bool>(nombre);
			}

			DataColumn column = this.table.Columns[nombre];
			int index = column.Ordinal;
			this.table.Columns.Remove(column);
			GridColumn gridColumn = this.view.Columns[nombre];
			this.view.Columns.Remove(gridColumn);

			RemoveColumnActionChange columnAction = new RemoveColumnActionChange(this.UndoRemoveColumnActionChange, this.RedoRemoveColumnActionChange, column, index, data);
			this.view.Action.RecordAction(columnAction);

			this.view.UpdateButtons();
			this.CellChangeValue();
			this.view.DataUpdate();
		}

		public void DeleteMateriales(string[] columns)
		{
			List<ColumnValue> columnsToDelete = new List<ColumnValue>();
            ColumnValue column;
            int i;
            DataColumn columnData;
            foreach (var item in columns)
			{
				// The five fixed student columns are never deleted even if they are selected.
				if (item != "idMatricula" && item != "claveEducativa" && item != "apellidos" && item != "nombres" && item != "sexo")
				{
					column = new ColumnValue();

					column.Values = new object[this.table.Rows.Count];
					for (i = 0; i < this.table.Rows.Count; i++)
					{
						column.Values[i] = this.table.Rows[i].Field<bool>(item);
					}

					columnData = this.table.Columns[item];
					column.Column = columnData;

					// The ordinal is read before removal; because each removal shifts later
					// columns left, these indexes only hold when restored in reverse order.
					column.Index = columnData.Ordinal;
					this.table.Columns.Remove(columnData);
					columnsToDelete.Add(column);

					GridColumn gridColumna = this.view.Columns[item];
					this.view.Columns.Remove(gridColumna);
				}
			}

			// One combined undo action and one view refresh happen only if at least one column was
			// removed.
			if (columnsToDelete.Count > 0)
			{
				RemoveColumnsActionChange columnAction = new RemoveColumnsActionChange(this.UndoRemoveColumnsActionChange, this.RedoRemoveColumnsActionChange, columnsToDelete.ToArray());
				this.view.Action.RecordAction(columnAction);

				this.view.UpdateButtons();
				this.view.DataUpdate();
			}
		}

		public void CellChangeValue()
		{
			// Needs bookPresenter to be set beforehand, because it is used without a null check.
			this.bookPresenter.OnChangeValue();
		}

		public void DataComplete()
		{
		    // Group headers are rebuilt from scratch on every call, from the table's column
		    // properties.
		    this.view.GroupHeaders.Clear();
		    foreach (DataColumn item in this.table.Columns)
			{
				GridColumn column = this.view.Columns[item.ColumnName];
				column.HeaderStyles.Default.BorderThickness.Right = this.view.Columns[item.ColumnName].CellStyles.Default.BorderThickness.Right = 0;
				// Grid columns with a null Tag are configured once from their extended properties
				// and then tagged with the first character of the column name, so later calls skip
				// this setup.
				if (column.Tag == null)
				{
					column.FilterAutoScan = item.ExtendedProperties["FilterAutoScan"] != null && bool.Parse(item.ExtendedProperties["FilterAutoScan"].ToString());
					column.DirectionVertical = item.ExtendedProperties["DirectionVertical"] == null || bool.Parse(item.ExtendedProperties["DirectionVertical"].ToString());
					column.Visible = item.ExtendedProperties["Visible"] == null || bool.Parse(item.ExtendedProperties["Visible"].ToString());
					column.HeaderText = item.Caption;
					column.Width = item.ExtendedProperties["Width"] == null ? 30 : int.Parse(item.ExtendedProperties["Width"].ToString());
					column.DataType = item.DataType;
					column.Tag = item.ColumnName[0];
					column.ReadOnly = item.ExtendedProperties["ReadOnly"] != null && bool.Parse(item.ExtendedProperties["ReadOnly"].ToString());
					// Every column set up here must carry an "Alignment" property, or ToString
					// throws; unknown values fall back to middle-left.
					switch (item.ExtendedProperties["Alignment"].ToString().ToLower())
					{
						case "horizontal":
							column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopRight;
							break;
						case "izquierda":
							column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
							break;
						default:
							column.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
							break;
					}

					if (!column.FilterAutoScan)
					{
						column.ColumnSortMode = ColumnSortMode.None;
						column.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
					}

					if (item.ExtendedProperties["HeaderBold"] != null && bool.Parse(item.ExtendedProperties["HeaderBold"].ToString()))
					{
						column.HeaderStyles.Default.Font = this.fontHeaderBold;
						column.CellStyles.Default.Font = this.fontHeaderBold;
					}
				}

				if (item.ExtendedProperties["GroupMaterials"] != null)
				{
					// Material columns are grouped by the first character of the column name. A
					// new header starts with its end one before its start, and each column adds
					// one, so columns at 5, 6 and 7 yield start 5 and end 7.
					ColumnGroupHeader groupHeader = this.view.GroupHeaders[item.ColumnName[0].ToString()];
					if (groupHeader == null)
					{
                        groupHeader = new ColumnGroupHeader();
                        groupHeader.HeaderText = groupHeader.ToolTip = item.ExtendedProperties["GroupMaterials"].ToString();

                        groupHeader.Name = item.ColumnName[0].ToString();
                        groupHeader.StartDisplayIndex = item.Ordinal;
                        groupHeader.EndDisplayIndex = item.Ordinal - 1;
						groupHeader.HeaderStyles.Default.Font = this.fontGroupHeader;
                        this.view.GroupHeaders.Add(groupHeader);
					}

					groupHeader.EndDisplayIndex++;
				}
			}

            // The last column of each group gets a right border of 3 in both header and cells,
            // separating groups visually.
            foreach (var i in this.view.GroupHeaders)
			{
				i.HeaderStyles.Default.BorderThickness.Right = 3;
				this.view.Columns[i.EndDisplayIndex].HeaderStyles.Default.BorderThickness.Right = this.view.Columns[i.EndDisplayIndex].CellStyles.Default.BorderThickness.Right = 3;
			}
		}

		public void UpdateButtons()
		{
			this.view.UpdateButtons();
		}

		public void Undo()
		{
			this.view.Undo();
		}

		public void Redo()
		{
			this.view.Redo();
		}

		private void UndoAddColumnActionChange(DataColumn column, int index)
		{
			// Adds the column back at its recorded ordinal and refreshes the view.
			this.table.Columns.Add(column);
			column.SetOrdinal(index);
			this.view.DataUpdate();
		}

		private void RedoAddColumnActionChange(DataColumn column)
		{
			// The Contains check lets this run when the column is already gone without throwing.
			if (this.table.Columns.Contains(column.ColumnName))
			{
				this.table.Columns.Remove(column);
				GridColumn gridColumn = this.view.Columns[column.ColumnName];
				this.view.Columns.Remove(gridColumn);
				this.view.DataUpdate();
			}
		}

		private void UndoAddColumnsActionChange(ColumnChange[] columns)
		{
			foreach (ColumnChange change in columns)
			{
				// Each column is re-added at its recorded ordinal in the order the changes were
				// recorded.
				this.table.Columns.Add(change.Column);
				change.Column.SetOrdinal(change.Index);
			}

			this.view.DataUpdate();
		}

		private void RedoAddColumnsActionChange(ColumnChange[] columns)
		{
			foreach (ColumnChange change in columns)
			{
				this.table.Columns.Remove(change.Column);
				GridColumn gridColumn = this.view.Columns[change.Name];
				this.view.Columns.Remove(gridColumn);
			}

			this.view.DataUpdate();
		}

		private void UndoEditColumnAction(string nombre, string caption)
		{
			DataColumn column = this.table.Columns[nombre];
			column.Caption = caption;
			// Quantity is the text before the first space and description the text after the first
			// " de ". For example, "3 de cuadernos" gives "3" and "cuadernos".
			column.ExtendedProperties["Cantidad"] = caption.Split(new char[] { ' ' })[0];
			column.ExtendedProperties["Descripcion"] = caption.Substring(caption.IndexOf(" de ") + 4);
			this.view.Columns[nombre].HeaderText = caption;
		}

		private void UndoRemoveColumnActionChange(DataColumn column, int index, object[] data)
		{
			this.table.Columns.Add(column);
			column.SetOrdinal(index);
			for (int i = 0; i < data.Length; i++)
			{
				// Row values are restored by position, so the row count and order must match those
				// at deletion time.
				this.table.Rows[i].SetField<bool>(column, (bool)data[i]);
			}

			this.view.DataUpdate();
		}

		private void RedoRemoveColumnActionChange(DataColumn column, int index)
		{
			if (this.table.Columns.Contains(column.ColumnName))
			{
				this.table.Columns.Remove(column);
				GridColumn gridColumn = this.view.Columns[column.ColumnName];
				this.view.Columns.Remove(gridColumn);
				this.view.DataUpdate();
			}
		}

		private void UndoRemoveColumnsActionChange(ColumnValue[] columns)
		{
			// Going backward matters because each index was recorded after earlier deletions had
			// shifted the columns. For example, X at 5 and Y at 6 deleted in that order record 5
			// and 5; putting Y back at 5, then X at 5, gives X at 5 and Y at 6 again.
			foreach (ColumnValue columnValue in Enumerable.Reverse(columns))
			{
				this.table.Columns.Add(columnValue.Column);
				// Columns are reinserted in reverse of the order they were deleted, each at its
				// recorded ordinal.
				columnValue.Column.SetOrdinal(columnValue.Index);
				for (int i = 0; i < columnValue.Values.Length; i++)
				{
					this.table.Rows[i].SetField<bool>(columnValue.Column, (bool)columnValue.Values[i]);
				}
			}

			this.view.DataUpdate();
		}

		private void RedoRemoveColumnsActionChange(ColumnValue[] columns)
		{
			foreach (ColumnValue columnValue in columns)
			{
				// Columns already absent are skipped, and the view is refreshed after each
				// removal.
				if (this.table.Columns.Contains(columnValue.Column.ColumnName))
				{
					this.table.Columns.Remove(columnValue.Column);
					GridColumn gridColumn = this.view.Columns[columnValue.Column.ColumnName];
					this.view.Columns.Remove(gridColumn);
					this.view.DataUpdate();
				}
			}
		}

		private Table createHeaderTable(PdfFont fontB, PdfFont font)
		{
			// A 160-point list of three columns: quantity, description, and an empty box for
			// marking.
			Table table = new Table(new float[] { 15, 130, 15 }).UseAllAvailableWidth();
			table.SetWidth(160);
			table.SetFixedLayout();
			table.SetSkipFirstHeader(false);

			// Title cell spanning all three columns, with the course line built from grado,
			// paralelo and level abbreviation.
			Cell h0 = new Cell(1, 3).Add(new Paragraph("UTILES ESCOLARES").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(8)).SetFont(fontB).SetFontSize(8).SetBorder(Border.NO_BORDER);
			h0.Add(new Paragraph(this.view.CursoMateria.curso.grado + " de " + this.view.CursoMateria.curso.paralelo + " - " + this.view.CursoMateria.curso.nivel.abreviatura).SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(8));

			table.AddCell(h0);

			foreach (var group in this.materialByCategory)
			{
				// A group named "Nota" gets no heading row, but its items are still listed.
				if (!group.Key.Equals("Nota"))
				{
				    Cell cellGroup = new Cell(1, 3).Add(new Paragraph(group.Key).SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(8)).SetFont(fontB).SetFontSize(8);
				    table.AddCell(cellGroup);
				}

				foreach (var item in group.Value)
				{
					Cell h01 = new Cell().Add(new Paragraph(item.Cantidad.ToString()).SetFixedLeading(8)).SetFont(font).SetFontSize(8);
					table.AddCell(h01);
					h01 = new Cell().Add(new Paragraph(item.Descripcion).SetFixedLeading(8)).SetFont(font).SetFontSize(8);
					table.AddCell(h01);
					h01 = new Cell().Add(new Paragraph(string.Empty)).SetFont(font).SetFontSize(8);
					table.AddCell(h01);
				}
			}

            // The note is printed under a "Note" label only when the table carries a note
            // property.
            if (this.table.ExtendedProperties.Contains("Note"))
			{
				Cell hN = new Cell(1, 3).Add(new Paragraph("Note").SetFixedLeading(8).SetFont(fontB)).SetFontSize(8).SetBorder(Border.NO_BORDER);
                hN.Add(new Paragraph(this.table.ExtendedProperties["Note"].ToString()).SetFont(font).SetFixedLeading(8));
				table.AddCell(hN);
			}

            return table;
		}
	}
}
