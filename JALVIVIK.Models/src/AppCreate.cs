/*
 * Builds and links the per-course tables of the shared DataSet AppBook.DbBook: student roster,
 * grades, attendance, centralizer, yearly summary, report card, anthropometric, supply list and
 * sub-criterion tables. Each Table method takes a name from AppBook and does nothing if the book
 * already holds that name. Otherwise AppTable shapes a fresh table, AppBook.Set stores it, and the
 * method links it to the course's student table. The links are DataRelations on IdEstudiante.
 * Child columns get expressions that read Parent(relation) values, so rows show student data and
 * scores without copying them. For this reason the student table is created before any child, and
 * a relation exists before any expression names it.
 */
using JALVIVIK.Models.DataModels;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.FormulaParsing;
using OfficeOpenXml.FormulaParsing.Excel.Functions;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Every method works on the tables and relations held by AppBook.DbBook and on settings read
    /// from AppData.Parametros, so results depend on what earlier calls have already built.
    /// </summary>
    public static class AppCreate
    {
        /// <summary>
        /// Crear [TAntropometrica]
        /// </summary>
        public static void TableAntropometrica(Curso curso)
        {
            string name = AppBook.GetNameTableAntropometrica(curso);
            // The name is derived from the course, so each course gets its own table; the Contains
            // check turns repeat calls into no-ops.
            if (AppBook.Contains(name) == false)
            {
                // Get is only reached for a name the book lacks. AppTable gives the returned table
                // its columns, and only then is it registered with Set, so the relation below can
                // find it by name.
                DataTable table = AppBook.Get(name);
                AppTable.GetTableAntropometrica(table);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(curso);
                var name_relation = AppBook.GetNameRelationEstudianteAntropometrica(curso);
                AppCreate.AddRelationID(name_relation, name_est, name);
                // Year is the student's age (Edad), so it must be set after the student relation
                // is created.
                AppBook.DbBook.Tables[name].Columns["Year"].Expression = "Parent(" + name_relation + ")." + "Edad";
            }
        }

        /// <summary>
        /// Adiciona [TListaUtiles]
        /// </summary> 
        public static void TableListaUtiles(Curso curso)
        {
            string name = AppBook.GetNameTableListaUtiles(curso);
            // Same create-once pattern as TableAntropometrica, but no column expression depends on
            // the new relation.
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableListaUtiles(table);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(curso);
                var name_relation = AppBook.GetNameRelationEstudianteListaUtiles(curso);
                AppCreate.AddRelationID(name_relation, name_est, name);
            }
        }

        /// <summary>
        /// Adiciona [TCalificacion - Nota Inicial]
        /// </summary>
        public static void TableNoteInicial(Curso curso, int periodo)
        {
            // The table name carries the period, so each period gets its own initial grade table.
            // AddRelationCalificacionCentralizadorInicial later reads its TotalTemas and Promedio
            // columns.
            string name = AppBook.GetNameTableCalificacion(curso, periodo);
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableNoteInicial(table);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(curso);
                var name_relation = AppBook.GetNameRelationEstudianteNoteInicial(curso, periodo);
                AppCreate.AddRelationID(name_relation, name_est, name);
            }
        }

        /// <summary>
        /// Adiciona [TAsistencia]
        /// </summary>
        public static void TableAssistance(Curso curso, int periodo)
        {
            // Course-level attendance table per period; unlike the CursoMateria overload, it is
            // not seeded with student rows here.
            string name = AppBook.GetNameTableAsistencia(curso, periodo);
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableAttendance(table);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(curso);
                var name_relation = AppBook.GetNameRelationEstudianteAsistencia(curso, periodo);
                AppCreate.AddRelationID(name_relation, name_est, name);
            }
        }

        /// <summary>
        /// Adiciona [TCentralizador - Nota Inicial]
        /// </summary>
        public static void TableCentralizadorInicial(Curso curso, int periodo)
        {
            // Centralizer for initial grades per period;
            // AddRelationCalificacionCentralizadorInicial fills its Total and Promedio columns
            // afterwards.
            string name = AppBook.GetNameTableCentralizador(curso, periodo);
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableCentralizadorInicial(table);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(curso);
                var name_relation = AppBook.GetNameRelationEstudianteCentralizador(curso, periodo);
                AppCreate.AddRelationID(name_relation, name_est, name);
            }
        }

        /// <summary>
        /// Adiciona [TAnual - Nota Inicial]
        /// </summary>
        public static void TableAnualInicial(Curso curso)
        {
            // Yearly table for initial grades; AddRelationCentralizadorAnualInicial later fills
            // its Promedio columns, one per period.
            string name = AppBook.GetNameTableAnual(curso);
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableAnualInicial(table);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(curso);
                var name_relation = AppBook.GetNameRelationEstudianteAnual(curso);
                AppCreate.AddRelationID(name_relation, name_est, name);
            }
        }

        /// <summary>
        /// Makes the period's initial grade table the parent of that period's centralizer on
        /// IdEstudiante. The centralizer's Total and Promedio then read the grade table's
        /// TotalTemas and Promedio. The centralizer ends up with two parents: the student table
        /// from TableCentralizadorInicial and this grade table. The Contains check stops a second
        /// call from rebuilding the relation or the expressions.
        /// </summary>
        public static void AddRelationCalificacionCentralizadorInicial(Curso curso, int periodo)
        {
            string name_note = AppBook.GetNameTableCalificacion(curso, periodo);
            string name_centra = AppBook.GetNameTableCentralizador(curso, periodo);
            string name_relation = AppBook.GetNameRelationCalificacionCentralizadorInicial(curso, periodo);
            if (AppBook.DbBook.Relations.Contains(name_relation) == false)
            {
                AppBook.CreateRelation(name_relation, name_note, "IdEstudiante", name_centra, "IdEstudiante");
                // The centralizer is looked up by name here, so TableCentralizadorInicial for the
                // same course and period runs before this.
                AppBook.DbBook.Tables[name_centra].Columns["Total"].Expression = "Parent(" + name_relation + ")." + "TotalTemas";
                AppBook.DbBook.Tables[name_centra].Columns["Promedio"].Expression = "Parent(" + name_relation + ")." + "Promedio";
            }
        }

        /// <summary>
        /// Makes the period's centralizer the parent of the yearly table and points one yearly
        /// column at the centralizer's Promedio. No relation existence check guards this call, so
        /// each call reaches CreateRelation again.
        /// </summary>
        public static void AddRelationCentralizadorAnualInicial(Curso curso, int periodo)
        {
            string name_anual = AppBook.GetNameTableAnual(curso);
            string name_centra = AppBook.GetNameTableCentralizador(curso, periodo);
            string relation = AppBook.GetNameRelationCentralizadorAnual(curso, periodo);
            AppBook.CreateRelation(relation, name_centra, "IdEstudiante", name_anual, "IdEstudiante");
            // The column name is Promedio plus the period number; for example, period 3 targets
            // Promedio3. The yearly table therefore already holds a column with that name.
            AppBook.DbBook.Tables[name_anual].Columns["Promedio" + periodo.ToString()].Expression = "Parent(" + relation + ")." + "Promedio";
        }

        /// <summary>
        /// Crear [TEstudiante]
        /// </summary>
        public static void TableStudent(Curso curso)
        {
            // The student table is the root of the book: it gets no relation, and every other
            // Table method uses it as the parent, so it is created first for each course.
            string name = AppBook.GetNameTableEstudiante(curso);
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableStudent(table);
                AppBook.Set(table);
            }
        }

        /// <summary>
        /// Crear [TCentralizador]
        /// </summary>
        public static void TableCentralizer(Curso curso, int periodo, IList<Materia> materias)
        {
            // One column per subject comes from AppTable. AddColumnCentralizador adds subjects
            // later, and AddRelationCalificacionCentralizador binds their values to the grade
            // tables.
            string name = AppBook.GetNameTableCentralizador(curso, periodo);
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableCentralizador(table, materias);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(curso);
                var name_relation = AppBook.GetNameRelationEstudianteCentralizador(curso, periodo);
                AppCreate.AddRelationID(name_relation, name_est, name);
            }
        }

        /// <summary>
        /// Crear [TAnual]
        /// </summary>
        public static void TableAnual(Curso curso, IList<Periodo> periodos, IList<Materia> materias)
        {
            // AppTable receives both the subjects and the periods. AddRelationCentralizadorAnual
            // or AddColumnAnual then bind the subject-period columns to each period's centralizer.
            string name = AppBook.GetNameTableAnual(curso);
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableAnual(table, materias, periodos);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(curso);
                var name_relation = AppBook.GetNameRelationEstudianteAnual(curso);
                AppCreate.AddRelationID(name_relation, name_est, name);
            }
        }

        /// <summary>
        /// Crear [TAsistencia]
        /// </summary>
        public static void TableAssistance(CursoMateria cm, int periodo)
        {
            // Per-subject attendance table for a period. The student table is still found through
            // cm.curso, because the students belong to the course rather than to the subject.
            string name = AppBook.GetNameTableAsistencia(cm, periodo);
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableAttendance(table);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(cm.curso);
                var name_relation = AppBook.GetNameRelationEstudianteAsistencia(cm, periodo);
                AppCreate.AddRelationID(name_relation, name_est, name);
                // Rows are seeded after the relation exists. Each seeded IdEstudiante comes from
                // the parent table itself, so every new child row has a matching parent and its
                // mirrored columns fill at once.
                AppCreate.AddStudents(table, name_est);
            }
        }

        /// <summary>
        /// Crear [TAsistenciaAuxiliar]
        /// </summary>
        public static void TableAssistanceAuxiliar(Curso curso, int periodo)
        {
            // Course-level auxiliary attendance per period, built like the per-subject one.
            // AddRelationAsistenciaAuxiliarCalificacion links it to each subject's grade table.
            string name = AppBook.GetNameTableAsistenciaAuxiliar(curso, periodo);
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableAttendance(table);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(curso);
                var name_relation = AppBook.GetNameRelationEstudianteAsistenciaAuxiliar(curso, periodo);
                AppCreate.AddRelationID(name_relation, table1: name_est, table2: name);
                AppCreate.AddStudents(dt: table, tblEstudiante: name_est);
            }
        }

        /// <summary>
        /// Crear [TCalificacion]
        /// </summary>
        public static void TableNote(CursoMateria cm, int periodo)
        {
            string name = AppBook.GetNameTableCalificacion(cm, periodo);
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableNote(table);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(cm.curso);
                var name_relation = AppBook.GetNameRelationEstudianteCalificacion(cm, periodo);
                AppCreate.AddRelationID(name_relation, name_est, name);
                // Besides the four columns that AddRelationID sets, the grade table mirrors
                // Paterno and Materno, so both the grade table and the student table carry columns
                // with those names.
                table.Columns["Paterno"].Expression = "Parent(" + name_relation + ").Paterno";
                table.Columns["Materno"].Expression = "Parent(" + name_relation + ").Materno";
                // Seeding happens last, after every expression is in place.
                AppCreate.AddStudents(dt: table, tblEstudiante: name_est);
            }
        }

        /// <summary>
        /// Crear [TBoletin]
        /// </summary>
        public static void TableBoletin(CursoMateria cm)
        {
            // Builds a subject's report card with one column for each period 1 to 3, each read
            // from that period's grade table. Those grade tables are named here as relation
            // parents, so they are created before this call. NotasMinimas is indexed by the period
            // number 1, 2 or 3.
            string name_boletin = AppBook.GetNameTableBoletin(cm);
            string name_note, name_relation, colunm;

            if (AppBook.Contains(name_boletin) == false)
            {
                DataTable table = AppBook.Get(name_boletin);
                AppTable.GetTableBoletin(table);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(cm.curso);
                var name_relation_est = AppBook.GetNameRelationEstudianteBoletin(cm);
                AppCreate.AddRelationID(name_relation_est, name_est, name_boletin);
                name_note = AppBook.GetNameTableCalificacion(cm, 1);
                name_relation = AppBook.GetNameRelationCalificacionBoletin(cm, 1);
                // "Periodo" + 1 gives Periodo1; the same steps repeat with 2 and 3.
                colunm = "Periodo" + 1;
                AppCreate.AddRelationBoletin(name_relation, name_note, name_boletin, colunm);

                if (AppData.Parametros.NotasMinimas[1].Enabled == true)
                {
                    // With a minimum score enabled, a grade below the minimum is raised to it; a
                    // student without a grade (0) keeps 0. The grade table is the relation's
                    // parent, so the grade is read through Parent. The same pattern is used for
                    // periods 2 and 3 and in AddRelationCalificacionCentralizador.
                    AppBook.DbBook.Tables[name_boletin].Columns[colunm].Expression = string.Format(@"IIF(Parent({0}).Nota > 0 And Parent({0}).Nota < {1}, {1}, Parent({0}).Nota)", name_relation, AppData.Parametros.NotasMinimas[1].Score);

                }
                else
                {
                    // With no minimum enabled, the period column shows the raw grade.
                    AppBook.DbBook.Tables[name_boletin].Columns[colunm].Expression = "Parent(" + name_relation + ").Nota";
                }


                name_note = AppBook.GetNameTableCalificacion(cm, 2);
                name_relation = AppBook.GetNameRelationCalificacionBoletin(cm, 2);
                colunm = "Periodo" + 2;
                AppCreate.AddRelationBoletin(name_relation, name_note, name_boletin, colunm);

                if (AppData.Parametros.NotasMinimas[2].Enabled == true)
                {
                    // For example, with a minimum score of 5, a grade of 3 shows 5, a grade of 0
                    // shows 0 and a grade of 8 shows 8.
                    AppBook.DbBook.Tables[name_boletin].Columns[colunm].Expression = string.Format(@"IIF(Parent({0}).Nota > 0 And Parent({0}).Nota < {1}, {1}, Parent({0}).Nota)", name_relation, AppData.Parametros.NotasMinimas[2].Score);
                }
                else
                {
                    AppBook.DbBook.Tables[name_boletin].Columns[colunm].Expression = "Parent(" + name_relation + ").Nota";
                }

                name_note = AppBook.GetNameTableCalificacion(cm, 3);
                name_relation = AppBook.GetNameRelationCalificacionBoletin(cm, 3);
                colunm = "Periodo" + 3;
                AppCreate.AddRelationBoletin(name_relation, name_note, name_boletin, colunm);

                if (AppData.Parametros.NotasMinimas[3].Enabled == true)
                {
                    AppBook.DbBook.Tables[name_boletin].Columns[colunm].Expression = string.Format(@"IIF(Parent({0}).Nota > 0 And Parent({0}).Nota < {1}, {1}, Parent({0}).Nota)", name_relation, AppData.Parametros.NotasMinimas[3].Score);
                }
                else
                {
                    AppBook.DbBook.Tables[name_boletin].Columns[colunm].Expression = "Parent(" + name_relation + ").Nota";
                }

                // Student rows are added only after all three period relations exist.
                AppCreate.AddStudents(table, name_est);
            }
        }

        /// <summary>
        /// Extension method that gives dt one row per student of the named table. It skips ids dt
        /// already holds, so repeat calls add only new students. Rows.Find requires dt to have a
        /// primary key on the student id. Rows.Add with a single value fills only the first column,
        /// so IdEstudiante is dt's first column, and every other column takes its default or its
        /// expression. An empty student table adds nothing.
        /// </summary>
        public static void AddStudents(this DataTable dt, string tblEstudiante)
        {
            DataTable tblE = AppBook.Get(tblEstudiante);
            if (tblE.Rows.Count > 0)
            {
                foreach (DataRow row in tblE.Rows)
                {
                    if (dt.Rows.Find(row.Field<string>("IdEstudiante")) == null)
                    {
                        dt.Rows.Add(row.Field<string>("IdEstudiante"));
                    }
                }
            }
        }

        /// <summary>
        /// Adds to the sub-criterion table one row per student of the grade table that it does not
        /// hold yet, keyed like AddStudents.
        /// </summary>
        public static void AddStudentsSubcriterio(DataTable dtNote, string tblSubcriterio)
        {
            // The ids come from the grade table rather than the student table, and the
            // sub-criterion table is the one that receives rows.
            DataTable tblS = AppBook.Get(tblSubcriterio);
            // An empty grade table leaves the sub-criterion table unchanged.
            foreach (DataRow row in dtNote.Rows)
            {
                if (tblS.Rows.Find(row.Field<string>("IdEstudiante")) == null)
                {
                    tblS.Rows.Add(row.Field<string>("IdEstudiante"));
                }
            }
        }

        /// <summary>
        /// Makes table1 the parent and table2 the child on IdEstudiante, then mirrors the parent's
        /// Codigo, Nombres and Orden into table2 as computed columns, and its Apellidos followed by
        /// its Nombres into table2's Apellidos, the name the grids show. table2 must already have
        /// those four columns.
        /// </summary>
        public static void AddRelationID(string nameRelation, string table1, string table2)
        {
            AppBook.CreateRelation(nameRelation, table1, "IdEstudiante", table2, "IdEstudiante");

            AppBook.DbBook.Tables[table2].Columns["Codigo"].Expression = "Parent(" + nameRelation + ")." + "Codigo";
            // For example, Apellidos Rojas and Nombres Ana show as "Rojas Ana" in the child; the
            // quoted space in the expression separates the two parts.
            AppBook.DbBook.Tables[table2].Columns["Apellidos"].Expression = "Parent(" + nameRelation + ")." + "Apellidos + ' ' + Parent(" + nameRelation + ").Nombres";
            AppBook.DbBook.Tables[table2].Columns["Nombres"].Expression = "Parent(" + nameRelation + ")." + "Nombres";
            AppBook.DbBook.Tables[table2].Columns["Orden"].Expression = "Parent(" + nameRelation + ")." + "Orden";
        }

        /// <summary>
        /// Only the relation is created here. TableBoletin, which passes the column name as
        /// periodo, sets the report-card column that reads through the relation.
        /// </summary>
        public static void AddRelationBoletin(string nameRelation, string table1, string table2, string periodo)
        {
            AppBook.CreateRelation(nameRelation, table1, "IdEstudiante", table2, "IdEstudiante");
        }

        /// <summary>
        /// Ties a subject's grade table for a period to the course's centralizer for that period,
        /// then makes the subject's centralizer column read the grade. The column name is the
        /// subject abbreviation with every MP and MC removed; for example, MPLEN gives LEN.
        /// AddColumnCentralizador uses the same rule when it adds the column. The method does
        /// nothing if the relation already exists or the centralizer has no such column.
        /// </summary>
        public static void AddRelationCalificacionCentralizador(CursoMateria cm, int periodo)
        {
            string name_note = AppBook.GetNameTableCalificacion(cm, periodo);
            string name_centra = AppBook.GetNameTableCentralizador(cm.curso, periodo);
            string name_relation = AppBook.GetNameRelationCalificacionCentralizador(cm, periodo);
            string column = cm.materia.abreviatura.Replace("MP", string.Empty).Replace("MC", string.Empty);

            if (AppBook.DbBook.Relations.Contains(name_relation) == false && AppBook.DbBook.Tables[name_centra].Columns.Contains(column) == true)
            {
                AppBook.CreateRelation(name_relation, name_note, "IdEstudiante", name_centra, "IdEstudiante");

                if (AppData.Parametros.NotasMinimas[periodo].Enabled == true)
                {
                    AppBook.DbBook.Tables[name_centra].Columns[column].Expression = string.Format(@"IIF(Parent({0}).Nota > 0 And Parent({0}).Nota < {1}, {1}, Parent({0}).Nota)", name_relation, AppData.Parametros.NotasMinimas[periodo].Score);
                }
                else
                {
                    AppBook.DbBook.Tables[name_centra].Columns[column].Expression = "Parent(" + name_relation + ").Nota";
                }

                // ExtendedProperties.Add throws for a key that is already present, whereas the
                // indexer on the next line overwrites. The guard above keeps this block to one run
                // per relation name.
                AppBook.DbBook.Tables[name_centra].Columns[column].ExtendedProperties.Add(AppData.XDataName.IsAnualBehavior, "Hidden");
                AppBook.DbBook.Tables[name_centra].Columns[column].ExtendedProperties[AppData.XDataName.ReadOnly] = "true";
            }
        }

        /// <summary>
        /// Makes the per-subject attendance table the parent of the grade table for the same
        /// period. When calificarAsistencia is on, AddAsistencia adds the Asistencia column, which
        /// reads the attendance percentage through this relation.
        /// </summary>
        public static void AddRelationAsistenciaCalificacion(CursoMateria cm, int periodo)
        {
            string name_asistencia = AppBook.GetNameTableAsistencia(cm, periodo);
            string name_note = AppBook.GetNameTableCalificacion(cm, periodo);
            string name_relation = AppBook.GetNameRelationAsistenciaCalificacion(cm, periodo);
            if (AppBook.DbBook.Relations.Contains(name_relation) == false)
            {
                AppBook.CreateRelation(name_relation, name_asistencia, "IdEstudiante", name_note, "IdEstudiante");
                if (AppData.Parametros.calificarAsistencia == true)
                {
                    AppCreate.AddAsistencia(name_note, name_relation);
                }
            }
        }

        /// <summary>
        /// Same as AddRelationAsistenciaCalificacion, but the parent is the course's auxiliary
        /// attendance table. AddAsistencia adds Asistencia only once per grade table, so whichever
        /// of the two methods runs first decides which relation the column reads.
        /// </summary>
        public static void AddRelationAsistenciaAuxiliarCalificacion(CursoMateria cm, int periodo)
        {
            string name_asistencia = AppBook.GetNameTableAsistenciaAuxiliar(cm.curso, periodo);
            string name_note = AppBook.GetNameTableCalificacion(cm, periodo);
            string name_relation = AppBook.GetNameRelationAsistenciaAuxiliarCalificacion(cm, periodo);
            if (AppBook.DbBook.Relations.Contains(name_relation) == false)
            {
                AppBook.CreateRelation(name_relation, name_asistencia, "IdEstudiante", name_note, "IdEstudiante");
                if (AppData.Parametros.calificarAsistencia == true)
                {
                    AppCreate.AddAsistencia(name_note, name_relation);
                }
            }
        }

        /// <summary>
        /// Adds an integer Asistencia column to a grade table, computed from the parent's
        /// Porcentaje. It then rebuilds TotalAnual so that attendance counts. Nothing happens when
        /// the column already exists, so the relation and TotalAnual from the first call stay in
        /// place.
        /// </summary>
        public static void AddAsistencia(string tblNote, string nameRelation)
        {
            DataTable tbl = AppBook.Get(tblNote);
            if (tbl.Columns.Contains("Asistencia") == false)
            {
                DataColumn columnAsistencia = new DataColumn("Asistencia", typeof(int));
                columnAsistencia.Caption = "Asist.";
                columnAsistencia.DefaultValue = 0;
                columnAsistencia.ExtendedProperties.Add(AppData.XDataName.XDataMask, AppData.XDataName.SubjectBehavior);
                columnAsistencia.ExtendedProperties.Add(AppData.XDataName.Visibility, AppData.XDataName.Normal);
                columnAsistencia.ExtendedProperties.Add(AppData.XDataName.XDataColumn, "Asistencia");
                columnAsistencia.ExtendedProperties.Add(AppData.XDataName.IsAssistance, AppData.XDataName.Hidden);
                columnAsistencia.ExtendedProperties.Add(AppData.XDataName.IsMateria, AppData.XDataName.Hidden);
                columnAsistencia.ExtendedProperties.Add(AppData.XDataName.IsAnualBehavior, AppData.XDataName.Hidden);

                columnAsistencia.Expression = "Parent(" + nameRelation + ")." + "Porcentaje";

                tbl.Columns.Add(columnAsistencia);

                // SetOrdinal(2) makes Asistencia the third column and shifts the later columns one
                // place to the right.
                columnAsistencia.SetOrdinal(2);

                //CalcularNota

                List<string> listColumnPeriodo = tbl.Columns.Cast<DataColumn>().Where(dc => dc.ExtendedProperties.ContainsKey("XDataMask") && dc.ExtendedProperties["XDataMask"].ToString().EndsWith("Behavior") && dc.ExtendedProperties.ContainsKey("EditFormat") && dc.ExtendedProperties["EditFormat"].ToString() == AppData.XDataName.Score).Select(dc => dc.ColumnName).ToList();

                // The score columns are those whose XDataMask ends in Behavior and whose
                // EditFormat equals Score; Asistencia itself has no EditFormat, so it is not among
                // them. With score columns N1, N2 and N3, {0} becomes N1+N2+N3 and {1} becomes 3.
                if (AppData.Parametros.tipoCalificacion == true)
                {
                    // This formula adds the attendance average to the rounded Sum over the joined
                    // columns divided by their count. The bonus applies only when the average is
                    // above {2}, which is 10; a null average adds nothing. The result is capped at
                    // 10. For example, a score part of 7 with an average of 12 gives 19, so 10 is
                    // used; an average of 8 adds nothing and leaves 7.
                    tbl.Columns["TotalAnual"].Expression = string.Format(@"IIF(IIF({0}>0, Round(Sum({0})/{1}), 0)+ IIF(AVG(Asistencia) <= {2} Or AVG(Asistencia) is null, 0, AVG(Asistencia))<=10, IIF({0}>0, Round(Sum({0})/{1}), 0) + IIF(AVG(Asistencia) <= {2} Or AVG(Asistencia) is null, 0, AVG(Asistencia)), 10)", string.Join("+", listColumnPeriodo), listColumnPeriodo.Count(), 10);
                }
                else
                {
                    // Otherwise, TotalAnual is the rounded Sum over the joined score columns
                    // divided by their count, with no attendance part.
                    tbl.Columns["TotalAnual"].Expression = string.Format(@"round(Sum({0})/{1})", string.Join("+", listColumnPeriodo), listColumnPeriodo.Count());
                }
            }
        }

        /// <summary>
        /// Relacion C - A
        /// </summary>
        public static void AddRelationCentralizadorAnual(Curso curso, int periodo, List<Materia> materias)
        {
            // Makes the period's centralizer the parent of the course's yearly table. For each
            // subject, the yearly column named by the stripped abbreviation plus the period then
            // reads the matching centralizer column; for example, LEN with period 2 makes LEN2
            // read LEN. No existence check guards CreateRelation. AddColumnAnual names yearly
            // columns the same way, and those columns already exist here.
            string tblAnual = AppBook.GetNameTableAnual(curso);
            string tblCentralizador = AppBook.GetNameTableCentralizador(curso, periodo);
            string nameRelation = AppBook.GetNameRelationCentralizadorAnual(curso, periodo);
            AppBook.CreateRelation(nameRelation, tblCentralizador, "IdEstudiante", tblAnual, "IdEstudiante");
            foreach (Materia miMateria in materias)
            {
                string columnaMateria = miMateria.abreviatura.Replace("MP", string.Empty).Replace("MC", string.Empty);
                string name = columnaMateria + periodo;
                AppBook.DbBook.Tables[tblAnual].Columns[name].Expression = "Parent(" + nameRelation + ")." + columnaMateria;
            }
        }

        /// <summary>
        /// Adds to the period's centralizer one integer column for each subject it lacks, named by
        /// the stripped abbreviation, then rebuilds Total. Nothing happens if the centralizer does
        /// not exist.
        /// </summary>
        public static void AddColumnCentralizador(Curso curso, IList<Materia> materias, int periodo)
        {
            DataColumn columna;
            DataTable tblC;
            int ordinal;
            string abrev;

            string tblCent = AppBook.GetNameTableCentralizador(curso, periodo);
            if (AppBook.Contains(tblCent) == true)
            {
                // ordinal holds the position of the last subject column already present, in list
                // order, and each new column goes right after it. It is not raised after an
                // insert. So new columns following the same existing column all take one position
                // in turn and end in reverse list order: after an existing X, a new A then a new B
                // give X, B, A. With no existing match, new columns go to position 1.
                ordinal = 0;
                tblC = AppBook.Get(tblCent);

                foreach (Materia miMateria in materias)
                {
                    abrev = miMateria.abreviatura.Replace("MP", string.Empty).Replace("MC", string.Empty);

                    if (tblC.Columns.Contains(abrev))
                    {
                        ordinal = tblC.Columns[abrev].Ordinal;
                    }
                    else
                    {
                        columna = new DataColumn(abrev, typeof(int));
                        columna.Caption = miMateria.area;
                        columna.DefaultValue = 0;
                        columna.ExtendedProperties.Add("XDataMask", miMateria.campo);
                        columna.ExtendedProperties.Add(AppData.XDataName.Visibility, AppData.XDataName.Normal);
                        columna.ExtendedProperties.Add(AppData.XDataName.IsMateria, AppData.XDataName.Hidden);
                        // Marks a column added here for AppDelete.RemoveColumnCentralizador.
                        columna.ExtendedProperties.Add("IdMateria", miMateria.id.ToString());
                        columna.ExtendedProperties.Add("Page", "90,Celeste");
                        tblC.Columns.Add(columna);
                        columna.SetOrdinal(ordinal + 1);
                    }
                }

                // SetView runs once after the loop, whether or not any column was added.
                tblC.SetView();

                // Total is rebuilt only when some subject column was already present at a nonzero
                // position; if every subject column is new, the previous Total expression stays.
                if (ordinal != 0)
                {
                    string[] fila = tblC.Columns.Cast<DataColumn>().Where(dc => dc.ExtendedProperties.ContainsKey(AppData.XDataName.IsMateria)).Select(dc => dc.ColumnName).ToArray();
                    // Total is the rounded mean of the subject columns, for example (7+8+9)/3 = 8.
                    tblC.Columns["Total"].Expression = AppTable.RoundedMean(string.Join("+", fila), fila.Count());
                }
            }
        }

        /// <summary>
        /// Adiciona columnas a [TAnual]
        /// </summary>
        public static void AddColumnAnual(Curso curso, IList<Materia> materias, IList<Periodo> periodos)
        {
            DataColumn columna;
            DataTable tblA;
            int ordinal;
            string colATemp;

            // Adds to the yearly table one integer column for each subject and period it lacks.
            // Each is named by the stripped abbreviation plus the period id and captioned Periodo
            // plus the id. TotalAnual is then rebuilt.
            string tblAnual = AppBook.GetNameTableAnual(curso);
            if (AppBook.Contains(tblAnual) == true)
            {
                tblA = AppBook.Get(tblAnual);
                ordinal = 0;

                // Subjects form the outer loop and periods the inner loop, so new columns come
                // grouped by subject, for example LEN1, LEN2, LEN3, then the next subject.
                foreach (Materia miMateria in materias)
                {
                    string materia = miMateria.abreviatura.Replace("MP", string.Empty).Replace("MC", string.Empty);
                    foreach (Periodo miPeriodo in periodos)
                    {
                        colATemp = materia + miPeriodo.id.ToString();

                        if (tblA.Columns.Contains(colATemp))
                        {
                            ordinal = tblA.Columns[colATemp].Ordinal;
                        }
                        else
                        {
                            columna = new DataColumn(colATemp, typeof(int));
                            columna.Caption = "Periodo" + miPeriodo.id.ToString();
                            columna.DefaultValue = 0;
                            columna.ExtendedProperties.Add("XDataMask", miMateria.campo);
                            columna.ExtendedProperties.Add(AppData.XDataName.Comun, miMateria.area);
                            columna.ExtendedProperties.Add(AppData.XDataName.Visibility, AppData.XDataName.Normal);
                            columna.ExtendedProperties.Add(AppData.XDataName.IsMateria, AppData.XDataName.Hidden);
                            columna.ExtendedProperties.Add("Page", "60,Dorado");
                            columna.ExtendedProperties.Add(AppData.XDataName.IsAnualBehavior, AppData.XDataName.Hidden);
                            columna.ExtendedProperties.Add("IdMateria", miMateria.id.ToString());

                            tblA.Columns.Add(columna);
                            // Here ordinal is raised before SetOrdinal, so each new column follows
                            // the previous one in loop order; when no column is present yet, the
                            // first lands at position 1.
                            ordinal++;
                            columna.SetOrdinal(ordinal);

                            // The expression reads the subject's column from the period's
                            // centralizer. It goes through the centralizer-to-yearly relation
                            // named for that period, which AddRelationCentralizadorAnual creates
                            // under the same name.
                            string relation = AppBook.GetNameRelationCentralizadorAnual(curso, miPeriodo.id);

                            columna.Expression = "Parent(" + relation + ")." + materia;
                        }
                    }
                }

                tblA.SetView();

                // Unlike AddColumnCentralizador, new columns also raise ordinal, so TotalAnual is
                // rebuilt whenever any yearly column exists or was added. It is the rounded mean of
                // the columns marked IsAnualBehavior, the subject's period columns.
                if (ordinal != 0)
                {
                    string[] fila = tblA.Columns.Cast<DataColumn>().Where(dc => dc.ExtendedProperties.ContainsKey("IsAnualBehavior")).Select(dc => dc.ColumnName).ToArray();
                    tblA.Columns["TotalAnual"].Expression = AppTable.RoundedMean(string.Join("+", fila), fila.Count());
                }
            }
        }

        /// <summary>
        /// Crear [TSubcriterio]
        /// </summary>
        public static void TableSubcriterio(CursoMateria cm, int periodo, string columna, string dimension, string puntaje)
        {
            // One sub-criterion table exists per subject, period and grade column; dimension and
            // puntaje go to AppTable to shape it.
            string name = AppBook.GetNameTableSubcriterio(cm, periodo, columna);
            if (AppBook.Contains(name) == false)
            {
                DataTable table = AppBook.Get(name);
                AppTable.GetTableSubcriterio(table, dimension, puntaje);
                AppBook.Set(table);

                var name_est = AppBook.GetNameTableEstudiante(cm.curso);
                var name_relation = AppBook.GetNameRelationEstudianteSubcriterio(cm, periodo, columna);
                // Rows are seeded before the relation exists, the reverse of TableAssistance. The
                // ids still come from the student table, so every row has its parent when the
                // relation is made.
                AppCreate.AddStudents(dt: table, tblEstudiante: name_est);
                AppCreate.AddRelationID(name_relation, name_est, name);
            }
        }

        /// <summary>
        /// Relacion entre subcriterios - Calificaciones
        /// </summary>
        public static void AddRelationSubcriterioCalificacion(CursoMateria cm, int periodo, string column, string dimension)
        {
            // Makes the sub-criterion table the parent of the grade table. The grade column named
            // by column then reads the sub-criterion's dimension column. Nothing changes if the
            // relation already exists.
            string name_subcriterio = AppBook.GetNameTableSubcriterio(cm, periodo, column);

            string name_note = AppBook.GetNameTableCalificacion(cm, periodo);
            string name_relation = AppBook.GetNameRelationSubcriterioCalificacion(cm, periodo, column);

            if (AppBook.DbBook.Relations.Contains(name_relation) == false)
            {
                AppBook.CreateRelation(name_relation, name_subcriterio, "IdEstudiante", name_note, "IdEstudiante");
                AppBook.DbBook.Tables[name_note].Columns[column].Expression = "Parent(" + name_relation + ")." + dimension;
            }
        }
    }
}
