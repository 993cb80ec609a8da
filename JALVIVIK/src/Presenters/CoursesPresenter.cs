/*
 * Creates class groups in bulk from grids of section check boxes. The constructor reads all levels
 * and grades once and gives the view one CursoParalelo row per grade of the initial, primary and
 * secondary level ids. When the view raises AddCursos, view_AddCursos finds or inserts a Nivel for
 * each row with a ticked section, turns the ticks into Curso objects and inserts them together. It
 * then builds each group's tables and, for initial groups, its subject links. MainPresenter must
 * be set before that event, because the tree rebuild and save run last and go through it.
 */
namespace JALVIVIK.Presentation.Presenters
{
    using CP.Localization;
    using JALVIVIK.Models;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Models.Interfaces;
    using JALVIVIK.Packages.Logger;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Level = JALVIVIK.Presentation.Level;

    /// <summary>
    /// Creates many class groups at once, one for each ticked section (A to G) of every grade in
    /// the initial, primary and secondary lists.
    /// </summary>
    public class CoursesPresenter
    {
        private readonly ICoursesView view;
        private readonly INivelRepository iNivelRepository;
        private readonly ICursoRepository iCursoRepository;
        private readonly IGradeRepository gradeRepository;
        private readonly ILevelRepository levelRepository;
        /// <summary>
        /// Filled once in the constructor and read by the three row builders at the end of the
        /// class; levels added later are not seen by this presenter.
        /// </summary>
        private readonly IList<Levels> levels;
        private readonly ISubjectRepository subjectRepository;
        private readonly IMateriaRepository iMateriaRepository;
        private readonly ICursoMateriaRepository iCursoMateriaRepository;
        /// <summary>
        /// Stays null until the MainPresenter property is set. view_AddCursos only touches it after
        /// all groups and tables are made, so a null here throws at that point, and the catch
        /// reports it.
        /// </summary>
        private MainPresenter mainPresenter;

        public CoursesPresenter(Views.ViewContracts.ICoursesView view)
        {
            this.view = view;
            this.iNivelRepository = RepositoryFactory.GetNivelRepository();
            this.iCursoRepository = RepositoryFactory.GetCursoRepository();
            this.levelRepository = RepositoryFactory.GetLevelRepository();
            this.gradeRepository = RepositoryFactory.GetGradeRepository();
            this.subjectRepository = RepositoryFactory.GetSubjectRepository();
            this.iMateriaRepository = RepositoryFactory.GetMateriaRepository();
            this.iCursoMateriaRepository = RepositoryFactory.GetCursoMateriaRepository();
            // The levels must be read before the row lists below are built, because each row
            // builder looks its level up in this list.
            this.levels = levelRepository.GetAll();
            IList<Grades> grades = gradeRepository.GetAll();
            // Each grade becomes one row of section check boxes, tied to its level from the list
            // read above. First throws if that level is missing.
            this.view.CursosInicial = grades.Where(c => c.Nivel.Equals(Level.INICIAL)).Select(CursoParaleloLoadInicial).ToList();
            this.view.CursosPrimaria = grades.Where(c => c.Nivel.Equals(Level.PRIMARIA)).Select(CursoParaleloLoadPrimaria).ToList();
            // Secondary rows use the BACHILLERATO level id. A grade whose Nivel matches none of
            // the three ids gets no row in any list.
            this.view.CursosSecundaria = grades.Where(c => c.Nivel.Equals(Level.BACHILLERATO)).Select(CursoParaleloLoadSecundaria).ToList();
            // AddCursos is the only view event handled here. Edit just opens the form, and the
            // rows already exist from construction.
            this.view.AddCursos += this.view_AddCursos;
        }

        public MainPresenter MainPresenter
        {
            get
            {
                return mainPresenter;
            }
            set
            {
                mainPresenter = value;
            }
        }

