/*
 * Keeps one process-wide DataSet of named DataTables in memory and stores it through two
 * repositories. Callers add tables with Set, link them with CreateRelation or CreateConstraint,
 * and look them up by names built by the GetName helpers from a course's level, grade, parallel
 * and, where given, subject, period and dimension. The set's XML schema is kept as a single
 * NoteBook record with Id "MasterBook", and each table's rows as a NoteTable record keyed by table
 * name. LoadBookStructure (or Set) must create the tables before LoadAllDataTables runs, because
 * stored rows are read only into tables already present. Only Init and Set take the lock.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;


namespace JALVIVIK.Models
{
    public static class AppBook
    {
        /// <summary>
        /// Guards the swap in Init and the null check plus add in Set; every other member reads or
        /// changes _masterBook without taking it.
        /// </summary>
        static readonly object Lock = new object();
        /// <summary>
        /// Both repositories are fetched once in the static constructor and shared by every save,
        /// load and delete method below.
        /// </summary>
        static readonly INoteBookRepository _noteBookRepository;
        static readonly INoteTableRepository _noteTableRepository;

        /// <summary>
        /// NoteTable.Type of the attendance tables.
        /// </summary>
        public const string Asistencia = "asistencia";

        /// <summary>
        /// Init replaces this instance, so a reference taken from DbBook before Init keeps pointing
        /// at the discarded set.
        /// </summary>
        static DataSet _masterBook = new DataSet("MasterBook");
        /// <summary>
        /// Holds the schema record last loaded or created; SaveBookStructure reuses it, so a record
        /// read by LoadBookStructure keeps its Id and Version when saved again.
        /// </summary>
        static NoteBook _noteBook;

        /// <summary>
        /// Runs once before the first use of any member; an exception from RepositoryFactory here
        /// surfaces as a TypeInitializationException and leaves the class unusable.
        /// </summary>
        static AppBook()
        {
            _noteBookRepository = RepositoryFactory.GetNoteBookRepository();
            _noteTableRepository = RepositoryFactory.GetNoteTableRepository();
        }

        /// <summary>
        /// Returns the live DataSet itself, so changes made through it are the ones later saved.
        /// </summary>
        public static DataSet DbBook => _masterBook;

        /// <summary>
        /// Drops all tables, relations and constraints held in memory; nothing stored in the
        /// repositories is touched.
        /// </summary>
        public static void Init()
        {
            lock (Lock)
            {
                _masterBook = new DataSet("MasterBook");
            }
        }

        /// <summary>
        /// DataTableCollection.Add throws DuplicateNameException when a table with the same name is
        /// already in the set, and ArgumentException when the table belongs to another DataSet.
        /// </summary>
        public static void Set(DataTable value)
        {
            lock (Lock)
            {
                if (_masterBook == null)
                {
                    _masterBook = new DataSet("MasterBook");
                }
                _masterBook.Tables.Add(value);
            }
        }

        public static bool Contains(string key)
        {
            return _masterBook.Tables.Contains(key);
        }

        /// <summary>
        /// A missing key yields a new, empty DataTable that is not added to the set, so rows put
        /// into it are never saved; use Contains to tell a missing table from an empty one.
        /// </summary>
        public static DataTable Get(string key)
        {
            return !_masterBook.Tables.Contains(key) ? new DataTable(key) : _masterBook.Tables[key];
        }

        /// <summary>
        /// Removes the table only from memory; its stored NoteTable record stays until
        /// RemoveDataTable or RemoveDataTableByCourse deletes it.
        /// </summary>
        public static void Remove(string key)
        {
            _masterBook.Tables.Remove(key);
        }

        /// <summary>
        /// column1 is the parent and column2 the child; passing true also adds a unique constraint
        /// on the parent column and a foreign-key constraint on the child, so existing rows must
        /// already satisfy both. A table name not in the set makes the indexer return null and
        /// fails with NullReferenceException.
        /// </summary>
        public static void CreateRelation(string relationName, string table1, string column1, string table2, string column2)
        {
            var col1 = _masterBook.Tables[table1].Columns[column1];
            var col2 = _masterBook.Tables[table2].Columns[column2];
            var rel = new DataRelation(relationName, col1, col2, true);

            _masterBook.Relations.Add(rel);
        }

        public static void CreateConstraint(string constraintName, string table1, string column1, string table2,
            string column2)
        {
            // The null-conditional chain sends both a missing table and a missing column to this
            // throw, whose message names the table and column pair.
            var col1 = _masterBook.Tables[table1]?.Columns[column1] ??
                       throw new NullReferenceException($"Columna {table1}.{column1} no existe.");

            var col2 = _masterBook.Tables[table2]?.Columns[column2] ??
                       throw new NullReferenceException($"Columna {table2}.{column2} no existe.");

            // With the cascade rules, deleting or changing a parent key in table1 deletes or
            // updates the matching rows of table2, and AcceptChanges or RejectChanges on a parent
            // row carries over to its children.
            var foreignConstraint = new ForeignKeyConstraint(constraintName, col1, col2)
            {
                DeleteRule = Rule.Cascade,
                UpdateRule = Rule.Cascade,
                AcceptRejectRule = AcceptRejectRule.Cascade
            };

            // The constraint belongs to the child table table2, not to table1.
            _masterBook.Tables[table2]?.Constraints.Add(foreignConstraint);
            // This applies to the whole set, and it throws ConstraintException if any rows already
            // break a constraint.
            _masterBook.EnforceConstraints = true;
        }

        public static string GetNameTableEstudiante(Curso curso)
        {
            // The prefix is the first character of the level abbreviation, then the
            // AppData.Grados2 entry for the grade, then the parallel. For example, an abbreviation
            // starting with 'P', an entry "3" and parallel "B" give "P3B_estudiante". An empty
            // abbreviation throws IndexOutOfRangeException.
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_estudiante";
        }

        public static string GetNameTableAsistencia(CursoMateria cm, int periodo)
        {
            // Dots and underscores are stripped from the subject abbreviation so it stays one
            // segment, and the period follows it with no separator. For example, "Mat." in period
            // 2 gives "P3B_asistencia_Mat2".
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + "_asistencia_" +
                   cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo;
        }

        public static string GetNameTableAsistenciaAuxiliar(Curso curso, int periodo)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_asistencia_auxiliar_" +
                   periodo;
        }

        public static string GetNameTableCalificacion(CursoMateria cm, int periodo)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + "_calificacion_" +
                   cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo;
        }

        /// <summary>
        /// Has no period, so one report card table per course and subject covers every period.
        /// </summary>
        public static string GetNameTableBoletin(CursoMateria cm)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo + "_boletin_" +
                   cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty);
        }

        public static string GetNameTableCentralizador(Curso curso, int periodo)
        {
            // The period follows "_centralizador" with no underscore, e.g. "P3B_centralizador2".
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_centralizador" + periodo;
        }

        public static string GetNameTableAnual(Curso curso)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_anual";
        }

        public static string GetNameRelationEstudianteAsistencia(CursoMateria cm, int periodo)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo +
                   "_estudiante_asistencia_" +
                   cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo;
        }

        public static string GetNameRelationEstudianteAsistencia(Curso curso, int periodo)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo +
                   "_estudiante_asistencia_auxiliar" + periodo;
        }

        public static string GetNameRelationEstudianteAsistenciaAuxiliar(Curso curso, int periodo)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo +
                   "_estudiante_asistencia_" + periodo;
        }

        public static string GetNameRelationEstudianteCalificacion(CursoMateria cm, int periodo)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo +
                   "_calificacion_" +
                   cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo;
        }

        public static string GetNameRelationEstudianteBoletin(CursoMateria cm)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo +
                   "_estudiante_boletin_" +
                   cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty);
        }

        public static string GetNameRelationCalificacionBoletin(CursoMateria cm, int periodo)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo +
                   "_calificacion_boletin_" + cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo;
        }

        public static string GetNameRelationEstudianteCentralizador(Curso curso, int periodo)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo +
                   "_estudiante_centralizador" + periodo;
        }

        public static string GetNameRelationCalificacionCentralizador(CursoMateria cm, int periodo)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo +
                   "_calificacion_centralizador_" +
                   cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo;
        }

        public static string GetNameRelationAsistenciaCalificacion(CursoMateria cm, int periodo)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo +
                   "_asistencia_calificacion_" +
                   cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo;
        }

        public static string GetNameRelationAsistenciaAuxiliarCalificacion(CursoMateria cm, int periodo)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo +
                   "_asistencia_auxiliar_calificacion_" +
                   cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo;
        }

        public static string GetNameRelationEstudianteAnual(Curso curso)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_estudiante_anual";
        }

        public static string GetNameRelationCalificacionAnual(CursoMateria cm, int periodo)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo +
                   "_calificacion_inicial_" +
                   cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo;
        }

        public static string GetNameRelationCentralizadorAnual(Curso curso, int periodo)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo +
                   "_centralizador_anual" + periodo;
        }

        public static string GetNameTableAntropometrica(Curso curso)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_antropometrica";
        }

        public static string GetNameTableListaUtiles(Curso curso)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_lista_utiles";
        }

        public static string GetNameTableCalificacion(Curso curso, int periodo)
        {
            // This course-wide form puts an underscore before the period, e.g.
            // "P3B_calificacion_2", while the subject form above gives "P3B_calificacion_Mat2".
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_calificacion_" +
                   periodo;
        }

        public static string GetNameTableAsistencia(Curso curso, int periodo)
        {
            // Gives "P3B_asistencia_2", while the subject overload inserts the stripped
            // abbreviation before the period.
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_asistencia_" + periodo;
        }

        public static string GetNameRelationEstudianteAntropometrica(Curso curso)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_estudiante_antropometrica";

        }

        public static string GetNameRelationEstudianteListaUtiles(Curso curso)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_estudiante_lista_utiles";
        }

        public static string GetNameRelationEstudianteNoteInicial(Curso curso, int periodo)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_estudiante_noteinicial" +
                   periodo;
        }

        public static string GetNameRelationCalificacionCentralizadorInicial(Curso curso, int periodo)
        {
            return curso.nivel.abreviatura[0] + AppData.Grados2[curso.grado] + curso.paralelo + "_centralizador_noteinicial" +
                   periodo;
        }

        public static string GetNameTableSubcriterio(CursoMateria cm, int periodo, string dimension)
        {
            // The dimension is appended after an underscore and is not stripped, e.g.
            // "P3B_subcriterio_Mat2_" followed by the dimension text.
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo +
                   "_subcriterio_" + cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo + "_" + dimension;
        }

        public static string GetNameRelationEstudianteSubcriterio(CursoMateria cm, int periodo, string dimension)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo +
                   "_estudiante_subcriterio_" + cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo + "_" + dimension;

        }

        public static string GetNameRelationSubcriterioCalificacion(CursoMateria cm, int periodo, string dimension)
        {
            return cm.curso.nivel.abreviatura[0] + AppData.Grados2[cm.curso.grado] + cm.curso.paralelo +
                   "_subcriterio_calificacion_" + cm.materia.abreviatura.Replace(".", string.Empty).Replace("_", string.Empty) + periodo + "_" + dimension;

        }

        public static void SaveBookStructure()
        {
            try
            {
                if (_noteBook == null)
                {
                    // The Version is set only when no record was loaded or saved earlier in this
                    // process.
                    _noteBook = new NoteBook
                    {
                        Id = "MasterBook",
                        Version = "0.1.0.1"
                    };
                }
                using (StringWriter mStringWriter = new StringWriter())
                {
                    // WriteXmlSchema writes tables, columns, relations and constraints but no
                    // rows; rows are stored separately per table.
                    _masterBook.WriteXmlSchema(mStringWriter);
                    _noteBook.Schema = mStringWriter.ToString();
                }

                _noteBookRepository.Insert(_noteBook);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void LoadBookStructure()
        {
            try
            {
                // If no record exists, _noteBook stays null and the DataSet is left unchanged, so
                // the next SaveBookStructure builds a new record.
                _noteBook = _noteBookRepository.Get("MasterBook");
                if (_noteBook != null)
                {
                    using (StringReader mStringReader = new StringReader(_noteBook.Schema))
                    {
                        // ReadXmlSchema adds the stored tables, relations and constraints to the
                        // current DataSet rather than replacing it.
                        _masterBook.ReadXmlSchema(mStringReader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public static void LoadAllDataTables()
        {
            try
            {
                List<NoteTable> lista = _noteTableRepository.GetAll().ToList();
                foreach (var table in lista)
                {
                    // Records whose Id names no table in the set are skipped silently, so the
                    // structure must be loaded first.
                    if (!Contains(table.Id))
                    {
                        continue;
                    }
                    using (StringReader mStringReader = new StringReader(table.Data))
                    {
                        _masterBook.Tables[table.Id].ReadXml(mStringReader);
                        // Marks the loaded rows Unchanged so they do not count as pending
                        // additions.
                        _masterBook.Tables[table.Id].AcceptChanges();
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public static void SaveAllDataTables()
        {
            try
            {
                foreach (DataTable table in _masterBook.Tables)
                {
                    // The tuple from GetTypeTable is stored as Level (Item1) and Type (Item2) on
                    // each record.
                    var infoTable = Infrastructure.Util.GetTypeTable(table.TableName);
                    
                    using (StringWriter mStringWriter = new StringWriter())
                    {
                        // Unlike SaveTableData, this writes without calling AcceptChanges, so the
                        // tables keep their pending changes after saving.
                        table.WriteXml(mStringWriter);
                        NoteTable noteTable = new NoteTable
                        {
                            Id = table.TableName,
                            Level = infoTable.Item1,
                            Type = infoTable.Item2,
                            Data = mStringWriter.ToString()
                        };
                        _noteTableRepository.Insert(noteTable);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// remueve los data table y sus dependencias
        /// </summary>
        /// <param name="tableName"></param>
        public static void RemoveDataTableByCourse(string tableName)
        {
            try
            {
                // Deletes the stored record of the table first, then those of the child tables of
                // its direct relations; deeper descendants are not reached and the tables stay in
                // memory. A name not in the set fails with NullReferenceException after the first
                // delete has already run.
                _noteTableRepository.Delete(tableName);
                foreach (DataRelation info in _masterBook.Tables[tableName].ChildRelations)
                {
                    _noteTableRepository.Delete(info.ChildTable.TableName);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// graba  los data table y sus dependencias
        /// </summary>
        /// <param name="tableName"></param>
        public static void SaveDataTableByCourse(string tableName)
        {
            try
            {
                // The named table is saved first, then the child tables of its relations.
                var parentTable = _masterBook.Tables[tableName];
                // A table name not in the set makes parentTable null and fails here, before
                // anything is stored.
                var parentInfo = Infrastructure.Util.GetTypeTable(parentTable.TableName);
                using (StringWriter parentWriter = new StringWriter())
                {
                    parentTable.WriteXml(parentWriter);
                    _noteTableRepository.Insert(new NoteTable
                    {
                        Id = parentTable.TableName,
                        Level = parentInfo.Item1,
                        Type = parentInfo.Item2,
                        Data = parentWriter.ToString()
                    });
                }
                // Only direct children are saved, and a child linked by more than one relation
                // from this parent is written once per relation.
                foreach (DataRelation item in _masterBook.Tables[tableName].ChildRelations)
                {
                    var table = item.ChildTable;
                    var infoTable = Infrastructure.Util.GetTypeTable(table.TableName);

                    using (StringWriter mStringWriter = new StringWriter())
                    {
                        table.WriteXml(mStringWriter);
                        NoteTable noteTable = new NoteTable
                        {
                            Id = table.TableName,
                            Level = infoTable.Item1,
                            Type = infoTable.Item2,
                            Data = mStringWriter.ToString()
                        };
                        _noteTableRepository.Insert(noteTable);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public static void SaveTableData(string table)
        {
            try
            {
                var infoTable = Infrastructure.Util.GetTypeTable(table);
            
                // AcceptChanges runs before writing, so deleted rows are dropped and the change
                // tracking in memory is cleared even if the insert below then fails.
                _masterBook.Tables[table].AcceptChanges();

                StringWriter mStringWriter = new StringWriter();
                _masterBook.Tables[table].WriteXml(mStringWriter);
                string dataTable = mStringWriter.ToString();
                NoteTable noteTable = new NoteTable
                {
                    Id = table,
                    Level = infoTable.Item1,
                    Type = infoTable.Item2,
                    Data = dataTable
                };
                _noteTableRepository.Insert(noteTable);

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// remueve el data table 
        /// </summary>
        /// <param name="tableName"></param>
        public static void RemoveDataTable(string tableName)
        {
            try
            {
                // Deletes only the stored record; the in-memory table remains until Remove is
                // called.
                _noteTableRepository.Delete(tableName);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }
}
