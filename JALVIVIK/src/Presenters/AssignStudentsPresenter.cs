/*
 * Builds a grid of the course's students against its workshop subjects (those whose abbreviation
 * starts with "Tp") and writes the ticks back into each subject's tables. LoadData fills the
 * shared dtMaterias: one row per student with name fields and one bool column per subject, ticked
 * when the student already has a row in that subject's first-period grade table. Save then walks
 * those subject columns and syncs each one into the subject's three attendance tables, three grade
 * tables and report-card table, adding or removing rows by student id. Save reads dtMaterias, so it
 * depends on LoadData having built it when the presenter was created.
 */
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JALVIVIK.Presentation.Presenters
{
    public class AssignStudentsPresenter
    {
        #region Field

        private readonly IAssignStudents view;
        private JALVIVIK.Models.Interfaces.ICursoMateriaRepository repository;
        /// <summary>
        /// One row per student, with name columns plus one bool column per workshop subject; it
        /// stays empty, so Save has nothing to sync, when the student table is missing or no
        /// subject qualifies.
        /// </summary>
        private DataTable dtMaterias = new DataTable();

        #endregion Field

        #region Constructor

        public AssignStudentsPresenter(IAssignStudents view)
        {
            this.view = view;
            // Registers this presenter with the view so the view can call Save and Edit.
            this.view.SetController(this);
            repository = RepositoryFactory.GetCursoMateriaRepository();
            LoadData();
        }

        #endregion Constructor

        #region Method

        private void LoadData()
        {
            // Nothing is loaded unless AppBook already holds the course's student table.
            string nameTable = AppBook.GetNameTableEstudiante(view.Curso);

            if (AppBook.Contains(nameTable))
            {
                DataTable table = AppBook.Get(nameTable);

                var cursoMaterias = repository.GetAll(view.Curso.id);
                IList<Materia> materias = new List<Materia>();
                foreach (CursoMateria item in cursoMaterias)
                {
                    // StartsWith here is case-sensitive and culture-sensitive, so only
                    // abbreviations beginning with exactly "Tp" get a column.
                    if (item.materia.abreviatura.StartsWith("Tp"))
                    {
                        materias.Add(item.materia);
                    }
                }

                if (materias.Count > 0)
                {
                    dtMaterias = new DataTable("CalificacionTaller");
                    // Save looks for a "Materia" extended property holding the subject id on each
                    // subject column, and the loop below writes to the name columns.
                    AppTable.GetTableAsignacion(dtMaterias, materias);

                    foreach (DataRow item in table.Rows)
                    {
                        DataRow a = dtMaterias.NewRow();

                        a.SetField("IdEstudiante", item.Field<string>("IdEstudiante"));
                        a.SetField("Apellidos", item.Field<string>("Apellidos"));
                        a.SetField("Codigo", item.Field<string>("Codigo"));
                        a.SetField("Orden", item.Field<int?>("Orden"));
                        a.SetField("Nombres", item.Field<string>("Nombres"));

                        foreach (Materia itemMateria in materias)
                        {
                            // The column name is the abbreviation with "_1BI" and "_1er_T"
                            // removed, e.g. "TpX_1BI" becomes "TpX"; SetField throws if no column
                            // has that name.
                            string column = itemMateria.abreviatura.Replace("_1BI", string.Empty).Replace("_1er_T", string.Empty);
                            a.SetField(column, GetAssignMateriaByStudent(item.Field<string>("IdEstudiante"), itemMateria));
                        }

                        dtMaterias.Rows.Add(a);
                    }

                    view.Data = dtMaterias;
                }
            }
        }

        /// <summary>
        /// True when the student has a row in the subject's period-1 grade table; Rows.Find matches
        /// the table's primary key.
        /// </summary>
        private bool GetAssignMateriaByStudent(string id, Materia materia)
        {
            string nameTable = AppBook.GetNameTableCalificacion(new CursoMateria { curso = view.Curso, materia = materia }, 1);
            return AppBook.DbBook.Tables[nameTable].Rows.Find(id) != null;
        }

        public void Save()
        {
            try
            {
                // Fresh list used to map each column's subject id back to its CursoMateria.
                IList<CursoMateria> cursoMaterias = repository.GetAll(view.Curso.id);

                foreach (DataColumn column in dtMaterias.Columns)
                {
                    // Only subject columns carry the "Materia" property, so the name columns are
                    // skipped.
                    if (column.ExtendedProperties.Contains("Materia"))
                    {
                        // The cast requires the stored property to be a boxed int.
                        CursoMateria cursoMateria = cursoMaterias.FirstOrDefault(x => x.materia.id == (int)column.ExtendedProperties["Materia"]);

                        if (cursoMateria != null)
                        {
                            // Periods 1 to 3 each have their own attendance table, and Create2
                            // does the same for the grade tables.
                            Create(cursoMateria, 1, column.ColumnName);
                            Create(cursoMateria, 2, column.ColumnName);
                            Create(cursoMateria, 3, column.ColumnName);

                            Create2(cursoMateria, 1, column.ColumnName);
                            Create2(cursoMateria, 2, column.ColumnName);
                            Create2(cursoMateria, 3, column.ColumnName);
                            CreateBoletin(cursoMateria, column.ColumnName);
                            string nametable = AppBook.GetNameTableEstudiante(view.Curso);
                            // Persists the course's student table after each subject column is
                            // synced.
                            AppBook.SaveDataTableByCourse(nametable);
                        }
                    }
                }

                // If any step throws, control goes to the catch and the view stays open.
                view.CloseView();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Report-card sync. A ticked student gets a new row with only the first column set to the
        /// student id, and an unticked one loses its row. Because the key is checked first, repeated
        /// saves neither duplicate nor fail.
        /// </summary>
        private void CreateBoletin(CursoMateria cursoMateria, string columnName)
        {
            DataTable dtBoletin = AppBook.Get(AppBook.GetNameTableBoletin(cursoMateria));

            foreach (DataRow item in dtMaterias.Rows)
            {
                if (item.Field<bool>(columnName))
                {
                    if (dtBoletin.Rows.Find(item.Field<string>("IdEstudiante")) == null)
                    {
                        dtBoletin.Rows.Add(item.Field<string>("IdEstudiante"));
                    }
                }
                else
                {
                    if (dtBoletin.Rows.Find(item.Field<string>("IdEstudiante")) != null)
                    {
                        DataRow oRow = dtBoletin.Rows.Find(item.Field<string>("IdEstudiante"));
                        dtBoletin.Rows.Remove(oRow);
                    }
                }
            }
        }

        /// <summary>
        /// Same add-or-remove rule as CreateBoletin, applied to the attendance table of the given
        /// period.
        /// </summary>
        private void Create(CursoMateria cursoMateria, int periodo, string columnName)
        {
            DataTable dtBoletin = AppBook.Get(AppBook.GetNameTableAsistencia(cursoMateria, periodo));

            foreach (DataRow item in dtMaterias.Rows)
            {
                if (item.Field<bool>(columnName))
                {
                    if (dtBoletin.Rows.Find(item.Field<string>("IdEstudiante")) == null)
                    {
                        dtBoletin.Rows.Add(item.Field<string>("IdEstudiante"));
                    }
                }
                else
                {
                    if (dtBoletin.Rows.Find(item.Field<string>("IdEstudiante")) != null)
                    {
                        DataRow oRow = dtBoletin.Rows.Find(item.Field<string>("IdEstudiante"));
                        dtBoletin.Rows.Remove(oRow);
                    }
                }
            }
        }

        /// <summary>
        /// Same add-or-remove rule, applied to the grade table of the given period.
        /// </summary>
        private void Create2(CursoMateria cursoMateria, int periodo, string columnName)
        {
            DataTable dtBoletin = AppBook.Get(AppBook.GetNameTableCalificacion(cursoMateria, periodo));

            foreach (DataRow item in dtMaterias.Rows)
            {
                if (item.Field<bool>(columnName))
                {
                    if (dtBoletin.Rows.Find(item.Field<string>("IdEstudiante")) == null)
                    {
                        dtBoletin.Rows.Add(item.Field<string>("IdEstudiante"));
                    }
                }
                else
                {
                    if (dtBoletin.Rows.Find(item.Field<string>("IdEstudiante")) != null)
                    {
                        DataRow oRow = dtBoletin.Rows.Find(item.Field<string>("IdEstudiante"));
                        dtBoletin.Rows.Remove(oRow);
                    }
                }
            }
        }

        /// <summary>
        /// Reopens the view without reloading dtMaterias.
        /// </summary>
        public void Edit()
        {
            view.OpenView();
        }

        #endregion Method
    }
}
