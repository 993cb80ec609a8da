/*
 * Assigns subjects to a course. The view lists the subjects of the course's level from the subject
 * catalog, with the course's current subjects ticked. Saving links each newly ticked subject to the
 * course and builds its grade, report-card and attendance tables and its summary columns; an
 * unticked subject loses its link and those tables again. Initial-level courses keep their grades
 * in course tables, so for them only the link changes.
 */
namespace JALVIVIK.Presentation.Presenters
{
    using JALVIVIK.Infrastructure.EAggregator;
    using JALVIVIK.Models;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Models.Events;
    using JALVIVIK.Models.Interfaces;
    using JALVIVIK.Presentation.Models;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class SubjectsPresenter
    {
        private readonly ISubjectsView view;
        private readonly ICursoMateriaRepository cursoMateriaRepository;
        private readonly IMateriaRepository materiaRepository;

        public SubjectsPresenter(ISubjectsView view)
        {
            this.view = view;
            this.view.SetController(this);
            cursoMateriaRepository = RepositoryFactory.GetCursoMateriaRepository();
            materiaRepository = RepositoryFactory.GetMateriaRepository();
            // The catalog numbers its levels itself; the course's level is found by abbreviation.
            Levels level = RepositoryFactory.GetLevelRepository().GetAll()
                .FirstOrDefault(l => l.Abreviatura.Equals(view.Curso.nivel.abreviatura));
            this.view.Subjects = level == null ? new List<Subjects>() : RepositoryFactory.GetSubjectRepository().GetAllLevel(level.Id);
            this.view.CursoMaterias = cursoMateriaRepository.GetAll(view.Curso.id);
        }

        public MainPresenter MainPresenter { get; set; }

        public IEventAggregator EventAggregator { get; set; }

        public void Edit()
        {
            view.OpenView();
        }

        public void Save()
        {
            Curso curso = view.Curso;
            bool inicial = curso.nivel.abreviatura.Equals(Presentation.Constants.InicialAbreviatura);
            foreach (ItemSubject item in view.SubjectsAsign)
            {
                if (item.ItemChecked && !item.Asignado)
                {
                    CursoMateria cursoMateria = new CursoMateria { id = 0, curso = curso, materia = GetMateria(item.Subjec, curso), AreaTecnica = item.AreaTecnica };
                    if (cursoMateriaRepository.Check(cursoMateria) == null)
                    {
                        cursoMateriaRepository.Insert(cursoMateria);
                        if (!inicial)
                            CreateTables(cursoMateria);
                    }
                }
                else if (!item.ItemChecked && item.Asignado)
                {
                    if (!inicial)
                        RemoveTables(item.CursoMateria);
                    cursoMateriaRepository.Delete(item.CursoMateria);
                }
            }
            MainPresenter?.SaveStructure();
            // The course's tables are stored with their rows, as the student page stores them.
            AppBook.SaveDataTableByCourse(AppBook.GetNameTableEstudiante(curso));
            MainPresenter?.BuildTreeViews();
            for (int periodo = 1; periodo <= 3; periodo++)
                EventAggregator?.PublishEvent(new RefreshCurso { Curso = curso, Periodo = periodo });
            view.CloseView();
        }

        /// <summary>
        /// The grade book's subject of the course's level with the catalog subject's abbreviation;
        /// stored first when the grade book has none yet.
        /// </summary>
        private Materia GetMateria(Subjects subject, Curso curso)
        {
            Materia materia = materiaRepository.GetByNivel(curso.nivel.id).FirstOrDefault(m => m.abreviatura.Equals(subject.Abreviatura));
            if (materia == null)
            {
                materia = new Materia { id = 0, campo = subject.Campo, area = subject.Area, abreviatura = subject.Abreviatura, nivel = curso.nivel.id };
                materiaRepository.Insert(materia);
            }
            return materia;
        }

        /// <summary>
        /// A primary subject outside the technical area takes its attendance from the course's
        /// auxiliary attendance; every other subject keeps its own.
        /// </summary>
        private static bool UsesAuxiliarAttendance(CursoMateria cursoMateria)
        {
            return cursoMateria.curso.nivel.abreviatura.Equals(Presentation.Constants.PrimariaAbreviatura) && !cursoMateria.AreaTecnica;
        }

        private static void CreateTables(CursoMateria cursoMateria)
        {
            List<Materia> materias = new List<Materia> { cursoMateria.materia };
            for (int periodo = 1; periodo <= 3; periodo++)
                AppCreate.TableNote(cursoMateria, periodo);
            AppCreate.TableBoletin(cursoMateria);
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                if (UsesAuxiliarAttendance(cursoMateria))
                {
                    AppCreate.AddRelationAsistenciaAuxiliarCalificacion(cursoMateria, periodo);
                    DropKeyConstraint(AppBook.GetNameRelationAsistenciaAuxiliarCalificacion(cursoMateria, periodo));
                }
                else
                {
                    AppCreate.TableAssistance(cursoMateria, periodo);
                    AppCreate.AddRelationAsistenciaCalificacion(cursoMateria, periodo);
                    DropKeyConstraint(AppBook.GetNameRelationAsistenciaCalificacion(cursoMateria, periodo));
                }
                AppCreate.AddColumnCentralizador(cursoMateria.curso, materias, periodo);
                AppCreate.AddRelationCalificacionCentralizador(cursoMateria, periodo);
            }
            AppCreate.AddColumnAnual(cursoMateria.curso, materias, AppData.Periodos);
        }

        /// <summary>
        /// The student page seeds a new student's grade rows before its attendance rows, so the
        /// attendance only feeds the grade table through the relation and holds no key on it.
        /// </summary>
        private static void DropKeyConstraint(string relationName)
        {
            DataRelation relation = AppBook.DbBook.Relations[relationName];
            relation.ChildTable.Constraints.Remove(relation.ChildKeyConstraint);
        }

        /// <summary>
        /// The same tables and columns as CreateTables, each relation removed before the tables
        /// it joins. The summary columns go by the subjects the course keeps: a column that
        /// CreateTables added for this subject leaves, one the course's grade always has stays.
        /// </summary>
        private void RemoveTables(CursoMateria cursoMateria)
        {
            List<Materia> materias = cursoMateriaRepository.GetAll(cursoMateria.curso.id).Where(c => c.id != cursoMateria.id).Select(c => c.materia).ToList();
            for (int periodo = 1; periodo <= 3; periodo++)
                AppDelete.RemoveRelationCalificacionBoletin(cursoMateria, periodo);
            AppDelete.RemoveTableBoletin(cursoMateria);
            AppDelete.RemoveColumnAnual(cursoMateria.curso, materias, AppData.Periodos);
            for (int periodo = 1; periodo <= 3; periodo++)
            {
                if (UsesAuxiliarAttendance(cursoMateria))
                {
                    AppDelete.RemoveRelationAsistenciaAuxiliarCalificacion(cursoMateria, periodo);
                }
                else
                {
                    AppDelete.RemoveRelationAsistenciaCalificacion(cursoMateria, periodo);
                    AppDelete.RemoveTableAssistance(cursoMateria, periodo);
                }
                AppDelete.RemoveRelationCalificacionCentralizador(cursoMateria, periodo);
                AppDelete.RemoveColumnCentralizador(cursoMateria.curso, materias, periodo);
                AppDelete.RemoveTableNote(cursoMateria, periodo);
            }
        }
    }
}
