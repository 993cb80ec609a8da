/*
 * Runs the data layer against real LiteDB files in the temp folder. NewGradeBook writes the
 * periods, dimensions, parameters and two logos, disposes the LiteDatabase, and only then points
 * SessionProvider at the file and reinitialises AppBook. The repositories from RepositoryFactory
 * then read and write that file. Because the session is process-wide, each call replaces the book
 * of the previous test. The catalog, month and subject tests read the data shipped with the
 * program or held in AppData and do not open a grade book.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Implementation;
using LiteDB;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The grade book (LiteDB file) and the catalogs through the repositories and AppBook. The
    /// session is process-wide, so every test that opens a grade book is in this class.
    /// </summary>
    public class ModelsTests
    {
        /// <summary>
        /// Writes a grade book the way the New command does (MainView.DataFile OnNewDocumentClick) and
        /// opens it as the program does.
        /// </summary>
        private static string NewGradeBook()
        {
            // A unique file per call, so each test starts from an empty book.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".database");
            using (var db = new LiteDatabase(path))
            {
                // One PNG stream is uploaded twice. Position is reset before each upload because
                // the first upload leaves the stream at its end, and the second upload would
                // otherwise read nothing.
                var ms = new MemoryStream();
                // This 8×8 size is what the logo test later expects back for the ministry logo id.
                new Bitmap(8, 8).Save(ms, ImageFormat.Png);
                ms.Position = 0;
                db.FileStorage.Upload("idLogoAnterior", "Logo_Anterior.png", ms);
                ms.Position = 0;
                db.FileStorage.Upload("idLogoMinisterio", "Logo Ministerio.png", ms);

                var dimension = new List<Dimension> {
                    new Dimension { descripcion = "SER", puntaje = 10, fondo = "#E4BFB7" },
                    new Dimension { descripcion = "SABER", puntaje = 45, fondo = "#F3F3C4" },
                    new Dimension { descripcion = "HACER/DECIDIR", puntaje = 40, fondo = "#CAE8CF" },
                };
                var periodos = new List<Periodo> {
                    new Periodo { id = 1, descripcion = "PRIMER TRIMESTRE", fechaInicio = new DateTime(2026, 2, 2), fechaFinal = new DateTime(2026, 5, 8) },
                    new Periodo { id = 2, descripcion = "SEGUNDO TRIMESTRE", fechaInicio = new DateTime(2026, 5, 11), fechaFinal = new DateTime(2026, 8, 31) },
                    new Periodo { id = 3, descripcion = "TERCER TRIMESTRE", fechaInicio = new DateTime(2026, 9, 1), fechaFinal = new DateTime(2026, 12, 2) }
                };
                var pm = new Parametro {
                    unidad = new UnidadEducativa(),
                    profesor = new Profesor(),
                    updateAplicacion = true,
                    NotasMinimas = new Dictionary<int, NotaMinima>()
                };
                // Keys 0 to 3: key 0 has score 0 and keys 1 to 3 have score 20; the first test
                // reads key 3 and expects 20.
                pm.NotasMinimas.Add(0, new NotaMinima { Enabled = false, Score = 0 });
                pm.NotasMinimas.Add(1, new NotaMinima { Enabled = false, Score = 20 });
                pm.NotasMinimas.Add(2, new NotaMinima { Enabled = false, Score = 20 });
                pm.NotasMinimas.Add(3, new NotaMinima { Enabled = false, Score = 20 });

                // These collection names are the ones the repositories read, as the first test's
                // read-back shows.
                db.GetCollection<Periodo>("periodo", BsonAutoId.ObjectId).Insert(periodos);
                db.GetCollection<Dimension>("dimension", BsonAutoId.ObjectId).Insert(dimension);
                db.GetCollection<Parametro>("parametro", BsonAutoId.ObjectId).Insert(pm);
            }
            // The connection string is set only after the using block has disposed the database,
            // and AppBook.Init then starts from this new file.
            SessionProvider.ConnectionString = path;
            AppBook.Init();
            return path;
        }

        /// <summary>
        /// Insert gives the course its id. Later lookups and deletes by curso.id rely on it, so
        /// each inserted course must get a distinct id.
        /// </summary>
        private static Curso AddCourse(Nivel nivel, string grado, string paralelo)
        {
            var curso = new Curso { nivel = nivel, grado = grado, paralelo = paralelo };
            RepositoryFactory.GetCursoRepository().Insert(curso);
            return curso;
        }

        private static Nivel AddLevel(string descripcion, string abreviatura)
        {
            var nivel = new Nivel { descripcion = descripcion, abreviatura = abreviatura };
            RepositoryFactory.GetNivelRepository().Insert(nivel);
            return nivel;
        }

        [Fact]
        public void NewGradeBookIsWrittenReopenedAndReadBack()
        {
            // The returned path is unused; the global session already points at the new book.
            NewGradeBook();

            // What LoadDatos reads when the file is opened.
            Assert.Equal(new[] { 1, 2, 3 }, RepositoryFactory.GetPeriodoRepository().GetAll().Select(p => p.id));
            Assert.Equal(new[] { "SER", "SABER", "HACER/DECIDIR" }, RepositoryFactory.GetDimensionRepository().GetAll().Select(d => d.descripcion));
            Parametro parametro = RepositoryFactory.GetParametroRepository().Get();
            Assert.Equal(20, parametro.NotasMinimas[3].Score);
            // One of the two uploaded logo ids must be reported as present.
            Assert.True(RepositoryFactory.GetStorageRepository().ExistImage(AppData.Logo2));

            // The course editor then adds a level, a course and its subject.
            Nivel nivel = AddLevel("SECUNDARIA", "S");
            Curso curso = AddCourse(nivel, "PRIMERO", "A");
            var materia = new Materia { area = "MATEMÁTICA", campo = "CIENCIA TECNOLOGÍA Y PRODUCCIÓN", abreviatura = "MAT", nivel = nivel.id };
            RepositoryFactory.GetMateriaRepository().Insert(materia);
            RepositoryFactory.GetCursoMateriaRepository().Insert(new CursoMateria { curso = curso, materia = materia });

            // Single requires exactly one link. The stored link comes back with its nested subject
            // and its course, including the course's level.
            CursoMateria stored = RepositoryFactory.GetCursoMateriaRepository().GetAll(curso.id).Single();
            Assert.Equal("MAT", stored.materia.abreviatura);
            Assert.Equal("S", stored.curso.nivel.abreviatura);

            // The course's student table is kept in the book and saved with it.
            AppCreate.TableStudent(curso);
            // The student table name is derived from the course, so the same name finds the table
            // again after reload.
            string name = AppBook.GetNameTableEstudiante(curso);
            // The two values fill the first two columns. The Find and row["Nombres"] below show
            // these are the primary key and Nombres.
            AppBook.Get(name).Rows.Add("4455667", "ANA");
            // Structure is saved before data. After Init, the loads run in the same order, so the
            // row found below has been read back from the file.
            AppBook.SaveBookStructure();
            AppBook.SaveAllDataTables();

            AppBook.Init();
            AppBook.LoadBookStructure();
            AppBook.LoadAllDataTables();

            DataRow row = AppBook.Get(name).Rows.Find("4455667");
            Assert.Equal("ANA", row["Nombres"]);
        }

        [Fact]
        public void DeletesMatchTheStoredFields()
        {
            NewGradeBook();
            var estudiantes = RepositoryFactory.GetEstudianteRepository();
            // curso is a numeric course id; students 1 and 2 share course 5, and student 3 is in
            // course 6.
            estudiantes.Insert(new Estudiante { id = "1", nombres = "ANA", curso = 5 });
            estudiantes.Insert(new Estudiante { id = "2", nombres = "LUIS", curso = 5 });
            estudiantes.Insert(new Estudiante { id = "3", nombres = "EVA", curso = 6 });

            // DeleteByIdCurso returns the number removed, 2, and leaves only the course-6 student.
            Assert.Equal(2, estudiantes.DeleteByIdCurso(5));
            Assert.Equal(new[] { "EVA" }, estudiantes.GetAll(6).Select(e => e.nombres));

            var notebooks = RepositoryFactory.GetNoteBookRepository();
            notebooks.Insert(new NoteBook { Id = "MasterBook", Schema = "<x/>", Version = AppData.General });
            // Delete by the string id reports one removal, after which Get returns null.
            Assert.Equal(1, notebooks.Delete("MasterBook"));
            Assert.Null(notebooks.Get("MasterBook"));
        }

        [Fact]
        public void CourseSubjectsAreListedInSchoolOrderAndDeletedByCourse()
        {
            NewGradeBook();
            Nivel secundaria = AddLevel("SECUNDARIA", "S");
            Nivel primaria = AddLevel("PRIMARIA", "P");
            Curso s2b = AddCourse(secundaria, "SEGUNDO", "B");
            Curso p3a = AddCourse(primaria, "TERCERO", "A");
            Curso s2a = AddCourse(secundaria, "SEGUNDO", "A");
            Curso p1a = AddCourse(primaria, "PRIMERO", "A");
            var materia = new Materia { area = "MATEMÁTICA", abreviatura = "MAT" };
            RepositoryFactory.GetMateriaRepository().Insert(materia);
            var repository = RepositoryFactory.GetCursoMateriaRepository();
            // The links are inserted in the order s2b, p3a, s2a, p1a. The expected list shows
            // GetAll ordering them by level (P before S), then grade, then parallel (A before B),
            // not by insertion.
            repository.Insert(new[] { s2b, p3a, s2a, p1a }.Select(c => new CursoMateria { curso = c, materia = materia }).ToList());

            Assert.Equal(new[] { "P PRIMERO A", "P TERCERO A", "S SEGUNDO A", "S SEGUNDO B" },
                repository.GetAll().Select(cm => $"{cm.curso.nivel.abreviatura} {cm.curso.grado} {cm.curso.paralelo}"));

            // Only the link of s2a is removed: 3 links remain, and that course has 0 subjects
            // assigned.
            Assert.Equal(1, repository.DeleteByCurso(s2a.id));
            Assert.Equal(3, repository.GetAll().Count);
            Assert.Equal(0, repository.MateriasAsignadas(s2a.id));
        }

        [Fact]
        public void CatalogsShippedWithTheProgramAreRead()
        {
            // The catalogs come with the program, so no grade book is opened; exactly 3 levels are
            // expected.
            Assert.Equal(3, RepositoryFactory.GetLevelRepository().GetAll().Count);
            List<Departaments> departamentos = RepositoryFactory.GetDepartamentRepository().GetAll();
            Assert.NotEmpty(departamentos);
            // Departments must already come back sorted by Description.
            Assert.Equal(departamentos.Select(d => d.Description).OrderBy(d => d), departamentos.Select(d => d.Description));

            // Districts are fetched by department id and must all belong to it; the first district
            // must also list at least one school.
            int departamento = departamentos.First(d => d.Description == "LA PAZ").Id;
            List<Districts> distritos = RepositoryFactory.GetDistrictRepository().GetAll(departamento);
            Assert.NotEmpty(distritos);
            Assert.All(distritos, d => Assert.Equal(departamento, d.Departament));
            Assert.NotEmpty(RepositoryFactory.GetSchoolRepository().GetAll(distritos[0].Id));
        }

        /// <summary>
        /// Attendance columns and titles look month names up by DateTime.Month; the export combos'
        /// month ids are the same numbers, and name the attendance tables 2 to 12.
        /// </summary>
        [Fact]
        public void MonthNamesFollowTheCalendarMonth()
        {
            var date = new DateTime(2026, 2, 10);
            // Month names are indexed by the calendar month, so February is index 2; an
            // abbreviation plus the day forms a column name such as FEB10.
            Assert.Equal("FEBRERO", AppData.NameMeses[date.Month]);
            Assert.Equal("FEB10", AppData.AbrevMeses[date.Month] + date.Day);
            Assert.Equal("DICIEMBRE", AppData.NameMeses[new DateTime(2026, 12, 1).Month]);
            // Range(2, 11) yields 2 through 12, so the month ids run from 2 to 12, and each
            // description matches the name at that index.
            Assert.Equal(Enumerable.Range(2, 11), AppData.Meses.Select(m => m.Id));
            Assert.All(AppData.Meses, m => Assert.Equal(AppData.NameMeses[m.Id], m.Descripcion));
        }

        /// <summary>
        /// The reports load logos under many ids; a new book holds two. The Excel fillers read the
        /// stream with Image.FromStream as it comes back.
        /// </summary>
        [Fact]
        public void LogosTheBookNeverStoredComeBackBlank()
        {
            NewGradeBook();
            var storage = RepositoryFactory.GetStorageRepository();

            // An id the book never stored still yields a readable 1×1 image instead of failing.
            using (Image image = Image.FromStream(storage.DownloadImage("escudo_minedu.png")))
            {
                Assert.Equal(new Size(1, 1), image.Size);
            }
            // The upper-case id still finds the logo uploaded as "idLogoMinisterio", so the id
            // match ignores case and returns the 8×8 PNG.
            using (Image image = Image.FromStream(storage.DownloadImage("IDLOGOMINISTERIO")))
            {
                Assert.Equal(new Size(8, 8), image.Size);
            }
        }

        [Fact]
        public void SecondarySubjectsFollowTheTechnicalTrack()
        {
            // Loads the class catalog into AppData, where GetMaterias reads it; technical and
            // common counts for fifth-year secondary come from the same catalog.
            AppData.Classes = RepositoryFactory.GetClassRepository().GetAll();
            var curso = new Curso { nivel = new Nivel { abreviatura = "S" }, grado = "QUINTO", paralelo = "A" };
            int technical = AppData.Classes.Count(c => c.Nivel == "S" && c.Grade == "QUINTO" && c.Bth);
            int common = AppData.Classes.Count(c => c.Nivel == "S" && c.Grade == "QUINTO" && !c.Bth);

            // The school's technical flag decides the result: without it only the non-Bth subjects
            // are returned, and with it the Bth subjects are added on top.
            AppData.Parametros = new Parametro { unidad = new UnidadEducativa { tecnico = false } };
            List<Materia> plain = AppData.GetMaterias(curso);
            AppData.Parametros = new Parametro { unidad = new UnidadEducativa { tecnico = true } };
            List<Materia> withTrack = AppData.GetMaterias(curso);

            Assert.Equal(common, plain.Count);
            Assert.Equal(common + technical, withTrack.Count);
            // Every subject returned must carry a non-empty abbreviation.
            Assert.All(withTrack, m => Assert.False(string.IsNullOrEmpty(m.abreviatura)));
        }
    }
}
