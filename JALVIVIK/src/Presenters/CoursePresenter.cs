/*
 * Runs the course create, edit and delete dialog. The constructor fetches repositories from
 * RepositoryFactory, fills the view's level list and subscribes to its events, and Edit stores the
 * chosen course in the cursoMateria field before opening the view. The add, edit and delete
 * handlers then all work on that field, with GetCursoMateria copying the view's level, grade and
 * parallel into it. Adding a course inserts it and then builds its per-course tables through
 * AppCreate, with a different set for the initial level, while deleting removes them through
 * AppDelete. MainPresenter must be assigned before any handler runs, since each successful add,
 * edit or delete calls it to rebuild the tree views.
 */
namespace JALVIVIK.Presentation.Presenters
{
    using JALVIVIK.Models;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Models.Interfaces;
    using JALVIVIK.Infrastructure.Enums;
    using CP.Localization;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CoursePresenter
    {
        private readonly ICourseView view;
        private readonly IEstudianteRepository iEstudianteRepository;
        private readonly INivelRepository iNivelRepository;
        private readonly ICursoRepository iCursoRepository;
        private readonly ICursoMateriaRepository iCursoMateriaRepository;
        private readonly IMateriaRepository iMateriaRepository;
        private readonly ILevelRepository levelRepository;
        private readonly IGradeRepository gradeRepository;
        private readonly ISubjectRepository subjectRepository;
        /// <summary>
        /// Course being edited, or null when creating; set by Edit, filled or created by
        /// GetCursoMateria, and read by the delete handler.
        /// </summary>
        private Curso cursoMateria;
        /// <summary>
        /// Used to save the structure and rebuild the tree views, so it must be set before the view
        /// raises any event.
        /// </summary>
        private MainPresenter mainPresenter;

        public CoursePresenter(ICourseView view)
        {
            this.view = view;
            this.iCursoRepository = RepositoryFactory.GetCursoRepository();
            this.iCursoMateriaRepository = RepositoryFactory.GetCursoMateriaRepository();
            this.iEstudianteRepository = RepositoryFactory.GetEstudianteRepository();
            this.iNivelRepository = RepositoryFactory.GetNivelRepository();
            this.iMateriaRepository = RepositoryFactory.GetMateriaRepository();
            this.levelRepository = RepositoryFactory.GetLevelRepository();
            this.gradeRepository = RepositoryFactory.GetGradeRepository();
            this.subjectRepository = RepositoryFactory.GetSubjectRepository();
            // The levels shown come from levelRepository, while GetCursoMateria matches the chosen
            // one against iNivelRepository by description.
            this.view.Niveles = this.levelRepository.GetAll();
            this.view.AddCurso += this.view_AddCurso;
            this.view.EditCurso += this.view_EditCurso;
            this.view.DeleteCurso += this.view_DeleteCurso;
            // Changing the level reloads the grade list through RefreshList.
            this.view.NivelChanged += this.RefreshList;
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

        /// <summary>
        /// Handles the view's add event. A course is created only if no course with the same grade
        /// and parallel exists in the same level; otherwise the view shows an error naming the
        /// existing grade and parallel. Any exception is shown as an error message and leaves the
        /// view open.
        /// </summary>
        void view_AddCurso()
        {
            try
            {
                Curso current = GetCursoMateria();
                Curso old = iCursoRepository.FindGradoParalelo(current.grado, current.paralelo, current.nivel.id);
                if (old == null)
                {
                    // The course row is inserted before AppCreate builds its tables, so each table
                    // call receives the stored course.
                    iCursoRepository.Insert(current);
                    AppCreate.TableStudent(current);

                    // Initial-level groups get their own note, centralizer and yearly
                    // tables and link their subjects first; all other levels share the
                    // subject-based centralizer path.
                    if (current.nivel.abreviatura.Equals(Presentation.Constants.InicialAbreviatura))
                    {
                        // Makes sure each level-1 subject exists as a Materia and is linked to
                        // this course before the per-period tables are built.
                        LoadModuleSubject(current);
                        AppCreate.TableAntropometrica(current);
                        AppCreate.TableListaUtiles(current);

                        // Note tables, centralizers and their relations cover periods 1 to 3,
                        // while attendance tables use indexes 2 to 12, eleven tables in all.
                        AppCreate.TableNoteInicial(current, 1);
                        AppCreate.TableNoteInicial(current, 2);
                        AppCreate.TableNoteInicial(current, 3);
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
                        // Primary groups get attendance tables and three auxiliary attendance tables.
                        // They still fall through to the shared centralizer setup below.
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

                        // The subject list is read once for the centralizers and the yearly table;
                        // each relation call below reads it again.
                        List<Materia> materias = AppData.GetMaterias(current);
                        AppCreate.TableCentralizer(current, 1, materias);
                        AppCreate.TableCentralizer(current, 2, materias);
                        AppCreate.TableCentralizer(current, 3, materias);
                        AppCreate.TableAnual(current, AppData.Periodos, materias);
                        AppCreate.AddRelationCentralizadorAnual(current, 1, AppData.GetMaterias(current));
                        AppCreate.AddRelationCentralizadorAnual(current, 2, AppData.GetMaterias(current));
                        AppCreate.AddRelationCentralizadorAnual(current, 3, AppData.GetMaterias(current));
                    }

                    // Only after every table exists is the structure saved and the tree views
                    // rebuilt, and the view closes only on this success path.
                    mainPresenter.SaveStructure();
                    mainPresenter.BuildTreeViews();
                    view.CloseView();
                }
                else
                {
                    // The existing course's grade and parallel are spliced between the resource
                    // texts so the message names the clashing course.
                    view.MessageError(Resources.DialogMessages.ExistsCourseSelected + old.grado + Resources.DialogMessages.Parallel + old.paralelo + Resources.DialogMessages.ChooseAnotherCourse, Resources.DialogMessages.Error);
                }
            }
            catch (Exception exc)
            {
                view.MessageError(exc.Message, Resources.DialogMessages.Error);
            }
        }

        /// <summary>
        /// Makes sure every subject returned by GetAllLevel(1) has a Materia in this course's
        /// level, matched by abbreviation, inserting one with id 0 when missing, and then links it
        /// to the course. A null from Check means no link exists yet, so running this again adds no
        /// duplicate links.
        /// </summary>
        private void LoadModuleSubject(Curso c)
        {
            List<Materia> materias = iMateriaRepository.GetByNivel(c.nivel.id);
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
        /// Handles the view's edit event: GetCursoMateria updates the stored course from the view,
        /// it is passed to the repository's Insert, and only the tree views are rebuilt; no
        /// AppCreate tables are built here.
        /// </summary>
        void view_EditCurso()
        {
            try
            {
                Curso current = GetCursoMateria();
                iCursoRepository.Insert(current);
                mainPresenter.BuildTreeViews();
                this.view.CloseView();
            }
            catch (Exception exc)
            {
                view.MessageError(exc.Message, Resources.DialogMessages.Error);
            }
        }

        /// <summary>
        /// Handles the view's delete event on the course stored by Edit. Subject links and students
        /// go first, then the per-course tables, and the course row last; an exception stops the
        /// sequence at that step and is shown as an error.
        /// </summary>
        void view_DeleteCurso()
        {
            try
            {
                iCursoMateriaRepository.DeleteByCurso(cursoMateria.id);
                iEstudianteRepository.DeleteByIdCurso(cursoMateria.id);
                AppDelete.RemoveTableAnual(cursoMateria);
                AppDelete.RemoveTableCentralizador(cursoMateria, 1);
                AppDelete.RemoveTableCentralizador(cursoMateria, 2);
                AppDelete.RemoveTableCentralizador(cursoMateria, 3);
                // The level's own tables that view_AddCurso builds; those a level lacks are skipped.
                for (int periodo = 1; periodo <= 3; periodo++)
                {
                    AppDelete.RemoveTableNote(cursoMateria, periodo);
                    AppDelete.RemoveTableAssistanceAuxiliar(cursoMateria, periodo);
                }
                for (int periodo = 2; periodo <= 12; periodo++)
                {
                    AppDelete.RemoveTableAssistance(cursoMateria, periodo);
                }
                AppDelete.RemoveTableListaUtiles(cursoMateria);
                AppDelete.RemoveTableAntropometrica(cursoMateria);
                AppDelete.RemoveTableEstudiante(cursoMateria);
                iCursoRepository.Delete(cursoMateria);
                mainPresenter.BuildTreeViews();
            }
            catch (Exception exc)
            {
                view.MessageError(exc.Message, Resources.DialogMessages.Error);
            }
        }

        /// <summary>
        /// Fills the view's grade list with the grades whose Nivel equals the view's IdNivel;
        /// nothing happens while no level is chosen.
        /// </summary>
        void RefreshList()
        {
            if (view.Nivel != null)
            {
                List<Grades> grades = gradeRepository.GetAll();
                view.Cursos = grades.Where(c => c.Nivel.Equals(view.IdNivel)).ToList();
            }
        }

        /// <summary>
        /// Entry point for the dialog: null opens it in Create mode and a course opens it in Update
        /// mode with its values shown. Resetting the field here keeps a previously handled course
        /// from being reused on the next add.
        /// </summary>
        public void Edit(Curso cursoMateria)
        {
            this.cursoMateria = cursoMateria;
            FillData(cursoMateria);
            view.EditMode = cursoMateria == null ? DataFormEditMode.Create : DataFormEditMode.Update;
            view.OpenView();
        }

        /// <summary>
        /// Copies the course's level description, grade and parallel into the view; a null course
        /// leaves the view's fields as they are.
        /// </summary>
        void FillData(Curso cursoMateria)
        {
            if (cursoMateria != null)
            {
                view.Nivel = cursoMateria.nivel.descripcion;
                view.Grado = cursoMateria.grado;
                view.Paralelo = cursoMateria.paralelo;
                this.cursoMateria = cursoMateria;
            }
        }

        /// <summary>
        /// Builds the course to save from the view. The level is found by exact description match,
        /// and if none exists a new level with the view's description and abbreviation is inserted
        /// first. The stored course is updated in place when present; otherwise a new one with id 0
        /// is created and kept in the field.
        /// </summary>
        private Curso GetCursoMateria()
        {
            Nivel level = null;
            level = iNivelRepository.GetAll().FirstOrDefault(c => c.descripcion.Equals(view.Nivel));
            if (level == null)
            {
                level = new Nivel();
                level.id = 0;
                level.descripcion = view.Nivel;
                level.abreviatura = view.Abreviatura;
                iNivelRepository.Insert(level);
            }
            if (cursoMateria == null)
            {
                cursoMateria = new Curso();
                cursoMateria.id = 0;
                cursoMateria.grado = view.Grado;
                cursoMateria.nivel = level;
                cursoMateria.paralelo = view.Paralelo;
            }
            else
            {
                cursoMateria.paralelo = view.Paralelo;
                cursoMateria.grado = view.Grado;
                cursoMateria.nivel = level;
            }
            return cursoMateria;
        }
    }
}