        void view_AddCursos()
        {
            // Declared once and reassigned for each non-initial group in the table loop; initial
            // groups never read it.
            List<Materia> materias;
            // Collects groups from the initial, primary and secondary lists in that order. The
            // same order is used for the insert and for building tables.
            List<Curso> cursos = new List<Curso>();
            try
            {
                foreach (CursoParalelo c in view.CursosInicial)
                {
                    // Rows with no ticked section are skipped entirely, so no level lookup or
                    // insert happens for them.
                    if (c.ParaleloA || c.ParaleloB || c.ParaleloC ||
                        c.ParaleloD || c.ParaleloE || c.ParaleloF ||
                        c.ParaleloG)
                    {
                        // A level is inserted the first time one of its rows has a ticked section.
                        // Later rows then find it by its description.
                        Nivel nivel = iNivelRepository.GetByDescription(c.Nivel.Descripcion);
                        if (nivel == null)
                        {
                            nivel = new Nivel()
                            {
                                id = 0,
                                descripcion = c.Nivel.Descripcion,
                                abreviatura = c.Nivel.Abreviatura
                            };
                            iNivelRepository.Insert(nivel);
                        }
                        // Every group from this row holds the same Nivel object: the one just
                        // found or just inserted.
                        List<Curso> cursoEijidos = CursoParaleloToCurso(c, nivel);
                        cursos.AddRange(cursoEijidos);
                    }
                }

                // Same per-row steps as the initial loop. For example, a primary row with B and D
                // ticked adds two groups, with sections B and D, to the list.
                foreach (CursoParalelo c in view.CursosPrimaria)
                {
                    if (c.ParaleloA || c.ParaleloB || c.ParaleloC ||
                        c.ParaleloD || c.ParaleloE || c.ParaleloF ||
                        c.ParaleloG)
                    {
                        Nivel nivel = iNivelRepository.GetByDescription(c.Nivel.Descripcion);
                        if (nivel == null)
                        {
                            nivel = new Nivel()
                            {
                                id = 0,
                                descripcion = c.Nivel.Descripcion,
                                abreviatura = c.Nivel.Abreviatura
                            };
                            iNivelRepository.Insert(nivel);
                        }
                        List<Curso> cursoEijidos = CursoParaleloToCurso(c, nivel);
                        cursos.AddRange(cursoEijidos);
                    }
                }

                // The level description used for the lookup comes from the row's Levels entry,
                // which the constructor set from the level list.
                foreach (CursoParalelo c in view.CursosSecundaria)
                {
                    if (c.ParaleloA || c.ParaleloB || c.ParaleloC ||
                        c.ParaleloD || c.ParaleloE || c.ParaleloF ||
                        c.ParaleloG)
                    {
                        Nivel nivel = iNivelRepository.GetByDescription(c.Nivel.Descripcion);
                        if (nivel == null)
                        {
                            nivel = new Nivel()
                            {
                                id = 0,
                                descripcion = c.Nivel.Descripcion,
                                abreviatura = c.Nivel.Abreviatura
                            };
                            iNivelRepository.Insert(nivel);
                        }
                        List<Curso> cursoEijidos = CursoParaleloToCurso(c, nivel);
                        cursos.AddRange(cursoEijidos);
                    }
                }

                // All groups are inserted in one call before any tables are built. A failure
                // inside the table loop leaves the groups already inserted and their earlier
                // tables in place.
                iCursoRepository.Insert(cursos);

                // The branch is chosen by the abbreviation of the stored or inserted Nivel, not by
                // which of the three lists the row came from.
                foreach (Curso current in cursos)
                {
                    AppCreate.TableStudent(current);

                    // The per-group table setup follows the same branches and period numbers as
                    // the single-group add.
                    if (current.nivel.abreviatura.Equals(Presentation.Constants.InicialAbreviatura))
                    {
                        // Only initial groups get subject links here. The other levels read their
                        // subjects through AppData.GetMaterias instead.
                        LoadModuleSubject(current);
                        AppCreate.TableAntropometrica(current);
                        AppCreate.TableListaUtiles(current);

                        // Periods 1 to 3 again; the initial-level centralizers come before their
                        // relation calls.
                        AppCreate.TableNoteInicial(current, 1);
                        AppCreate.TableNoteInicial(current, 2);
                        AppCreate.TableNoteInicial(current, 3);
                        // Attendance numbers 2 to 12 match the primary branch below; keep both
                        // lists in step.
                        AppCreate.TableAssistance(current, 2);
                        AppCreate.TableAssistance(current, 3);
                        AppCreate.TableAssistance(current, 4);
                        AppCreate.TableAssistance(current, 5);
                        AppCreate.TableAssistance(current, 6);
                        AppCreate.TableAssistance(current, 7);
                        AppCreate.TableAssistance(current, 8);
                        AppCreate.TableAssistance(current, 9);
                        AppCreate.TableAssistance(current, 10);
                        AppCreate.TableAssistance(current, 11);
                        AppCreate.TableAssistance(current, 12);
                        AppCreate.TableCentralizadorInicial(current, 1);
                        AppCreate.TableCentralizadorInicial(current, 2);
                        AppCreate.TableCentralizadorInicial(current, 3);
                        AppCreate.AddRelationCalificacionCentralizadorInicial(current, 1);
                        AppCreate.AddRelationCalificacionCentralizadorInicial(current, 2);
                        AppCreate.AddRelationCalificacionCentralizadorInicial(current, 3);
                        AppCreate.TableAnualInicial(current);
                        AppCreate.AddRelationCentralizadorAnualInicial(current, 1);
                        AppCreate.AddRelationCentralizadorAnualInicial(current, 2);
                        AppCreate.AddRelationCentralizadorAnualInicial(current, 3);
                    }
                    else
                    {
                        // Primary groups also get auxiliary attendance tables 1 to 3. Any
                        // abbreviation other than initial or primary gets neither attendance set,
                        // only the student, centralizer and yearly tables.
                        if (current.nivel.abreviatura.Equals(Presentation.Constants.PrimariaAbreviatura))
                        {
                            AppCreate.TableAssistance(current, 2);
                            AppCreate.TableAssistance(current, 3);
                            AppCreate.TableAssistance(current, 4);
                            AppCreate.TableAssistance(current, 5);
                            AppCreate.TableAssistance(current, 6);
                            AppCreate.TableAssistance(current, 7);
                            AppCreate.TableAssistance(current, 8);
                            AppCreate.TableAssistance(current, 9);
                            AppCreate.TableAssistance(current, 10);
                            AppCreate.TableAssistance(current, 11);
                            AppCreate.TableAssistance(current, 12);
                            AppCreate.TableAssistanceAuxiliar(current, 1);
                            AppCreate.TableAssistanceAuxiliar(current, 2);
                            AppCreate.TableAssistanceAuxiliar(current, 3);
                        }

                        // Here the subject list is read once per group and reused for every
                        // centralizer, yearly and relation call.
                        materias = AppData.GetMaterias(current);
                        AppCreate.TableCentralizer(current, 1, materias);
                        AppCreate.TableCentralizer(current, 2, materias);
                        AppCreate.TableCentralizer(current, 3, materias);
                        // The yearly table takes its periods from AppData.Periodos, while the
                        // centralizers and relations use the fixed periods 1 to 3.
                        AppCreate.TableAnual(current, AppData.Periodos, materias);
                        AppCreate.AddRelationCentralizadorAnual(current, 1, materias);
                        AppCreate.AddRelationCentralizadorAnual(current, 2, materias);
                        AppCreate.AddRelationCentralizadorAnual(current, 3, materias);
                    }
                }

                // Unlike the single-group add, this rebuilds the trees before saving the
                // structure.
                mainPresenter.BuildTreeViews();
                // The structure is saved only after every group's tables were built. An exception
                // earlier in the loop skips both the save and CloseView, so the form stays open.
                mainPresenter.SaveStructure();
                this.view.CloseView();
            }
            catch (Exception exc)
            {
                // The line of the throwing frame is logged in front of the message; it is 0 when
                // no debug symbols are found.
                int wanted_column = new StackTrace(exc, true).GetFrame(0).GetFileLineNumber();
                // The error is logged twice: once as text with the frame line and the stack trace,
                // and once with the exception object.
                LogUtil.LogError(Resources.DialogMessages.Error + wanted_column + " " + exc.Message +
            System.Environment.NewLine + exc.StackTrace);
                LogUtil.LogError(exc.Message, exc);
                // The user sees only the exception message, with no line number.
                view.MessageError(exc.Message, Resources.DialogMessages.Error);
            }
        }

