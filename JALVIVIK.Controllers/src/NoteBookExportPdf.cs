/*
 * Builds PDF attendance and grade books with iText layout from data tables held in AppBook. Each
 * public Generate method opens a writer and a PdfDocument, sets document metadata and registers a
 * header handler for the end of each page. It then loops over courses or course-subject pairs, and
 * for each one it calls SetData on the header, adds a page break once a page exists, appends a
 * table and closes the section with tagFooter. TableAsistencia, TableCalificacion and
 * TableCalificacionInicial copy a sorted view of the named AppBook table. They build header cells
 * from a header map and body rows with alternating shading, all through the two GetCell overloads.
 * Fonts, repositories, dimensions, logo streams, the chosen period and the chosen month are set
 * once in the constructor and shared by every export call.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.IO;

using System.Linq;


using JALVIVIK.Infrastructure;

using JALVIVIK.Models;

using JALVIVIK.Models.DataModels;

using JALVIVIK.Models.Interfaces;

using iText.Kernel;

using iText.Kernel.Colors;

using iText.Kernel.Events;

using iText.Kernel.Font;

using iText.Kernel.Geom;

using iText.Kernel.Pdf;

using iText.Kernel.Utils;

using iText.Layout;

using iText.Layout.Borders;

using iText.Layout.Element;

using iText.Layout.Properties;

namespace JALVIVIK.Controllers
{
	/// <summary>
	/// Each Generate call writes one complete PDF file and reuses the fonts, dimensions and logo
	/// bytes loaded when the instance was built.
	/// </summary>
	public class NoteBookExportPdf
	{

		/// <summary>
		/// Both fonts are created from font files by name in field initializers, so a font that
		/// cannot be loaded fails construction rather than a later export.
		/// </summary>
		private readonly iText.Kernel.Font.PdfFont fontBold = PdfFontFactory.CreateFont("Roboto-Bold.ttf");

		private readonly iText.Kernel.Font.PdfFont fontNormal = PdfFontFactory.CreateFont("Roboto-Regular.ttf");

		private readonly ICursoMateriaRepository courseSubjectsRepository;

		private readonly IDimensionRepository dimesionsRepository;

		private readonly IStorageRepository storageRepository;

		private readonly IMateriaRepository subjectRepository;

		private readonly ICursoRepository courseRepository;

		/// <summary>
		/// Loaded once in the constructor; TableCalificacion matches header keys and column group
		/// names against nombre here to pick a background colour from fondo.
		/// </summary>
		private readonly List<Dimension> dimensiones;

		/// <summary>
		/// Used by the summary exports: its id indexes AppData.PeriodosLiteral for titles and
		/// selects the period grade and attendance tables.
		/// </summary>
		private readonly Periodo periodo;

		/// <summary>
		/// Month index for the monthly attendance in the summary exports, in the range 2 to 12,
		/// because January is mapped to 2 in the constructor.
		/// </summary>
		private readonly int month;

		/// <summary>
		/// Downloaded once; every export passes ToArray byte copies of these streams to its header,
		/// so the streams themselves are not consumed.
		/// </summary>
		private readonly MemoryStream streamInstitutalImage;

		private readonly MemoryStream streamUnityImage;

		public NoteBookExportPdf()
		{
			courseSubjectsRepository = RepositoryFactory.GetCursoMateriaRepository();
			storageRepository = RepositoryFactory.GetStorageRepository();
			dimesionsRepository = RepositoryFactory.GetDimensionRepository();
			subjectRepository = RepositoryFactory.GetMateriaRepository();
			courseRepository = RepositoryFactory.GetCursoRepository();
			// All dimensions are read here once, so colour lookups in TableCalificacion do not hit
			// the repository per column.
			dimensiones = dimesionsRepository.GetAll();
			streamInstitutalImage = storageRepository.DownloadImage("logoinstitutonota.png");
			streamUnityImage = storageRepository.DownloadImage("logouinotaDb.png");
			// Prefers the active period whose codigo equals AppData.Year; otherwise it falls back
			// to the first listed period, and First throws if AppData.Periodos is empty.
			periodo = AppData.Periodos.FirstOrDefault((Periodo x) => x.codigo == AppData.Year && x.estado);
			if (periodo == null)
			{
				periodo = AppData.Periodos.First();
			}
			// In January the month index becomes 2, so a summary run in January uses month 2's
			// attendance table and name; any other month uses its own number, for example 5 in
			// May.
			if (DateTime.Now.Month.Equals(1))
			{
				month = 2;
			}
			else
			{
				month = DateTime.Now.Month;
			}
		}

		/// <summary>
		/// Writes one portrait attendance file for the given month, with one section per course,
		/// each built from that course's monthly attendance table.
		/// </summary>
		public void GenerateSelectedCoursesAsistenciaMes(IList<Curso> cursos, int mes)
		{
			// The file is named after the month abbreviation, so repeated runs for the same month
			// resolve to the same FileInfo path.
			string fileName = UtilsFileInfo.GetFileInfo(string.Format("Asistencia_{0}.pdf", AppData.AbrevMeses[mes]), true).FullName;
			try
			{
				using (PdfWriter pdfWriter = new PdfWriter(fileName))
				{
					using (PdfDocument pdfDocument = new PdfDocument(pdfWriter))
					{
						setInstitutionMetadata(pdfDocument);
						// The header object is a single instance registered for END_PAGE; the loop
						// below changes its data per course instead of creating new handlers.
						HeaderAsistenciaPIPdf header = new HeaderAsistenciaPIPdf(streamInstitutalImage.ToArray(), streamUnityImage.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, null, string.Empty);
						pdfDocument.AddEventHandler(PdfDocumentEvent.END_PAGE, header);
						Document document = new Document(pdfDocument, PageSize.LETTER);
						// Margins are top, right, bottom and left in points; every export uses the
						// same values, and the fixed table widths are set to fit within them.
						document.SetMargins(80f, 30f, 28f, 26f);
						foreach (Curso curso in cursos)
						{
							// SetData is called before the course's content is added so the pages
							// produced for that course carry its name and title.
							header.SetData(curso, "ASISTENCIA - " + AppData.NameMeses[mes]);
							// A break is added only once a page exists, so the first course starts
							// on page one without a blank page in front of it.
							if (document.GetPdfDocument().GetNumberOfPages() != 0)
							{
								document.Add(new AreaBreak());
							}
							document.Add(TableAsistencia(AppBook.GetNameTableAsistencia(curso, mes)));
							tagFooter(document);
						}
						document.Close();
					}
				}
			}
			catch (PdfException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Same flow as the monthly export, but per course-subject pair and per period, using
		/// HeaderPdf and the period attendance table of each pair.
		/// </summary>
		public void GenerateSelectedCoursesAsistencia(IList<CursoMateria> cursoMaterias, int periodo)
		{
			string fileName = UtilsFileInfo.GetFileInfo(string.Format("Asistencia_Periodo_{0}.pdf", periodo), true).FullName;
			try
			{
				using (PdfWriter pdfWriter = new PdfWriter(fileName))
				{
					using (PdfDocument pdfDocument = new PdfDocument(pdfWriter))
					{
						setInstitutionMetadata(pdfDocument);
						HeaderPdf header = new HeaderPdf(streamInstitutalImage.ToArray(), streamUnityImage.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, null, string.Empty);
						pdfDocument.AddEventHandler(PdfDocumentEvent.END_PAGE, header);
						Document document = new Document(pdfDocument, PageSize.LETTER);
						document.SetMargins(80f, 30f, 28f, 26f);
						foreach (CursoMateria cursoMateria in cursoMaterias)
						{
							header.SetData(cursoMateria, "ASISTENCIA - " + AppData.PeriodosLiteral[periodo]);
							if (document.GetPdfDocument().GetNumberOfPages() != 0)
							{
								document.Add(new AreaBreak());
							}
							document.Add(TableAsistencia(AppBook.GetNameTableAsistencia(cursoMateria, periodo)));
							tagFooter(document);
						}
						document.Close();
					}
				}
			}
			catch (PdfException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Writes one landscape grade file for a period, choosing the grade table layout by the
		/// course's level.
		/// </summary>
		public void GenerateSelectedCoursesCalificacion(IList<CursoMateria> cursoMaterias, int periodo)
		{
			string fileName = UtilsFileInfo.GetFileInfo(string.Format("Calificaciones_Periodo_{0}.pdf", periodo), true).FullName;
			try
			{
				using (PdfWriter pdfWriter = new PdfWriter(fileName))
				{
					using (PdfDocument pdfDocument = new PdfDocument(pdfWriter))
					{
						setInstitutionMetadataNotes(pdfDocument);
						HeaderPdf header = new HeaderPdf(streamInstitutalImage.ToArray(), streamUnityImage.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, null, string.Empty);
						pdfDocument.AddEventHandler(PdfDocumentEvent.END_PAGE, header);
						// The whole document is landscape, which the 735-point grade tables need.
						Document document = new Document(pdfDocument, PageSize.LETTER.Rotate());
						document.SetMargins(80f, 30f, 28f, 26f);
						foreach (CursoMateria cursoMateria in cursoMaterias)
						{
							header.SetData(cursoMateria, "CALIFICACIONES - " + AppData.PeriodosLiteral[periodo]);
							if (document.GetPdfDocument().GetNumberOfPages() != 0)
							{
								document.Add(new AreaBreak());
							}
							// Courses whose level abbreviation is INI use the table keyed by
							// course and the subject list of that level, since their header keys
							// map to subjects; other courses use the course-subject grade table.
							if (cursoMateria.curso.nivel.abreviatura.Equals("INI"))
							{
								List<Materia> materias = subjectRepository.GetByNivel(cursoMateria.curso.nivel.id);
								document.Add(TableCalificacionInicial(AppBook.GetNameTableCalificacion(cursoMateria.curso, periodo), materias));
							}
							else
							{
								document.Add(TableCalificacion(cursoMateria, periodo));
							}
							tagFooter(document);
						}
						document.Close();
					}
				}
			}
			catch (PdfException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Builds a timestamped summary for every INI course: a portrait monthly attendance section
		/// followed by a landscape grade section for the current period, and returns the file path.
		/// </summary>
		public string GenerateInitial()
		{
			// The name has second resolution, so two summaries started in the same second get the
			// same path in the temp folder.
			string fileName = string.Format("Resumen_{0}.pdf", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
			string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
			try
			{
				using (PdfWriter pdfWriter = new PdfWriter(path))
				{
					using (PdfDocument pdfDocument = new PdfDocument(pdfWriter))
					{
						setInstitutionMetadataSummary(pdfDocument);
						HeaderNotasInicialPdf header = new HeaderNotasInicialPdf(streamInstitutalImage.ToArray(), streamUnityImage.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, null, string.Empty);
						pdfDocument.AddEventHandler(PdfDocumentEvent.END_PAGE, header);
						Document document = new Document(pdfDocument, PageSize.LETTER);
						document.SetMargins(80f, 30f, 28f, 26f);
						foreach (Curso curso in courseRepository.GetAll("INI"))
						{
							// The header only takes a CursoMateria, so the course is wrapped in
							// one with id 0 and no subject.
							header.SetData(new CursoMateria
							{
								id = 0,
								curso = curso
							}, "ASISTENCIA - " + AppData.NameMeses[month]);
							if (document.GetPdfDocument().GetNumberOfPages() != 0)
							{
								// The default page size must be set before the AreaBreak, because
								// the break creates the next page at that size; here attendance
								// goes back to portrait after a landscape grade page.
								document.GetPdfDocument().SetDefaultPageSize(PageSize.LETTER);
								document.Add(new AreaBreak());
							}
							document.Add(TableAsistencia(AppBook.GetNameTableAsistencia(curso, month)));
							tagFooter(document);
							header.SetData(new CursoMateria
							{
								id = 0,
								curso = curso
							}, "CALIFICACIONES - " + AppData.PeriodosLiteral[periodo.id]);
							// Grade pages are landscape; the break always follows because the
							// attendance section has already produced a page.
							document.GetPdfDocument().SetDefaultPageSize(PageSize.LETTER.Rotate());
							document.Add(new AreaBreak());
							List<Materia> materias = subjectRepository.GetByNivel(curso.nivel.id);
							document.Add(TableCalificacionInicial(AppBook.GetNameTableCalificacion(curso, periodo.id), materias));
							tagFooter(document);
						}
						document.Close();
					}
				}
			}
			catch (PdfException ex)
			{
				throw ex;
			}
			return path;
		}

		/// <summary>
		/// Builds a timestamped summary for every PRI course-subject pair, with attendance and
		/// grades per pair, and returns the file path.
		/// </summary>
		public string GeneratePrimary()
		{
			string fileName = string.Format("Resumen_{0}.pdf", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
			string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
			try
			{
				using (PdfWriter pdfWriter = new PdfWriter(path))
				{
					using (PdfDocument pdfDocument = new PdfDocument(pdfWriter))
					{
						setInstitutionMetadataSummary(pdfDocument);
						HeaderPdf header = new HeaderPdf(streamInstitutalImage.ToArray(), streamUnityImage.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, null, string.Empty);
						pdfDocument.AddEventHandler(PdfDocumentEvent.END_PAGE, header);
						Document document = new Document(pdfDocument, PageSize.LETTER);
						document.SetMargins(80f, 30f, 28f, 26f);
						List<CursoMateria> cursoMaterias = courseSubjectsRepository.GetAllLevel("PRI");
						// Keeps the names of monthly attendance tables already printed, so a
						// course with several non-technical subjects gets its monthly attendance
						// only once; for example, three such subjects of one course give one
						// attendance section and three grade sections.
						List<string> printedTables = new List<string>();
						foreach (CursoMateria cursoMateria in cursoMaterias)
						{
							// Technical-area subjects print the period attendance of the pair
							// itself, every time, without the duplicate check.
							if (cursoMateria.AreaTecnica)
							{
								header.SetData(cursoMateria, "ASISTENCIA - " + AppData.PeriodosLiteral[periodo.id]);
								if (document.GetPdfDocument().GetNumberOfPages() != 0)
								{
									document.GetPdfDocument().SetDefaultPageSize(PageSize.LETTER);
									document.Add(new AreaBreak());
								}
								document.Add(TableAsistencia(AppBook.GetNameTableAsistencia(cursoMateria, periodo.id)));
								tagFooter(document);
							}
							else
							{
								// Non-technical subjects share the course's monthly attendance
								// table, keyed by course and month only.
								string tableAttendance = AppBook.GetNameTableAsistencia(cursoMateria.curso, month);
								if (!printedTables.Contains(tableAttendance))
								{
									printedTables.Add(tableAttendance);
									header.SetData(cursoMateria, "ASISTENCIA - " + AppData.NameMeses[month]);
									if (document.GetPdfDocument().GetNumberOfPages() != 0)
									{
										document.GetPdfDocument().SetDefaultPageSize(PageSize.LETTER);
										document.Add(new AreaBreak());
									}
									document.Add(TableAsistencia(tableAttendance));
									tagFooter(document);
								}
							}
							// The grade section is added for every pair, even when its attendance
							// was skipped as already printed.
							header.SetData(cursoMateria, "CALIFICACIONES - " + AppData.PeriodosLiteral[periodo.id]);
							document.GetPdfDocument().SetDefaultPageSize(PageSize.LETTER.Rotate());
							document.Add(new AreaBreak());
							document.Add(TableCalificacion(cursoMateria, periodo.id));
							tagFooter(document);
						}
						document.Close();
					}
				}
			}
			catch (PdfException ex)
			{
				throw ex;
			}
			return path;
		}

		/// <summary>
		/// Builds a timestamped summary for every SEC course-subject pair, each with period
		/// attendance in portrait and period grades in landscape, and returns the file path.
		/// </summary>
		public string GenerateSecondary()
		{
			string fileName = string.Format("Resumen_{0}.pdf", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
			string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
			try
			{
				using (PdfWriter pdfWriter = new PdfWriter(path))
				{
					using (PdfDocument pdfDocument = new PdfDocument(pdfWriter))
					{
						setInstitutionMetadataSummary(pdfDocument);
						HeaderPdf header = new HeaderPdf(streamInstitutalImage.ToArray(), streamUnityImage.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, null, string.Empty);
						pdfDocument.AddEventHandler(PdfDocumentEvent.END_PAGE, header);
						Document document = new Document(pdfDocument, PageSize.LETTER);
						document.SetMargins(80f, 30f, 28f, 26f);
						foreach (CursoMateria cursoMateria in courseSubjectsRepository.GetAllLevel("SEC"))
						{
							header.SetData(cursoMateria, "ASISTENCIA - " + AppData.PeriodosLiteral[periodo.id]);
							if (document.GetPdfDocument().GetNumberOfPages() != 0)
							{
								document.GetPdfDocument().SetDefaultPageSize(PageSize.LETTER);
								document.Add(new AreaBreak());
							}
							document.Add(TableAsistencia(AppBook.GetNameTableAsistencia(cursoMateria, periodo.id)));
							tagFooter(document);
							header.SetData(cursoMateria, "CALIFICACIONES - " + AppData.PeriodosLiteral[periodo.id]);
							document.GetPdfDocument().SetDefaultPageSize(PageSize.LETTER.Rotate());
							document.Add(new AreaBreak());
							document.Add(TableCalificacion(cursoMateria, periodo.id));
							tagFooter(document);
						}
						document.Close();
					}
				}
			}
			catch (PdfException ex)
			{
				throw ex;
			}
			return path;
		}

		/// <summary>
		/// Sets the document info for attendance files; the title adds the unit name and the author
		/// adds the current year to AppData.PoweredBy.
		/// </summary>
		private void setInstitutionMetadata(PdfDocument pdfDocument)
		{
			pdfDocument.GetDocumentInfo().SetTitle("ASISTENCIA " + AppData.Parametros.unidad);
			PdfDocumentInfo documentInfo = pdfDocument.GetDocumentInfo();
			string author = AppData.PoweredBy + DateTime.Now.Year.ToString();
			documentInfo.SetAuthor(author);
			documentInfo.SetSubject("Asistencia");
			documentInfo.SetKeywords("SelneRio");
			documentInfo.SetCreator("UINota-CP");
		}

		/// <summary>
		/// Same fields as the attendance metadata, with grade title and subject.
		/// </summary>
		private void setInstitutionMetadataNotes(PdfDocument pdfDocument)
		{
			pdfDocument.GetDocumentInfo().SetTitle("CALIFICACIONES " + AppData.Parametros.unidad);
			PdfDocumentInfo documentInfo = pdfDocument.GetDocumentInfo();
			string author = AppData.PoweredBy + DateTime.Now.Year;
			documentInfo.SetAuthor(author);
			documentInfo.SetSubject("Calificaciones");
			documentInfo.SetKeywords("SelneRio");
			documentInfo.SetCreator("UINota-CP");
		}

		/// <summary>
		/// Used by the three summary exports; it differs from the others in title, subject and
		/// creator.
		/// </summary>
		private void setInstitutionMetadataSummary(PdfDocument pdfDocument)
		{
			pdfDocument.GetDocumentInfo().SetTitle("RESUMEN " + AppData.Parametros.unidad);
			PdfDocumentInfo documentInfo = pdfDocument.GetDocumentInfo();
			string author = AppData.PoweredBy + DateTime.Now.Year;
			documentInfo.SetAuthor(author);
			documentInfo.SetSubject("Resúmen");
			documentInfo.SetKeywords("SelneRio");
			documentInfo.SetCreator("ADS-CP");
		}

		/// <summary>
		/// Closes every section: a centred bold line, four empty paragraphs as vertical space, then
		/// the footer table built by PdfExtensions.
		/// </summary>
		private void tagFooter(Document document)
		{
			document.Add(new Paragraph("QuareDor").SetTextAlignment(TextAlignment.CENTER).SetFontSize(9f).SetFont(fontBold));
			document.Add(new Paragraph(string.Empty));
			document.Add(new Paragraph(string.Empty));
			document.Add(new Paragraph(string.Empty));
			document.Add(new Paragraph(string.Empty));
			PdfExtensions pdfExtensions = new PdfExtensions();
			Table table = pdfExtensions.AgregarFooter();
			document.Add(table);
		}

		/// <summary>
		/// Builds the attendance table from the named AppBook table: a fixed 555-point layout,
		/// header cells from the header map, then one shaded row per data row.
		/// </summary>
		public Table TableAsistencia(string tableAttendance)
		{
			// The sort is set on the default view of the shared AppBook table, so it stays on that
			// table after this call; ToTable then copies the rows in that order into a new table,
			// keeping duplicates.
			AppBook.Get(tableAttendance).DefaultView.Sort = "AllowDBNull ASC";
			DataTable dataTable = AppBook.Get(tableAttendance).DefaultView.ToTable("Bounce", distinct: false);
			try
			{
				List<float> columnWidths = new List<float>
				{
					12f,
					130f
				};
				// Widths total 12 + 130 + 305 + 6 × 18 = 555 points, matching SetWidth; for 26
				// columns, 305 is split over 15 columns of about 20.33 each. The array has Count −
				// 3 entries, and rows are filled cell by cell from the non-hidden columns, so the
				// two counts have to match for rows to line up.
				columnWidths.AddRange(Enumerable.Repeat(305f / (dataTable.Columns.Count - 11), dataTable.Columns.Count - 11));
				columnWidths.Add(18f);
				columnWidths.Add(18f);
				columnWidths.Add(18f);
				columnWidths.Add(18f);
				columnWidths.Add(18f);
				columnWidths.Add(18f);
				Table tableAsistencia = new Table(columnWidths.ToArray());
				tableAsistencia.SetWidth(UnitValue.CreatePointValue(555f));
				tableAsistencia.SetFixedLayout();
				// Keep-together makes iText try to place the whole table on one page, moving it to
				// the next page when it does not fit.
				tableAsistencia.SetKeepTogether(true);
				tableAsistencia.SetSkipFirstHeader(false);
				tableAsistencia.SetBorder(new SolidBorder(0.5f));
				// Header cells are added in the map's enumeration order and span rows or columns
				// from each HeaderTable entry.
				Dictionary<string, HeaderTable>.Enumerator enumerator = dataTable.GetHeaderTableAsistencia().GetEnumerator();
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, HeaderTable> headerColumn = enumerator.Current;
					if (dataTable.Columns.Contains(headerColumn.Key))
					{
						DataColumn column = dataTable.Columns[headerColumn.Key];
						int fontSize;
						// Columns that carry a CategoriaAsistencia property get the smaller
						// 6-point header font.
						if (column.ExtendedProperties["CategoriaAsistencia"] != null)
						{
							fontSize = 6;
						}
						else
						{
							fontSize = 7;
						}
						tableAsistencia.AddHeaderCell(GetCell(column.Caption, column.GetDataBold() ? fontBold : fontNormal, fontSize, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, column.GetDataRotate(), headerColumn.Value.RowSpan, headerColumn.Value.ColSpan, headerColumn.Value.Width, null, column.GetDataBorderRight()));
					}
					else
					{
						// Keys that are not data columns are group headings: bold, never rotated
						// and with no fixed width.
						tableAsistencia.AddHeaderCell(GetCell(headerColumn.Key, fontBold, 7, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, false, headerColumn.Value.RowSpan, headerColumn.Value.ColSpan, 0, null, headerColumn.Value.BorderRight));
					}
				}
				int rowNumber = 0;
				bool alternate = false;
				// Row shading alternates starting with white: the first row is white, the second
				// light gray, and so on.
				Color black = ColorConstants.WHITE;
				string value = string.Empty;
				foreach (DataRow row in dataTable.Rows)
				{
					rowNumber++;
					if (alternate)
					{
						black = ColorConstants.LIGHT_GRAY;
					}
					else
					{
						black = ColorConstants.WHITE;
					}
					foreach (DataColumn dataColumn in dataTable.Columns)
					{
						// Columns marked Ocultar are skipped in body rows, so they produce no
						// cell.
						if (dataColumn.ExtendedProperties["Ocultar"] != null)
						{
							continue;
						}
						if (dataColumn.DataType.Equals(typeof(string)))
						{
							value = row.Field<string>(dataColumn);
						}
						else if (dataColumn.DataType.Equals(typeof(int)))
						{
							// The NRO. column always shows the running row number, 1-based; other
							// int columns show their value, or blank when null.
							value = ((!dataColumn.ColumnName.Equals("NRO.")) ? ((row.Field<int?>(dataColumn) != null) ? row.Field<int>(dataColumn).ToString() : string.Empty) : rowNumber.ToString());
						}
						else if (dataColumn.DataType.Equals(typeof(decimal)))
						{
							value = ((row.Field<decimal?>(dataColumn) != null) ? row.Field<decimal>(dataColumn).ToString() : string.Empty);
						}
						tableAsistencia.AddCell(GetCell(value ?? "", dataColumn.GetDataBold() ? fontBold : fontNormal, 7, dataColumn.GetDataTextAlignment(), black, dataColumn.GetDataBorderRight()));
					}
					alternate = !alternate;
				}
				return tableAsistencia;
			}
			catch (PdfException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Builds the landscape grade table for a course-subject pair and period, colouring header
		/// cells by dimension.
		/// </summary>
		public Table TableCalificacion(CursoMateria cm, int periodo)
		{
			string nameTableCalificacion = AppBook.GetNameTableCalificacion(cm, periodo);
			AppBook.Get(nameTableCalificacion).DefaultView.Sort = "AllowDBNull ASC";
			DataTable dataTable = AppBook.Get(nameTableCalificacion).DefaultView.ToTable("Bounce", distinct: false);
			try
			{
				List<float> columnWidths = new List<float>
				{
					15f,
					145f
				};
				// Widths total 15 + 145 + 575 = 735 points, matching SetWidth; for 20 columns, 575
				// is split over 15 columns of about 38.33 each.
				columnWidths.AddRange(Enumerable.Repeat(575f / (dataTable.Columns.Count - 5), dataTable.Columns.Count - 5));
				Table tableCalificaciones = new Table(columnWidths.ToArray());
				tableCalificaciones.SetWidth(UnitValue.CreatePointValue(735f));
				tableCalificaciones.SetFixedLayout();
				tableCalificaciones.SetSkipFirstHeader(false);
				tableCalificaciones.SetBorder(new SolidBorder(0.5f));
				Dictionary<string, HeaderTable>.Enumerator enumerator = dataTable.GetHeaderTableCalificacion().GetEnumerator();
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, HeaderTable> headerColumn = enumerator.Current;
					if (dataTable.Columns.Contains(headerColumn.Key))
					{
						DataColumn column = dataTable.Columns[headerColumn.Key];
						Dimension dimension = null;
						// A column in a dimension group takes that dimension's fondo colour; if no
						// dimension has that name, the cell keeps no background.
						if (column.ExtendedProperties.ContainsKey("GrupoDimension"))
						{
							dimension = dimensiones.FirstOrDefault((Dimension x) => x.nombre.Equals(column.ExtendedProperties["GrupoDimension"]));
						}
						tableCalificaciones.AddHeaderCell(GetCell(column.Caption, column.GetDataBold() ? fontBold : fontNormal, 8, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, column.GetDataRotate(), headerColumn.Value.RowSpan, headerColumn.Value.ColSpan, headerColumn.Value.Width, (dimension == null) ? null : WebColors.GetRGBColor(dimension.fondo), column.GetDataBorderRight()));
					}
					else if (dimensiones.Any((Dimension x) => x.nombre.Equals(headerColumn.Key)))
					{
						// A heading key equal to a dimension name is a group heading drawn with
						// that dimension's colour.
						Dimension headerDimension = dimensiones.First((Dimension x) => x.nombre.Equals(headerColumn.Key));
						tableCalificaciones.AddHeaderCell(GetCell(headerColumn.Key, fontBold, 8, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, false, headerColumn.Value.RowSpan, headerColumn.Value.ColSpan, 0, WebColors.GetRGBColor(headerDimension.fondo), headerColumn.Value.BorderRight));
					}
					else
					{
						tableCalificaciones.AddHeaderCell(GetCell(headerColumn.Key, fontBold, 8, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, false, headerColumn.Value.RowSpan, headerColumn.Value.ColSpan, 0, null, headerColumn.Value.BorderRight));
					}
				}
				int rowNumber = 0;
				bool alternate = false;
				Color black = ColorConstants.WHITE;
				string value = string.Empty;
				foreach (DataRow row in dataTable.Rows)
				{
					rowNumber++;
					if (alternate)
					{
						black = ColorConstants.LIGHT_GRAY;
					}
					else
					{
						black = ColorConstants.WHITE;
					}
					foreach (DataColumn dataColumn in dataTable.Columns)
					{
						if (dataColumn.ExtendedProperties["Ocultar"] != null)
						{
							continue;
						}
						if (dataColumn.DataType.Equals(typeof(string)))
						{
							value = row.Field<string>(dataColumn);
						}
						else if (dataColumn.DataType.Equals(typeof(int)))
						{
							// Unlike the attendance table, an int value of 0 is shown as blank, so
							// a zero grade and an empty grade look the same.
							value = ((!dataColumn.ColumnName.Equals("NRO.")) ? ((!row.Field<int>(dataColumn).Equals(0)) ? row.Field<int>(dataColumn).ToString() : string.Empty) : rowNumber.ToString());
						}
						tableCalificaciones.AddCell(GetCell(value ?? "", dataColumn.GetDataBold() ? fontBold : fontNormal, 8, dataColumn.GetDataTextAlignment(), black, dataColumn.GetDataBorderRight()));
					}
					alternate = !alternate;
				}
				return tableCalificaciones;
			}
			catch (PdfException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Builds the grade table for INI courses; header keys can name subjects by their tabla
		/// value and are shown with the subject's campo text.
		/// </summary>
		public Table TableCalificacionInicial(string tableNote, List<Materia> _materias)
		{
			AppBook.Get(tableNote).DefaultView.Sort = "AllowDBNull ASC";
			DataTable dataTable = AppBook.Get(tableNote).DefaultView.ToTable("Bounce", distinct: false);
			try
			{
				List<float> columnWidths = new List<float>
				{
					15f,
					165f
				};
				// Widths total 15 + 165 + 555 = 735 points; the array has Count − 4 entries, one
				// fewer than in the other grade table.
				columnWidths.AddRange(Enumerable.Repeat(555f / (dataTable.Columns.Count - 6), dataTable.Columns.Count - 6));
				Table tableCalificaciones = new Table(columnWidths.ToArray());
				tableCalificaciones.SetWidth(UnitValue.CreatePointValue(735f));
				tableCalificaciones.SetFixedLayout();
				tableCalificaciones.SetSkipFirstHeader(false);
				tableCalificaciones.SetBorder(new SolidBorder(0.5f));
				Dictionary<string, HeaderTable>.Enumerator enumerator = dataTable.GetHeaderTableCalificacionInicial().GetEnumerator();
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, HeaderTable> headerColumn = enumerator.Current;
					if (dataTable.Columns.Contains(headerColumn.Key))
					{
						DataColumn column = dataTable.Columns[headerColumn.Key];
						tableCalificaciones.AddHeaderCell(GetCell(column.Caption, column.GetDataBold() ? fontBold : fontNormal, 8, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, column.GetDataRotate(), headerColumn.Value.RowSpan, headerColumn.Value.ColSpan, headerColumn.Value.Width, null, column.GetDataBorderRight()));
					}
					else if (_materias.Any((Materia x) => x.tabla.Equals(headerColumn.Key)))
					{
						// The subject's campo text replaces the raw key in the header.
						Materia item = _materias.First((Materia x) => x.tabla.Equals(headerColumn.Key));
						tableCalificaciones.AddHeaderCell(GetCell(item.campo, fontBold, 8, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, false, headerColumn.Value.RowSpan, headerColumn.Value.ColSpan, 0, null, headerColumn.Value.BorderRight));
					}
					else if (AppData.MateriasInicialReporte.ContainsKey(headerColumn.Key))
					{
						// Keys not found among the subjects are looked up in
						// AppData.MateriasInicialReporte, and only after that shown as the raw
						// key.
						tableCalificaciones.AddHeaderCell(GetCell(AppData.MateriasInicialReporte[headerColumn.Key], fontBold, 8, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, false, headerColumn.Value.RowSpan, headerColumn.Value.ColSpan, 0, null, headerColumn.Value.BorderRight));
					}
					else
					{
						tableCalificaciones.AddHeaderCell(GetCell(headerColumn.Key, fontBold, 8, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, false, headerColumn.Value.RowSpan, headerColumn.Value.ColSpan, 0, null, headerColumn.Value.BorderRight));
					}
				}
				int rowNumber = 0;
				bool alternate = false;
				Color black = ColorConstants.WHITE;
				string value = string.Empty;
				foreach (DataRow row in dataTable.Rows)
				{
					rowNumber++;
					if (alternate)
					{
						black = ColorConstants.LIGHT_GRAY;
					}
					else
					{
						black = ColorConstants.WHITE;
					}
					foreach (DataColumn dataColumn in dataTable.Columns)
					{
						if (dataColumn.ExtendedProperties["Ocultar"] != null)
						{
							continue;
						}
						if (dataColumn.DataType.Equals(typeof(string)))
						{
							value = row.Field<string>(dataColumn);
						}
						else if (dataColumn.DataType.Equals(typeof(int)))
						{
							value = ((!dataColumn.ColumnName.Equals("NRO.")) ? ((!row.Field<int>(dataColumn).Equals(0)) ? row.Field<int>(dataColumn).ToString() : string.Empty) : rowNumber.ToString());
						}
						tableCalificaciones.AddCell(GetCell(value ?? "", dataColumn.GetDataBold() ? fontBold : fontNormal, 8, dataColumn.GetDataTextAlignment(), black, dataColumn.GetDataBorderRight()));
					}
					alternate = !alternate;
				}
				return tableCalificaciones;
			}
			catch (PdfException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Body cell: the background is always set, white or light gray, and a 1-point right border
		/// is drawn when the column asks for it.
		/// </summary>
		private Cell GetCell(string text, PdfFont font, int fontSize, TextAlignment textAlignment, Color fondoColor, bool lineBorder)
		{
			Cell cell = new Cell();
			// Fixed 7-point leading keeps rows compact at both the 7 and 8 point font sizes.
			Paragraph paragraph = new Paragraph(text).SetTextAlignment(textAlignment).SetFixedLeading(7f);
			cell.SetBackgroundColor(fondoColor);
			cell.Add(paragraph);
			cell.SetFont(font).SetFontSize(fontSize);
			if (lineBorder)
			{
				cell.SetBorderRight(new SolidBorder(1f));
			}
			return cell;
		}

		/// <summary>
		/// Header cell with spans, rotation, optional width and optional background; a null colour
		/// leaves the background unset.
		/// </summary>
		private Cell GetCell(string text, PdfFont font, int fontSize, TextAlignment textAlignment, VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment, bool rotate, int rowspan, int colspan, int cellWidth, Color fondoColor, bool lineBorder)
		{
			Cell cell;
			// When both spans are 0 the default single cell is used; otherwise the given spans are
			// passed to the Cell constructor.
			if (rowspan.Equals(0) && colspan.Equals(0))
			{
				cell = new Cell();
			}
			else
			{
				cell = new Cell(rowspan, colspan);
			}
			Paragraph paragraph = new Paragraph(text).SetTextAlignment(textAlignment).SetHorizontalAlignment(horizontalAlignment).SetFixedLeading(7f);
			if (rotate)
			{
				// Rotates the text by π/2, a quarter turn, then left-aligns it and bottom-aligns
				// the cell so the rotated text sits at the foot of the cell.
				paragraph.SetRotationAngle(Math.PI / 2.0);
				paragraph.SetTextAlignment(TextAlignment.LEFT);
				cell.SetVerticalAlignment(VerticalAlignment.BOTTOM);
			}
			else
			{
				cell.SetVerticalAlignment(verticalAlignment);
			}
			// A width of 0 means no fixed paragraph width; group headings always pass 0.
			if (cellWidth != 0)
			{
				paragraph.SetWidth(cellWidth);
			}
			cell.Add(paragraph);
			cell.SetFont(font).SetFontSize(fontSize);
			if (lineBorder)
			{
				cell.SetBorderRight(new SolidBorder(1f));
			}
			if (fondoColor != null)
			{
				cell.SetBackgroundColor(fondoColor);
			}
			return cell;
		}
	}
}
