/*
 * Removes tables, computed columns and named links from the shared workbook that AppBook holds.
 * Each method builds a table name from a course, course-subject or period through an AppBook
 * naming helper and does nothing when AppBook.Contains reports no such table, so repeated calls
 * are harmless. The relation removers drop a named constraint and then blank the expression of the
 * column that read through it. The table removers strip keys, relations, constraints, rows and
 * columns before handing the name to AppBook.Remove. The column removers rebuild an averaging
 * expression before dropping the columns of a subject that is no longer listed.
 */
using JALVIVIK.Models.DataModels;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Holds no state of its own: every method reads and changes tables owned by AppBook, so
    /// effects are visible to all other code using the same book.
    /// </summary>
    public static class AppDelete
    {
        /// <summary>
        /// Drops the period columns of one subject that is no longer in materias from the course's
        /// annual table, after rewriting TotalAnual without them; periodos must be the same periods
        /// whose ids were appended to those column names.
        /// </summary>
        public static void RemoveColumnAnual(Curso curso, IList<Materia> materias, IList<Periodo> periodos)
        {
            string nameTable = AppBook.GetNameTableAnual(curso);
            // A missing annual table makes the call a no-op, so it is safe when the course has no
            // annual sheet yet.
            if (AppBook.Contains(nameTable))
            {
                string primaryColumnName = string.Empty;
                DataTable table = AppBook.Get(nameTable);
                foreach (DataColumn column in table.Columns)
                {
                    // A column counts as orphaned when it carries an "IdMateria" extended property
                    // (the subject's id as text, from AppCreate.AddColumnAnual) whose value matches
                    // no id in materias. Only the first such column is handled, because of the
                    // break, so several dropped subjects need several calls.
                    if (column.ExtendedProperties.ContainsKey("IdMateria") &&
                        materias.FirstOrDefault((m) => m.id.ToString().Equals(column.ExtendedProperties["IdMateria"])) == null)
                    {
                        // The tagged column's name minus its last character is used as the subject
                        // prefix; for a column "MAT1" the prefix is "MAT", and later the columns
                        // "MAT" plus each period id are matched and removed.
                        primaryColumnName = column.ColumnName.Remove((column.ColumnName.Length - 1));
                        break;
                    }
                }
                // An empty prefix means no orphaned column was found, or the tagged name was a
                // single character, and then the table is left exactly as it was.
                if (!string.IsNullOrEmpty(primaryColumnName))
                {
                    // TotalAnual is rebuilt, as AppCreate.AddColumnAnual builds it, from the period
                    // columns of the other subjects before any column is removed. DataTable
                    // refuses to remove a column that an expression still refers to.
                    List<string> names = table.Columns.Cast<DataColumn>().Where((d) => d.ExtendedProperties.ContainsKey(AppData.XDataName.IsAnualBehavior)
                        && !periodos.Any((p) => d.ColumnName == primaryColumnName + p.id)).Select((c) => c.ColumnName).ToList();
                    // AppTable.RoundedMean receives the joined names and their count; with
                    // remaining columns "LEN1", "LEN2" and "CIE1" it gets "LEN1+LEN2+CIE1" and 3.
                    table.Columns["TotalAnual"].Expression = AppTable.RoundedMean(string.Join("+", names), names.Count);
                    foreach (Periodo periodo in periodos)
                    {
                        // The Contains check skips periods whose column was never created, so a
                        // partial set of period columns does not throw.
                        if (table.Columns.Contains(primaryColumnName + periodo.id.ToString()))
                        {
                            table.Columns.Remove(primaryColumnName + periodo.id.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops the single column of one subject that is no longer in materias from the
        /// centralizador table of the given period, after rewriting Total over the remaining
        /// subject columns.
        /// </summary>
        public static void RemoveColumnCentralizador(Curso curso, IList<Materia> materias, int periodo)
        {
            string nameTable = AppBook.GetNameTableCentralizador(curso, periodo);
            if (AppBook.Contains(nameTable))
            {
                string primaryColumnName = string.Empty;
                DataTable table = AppBook.Get(nameTable);
                foreach (DataColumn column in table.Columns)
                {
                    if (column.ExtendedProperties.ContainsKey("IdMateria") &&
                        materias.FirstOrDefault((m) => m.id.ToString().Equals(column.ExtendedProperties["IdMateria"])) == null)
                    {
                        // Unlike the annual table, the whole column name is the subject column
                        // here, with no period suffix to strip.
                        primaryColumnName = column.ColumnName;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(primaryColumnName))
                {
                    // Only columns tagged IsMateria take part in the new Total, so student, index
                    // or other computed columns are never averaged in.
                    List<string> names = table.Columns.Cast<DataColumn>().Where((d) => d.ExtendedProperties.ContainsKey(AppData.XDataName.IsMateria)
                        && d.ColumnName != primaryColumnName).Select((c) => c.ColumnName).ToList();
                    // Total is reset, as AppCreate.AddColumnCentralizador builds it, before the
                    // Remove call below, because a column still used in its expression cannot be removed.
                    table.Columns["Total"].Expression = AppTable.RoundedMean(string.Join("+", names), names.Count);
                    table.Columns.Remove(primaryColumnName);
                }
            }
        }

        /// <summary>
        /// Unlinks the subject's boletin table from the given period's grades by removing the named
        /// relation and clearing the computed period column; nothing happens if the table or
        /// relation is absent.
        /// </summary>
        public static void RemoveRelationCalificacionBoletin(CursoMateria cm, int periodo)
        {
            string nameTable = AppBook.GetNameTableBoletin(cm);
            if (AppBook.Contains(nameTable))
            {
                DataTable table = AppBook.Get(nameTable);
                string nameRelation = AppBook.GetNameRelationCalificacionBoletin(cm, periodo);
                if (table.Constraints.Contains(nameRelation))
                {
                    // The link is removed first, and then the Periodo<n> column loses its computed
                    // expression so it no longer reads through it. Here n is the period number, so
                    // period 2 uses "Periodo2", as AppCreate names it.
                    table.Constraints.Remove(nameRelation);
                    // The column must exist whenever the relation does, since the indexer returns
                    // null for an unknown name and setting Expression on it would throw.
                    table.Columns[string.Format("Periodo{0}", periodo)].Expression = string.Empty;
                }
            }
        }

        /// <summary>
        /// Unlinks one subject's grades from the centralizador of a period, clears the subject
        /// column's expression and turns that column back into an editable one.
        /// </summary>
        public static void RemoveRelationCalificacionCentralizador(CursoMateria cm, int periodo)
        {
            string nameTable = AppBook.GetNameTableCentralizador(cm.curso, periodo);
            if (AppBook.Contains(nameTable))
            {
                DataTable table = AppBook.Get(nameTable);
                string nameRelation = AppBook.GetNameRelationCalificacionCentralizador(cm, periodo);
                if (table.Constraints.Contains(nameRelation))
                {
                    table.Constraints.Remove(nameRelation);
                    // The column name is the subject abbreviation with parentheses removed; an
                    // abbreviation "MAT(A)" gives the column "MATA".
                    string primaryColumn = cm.materia.abreviatura.Replace("(", string.Empty).Replace(")", string.Empty);
                    table.Columns[primaryColumn].Expression = string.Empty;
                    // The same column under AppBook.DbBook also loses the marker
                    // AppCreate.AddRelationCalificacionCentralizador set with the link and becomes
                    // writable. After the link is removed the value can then be edited directly.
                    AppBook.DbBook.Tables[nameTable].Columns[primaryColumn].ExtendedProperties.Remove(AppData.XDataName.IsAnualBehavior);
                    // The extended ReadOnly property is stored as the text "false" and is kept in
                    // step with the column's ReadOnly flag set on the next line.
                    AppBook.DbBook.Tables[nameTable].Columns[primaryColumn].ExtendedProperties[AppData.XDataName.ReadOnly] = "false";
                    AppBook.DbBook.Tables[nameTable].Columns[primaryColumn].ReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Removes the attendance link from one subject's grade table for a period; INASISTENCIAS
        /// is cleared only if that column exists, so tables without it are still handled.
        /// </summary>
        public static void RemoveRelationAsistenciaCalificacion(CursoMateria cm, int periodo)
        {
            string nameTable = AppBook.GetNameTableCalificacion(cm, periodo);
            if (AppBook.Contains(nameTable))
            {
                DataTable table = AppBook.Get(nameTable);
                string nameRelation = AppBook.GetNameRelationAsistenciaCalificacion(cm, periodo);
                if (table.Constraints.Contains(nameRelation))
                {
                    table.Constraints.Remove(nameRelation);
                    if (table.Columns.Contains("INASISTENCIAS"))
                    {
                        table.Columns["INASISTENCIAS"].Expression = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the attendance removal above but for the auxiliary attendance link; either
        /// removal clears INASISTENCIAS, whether or not the other link is still present.
        /// </summary>
        public static void RemoveRelationAsistenciaAuxiliarCalificacion(CursoMateria cm, int periodo)
        {
            string nameTable = AppBook.GetNameTableCalificacion(cm, periodo);
            if (AppBook.Contains(nameTable))
            {
                DataTable table = AppBook.Get(nameTable);
                string nameRelation = AppBook.GetNameRelationAsistenciaAuxiliarCalificacion(cm, periodo);
                if (table.Constraints.Contains(nameRelation))
                {
                    table.Constraints.Remove(nameRelation);
                    if (table.Columns.Contains("INASISTENCIAS"))
                    {
                        table.Columns["INASISTENCIAS"].Expression = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Tears down the course's anthropometric table. Primary key, relations and constraints go
        /// first because DataTable refuses to clear columns that a key, relation or constraint
        /// still uses; only then are rows and columns cleared and the name dropped from AppBook.
        /// </summary>
        public static void RemoveTableAntropometrica(Curso curso)
        {
            string tableName = AppBook.GetNameTableAntropometrica(curso);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Tears down the course's supplies-list table in the same order as the other table
        /// removers, so columns can be cleared without a constraint or relation still holding them.
        /// </summary>
        public static void RemoveTableListaUtiles(Curso curso)
        {
            string tableName = AppBook.GetNameTableListaUtiles(curso);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Tears down the centralizador table of one period; relations to it are cleared with it,
        /// so any link removers for that table do nothing afterwards because the table is gone.
        /// </summary>
        public static void RemoveTableCentralizador(Curso curso, int periodo)
        {
            string tableName = AppBook.GetNameTableCentralizador(curso, periodo);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Tears down the course's annual table with the same key, relation, constraint, row and
        /// column order.
        /// </summary>
        public static void RemoveTableAnual(Curso curso)
        {
            string tableName = AppBook.GetNameTableAnual(curso);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Tears down the course's student table; clearing its relations also detaches any table
        /// that referred to it as a parent.
        /// </summary>
        public static void RemoveTableEstudiante(Curso curso)
        {
            string tableName = AppBook.GetNameTableEstudiante(curso);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Tears down the boletin table of one course-subject, named from the CursoMateria rather
        /// than from the course alone.
        /// </summary>
        public static void RemoveTableBoletin(CursoMateria cm)
        {
            string tableName = AppBook.GetNameTableBoletin(cm);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Tears down the grade table of one course-subject for a period; the overload taking a
        /// Curso does the same for the table named from the course.
        /// </summary>
        public static void RemoveTableNote(CursoMateria cm, int periodo)
        {
            string tableName = AppBook.GetNameTableCalificacion(cm, periodo);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Tears down the attendance table of one course-subject for a period, located through
        /// GetNameTableAsistencia.
        /// </summary>
        public static void RemoveTableAssistance(CursoMateria cm, int periodo)
        {
            string tableName = AppBook.GetNameTableAsistencia(cm, periodo);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Tears down the auxiliary attendance table, which is named per course and period rather
        /// than per subject.
        /// </summary>
        public static void RemoveTableAssistanceAuxiliar(Curso curso, int periodo)
        {
            string tableName = AppBook.GetNameTableAsistenciaAuxiliar(curso, periodo);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Course-level overload of the grade table removal; it differs from the CursoMateria
        /// version only in the naming helper's argument.
        /// </summary>
        public static void RemoveTableNote(Curso curso, int periodo)
        {
            string tableName = AppBook.GetNameTableCalificacion(curso, periodo);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Course-level overload of the attendance table removal, using the course and period to
        /// build the name.
        /// </summary>
        public static void RemoveTableAssistance(Curso curso, int periodo)
        {
            string tableName = AppBook.GetNameTableAsistencia(curso, periodo);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Removes the initial-level link from grades to a period's centralizador and clears both
        /// PROMEDIO_GENERAL and PROMEDIO, which must both exist once the relation does.
        /// </summary>
        public static void RemoveRelationCalificacionCentralizadorInicial(Curso curso, int periodo)
        {
            string nameTable = AppBook.GetNameTableCentralizador(curso, periodo);
            if (AppBook.Contains(nameTable))
            {
                DataTable table = AppBook.Get(nameTable);
                string nameRelation = AppBook.GetNameRelationCalificacionCentralizadorInicial(curso, periodo);
                if (table.Constraints.Contains(nameRelation))
                {
                    table.Constraints.Remove(nameRelation);
                    table.Columns["PROMEDIO_GENERAL"].Expression = string.Empty;
                    table.Columns["PROMEDIO"].Expression = string.Empty;
                }
            }
        }

        /// <summary>
        /// Removes the link from a period's centralizador to the course's annual table, using the
        /// relation name from GetNameRelationCentralizadorAnual; for period 3 the cleared column is
        /// "PROMEDIO3".
        /// </summary>
        public static void RemoveRelationCentralizadorAnualInicial(Curso curso, int periodo)
        {
            string nameTable = AppBook.GetNameTableAnual(curso);
            if (AppBook.Contains(nameTable))
            {
                DataTable table = AppBook.Get(nameTable);
                string nameRelation = AppBook.GetNameRelationCentralizadorAnual(curso, periodo);
                if (table.Constraints.Contains(nameRelation))
                {
                    table.Constraints.Remove(nameRelation);
                    table.Columns["PROMEDIO" + periodo.ToString()].Expression = string.Empty;
                }
            }
        }

        /// <summary>
        /// Tears down a subcriterion table, named from the course-subject, the period and the grade
        /// column it belongs to, so each graded column can have its own table.
        /// </summary>
        public static void RemoveTableSubcriterio(CursoMateria cm, int periodo, string columnaName)
        {
            string tableName = AppBook.GetNameTableSubcriterio(cm, periodo, columnaName);
            if (AppBook.Contains(tableName))
            {
                DataTable table = AppBook.Get(tableName);
                table.PrimaryKey = null;
                table.ChildRelations.Clear();
                table.ParentRelations.Clear();
                table.Constraints.Clear();
                table.Clear();
                table.Rows.Clear();
                table.Columns.Clear();
                AppBook.Remove(tableName);
            }
        }

        /// <summary>
        /// Unlinks a subcriterion table from the grade table; columnName both selects the relation
        /// name and is the column whose computed expression is cleared, leaving its current values
        /// to be edited directly.
        /// </summary>
        public static void RemoveRelationSubcriterioCalificacion(CursoMateria cm, int periodo, string columnName)
        {
            string nameTable = AppBook.GetNameTableCalificacion(cm, periodo);
            if (AppBook.Contains(nameTable))
            {
                DataTable table = AppBook.Get(nameTable);
                string nameRelation = AppBook.GetNameRelationSubcriterioCalificacion(cm, periodo, columnName);
                if (table.Constraints.Contains(nameRelation))
                {
                    table.Constraints.Remove(nameRelation);
                    table.Columns[columnName].Expression = string.Empty;
                }
            }
        }
    }
}