        /// <summary>
        /// Same subject linking as in the single-group presenter: matched by abbreviation, a
        /// missing subject is inserted, and a link is only added when Check finds none.
        /// </summary>
        private void LoadModuleSubject(Curso c)
        {
            // The subjects already stored for the group's level are read once, before the loop. A
            // subject inserted during this call is not added to that list.
            List<Materia> materias = iMateriaRepository.GetByNivel(c.nivel.id);
            // The template subjects always come from level 1, whatever level id the group has.
            foreach (Subjects subject in subjectRepository.GetAllLevel(1))
            {
                Materia materia = materias.FirstOrDefault(m => m.abreviatura.Equals(subject.Abreviatura));
                if (materia == null)
                {
                    materia = new Materia()
                    {
                        id = 0,
                        campo = subject.Campo,
                        area = subject.Area,
                        abreviatura = subject.Abreviatura,
                        nivel = c.nivel.id
                    };
                    iMateriaRepository.Insert(materia);
                }
                CursoMateria curso_materia = new CursoMateria() { id = 0, curso = c, materia = materia };
                if (iCursoMateriaRepository.Check(curso_materia) == null)
                {
                    iCursoMateriaRepository.Insert(curso_materia);
                }
            }
        }

        /// <summary>
        /// No rows are rebuilt, so the view keeps the CursoParalelo objects it got at construction.
        /// </summary>
        public void Edit()
        {
            view.OpenView();
        }

