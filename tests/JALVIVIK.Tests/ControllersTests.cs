/*
 * Checks the program's PDF and Excel reports by building small course tables in memory, turning
 * them into report tables with the same extension methods the presenters use, writing each report
 * to a temporary file and reading the result back. Most PDF reports are written twice, through the
 * iText classes (built with a path, then Compose) and the QuestPDF documents (GeneratePdf), and
 * the same expected strings are asserted on both. PDF text comes from the external pdftotext tool
 * and workbook cells from EPPlus. The constructor overwrites the static AppData before each test,
 * and every report reads its school, teacher and page settings from there, so it must run before
 * any report is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using iText.Kernel.Events;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Element;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using QuestPDF.Fluent;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The PDF and Excel reports of JALVIVIK.Controllers, fed as their presenters feed them; each test writes the
    /// file and reads the data back (PDF text through pdftotext, workbook cells through EPPlus).
    /// </summary>
    public class ControllersTests
    {
        /// <summary>
        /// Fixed school and teacher; their names are the strings that most reports are expected to
        /// print, in page headers and signature blocks.
        /// </summary>
        private static readonly UnidadEducativa Unidad = new UnidadEducativa { nombre = "UE SIMON BOLIVAR", distrito = "COCHABAMBA 2", sie = "80980001", Lugar = "COCHABAMBA" };
        private static readonly Profesor Docente = new Profesor { nombre = "ANA ROJAS", ci = "4455667" };

        /// <summary>
        /// xUnit creates a new instance for each test, so this resets the shared static parameters
        /// every time. NotasMinimas holds key 0 disabled and key 1 enabled with score 50.
        /// </summary>
        public ControllersTests()
        {
            AppData.Parametros = new Parametro
            {
                unidad = Unidad,
                profesor = Docente,
                NotasMinimas = new Dictionary<int, NotaMinima> { { 0, new NotaMinima() }, { 1, new NotaMinima { Enabled = true, Score = 50 } } }
            };
            // The note and attendance reports are given the centralizer's page settings, so every
            // report here uses the same page settings object.
            AppData.PageSettingsNote = AppData.PageSettingsCentralizador;
            AppData.PageSettingsAttendance = AppData.PageSettingsCentralizador;
        }

        /// <summary>
        /// A blank 8 by 8 PNG in a fresh stream, rewound to position 0 so whoever reads it starts
        /// at the image's first byte. The bitmap is disposed, while the stream stays open and
        /// belongs to the caller.
        /// </summary>
        private static MemoryStream Logo()
        {
            using (var bitmap = new Bitmap(8, 8))
            {
                var stream = new MemoryStream();
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                return stream;
            }
        }

        /// <summary>
        /// A unique name in the temp folder; the N format gives 32 hex digits with no hyphens.
        /// </summary>
        private static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "ctl_" + Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>
        /// Runs pdftotext, which must be on the PATH, with "-" as the output file so the text comes
        /// back on standard output. With layout on, the columns keep their horizontal arrangement,
        /// so a label and its value stay on one line for the regex checks; ClassPlanTests passes
        /// false to get the text in reading order instead. Standard output is read to the end
        /// before WaitForExit, so a full pipe cannot stall the child. A nonzero exit code, as with
        /// a broken PDF, fails the test.
        /// </summary>
        internal static string PdfText(string path, bool layout = true)
        {
            var start = new ProcessStartInfo("pdftotext", (layout ? "-layout " : "") + "-enc UTF-8 \"" + path + "\" -")
            {
                RedirectStandardOutput = true,
                StandardOutputEncoding = System.Text.Encoding.UTF8,
                UseShellExecute = false
            };
            using (var process = Process.Start(start))
            {
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return text;
            }
        }

        /// <summary>
        /// Plain substring checks on each file's whole text, so a short number such as "91" is
        /// satisfied wherever those digits appear. A failure names the file and the missing value.
        /// </summary>
        private static void AssertPdfs(IEnumerable<string> files, params string[] expected)
        {
            foreach (var file in files)
            {
                string text = PdfText(file);
                foreach (var value in expected)
                    Assert.True(text.Contains(value), Path.GetFileName(file) + " lacks " + value);
            }
        }

        /// <summary>
        /// A course table as AppBook keeps it: number, the student's name under nameColumn, and
        /// the given int columns (captioned with their names), one row per student.
        /// </summary>
        private static DataTable CourseTable(string nameColumn, string[] columns, params object[][] students)
        {
            // The first student's values set the column types; with no students, every given
            // column is int. For example, Grades yields Nro., DISPLAY_NAME, MATEMATICA and
            // LENGUAJE, with the rows 1, CHOQUE MAMANI LUIS, 78, 45 and 2, FLORES QUISPE ROSA, 91,
            // 66.
            var table = new DataTable("curso");
            table.Columns.Add("Nro.", typeof(int));
            table.Columns.Add(nameColumn, typeof(string)).Caption = "APELLIDOS Y NOMBRES";
            for (int i = 0; i < columns.Length; i++)
                table.Columns.Add(columns[i], students.Length > 0 ? students[0][i + 1].GetType() : typeof(int)).Caption = columns[i];
            foreach (var student in students)
                table.Rows.Add(new object[] { table.Rows.Count + 1 }.Concat(student).ToArray());
            return table;
        }

        private static DataTable Grades()
        {
            return CourseTable("DISPLAY_NAME", new[] { "MATEMATICA", "LENGUAJE" },
                new object[] { "CHOQUE MAMANI LUIS", 78, 45 }, new object[] { "FLORES QUISPE ROSA", 91, 66 });
        }

        /// <summary>
        /// A new PdfReportData each time, with new logo streams, so the two engines never share a
        /// data object or a stream. The area stays null unless a register passes a subject.
        /// </summary>
        private static PdfReportData ReportData(string titulo, PageSettingsKind page, SharpTable table, string area = null)
        {
            return new PdfReportData
            {
                Page = page.Get(),
                Logo1 = Logo(),
                Logo2 = Logo(),
                Distrito = Unidad.distrito,
                UnidadEducativa = Unidad.nombre,
                CodigoSie = Unidad.sie,
                Titulo = titulo,
                Nivel = "PRIMARIA",
                Area = area,
                Grado = "QUINTO \"A\"",
                Profesor = Docente.nombre,
                Idc = Docente.ci,
                LugarFecha = Unidad.Lugar,
                TableDatos = table
            };
        }

        /// <summary>
        /// Holds a getter rather than the settings themselves. The static fields are initialized
        /// once, but AppData is only read when ReportData calls Get, which happens after the
        /// constructor has set it up.
        /// </summary>
        private sealed class PageSettingsKind
        {
            public readonly Func<JALVIVIK.Models.Models.PageSettings> Get;
            private PageSettingsKind(Func<JALVIVIK.Models.Models.PageSettings> get) { Get = get; }
            public static readonly PageSettingsKind Centralizador = new PageSettingsKind(() => AppData.PageSettingsCentralizador);
            public static readonly PageSettingsKind Inicial = new PageSettingsKind(() => AppData.PageSettingsCentralizadorInicial);
            public static readonly PageSettingsKind Anual = new PageSettingsKind(() => AppData.PageSettingsCentralizadorAnual);
            public static readonly PageSettingsKind Boletin = new PageSettingsKind(() => AppData.PageSettingsBoletin);
            public static readonly PageSettingsKind Filiacion = new PageSettingsKind(() => AppData.PageSettingsFiliacion);
        }

        [Fact]
        public void CentralizadorOfThePeriodIsWrittenByBothEngines()
        {
            string iText = TempFile(".pdf"), quest = TempFile(".pdf");
            // Both engines get their own table, built from a fresh Grades() call.
            new CentralizadorPdf(ReportData("CENTRALIZADOR PRIMER PERIODO", PageSettingsKind.Centralizador, Grades().GetSharpTableCentralizador(1)), iText).Compose();
            new CentralizadorDocument(ReportData("CENTRALIZADOR PRIMER PERIODO", PageSettingsKind.Centralizador, Grades().GetSharpTableCentralizador(1))).GeneratePdf(quest);

            AssertPdfs(new[] { iText, quest }, "CENTRALIZADOR PRIMER PERIODO", "CHOQUE MAMANI LUIS", "91", "ANA ROJAS", "UE SIMON BOLIVAR");
            // The header's caption line prints its label once, before the school's name.
            Assert.Matches("Precao: UE SIMON BOLIVAR *\n", PdfText(iText));
        }

        [Fact]
        public void InitialAndAnnualCentralizersAreWritten()
        {
            // A one-column initial table whose DOCENTES values are ints. The same data goes
            // through three writers: iText, QuestPDF and the report class with its own page
            // settings.
            var inicial = CourseTable("DISPLAY_NAME", new[] { "DOCENTES" }, new object[] { "ARCE VACA MIA", 3 }, new object[] { "LIMA CRUZ TEO", 2 });
            string initialPdf = TempFile(".pdf"), initialDocument = TempFile(".pdf"), initialReport = TempFile(".pdf");
            new CentralizadorInicialPdf(ReportData("CENTRALIZADOR INICIAL", PageSettingsKind.Inicial, inicial.GetSharpTableCentralizerInicial()), initialPdf).Compose();
            new CentralizadorInicialDocument(ReportData("CENTRALIZADOR INICIAL", PageSettingsKind.Inicial, inicial.GetSharpTableCentralizerInicial())).GeneratePdf(initialDocument);
            using (var report = new CentralizerInitialReport(initialReport, AppData.PageSettingsCentralizadorInicial, ReportData("CENTRALIZADOR INICIAL", PageSettingsKind.Inicial, inicial.GetSharpTableCentralizerInicial())))
                report.GeneratePdf();
            AssertPdfs(new[] { initialPdf, initialDocument, initialReport }, "CENTRALIZADOR INICIAL", "ARCE VACA MIA", "LIMA CRUZ TEO", "ANA ROJAS");

            // A builder rather than a single table, so each of the four annual writers gets its
            // own. Decimal values make PROMEDIO_ANUAL a decimal column, and the column carries two
            // group labels under the keys GroupFirst and GroupSecond.
            Func<DataTable> annual = () =>
            {
                var table = CourseTable("DISPLAY_NAME", new[] { "PROMEDIO_ANUAL" }, new object[] { "CHOQUE MAMANI LUIS", 77m }, new object[] { "FLORES QUISPE ROSA", 88m });
                table.Columns["PROMEDIO_ANUAL"].ExtendedProperties["GroupFirst"] = "CINI_INVESTIGA";
                table.Columns["PROMEDIO_ANUAL"].ExtendedProperties["GroupSecond"] = "APN";
                return table;
            };
            string annualPdf = TempFile(".pdf"), annualDocument = TempFile(".pdf"), annualReport = TempFile(".pdf"), annualInitial = TempFile(".pdf");
            new CentralizadorAnualPdf(ReportData("CENTRALIZADOR ANUAL", PageSettingsKind.Anual, annual().GetSharpTableCentralizadorAnual()), annualPdf).Compose();
            new CentralizadorAnualDocument(ReportData("CENTRALIZADOR ANUAL", PageSettingsKind.Anual, annual().GetSharpTableCentralizadorAnual())).GeneratePdf(annualDocument);
            using (var report = new AnnualCentralizerReport(annualReport, AppData.PageSettingsCentralizadorAnual, ReportData("CENTRALIZADOR ANUAL", PageSettingsKind.Anual, annual().GetSharpTableCentralizadorAnual())))
                report.GeneratePdf();
            // The report is constructed with the annual initial page settings, while its data
            // carries the centralizer's page settings and the table comes from the initial-level
            // annual converter.
            using (var report = new AnnualCentralizerInitialReport(annualInitial, AppData.PageSettingsCentralizadorAnualInicial, ReportData("CENTRALIZADOR ANUAL", PageSettingsKind.Centralizador, annual().GetSharpTableCentralizerAnualInicial())))
                report.GeneratePdf();
            AssertPdfs(new[] { annualPdf, annualDocument, annualReport, annualInitial }, "CENTRALIZADOR ANUAL", "FLORES QUISPE ROSA", "88", "ANA ROJAS");
        }

        [Fact]
        public void SeveralCentralizersGoInOneFile()
        {
            // Two reports for one file. The second has a different course and subject, so both
            // sets of names must appear in the output.
            var reports = new List<PdfReportData>
            {
                ReportData("CENTRALIZADORES PRIMER PERIODO", PageSettingsKind.Centralizador, Grades().GetSharpTableCentralizador(1)),
                ReportData("CENTRALIZADORES PRIMER PERIODO", PageSettingsKind.Centralizador,
                    CourseTable("DISPLAY_NAME", new[] { "CIENCIAS" }, new object[] { "PAZ SOLIZ ELSA", 83 }).GetSharpTableCentralizador(1))
            };
            // The second report's header shows a different course from the first, and the
            // assertion looks for both.
            reports[1].Grado = "SEXTO \"B\"";
            string iText = TempFile(".pdf"), quest = TempFile(".pdf");
            new CentralizadoresPdf(AppData.PageSettingsCentralizador, reports, iText).Compose();
            new CentralizadoresDocument(AppData.PageSettingsCentralizador, reports).GeneratePdf(quest);

            AssertPdfs(new[] { iText, quest }, "CENTRALIZADORES PRIMER PERIODO", "QUINTO \"A\"", "CHOQUE MAMANI LUIS", "SEXTO \"B\"", "PAZ SOLIZ ELSA", "83");
        }

        private static DataTable Attendance()
        {
            // Two day columns with text marks (P, F, A), then int totals. Both day columns are
            // grouped under MARZO.
            var table = CourseTable("DISPLAY_NAME", new[] { "1", "2", "Asistencia", "Licencia", "Falta", "Atraso", "DiasTrabajados" },
                new object[] { "CHOQUE MAMANI LUIS", "P", "F", 18, 1, 1, 0, 20 }, new object[] { "FLORES QUISPE ROSA", "P", "A", 20, 0, 0, 2, 20 });
            foreach (var day in new[] { "1", "2" })
                table.Columns[day].ExtendedProperties["GroupFirst"] = "MARZO";
            return table;
        }

        /// <summary>
        /// For the two students of Attendance: Asistencia 18 + 20 = 38, Licencia 1, Falta 1, Atraso
        /// 2, DiasTrabajados 20 + 20 = 40. The averages are 19 and 20. The asserted "38.00" and
        /// "40.00" are the two sums printed with two decimals.
        /// </summary>
        private static CuadroAsistencia Totals(DataTable table)
        {
            var rows = table.AsEnumerable();
            return new CuadroAsistencia
            {
                SumAsistencia = rows.Sum(r => r.Field<int>("Asistencia")),
                SumLicencia = rows.Sum(r => r.Field<int>("Licencia")),
                SumFalta = rows.Sum(r => r.Field<int>("Falta")),
                SumAtraso = rows.Sum(r => r.Field<int>("Atraso")),
                SumDiasTrabajado = rows.Sum(r => r.Field<int>("DiasTrabajados")),
                PromAsistencia = rows.Average(r => r.Field<int>("Asistencia")),
                PromDiasTrabajado = rows.Average(r => r.Field<int>("DiasTrabajados"))
            };
        }

        [Fact]
        public void AttendanceRegistersPrintTheListAndItsStatistics()
        {
            // Each call builds a new table, a new set of totals and new logos, one for each
            // engine.
            Func<PdfReportData> single = () =>
            {
                var data = ReportData("REGISTRO DE ASISTENCIA", PageSettingsKind.Centralizador, Attendance().GetTableAsistencia(), "MATEMATICA");
                data.CuadroAsistencia = Totals(Attendance());
                return data;
            };
            string iText = TempFile(".pdf"), quest = TempFile(".pdf");
            new RegistroAsistenciaPdf(single(), iText).Compose();
            new RegistroAsistenciaDocument(single()).GeneratePdf(quest);
            AssertPdfs(new[] { iText, quest }, "REGISTRO DE ASISTENCIA", "FLORES QUISPE ROSA", "Sumatoria", "38.00", "40.00", "ANA ROJAS");
            // The header prints each label beside its own value: the subject beside AREA.
            Assert.Matches(@"AREA:\s+MATEMATICA", PdfText(quest));

            // Two sheets, for MATEMATICA and LENGUAJE, each with its own table and totals, under
            // one title. Both subjects and the shared sums must show up in the output.
            Func<PdfsModel> batch = () =>
            {
                var model = new PdfsModel { Page = AppData.PageSettingsAttendance, Logo1 = Logo(), Logo2 = Logo(), Distrito = Unidad.distrito, UnidadEducativa = Unidad.nombre, Titulo = "REGISTRO DE ASISTENCIAS PRIMER PERIODO", Profesor = Docente.nombre, Idc = Docente.ci, LugarFecha = Unidad.Lugar };
                foreach (var area in new[] { "MATEMATICA", "LENGUAJE" })
                    model.Cuadros.Add(new CuadroModel { Nivel = "PRIMARIA", Area = area, Grado = "5 \" A", TableDatos = Attendance().GetTableAsistencia(), Cuadro = Totals(Attendance()) });
                return model;
            };
            string iTextBatch = TempFile(".pdf"), questBatch = TempFile(".pdf");
            new RegistroAsistenciasPdf(batch(), iTextBatch).Compose();
            new RegistroAsistenciasDocument(batch()).GeneratePdf(questBatch);
            AssertPdfs(new[] { iTextBatch, questBatch }, "REGISTRO DE ASISTENCIAS PRIMER PERIODO", "MATEMATICA", "LENGUAJE", "CHOQUE MAMANI LUIS", "Sumatoria", "38.00");
        }

        private static DataTable GradeSheet()
        {
            // The name column here is APELLIDOS_NOMBRES. SER1 and SABER1 are grouped under SER and
            // SABER, while CALIFICACION has no group.
            var table = CourseTable("APELLIDOS_NOMBRES", new[] { "SER1", "SABER1", "CALIFICACION" },
                new object[] { "CHOQUE MAMANI LUIS", 9, 30, 47 }, new object[] { "FLORES QUISPE ROSA", 10, 35, 72 });
            table.Columns["SER1"].ExtendedProperties["GroupFirst"] = "SER";
            table.Columns["SABER1"].ExtendedProperties["GroupFirst"] = "SABER";
            return table;
        }

        [Fact]
        public void GradeRegistersPrintTheGradesOfEachSheet()
        {
            Func<PdfReportData> single = () => ReportData("REGISTRO DE CALIFICACIONES", PageSettingsKind.Centralizador, GradeSheet().GetTableCalificacion(), "MATEMATICA");
            string iText = TempFile(".pdf"), quest = TempFile(".pdf");
            new RegistroCalificacionPdf(single(), iText).Compose();
            new RegistroCalificacionDocument(single()).GeneratePdf(quest);
            AssertPdfs(new[] { iText, quest }, "REGISTRO DE CALIFICACIONES", "CHOQUE MAMANI LUIS", "72", "ANA ROJAS");

            // Two grade sheets, MATEMATICA and CIENCIAS, built from identical tables. The checks
            // ask for the title, CIENCIAS, a name and the value 47 from the CALIFICACION column.
            Func<PdfsModel> batch = () =>
            {
                var model = new PdfsModel { Page = AppData.PageSettingsNote, Logo1 = Logo(), Logo2 = Logo(), Distrito = Unidad.distrito, UnidadEducativa = Unidad.nombre, Titulo = "CUADROS DE CALIFICACIONES PRIMER PERIODO", Profesor = Docente.nombre, Idc = Docente.ci, LugarFecha = Unidad.Lugar };
                foreach (var area in new[] { "MATEMATICA", "CIENCIAS" })
                    model.Cuadros.Add(new CuadroModel { Nivel = "PRIMARIA", Area = area, Grado = "5 \" A", TableDatos = GradeSheet().GetTableCalificacion() });
                return model;
            };
            string iTextBatch = TempFile(".pdf"), questBatch = TempFile(".pdf");
            new RegistroCalificacionesPdf(batch(), iTextBatch).Compose();
            new RegistroCalificacionesDocument(batch()).GeneratePdf(questBatch);
            AssertPdfs(new[] { iTextBatch, questBatch }, "CUADROS DE CALIFICACIONES PRIMER PERIODO", "CIENCIAS", "FLORES QUISPE ROSA", "47");
        }

        [Fact]
        public void ReportCardAndFiliationListAreWritten()
        {
            // Both grade columns are marked numMateria "1" and grouped under PRIMER TRIMESTRE. The
            // asserted 95 is FLORES QUISPE ROSA's CALIFICACION.
            var boletin = CourseTable("NOMBRE", new[] { "CALIF_1", "CALIFICACION" }, new object[] { "CHOQUE MAMANI LUIS", 61, 64 }, new object[] { "FLORES QUISPE ROSA", 93, 95 });
            foreach (var name in new[] { "CALIF_1", "CALIFICACION" })
            {
                boletin.Columns[name].ExtendedProperties["numMateria"] = "1";
                boletin.Columns[name].ExtendedProperties["GroupFirst"] = "PRIMER TRIMESTRE";
            }
            string iText = TempFile(".pdf"), quest = TempFile(".pdf");
            new RegistroBoletinPdf(ReportData("BOLETIN PRIMER TRIMESTRE", PageSettingsKind.Boletin, boletin.GetTableBoletinTrimestral()), iText).Compose();
            new RegistroBoletinDocument(ReportData("BOLETIN PRIMER TRIMESTRE", PageSettingsKind.Boletin, boletin.GetTableBoletinTrimestral())).GeneratePdf(quest);
            AssertPdfs(new[] { iText, quest }, "BOLETIN PRIMER TRIMESTRE", "FLORES QUISPE ROSA", "95");

            // No grade columns at all, so the table holds only Nro. and EST_NOMBRES until the date
            // column is added.
            var students = CourseTable("EST_NOMBRES", new string[0], new object[] { "CHOQUE MAMANI LUIS" }, new object[] { "FLORES QUISPE ROSA" });
            students.Columns.Add("EST_FECHA_DE_NACIMIENTO", typeof(DateTime)).Caption = "NACIMIENTO";
            students.Columns["EST_FECHA_DE_NACIMIENTO"].ExtendedProperties["GroupFirst"] = "DATOS";
            // Only the first student gets a birth date; the second row's date stays DBNull. The
            // expected "03/09/2014" is this date written month first.
            students.Rows[0]["EST_FECHA_DE_NACIMIENTO"] = new DateTime(2014, 3, 9);
            string filiation = TempFile(".pdf");
            using (var report = new FiliationReport(filiation, AppData.PageSettingsFiliacion, ReportData("LISTA DE ESTUDIANTES", PageSettingsKind.Centralizador, students.GetSharpTableEstudiantes())))
                report.GeneratePdf();
            AssertPdfs(new[] { filiation }, "LISTA DE ESTUDIANTES", "CHOQUE MAMANI LUIS", "03/09/2014", "ANA ROJAS");
        }

        /// <summary>
        /// The program's own iText reports (honour roll, pre-report cards, initial level, student
        /// list, annual summary) register these handlers and end with the signatures block.
        /// </summary>
        [Fact]
        public void PageHeadersOfTheInlineReportsDrawTheirData()
        {
            // Maps each header handler to a string it must put on the page: the report's title, or
            // the school's name when no title is passed.
            var curso = new Curso { grado = "QUINTO", paralelo = "A", nivel = new Nivel { descripcion = "PRIMARIA" } };
            var handlers = new Dictionary<IEventHandler, string>
            {
                { new HeaderCuadroHonorPdf(Logo().ToArray(), Logo().ToArray(), Docente, Unidad, "CUADRO DE HONOR"), "CUADRO DE HONOR" },
                { new HeaderNotasInicialPdf(Logo().ToArray(), Logo().ToArray(), Docente, Unidad, new CursoMateria { curso = curso }, "ANTROPOMETRIA"), "ANTROPOMETRIA" },
                { new HeaderPrelibreta(Logo().ToArray(), Logo().ToArray(), Unidad, curso), Unidad.nombre },
                { new HeaderPrelibreta2(Logo().ToArray(), Logo().ToArray(), Unidad, curso), Unidad.nombre },
                { new HeaderEstudiantePdf(Logo().ToArray(), Logo().ToArray(), Docente, Unidad, curso, "PRIMER PERIODO"), Unidad.nombre },
                { new HeaderCentralizadorAnualPdf(Logo().ToArray(), Logo().ToArray(), Docente, Unidad, curso, "AREAS"), "AREAS" }
            };
            // Each handler gets its own PDF. It is registered for START_PAGE, so it runs as every
            // page begins. A 200-point top margin starts the body well down the page, and
            // AgregarFooter's block must supply DIRECTOR(A).
            foreach (var handler in handlers)
            {
                string file = TempFile(".pdf");
                var pdf = new PdfDocument(new PdfWriter(file));
                pdf.AddEventHandler(PdfDocumentEvent.START_PAGE, handler.Key);
                var document = new Document(pdf, iText.Kernel.Geom.PageSize.LETTER);
                document.SetMargins(200, 30, 30, 30);
                document.Add(new Paragraph("CHOQUE MAMANI LUIS"));
                document.Add(new PdfExtensions().AgregarFooter());
                document.Close();
                AssertPdfs(new[] { file }, handler.Value, "CHOQUE MAMANI LUIS", "DIRECTOR(A)");
                // Each label prints beside its own value: the teacher's name beside PROFESOR.
                if (handler.Key is HeaderNotasInicialPdf || handler.Key is HeaderCentralizadorAnualPdf)
                    Assert.Matches(@"PROFESOR:\s+ANA ROJAS", PdfText(file));
            }
        }

        /// <summary>
        /// The workbook counterpart of ReportData, with a fixed course and subject and new logo
        /// streams on each call.
        /// </summary>
        private static ExcelReportData WorkbookData(string nameSheet, string titulo, string nivel, XlTable table)
        {
            return new ExcelReportData
            {
                NameSheet = nameSheet,
                Logo1 = Logo(),
                Logo2 = Logo(),
                UnidadEducativa = Unidad.nombre,
                CodigoSie = Unidad.sie,
                DireccionDistrital = Unidad.distrito,
                TituloReporte = titulo,
                Nivel = nivel,
                Grado = "QUINTO \"A\"",
                Area = "MATEMATICA",
                Profesor = Docente.nombre,
                Idc = Docente.ci,
                Lugar = Unidad.Lugar,
                Table = table
            };
        }

        /// <summary>
        /// The values and formulas of every sheet of the written workbook, by sheet name.
        /// </summary>
        private static Dictionary<string, List<string>> Sheets(string path)
        {
            // For each worksheet, the used range's cells in order, each as its value's string or
            // else its formula, with empty entries dropped. A sheet with nothing in it has a null
            // Dimension and gives an empty list. EPPlus returns formulas without a leading "=",
            // which is why the expoferia check looks for "IF(".
            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                return package.Workbook.Worksheets.ToDictionary(ws => ws.Name, ws => ws.Dimension == null ? new List<string>() :
                    ws.Cells[ws.Dimension.Address].Select(c => c.Value != null ? Convert.ToString(c.Value) : c.Formula).Where(v => !string.IsNullOrEmpty(v)).ToList());
            }
        }

        /// <summary>
        /// A period summary with the list number as text, as the centralizer workbooks take it.
        /// </summary>
        private static DataTable SummaryForWorkbook(params object[][] students)
        {
            // The columns are created empty, so their types can still be changed. Column ordinal n
            // takes the type of the first student's value at n - 1, with 0 as the floor. That
            // gives Nro. and DISPLAY_NAME the name's string type, and the four subjects the types
            // of the four scores. At least one student is required, since students[0] is read.
            var table = CourseTable("DISPLAY_NAME", new[] { "MATEMATICA", "LENGUAJE", "CIENCIAS", "ARTES" });
            table.Columns["Nro."].DataType = typeof(string);
            foreach (DataColumn column in table.Columns)
                column.DataType = students[0][Math.Max(column.Ordinal - 1, 0)].GetType();
            // Rows are added after the types are set, numbered "1", "2" and so on as text.
            foreach (var student in students)
                table.Rows.Add(new object[] { (table.Rows.Count + 1).ToString() }.Concat(student).ToArray());
            return table;
        }

        /// <summary>
        /// Each row holds a name, then the MATEMATICA, LENGUAJE, CIENCIAS and ARTES scores, in the
        /// order of SummaryForWorkbook's columns.
        /// </summary>
        private static readonly object[][] FourStudents =
        {
            new object[] { "CHOQUE MAMANI LUIS", 78, 45, 60, 70 }, new object[] { "FLORES QUISPE ROSA", 91, 66, 80, 85 },
            new object[] { "LIMA CRUZ TEO", 55, 59, 61, 62 }, new object[] { "PAZ SOLIZ ELSA", 83, 84, 86, 99 }
        };

        [Fact]
        public void CentralizerWorkbooksFillTheirTemplates()
        {
            string single = TempFile(".xlsx"), inicial = TempFile(".xlsx"), several = TempFile(".xlsx");
            new CentralizadorXlGenerator(WorkbookData("5TO A", "CENTRALIZADOR DE NOTAS PRIMER PERIODO", "PRIMARIA", SummaryForWorkbook(FourStudents).XlTableCentralizer()), "Centralizador").SaveToFile(single);
            // The same students with every value turned into a string, so the initial workbook
            // gets text columns. The asserted "99" is PAZ SOLIZ ELSA's ARTES value.
            var qualitative = FourStudents.Select(s => s.Select(v => (object)v.ToString()).ToArray()).ToArray();
            new CentralizadorInicialXlGenerator(WorkbookData("1RO A", "CENTRALIZADOR INICIAL PRIMER PERIODO", "INICIAL", SummaryForWorkbook(qualitative).XlTableCentralizerInicial()), "Centralizadores - Inicial").SaveToFile(inicial);
            new CentralizadoresXlGenerator(new List<ExcelReportData>
            {
                WorkbookData("5TO A", "CENTRALIZADORES PRIMER PERIODO", "PRIMARIA", SummaryForWorkbook(FourStudents).XlTableCentralizer()),
                WorkbookData("1RO B", "CENTRALIZADORES PRIMER PERIODO", "SECUNDARIA", SummaryForWorkbook(new object[] { "ROCA VELA IVAN", 71, 72, 73, 74 }).XlTableCentralizer())
            }, "Centralizadores").SaveToFile(several);

            // The single and initial workbooks must each hold exactly one sheet, since Single
            // throws on more or fewer. A cell only has to contain COCHABAMBA, not equal it.
            foreach (var file in new[] { single, inicial })
            {
                var cells = Sheets(file).Values.Single();
                Assert.Contains("PAZ SOLIZ ELSA", cells);
                Assert.Contains("ANA ROJAS", cells);
                Assert.Contains(cells, c => c.Contains("COCHABAMBA"));
            }
            Assert.Contains("CENTRALIZADOR DE NOTAS PRIMER PERIODO", Sheets(single).Values.Single());
            Assert.Contains("99", Sheets(inicial).Values.Single());

            // One sheet per ExcelReportData, named by its NameSheet and kept in list order.
            var sheets = Sheets(several);
            Assert.Equal(new[] { "5TO A", "1RO B" }, sheets.Keys);
            Assert.Contains("PAZ SOLIZ ELSA", sheets["5TO A"]);
            Assert.Contains("ROCA VELA IVAN", sheets["1RO B"]);
            Assert.All(sheets.Values, cells => Assert.Contains("ANA ROJAS", cells));
        }

        [Fact]
        public void CentralizerWorkbookOfTwoStudentsKeepsItsSignatureBlock()
        {
            string file = TempFile(".xlsx");
            new CentralizadorXlGenerator(WorkbookData("5TO A", "CENTRALIZADOR DE NOTAS PRIMER PERIODO", "PRIMARIA", SummaryForWorkbook(FourStudents.Take(2).ToArray()).XlTableCentralizer()), "Centralizador").SaveToFile(file);
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                var sheet = package.Workbook.Worksheets.Single();
                // With two students, the second name lands in B12, and the signature line and
                // teacher's name must still sit at D18 and D19.
                Assert.Equal("FLORES QUISPE ROSA", sheet.Cells["B12"].Text);
                // The signature line stays right above the teacher's name.
                Assert.Equal("________________________", sheet.Cells["D18"].Text);
                Assert.Equal("ANA ROJAS", sheet.Cells["D19"].Text);
            }
        }

        private static DataTable Students()
        {
            // A single name column, the form that the draft and expoferia converters receive here.
            var table = new DataTable("ntitem");
            table.Columns.Add("NombresCompletos", typeof(string));
            foreach (var name in new[] { "CHOQUE MAMANI LUIS", "FLORES QUISPE ROSA", "LIMA CRUZ TEO", "PAZ SOLIZ ELSA" })
                table.Rows.Add(name);
            return table;
        }

        [Fact]
        public void DraftWorkbooksListTheStudentsOfEachCourse()
        {
            string attendance = TempFile(".xlsx");
            // The date range runs from a Monday to the following Sunday. The checks require the
            // Monday and Friday headings, and no heading for the Saturday.
            new DraftAsistenciasXlGenerator2(new List<ExcelReportData>
            {
                WorkbookData("5TO A MARZO", "ASISTENCIAS MARZO", "PRIMARIA", Students().XlTableDraftAttendance(new DateTime(2025, 3, 3), new DateTime(2025, 3, 9), true))
            }, "B3").SaveToFile(attendance);
            var days = Sheets(attendance)["5TO A MARZO"];
            Assert.Contains("PAZ SOLIZ ELSA", days);
            Assert.Contains("03 - LUNES", days);
            Assert.Contains("07 - VIERNES", days);
            Assert.DoesNotContain("08 - SABADO", days);
            Assert.Contains("ANA ROJAS", days);

            string grades = TempFile(".xlsx");
            new DraftCalificacionesXlGenerator(new List<ExcelReportData>
            {
                WorkbookData("5TO A MAT", "CALIFICACIONES PRIMER PERIODO", "PRIMARIA", Students().XlTableDraftNote()),
                WorkbookData("ESP A", "CALIFICACIONES PRIMER PERIODO", "Educación Especial", Students().XlTableDraftNote())
            }, "F4").SaveToFile(grades);
            // Besides two sheets with the given names, including the Educación Especial one, the
            // workbook must not keep a sheet named TEMPLATE.
            var sheets = Sheets(grades);
            Assert.DoesNotContain("TEMPLATE", sheets.Keys);
            foreach (var sheet in new[] { "5TO A MAT", "ESP A" })
            {
                Assert.Contains("LIMA CRUZ TEO", sheets[sheet]);
                Assert.Contains("Apellidos y Nombres", sheets[sheet]);
                Assert.Contains("CALIFICACIONES PRIMER PERIODO", sheets[sheet]);
                Assert.Contains("ANA ROJAS", sheets[sheet]);
            }
        }

        [Fact]
        public void ExpoferiaTemplateAndReportCardWorkbookAreWritten()
        {
            string expoferia = TempFile(".xlsx");
            new PlantillaExpoferiaXlGenerator(new List<ExcelReportData>
            {
                WorkbookData("5TO A", "LISTA DE ESTUDIANTES PARA EXPOFERIA", "NIVEL PRIMARIA", Students().XlTableDraftNote())
            }, "datos de los estudiantes").SaveToFile(expoferia);
            var sheet = Sheets(expoferia)["5TO A"];
            Assert.Contains("LISTA DE ESTUDIANTES PARA EXPOFERIA", sheet);
            Assert.Contains("FLORES QUISPE ROSA", sheet);
            Assert.Contains(sheet, c => c.StartsWith("IF(C12>D12/2"));

            // A two-row header. ESTUDIANTE spans both rows of column 1, PRIMER TRIMESTRE spans
            // columns 2 and 3 of row 1, and SER and SABER sit under it in row 2.
            var header = new TableHeader();
            header.AddCell(new HeaderCell { Text = "ESTUDIANTE", Row = 1, Column = 1, RowSpan = 2, ColSpan = 1 });
            header.AddCell(new HeaderCell { Text = "PRIMER TRIMESTRE", Row = 1, Column = 2, RowSpan = 1, ColSpan = 2 });
            header.AddCell(new HeaderCell { Text = "SER", Row = 2, Column = 2, RowSpan = 1, ColSpan = 1 });
            header.AddCell(new HeaderCell { Text = "SABER", Row = 2, Column = 3, RowSpan = 1, ColSpan = 1 });
            string boletin = TempFile(".xlsx");
            new BoletinXlGenerator(header).SaveToFile(boletin);
            // Cells are read row by row and empty ones are dropped, so the single sheet must hold
            // exactly these four texts in this order.
            Assert.Equal(new[] { "ESTUDIANTE", "PRIMER TRIMESTRE", "SER", "SABER" }, Sheets(boletin).Values.Single());
        }
    }
}