        /// <summary>
        /// Returns groups in section order A to G, one per ticked box; all share the same level
        /// instance.
        /// </summary>
        private List<Curso> CursoParaleloToCurso(CursoParalelo c, Nivel e)
        {
            // For example, grade 1 with A and C ticked gives two groups, 1 A then 1 C. A row with
            // no ticks gives an empty list, though the caller never passes one.
            List<Curso> cursos = new List<Curso>();
            if (c.ParaleloA)
            {
                // Id is left at its default; the new groups get no explicit id.
                cursos.Add(new Curso() { grado = c.Grado, paralelo = "A", nivel = e });
            }
            if (c.ParaleloB)
            {
                cursos.Add(new Curso() { grado = c.Grado, paralelo = "B", nivel = e });
            }
            if (c.ParaleloC)
            {
                cursos.Add(new Curso() { grado = c.Grado, paralelo = "C", nivel = e });
            }
            if (c.ParaleloD)
            {
                cursos.Add(new Curso() { grado = c.Grado, paralelo = "D", nivel = e });
            }
            if (c.ParaleloE)
            {
                cursos.Add(new Curso() { grado = c.Grado, paralelo = "E", nivel = e });
            }
            if (c.ParaleloF)
            {
                cursos.Add(new Curso() { grado = c.Grado, paralelo = "F", nivel = e });
            }
            if (c.ParaleloG)
            {
                cursos.Add(new Curso() { grado = c.Grado, paralelo = "G", nivel = e });
            }
            return cursos;
        }

        /// <summary>
        /// First throws InvalidOperationException when no level with this id was read. The
        /// constructor then fails while building the row list.
        /// </summary>
        CursoParalelo CursoParaleloLoadInicial(Grades c)
        {
            return new CursoParalelo()
            {
                Grado = c.Grado,
                Nivel = levels.First(l => l.Id.Equals(Level.INICIAL))
            };
        }

        /// <summary>
        /// Runs once per primary grade, and each call searches the level list again.
        /// </summary>
        CursoParalelo CursoParaleloLoadPrimaria(Grades c)
        {
            return new CursoParalelo()
            {
                Grado = c.Grado,
                Nivel = levels.First(l => l.Id.Equals(Level.PRIMARIA))
            };
        }

        /// <summary>
        /// Secondary grades are tied to the BACHILLERATO level, the same id the constructor filters
        /// them by.
        /// </summary>
        CursoParalelo CursoParaleloLoadSecundaria(Grades c)
        {
            return new CursoParalelo()
            {
                Grado = c.Grado,
                Nivel = levels.First(l => l.Id.Equals(Level.BACHILLERATO))
            };
        }
    }
}
