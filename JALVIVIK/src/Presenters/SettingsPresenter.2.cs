/*
 * Edits the school-wide settings of a grade book and applies them to the in-memory AppBook tables.
 * Edit snapshots the stored Parametro into parametroOld and fills the view. EditParametros reads
 * the view back into parametroNew, compares the two snapshots and, for each setting that changed,
 * rewrites column expressions or adds and removes columns in AppBook.DbBook, publishing refresh
 * events so open views follow. Only after that does it persist periods, parameters and logo, run
 * the owner's callbacks, close the view and start a background save through SettingsController.
 * The department, district and school lists cascade through ChangeDepartament and ChangeDistrict.
 */
namespace JALVIVIK.Presentation.Presenters
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using JALVIVIK.Controllers;
    using JALVIVIK.Models;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Models.Events;
    using JALVIVIK.Models.Interfaces;
    using JALVIVIK.Presentation.Views.ViewContracts;

    /// <summary>
    /// Presenter for ISettingsView. It keeps no state between edits other than the two Parametro
    /// snapshots and the two owner callbacks, and it reads and writes the shared AppBook tables
    /// directly.
    /// </summary>
    public class SettingsPresenter
    {
        /// <summary>
        /// The view is both the source of the edited values and the target of the loaded ones; its
        /// EventAggregator carries the refresh events this presenter publishes.
        /// </summary>
        private readonly ISettingsView view;
        private readonly IParametroRepository repositoryParametro;
        private readonly IPeriodoRepository repositoryPeriodo;
        private readonly IStorageRepository repositoryStorage;
        private readonly ICursoRepository repositoryCurso;
        private readonly ICursoMateriaRepository repositoryCursoMateria;
        private readonly INivelRepository repositoryNivel;
        private readonly IDimensionRepository repositoryDimension;
        private readonly IDepartamentRepository repositoryDepartament;
        private readonly IDistrictRepository repositoryDistrict;
        private readonly ISchoolRepository repositoryUnidadEducativa;
        private readonly IClassRepository repositoryClasses;
        /// <summary>
        /// Runs the asynchronous save of the school and teacher data at the end of EditParametros.
        /// </summary>
        private readonly SettingsController controller;
        /// <summary>
        /// Owner-supplied callback that EditParametros runs after the database updates and before
        /// the view closes.
        /// </summary>
        private Action reloadData;
        private Action saveStructure;
        /// <summary>
        /// Stored settings as read by LoadData; EditParametros compares against this snapshot and
        /// reuses its id. It is not refreshed after a save, so a second save without a new Edit
        /// still compares against the first load.
        /// </summary>
        private Parametro parametroOld;
        /// <summary>
        /// Settings rebuilt from the view by LoadParametroNew at the start of each EditParametros
        /// call.
        /// </summary>
        private Parametro parametroNew;

        public SettingsPresenter(ISettingsView view)
        {
            this.view = view;
            // The view receives this presenter before any repository field is set, so it must not
            // call back into the presenter from inside SetController.
            this.view.SetController(this);
            this.repositoryParametro = RepositoryFactory.GetParametroRepository();
            this.repositoryPeriodo = RepositoryFactory.GetPeriodoRepository();
            this.repositoryStorage = RepositoryFactory.GetStorageRepository();
            this.repositoryDepartament = RepositoryFactory.GetDepartamentRepository();
            this.repositoryDistrict = RepositoryFactory.GetDistrictRepository();
            this.repositoryUnidadEducativa = RepositoryFactory.GetSchoolRepository();
            this.repositoryCurso = RepositoryFactory.GetCursoRepository();
            this.repositoryCursoMateria = RepositoryFactory.GetCursoMateriaRepository();
            this.repositoryNivel = RepositoryFactory.GetNivelRepository();
            this.repositoryDimension = RepositoryFactory.GetDimensionRepository();
            this.repositoryClasses = RepositoryFactory.GetClassRepository();

            // Only the department list is filled at construction; districts and schools follow
            // from ChangeDepartament and ChangeDistrict as the user picks.
            this.view.Departamentos = this.repositoryDepartament.GetAll();
            this.controller = new SettingsController();
        }

        /// <summary>
        /// Set by the owner of the presenter; read and invoked only in EditParametros.
        /// </summary>
        public Action ReloadData
        {
            get
            {
                return this.reloadData;
            }

            set
            {
                this.reloadData = value;
            }
        }

        public Action SaveStructure
        {
            get
            {
                return this.saveStructure;
            }

            set
            {
                this.saveStructure = value;
            }
        }

        /// <summary>
        /// Passes the id straight to the school repository and replaces view.Escuelas with the
        /// result, the last step of the department, district and school cascade.
        /// </summary>
        public void ChangeDistrict(int id)
        {
            this.view.Escuelas = this.repositoryUnidadEducativa.GetAll(id);
        }

        /// <summary>
        /// Replaces view.Distritos with the districts the repository returns for this id; the
        /// school list is not cleared here and is only reloaded through ChangeDistrict.
        /// </summary>
        public void ChangeDepartament(int id)
        {
            this.view.Distritos = this.repositoryDistrict.GetAll(id);
        }

        /// <summary>
        /// Saves the edited settings. Edit must have run first so that parametroOld holds the
        /// stored baseline. The table changes in AddColumnAnual come before any repository write,
        /// so if they throw, nothing is persisted and the view stays open.
        /// </summary>
        public void EditParametros()
        {
            try
            {
                // Must run before AddColumnAnual, which compares parametroNew with parametroOld.
                this.LoadParametroNew();
                var periodosList = this.view.Periodos;
                // Uses the periods as they are in the view, not as stored, so columns for newly
                // entered periods are built in the same pass as the insert that follows.
                this.AddColumnAnual(periodosList);
                // The whole period list from the view is handed to Insert, not only the new
                // entries.
                this.repositoryPeriodo.Insert(periodosList);
                this.repositoryParametro.Update(this.parametroNew);

                // An empty or null path leaves the stored logo as it is; only a chosen file is
                // uploaded.
                if (!string.IsNullOrEmpty(this.view.RutaLogotipo))
                {
                    this.repositoryStorage.UploadFileImage("LogoUnidadEducativa", this.view.RutaLogotipo);
                }

                // ReloadData and SaveStructure are invoked without a null check. Both must be
                // assigned before saving, or the exception is passed on to the caller and the
                // view stays open.
                this.ReloadData();
                this.SaveStructure();
                // The view closes before the background save is started, so it is gone whatever
                // that save reports.
                this.view.CloseView();
                // Not awaited: EditParametros carries on while the save runs, and any failure of
                // that save is not passed back here.
                this.SaveAsync();

                Console.WriteLine("Inicia la eliminacion de los archivos temporales");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Applies every difference between parametroOld and parametroNew to the AppBook tables:
        /// the technical flag, the grading type, the per-period score settings for periods 1 to 3,
        /// and attendance grading. Each block runs only when its setting changed, so saving
        /// unchanged settings touches no table. Both NotasMinimas dictionaries must contain keys 1,
        /// 2 and 3, or the lookups throw.
        /// </summary>
        private void AddColumnAnual(IList<Periodo> periodosList)
        {
            try
            {
                // Both snapshots need a non-null unidad here.
                if (this.parametroOld.unidad.tecnico != this.parametroNew.unidad.tecnico)
                {
                    // Only courses of the level with abbreviation "SEC" are reshaped; if no such
                    // level exists, both branches do nothing.
                    var nivel = this.repositoryNivel.GetAll().FirstOrDefault(x => x.abreviatura.Equals("SEC"));
                    // Switching on adds columns per course; switching off removes them.
                    if (this.parametroNew.unidad.tecnico)
                    {
                        if (nivel != null)
                        {
                            foreach (var curso in this.repositoryCurso.GetAll(nivel.id))
                            {
                                // Asks the class repository with true on this add path and with
                                // false on the removal path below, and keeps only the Materia of
                                // each result.
                                var materiasList = new List<Materia>(this.repositoryClasses.GetAll(curso.nivel.abreviatura, curso.grado, true).Select(x => x.materia));
                                {
                                    foreach (var periodo in periodosList)
                                    {
                                        // One centralizador column set per period comes first,
                                        // then the yearly column that spans all periods in the
                                        // list.
                                        AppCreate.AddColumnCentralizador(curso, materiasList, periodo.id);
                                    }

                                    // Receives the whole period list, not a single period id.
                                    AppCreate.AddColumnAnual(curso, materiasList, periodosList);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (nivel != null)
                        {
                            foreach (var curso in this.repositoryCurso.GetAll(nivel.id))
                            {
                                var materiasList = new List<Materia>(this.repositoryClasses.GetAll(curso.nivel.abreviatura, curso.grado, false).Select(x => x.materia));
                                // Runs in the reverse order of the add path: the yearly columns go
                                // first, then each period's centralizador columns.
                                AppDelete.RemoveColumnAnual(curso, materiasList, periodosList);
                                foreach (var periodo in periodosList)
                                {
                                    AppDelete.RemoveColumnCentralizador(curso, materiasList, periodo.id);
                                }
                            }
                        }
                    }
                }

                // A change of grading type rewrites the final columns in every non-INI
                // calification table, for every stored period and dimension.
                if (this.parametroOld.tipoCalificacion != this.parametroNew.tipoCalificacion)
                {
                    if (this.parametroNew.tipoCalificacion)
                    {
                        // Marks a mark of 51 or more APROBADO, a zero promedio a blank and
                        // anything else REPROBADO. The text holds no format placeholders, so
                        // UpdatePromedioFinalColumn sets it unchanged.
                        this.UpdatePromedioFinalColumn("iif(convert([Promedio], 'System.Int32') >= 51, 'APROBADO', iif(promedio = 0, ' ', 'REPROBADO'))");
                    }
                    else
                    {
                        // Same pass mark of 51, but without the blank case, so a promedio of 0
                        // reads REPROBADO.
                        this.UpdatePromedioFinalColumn("iif(convert([Promedio], 'System.Int32') >= 51, 'APROBADO', 'REPROBADO')");
                    }
                }

                // Period 1 is rebuilt when either its Enabled flag or its Score changed; the
                // blocks for periods 2 and 3 below repeat this with their own key, column "P2" or
                // "P3" and period number.
                if (this.parametroOld.NotasMinimas[1].Enabled != this.parametroNew.NotasMinimas[1].Enabled || this.parametroOld.NotasMinimas[1].Score != this.parametroNew.NotasMinimas[1].Score)
                {
                    // Every CursoMateria is loaded, and only INI courses are skipped in the loop
                    // below.
                    var materias = this.repositoryCursoMateria.GetAll();

                    // Enabled builds an expression that keeps a zero as zero and otherwise yields
                    // the smaller of the mark and Score; disabled only keeps the zero check.
                    if (this.parametroNew.NotasMinimas[1].Enabled)
                    {
                        foreach (var materia in materias)
                        {
                            // INI courses have no P columns in their boletin or centralizador
                            // tables rewritten by this block.
                            if (!materia.curso.nivel.abreviatura.Equals("INI"))
                            {
                                var tableNameBoletin = AppBook.GetNameTableBoletin(materia);
                                var relationCalificacion = AppBook.GetNameRelationCalificacionBoletin(materia, 1);
                                // With Score 20 the expression gives 0 for a mark of 0, 15 for 15
                                // and 20 for 35.
                                AppBook.DbBook.Tables[tableNameBoletin].Columns["P1"].Expression = string.Format("iif([{0}] = 0, 0, iif ([{1}] >= {2}, {3} , [{4}]))", relationCalificacion, relationCalificacion, this.parametroNew.NotasMinimas[1].Score, this.parametroNew.NotasMinimas[1].Score, relationCalificacion);
                                
                                this.view.EventAggregator.PublishEvent(new RefreshMateria
                                {
                                    CursoMateria = materia
                                });

                                var tableNameCentralizador = AppBook.GetNameTableCentralizador(materia.curso, 1);
                                var relationCalificacionCentralizador = AppBook.GetNameRelationCalificacionCentralizador(materia, 1);
                                // The centralizador column carries the subject abbreviation
                                // without the "_C" and "_T" markers, so "MAT_T" becomes "MAT".
                                var materiaName = materia.materia.abreviatura.Replace("_C", string.Empty).Replace("_T", string.Empty);
                                // The same rule as the boletin column, applied to this subject's
                                // column in the period 1 centralizador of its course.
                                AppBook.DbBook.Tables[tableNameCentralizador].Columns[materiaName].Expression = string.Format("iif([{0}] = 0, 0, iif ([{1}] >= {2}, {3} , [{4}]))", relationCalificacionCentralizador, relationCalificacionCentralizador, this.parametroNew.NotasMinimas[1].Score, this.parametroNew.NotasMinimas[1].Score, relationCalificacionCentralizador);

                                // Published once per subject, so a course with several subjects
                                // gets as many refresh events.
                                this.view.EventAggregator.PublishEvent(new RefreshCurso
                                {
                                    Curso = materia.curso,
                                    Periodo = 1
                                });
                            }
                        }
                    }
                    else
                    {
                        foreach (var materia in materias)
                        {
                            if (!materia.curso.nivel.abreviatura.Equals("INI"))
                            {
                                var tableNameBoletin = AppBook.GetNameTableBoletin(materia);
                                var relationCalificacion = AppBook.GetNameRelationCalificacionBoletin(materia, 1);
                                // Without the score setting the column shows the mark unchanged, a
                                // zero included.
                                AppBook.DbBook.Tables[tableNameBoletin].Columns["P1"].Expression = "iif([" + relationCalificacion + "] = 0, 0, [" + relationCalificacion + "])";
                                this.view.EventAggregator.PublishEvent(new RefreshMateria
                                {
                                    CursoMateria = materia
                                });

                                var tableNameCentralizador = AppBook.GetNameTableCentralizador(materia.curso, 1);
                                var relationCalificacionCentralizador = AppBook.GetNameRelationCalificacionCentralizador(materia, 1);
                                var materiaName = materia.materia.abreviatura.Replace("_C", string.Empty).Replace("_T", string.Empty);
                                AppBook.DbBook.Tables[tableNameCentralizador].Columns[materiaName].Expression = "iif([" + relationCalificacionCentralizador + "] = 0, 0, [" + relationCalificacionCentralizador + "])";
                                this.view.EventAggregator.PublishEvent(new RefreshCurso
                                {
                                    Curso = materia.curso,
                                    Periodo = 1
                                });
                            }
                        }
                    }
                }

                // Period 2 follows the same steps as period 1 with key 2.
                if (this.parametroOld.NotasMinimas[2].Enabled != this.parametroNew.NotasMinimas[2].Enabled || this.parametroOld.NotasMinimas[2].Score != this.parametroNew.NotasMinimas[2].Score)
                {
                    var materias = this.repositoryCursoMateria.GetAll();

                    if (this.parametroNew.NotasMinimas[2].Enabled)
                    {
                        foreach (var materia in materias)
                        {
                            if (!materia.curso.nivel.abreviatura.Equals("INI"))
                            {
                                var tableNameBoletin = AppBook.GetNameTableBoletin(materia);
                                var relationCalificacion = AppBook.GetNameRelationCalificacionBoletin(materia, 2);
                                AppBook.DbBook.Tables[tableNameBoletin].Columns["P2"].Expression = string.Format("iif([{0}] = 0, 0, iif ([{1}] >= {2}, {3} , [{4}]))", relationCalificacion, relationCalificacion, this.parametroNew.NotasMinimas[2].Score, this.parametroNew.NotasMinimas[2].Score, relationCalificacion);
                                this.view.EventAggregator.PublishEvent(new RefreshMateria
                                {
                                    CursoMateria = materia
                                });

                                var tableNameCentralizador = AppBook.GetNameTableCentralizador(materia.curso, 2);
                                var relationCalificacionCentralizador = AppBook.GetNameRelationCalificacionCentralizador(materia, 2);
                                var materiaName = materia.materia.abreviatura.Replace("_C", string.Empty).Replace("_T", string.Empty);
                                AppBook.DbBook.Tables[tableNameCentralizador].Columns[materiaName].Expression = string.Format("iif([{0}] = 0, 0, iif ([{1}] >= {2}, {3} , [{4}]))", relationCalificacionCentralizador, relationCalificacionCentralizador, this.parametroNew.NotasMinimas[2].Score, this.parametroNew.NotasMinimas[2].Score, relationCalificacionCentralizador);
                                this.view.EventAggregator.PublishEvent(new RefreshCurso
                                {
                                    Curso = materia.curso,
                                    Periodo = 2
                                });
                            }
                        }
                    }
                    else
                    {
                        foreach (var materia in materias)
                        {
                            if (!materia.curso.nivel.abreviatura.Equals("INI"))
                            {
                                var tableNameBoletin = AppBook.GetNameTableBoletin(materia);
                                var relationCalificacion = AppBook.GetNameRelationCalificacionBoletin(materia, 2);
                                AppBook.DbBook.Tables[tableNameBoletin].Columns["P2"].Expression = "iif([" + relationCalificacion + "] = 0, 0, [" + relationCalificacion + "])";
                                this.view.EventAggregator.PublishEvent(new RefreshMateria
                                {
                                    CursoMateria = materia
                                });

                                var tableNameCentralizador = AppBook.GetNameTableCentralizador(materia.curso, 2);
                                var relationCalificacionCentralizador = AppBook.GetNameRelationCalificacionCentralizador(materia, 2);
                                var materiaName = materia.materia.abreviatura.Replace("_C", string.Empty).Replace("_T", string.Empty);
                                AppBook.DbBook.Tables[tableNameCentralizador].Columns[materiaName].Expression = "iif([" + relationCalificacionCentralizador + "] = 0, 0, [" + relationCalificacionCentralizador + "])";
                                this.view.EventAggregator.PublishEvent(new RefreshCurso
                                {
                                    Curso = materia.curso,
                                    Periodo = 2
                                });
                            }
                        }
                    }
                }

                // Period 3 follows the same steps as period 1 with key 3.
                if (this.parametroOld.NotasMinimas[3].Enabled != this.parametroNew.NotasMinimas[3].Enabled || this.parametroOld.NotasMinimas[3].Score != this.parametroNew.NotasMinimas[3].Score)
                {
                    var materias = this.repositoryCursoMateria.GetAll();
                    if (this.parametroNew.NotasMinimas[3].Enabled)
                    {
                        foreach (var materia in materias)
                        {
                            if (!materia.curso.nivel.abreviatura.Equals("INI"))
                            {
                                var tableNameBoletin = AppBook.GetNameTableBoletin(materia);
                                var relationCalificacion = AppBook.GetNameRelationCalificacionBoletin(materia, 3);
                                AppBook.DbBook.Tables[tableNameBoletin].Columns["P3"].Expression = string.Format("iif([{0}] = 0, 0, iif ([{1}] >= {2}, {3} , [{4}]))", relationCalificacion, relationCalificacion, this.parametroNew.NotasMinimas[3].Score, this.parametroNew.NotasMinimas[3].Score, relationCalificacion);
                                this.view.EventAggregator.PublishEvent(new RefreshMateria
                                {
                                    CursoMateria = materia
                                });

                                var tableNameCentralizador = AppBook.GetNameTableCentralizador(materia.curso, 3);
                                var relationCalificacionCentralizador = AppBook.GetNameRelationCalificacionCentralizador(materia, 3);
                                var materiaName = materia.materia.abreviatura.Replace("_C", string.Empty).Replace("_T", string.Empty);
                                AppBook.DbBook.Tables[tableNameCentralizador].Columns[materiaName].Expression = string.Format("iif([{0}] = 0, 0, iif ([{1}] >= {2}, {3} , [{4}]))", relationCalificacionCentralizador, relationCalificacionCentralizador, this.parametroNew.NotasMinimas[3].Score, this.parametroNew.NotasMinimas[3].Score, relationCalificacionCentralizador);
                                this.view.EventAggregator.PublishEvent(new RefreshCurso
                                {
                                    Curso = materia.curso,
                                    Periodo = 3
                                });
                            }
                        }
                    }
                    else
                    {
                        foreach (var materia in materias)
                        {
                            if (!materia.curso.nivel.abreviatura.Equals("INI"))
                            {
                                var tableNameBoletin = AppBook.GetNameTableBoletin(materia);
                                var relationCalificacion = AppBook.GetNameRelationCalificacionBoletin(materia, 3);
                                AppBook.DbBook.Tables[tableNameBoletin].Columns["P3"].Expression = "iif([" + relationCalificacion + "] = 0, 0, [" + relationCalificacion + "])";
                                this.view.EventAggregator.PublishEvent(new RefreshMateria
                                {
                                    CursoMateria = materia
                                });

                                var tableNameCentralizador = AppBook.GetNameTableCentralizador(materia.curso, 3);
                                var relationCalificacionCentralizador = AppBook.GetNameRelationCalificacionCentralizador(materia, 3);
                                var materiaName = materia.materia.abreviatura.Replace("_C", string.Empty).Replace("_T", string.Empty);
                                AppBook.DbBook.Tables[tableNameCentralizador].Columns[materiaName].Expression = "iif([" + relationCalificacionCentralizador + "] = 0, 0, [" + relationCalificacionCentralizador + "])";
                                this.view.EventAggregator.PublishEvent(new RefreshCurso
                                {
                                    Curso = materia.curso,
                                    Periodo = 3
                                });
                            }
                        }
                    }
                }

                // Attendance columns are added to or removed from each period's calification table
                // of SEC and PRI subjects, using the periods from the view.
                if (this.parametroOld.calificarAsistencia != this.parametroNew.calificarAsistencia)
                {
                    var materias = this.repositoryCursoMateria.GetAll();
                    if (this.parametroNew.calificarAsistencia)
                    {
                        foreach (var materia in materias)
                        {
                            // In SEC, technical-area subjects feed the new column from the
                            // attendance relation, and the others from the auxiliary attendance
                            // relation.
                            if (materia.curso.nivel.abreviatura.Equals("SEC"))
                            {
                                if (materia.AreaTecnica)
                                {
                                    foreach (var periodo in periodosList)
                                    {
                                        var tableNameCalificacion = AppBook.GetNameTableCalificacion(materia, periodo.id);
                                        var relationAsistenciaCalificacion = AppBook.GetNameRelationAsistenciaCalificacion(materia, periodo.id);
                                        this.AddColumnAsistencia(tableNameCalificacion, relationAsistenciaCalificacion);
                                    }
                                }
                                else
                                {
                                    foreach (var periodo in periodosList)
                                    {
                                        var tableNameCalificacion = AppBook.GetNameTableCalificacion(materia, periodo.id);
                                        var relationAsistenciaCalificacionAux = AppBook.GetNameRelationAsistenciaAuxiliarCalificacion(materia, periodo.id);
                                        this.AddColumnAsistencia(tableNameCalificacion, relationAsistenciaCalificacionAux);
                                    }
                                }
                            }

                            // PRI subjects always use the main attendance relation.
                            if (materia.curso.nivel.abreviatura.Equals("PRI"))
                            {
                                foreach (var periodo in periodosList)
                                {
                                    var tableNameCalificacion = AppBook.GetNameTableCalificacion(materia, periodo.id);
                                    var relationAsistenciaCalificacion = AppBook.GetNameRelationAsistenciaCalificacion(materia, periodo.id);
                                    this.AddColumnAsistencia(tableNameCalificacion, relationAsistenciaCalificacion);
                                }
                            }

                            // Sent for every subject, also those of levels that got no column
                            // here.
                            this.view.EventAggregator.PublishEvent(new AddAttendance
                            {
                                CursoMateria = materia
                            });
                        }
                    }
                    else
                    {
                        foreach (var materia in materias)
                        {
                            // Removal covers SEC and PRI alike, whatever the technical-area flag.
                            if (materia.curso.nivel.abreviatura.Equals("SEC") || materia.curso.nivel.abreviatura.Equals("PRI"))
                            {
                                foreach (var periodo in periodosList)
                                {
                                    var tableNameCalificacion = AppBook.GetNameTableCalificacion(materia, periodo.id);
                                    this.RemoveColumnAsistencia(tableNameCalificacion);
                                    // Published inside the period loop, so each subject gets one
                                    // RemoveAttendance event per period.
                                    this.view.EventAggregator.PublishEvent(new RemoveAttendance
                                    {
                                        CursoMateria = materia
                                    });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rewrites the final columns for every non-INI subject in every stored period. The periods
        /// come from the repository, not from the view.
        /// </summary>
        private void UpdatePromedioFinalColumn(string expression)
        {
            var materias = this.repositoryCursoMateria.GetAll();
            // Read once here and passed down, so each table is processed with the same period and
            // dimension lists.
            var periodos = this.repositoryPeriodo.GetAll();
            var dimensions = this.repositoryDimension.GetAll();
            foreach (var materia in materias)
            {
                if (!materia.curso.nivel.abreviatura.Equals("INI"))
                {
                    foreach (var periodo in periodos)
                    {
                        this.UpdatePromedioFinalColumn(materia, periodo, dimensions, expression);
                    }
                }
            }
        }

        /// <summary>
        /// For one subject and period, rewrites the "P" + dimension name column of its calification
        /// table, for each dimension that has such a column.
        /// </summary>
        private void UpdatePromedioFinalColumn(CursoMateria materia, Periodo periodo, IList<Dimension> dimensions, string expression)
        {
            var table = AppBook.Get(AppBook.GetNameTableCalificacion(materia, periodo.id));
            foreach (var dimension in dimensions)
            {
                // Picks the columns whose caption starts with the dimension name, leaving out any
                // "Promedio" column. The column that gets rewritten is "P" plus that name, in a
                // table that has it.
                var renames = table.Columns.Cast<DataColumn>().Where(x => x.Caption.StartsWith(dimension.descripcion) && !x.ColumnName.StartsWith("Promedio")).Select(x => x.ColumnName).ToArray();
                // Tables without the column for this dimension are left as they are, so a missing
                // dimension column is no error.
                if (table.Columns.Contains("P" + dimension.descripcion))
                {
                    // The format arguments are the found column names joined by ", ", their count
                    // and the dimension's puntaje; for example, two found columns A1 and A2 give
                    // "A1, A2" and 2.
                    table.Columns["P" + dimension.descripcion].Expression = string.Format(expression, string.Join(", ", renames), renames.Count(), dimension.puntaje);
                }
            }
        }

        /// <summary>
        /// Adds a read-only, integer "Inasistencia D." column computed from the given relation and
        /// puts it in third place. It does nothing if the table already has that column, so calling
        /// it twice is harmless.
        /// </summary>
        private void AddColumnAsistencia(string tableName, string relationName)
        {
            var table = AppBook.Get(tableName);
            // This check makes the method idempotent and keeps Add from throwing on a duplicate
            // name.
            if (!table.Columns.Contains("Inasistencia D."))
            {
                var column = new DataColumn
                {
                    ColumnName = "Inasistencia D.",
                    DataType = typeof(int),
                    Caption = "Nº Inasstencia Días",
                    DefaultValue = 0
                };
                column.ExtendedProperties.Add("PublicProperty", "None");
                column.ExtendedProperties.Add("Visible", "true");
                column.ExtendedProperties.Add("ReadOnly", "true");
                column.ExtendedProperties.Add("DisplayIndex", "1");
                column.ExtendedProperties.Add("SortMode", "Programmatic");
                column.ExtendedProperties.Add("Width", "90");
                // Maps the relation value to a count from 0 to 3: up to 2 gives 0, 3 and 4 give 1,
                // 5 to 7 give 2, and 8 or more give 3; a value such as 7.5 matches no range and
                // gives 0.
                column.Expression = "iif([" + relationName + "] <= 2, 0, iif([" + relationName + "] > 2 and [" + relationName + "] <= 4, 1, iif([" + relationName + "] > 4 and [" + relationName + "] <= 7, 2, iif([" + relationName + "] >= 8, 3, 0))))";

                table.Columns.Add(column);
                // SetOrdinal only works after the column is in the table, so Add must come first;
                // ordinal 2 makes it the third column.
                column.SetOrdinal(2);

                // Collects the names that are exactly two characters long.
                var renames = table.Columns.Cast<DataColumn>().Where(x => x.ColumnName.Length == 2).Select(x => x.ColumnName).ToList();
                // The Promedio text depends on the new grading type: with it set, the pass mark is
                // 36 and a zero promedio shows a blank; without it, the pass mark is 51. These
                // strings hold no placeholders, so the other format arguments do not show in the
                // result.
                if (this.parametroNew.tipoCalificacion)
                {
                    table.Columns["Promedio"].Expression = string.Format("iif(convert([Promedio], 'System.Int32') >= 36, 'APROBADO', iif(promedio = 0, ' ', 'REPROBADO'))", string.Join(", ", renames), renames.Count(), 5);
                }
                else
                {
                    table.Columns["Promedio"].Expression = string.Format("iif(convert([Promedio], 'System.Int32') >= 51, 'APROBADO', 'REPROBADO')", string.Join(", ", renames), renames.Count());
                }
            }
        }

        /// <summary>
        /// Removes the "Inasistencia D." column and rewrites Promedio for the current grading type;
        /// a table without that column is left untouched.
        /// </summary>
        private void RemoveColumnAsistencia(string tableName)
        {
            var table = AppBook.Get(tableName);
            if (table.Columns.Contains("Inasistencia D."))
            {
                // Collects the names that are exactly two characters long, as AddColumnAsistencia
                // does.
                var renames = table.Columns.Cast<DataColumn>().Where(x => x.ColumnName.Length == 2).Select(x => x.ColumnName).ToList();
                renames.Remove("Inasistencia D.");
                // Same threshold choice as in AddColumnAsistencia: 36 with a blank for zero when
                // tipoCalificacion is set, otherwise 51.
                if (this.parametroNew.tipoCalificacion)
                {
                    table.Columns["Promedio"].Expression = string.Format("iif(convert([Promedio], 'System.Int32') >= 36, 'APROBADO', iif(promedio = 0, ' ', 'REPROBADO'))", string.Join(", ", renames), renames.Count(), 5);
                }
                else
                {
                    table.Columns["Promedio"].Expression = string.Format("iif(convert([Promedio], 'System.Int32') >= 51, 'APROBADO', 'REPROBADO')", string.Join(", ", renames), renames.Count());
                }

                // Promedio gets its new expression before this column goes; ADO.NET refuses to
                // remove a column that another column's expression still uses.
                table.Columns.Remove("Inasistencia D.");
            }
        }

        /// <summary>
        /// Must be called before EditParametros: it takes the parametroOld snapshot and only then
        /// opens the view.
        /// </summary>
        public void Edit()
        {
            this.LoadData();
            this.view.OpenView();
        }

        /// <summary>
        /// Copies the stored settings, periods and logo into the view field by field.
        /// </summary>
        private void LoadData()
        {
            // This snapshot is the baseline that EditParametros compares against. Edit must
            // therefore run before EditParametros, or parametroOld is null and the whole save ends
            // with the exception passed on to the caller.
            this.parametroOld = this.repositoryParametro.Get();
            var periodosList = this.repositoryPeriodo.GetAll();
            this.view.Periodos = periodosList;
            this.view.Departamento = this.parametroOld.unidad.departamento;
            this.view.Distrito = this.parametroOld.unidad.distrito;
            this.view.UnidadEducativa = this.parametroOld.unidad.nombre;
            this.view.Direccion = this.parametroOld.unidad.direccion;
            this.view.Sie = this.parametroOld.unidad.sie;
            this.view.Tecnico = this.parametroOld.unidad.tecnico;
            this.view.Director = this.parametroOld.unidad.director;
            this.view.Turno = this.parametroOld.unidad.turno;
            this.view.Profesor = this.parametroOld.profesor.nombre;
            this.view.Ci = this.parametroOld.profesor.ci;
            this.view.Celular = this.parametroOld.profesor.celular;
            this.view.Email = this.parametroOld.profesor.email;
            this.view.TipoCalificacion = this.parametroOld.tipoCalificacion;
            this.view.UpdateAplicacion = this.parametroOld.updateAplicacion;
            this.view.CalificarAsistencia = this.parametroOld.calificarAsistencia;

            // Records stored without score settings get keys 0 to 3, all disabled, with Score 0
            // for key 0 and 20 for keys 1 to 3, so the lookups of keys 1 to 3 in AddColumnAnual
            // find entries.
            if (this.parametroOld.NotasMinimas == null)
            {
                this.parametroOld.NotasMinimas = new Dictionary<int, NotaMinima>
                {
                    { 0, new NotaMinima { Enabled = false, Score = 0 } },
                    { 1, new NotaMinima { Enabled = false, Score = 20 } },
                    { 2, new NotaMinima { Enabled = false, Score = 20 } },
                    { 3, new NotaMinima { Enabled = false, Score = 20 } }
                };
            }

            // The view receives the dictionary object held by parametroOld.
            this.view.NotasMinimas = this.parametroOld.NotasMinimas;
            // A new grade book has no logo of its school yet.
            this.view.Logotipo = this.repositoryStorage.ExistImage("LogoUnidadEducativa") ? this.repositoryStorage.DownloadImage("LogoUnidadEducativa") : null;
            this.view.Lugar = this.parametroOld.unidad.Lugar;
            this.view.UseNewReport = this.parametroOld.UseNewReportPdf;
        }

        /// <summary>
        /// Rebuilds parametroNew from the view alone. The three unidad id fields are set to 0, and
        /// the record id is copied from parametroOld, so the later Update names the record that
        /// LoadData read.
        /// </summary>
        private void LoadParametroNew()
        {
            UnidadEducativa unidad = new UnidadEducativa
            {
                departamento = this.view.Departamento,
                distrito = this.view.Distrito,
                nombre = this.view.UnidadEducativa,
                direccion = this.view.Direccion,
                sie = this.view.Sie,
                director = this.view.Director,
                tecnico = this.view.Tecnico,
                turno = this.view.Turno,
                idNombre = 0,
                idDistrito = 0,
                idDepartamento = 0,
                Lugar = this.view.Lugar
            };

            Profesor profesor = new Profesor
            {
                nombre = this.view.Profesor,
                ci = this.view.Ci,
                celular = this.view.Celular,
                email = this.view.Email
            };

            // NotasMinimas comes from the view as it is, so it must hold keys 1 to 3 for
            // AddColumnAnual.
            this.parametroNew = new Parametro
            {
                tipoCalificacion = this.view.TipoCalificacion,
                updateAplicacion = this.view.UpdateAplicacion,
                calificarAsistencia = this.view.CalificarAsistencia,
                NotasMinimas = this.view.NotasMinimas,
                unidad = unidad,
                profesor = profesor,
                id = this.parametroOld.id
            };

            // Set after the initializer, but still before AddColumnAnual or any repository call
            // reads parametroNew.
            this.parametroNew.UseNewReportPdf = this.view.UseNewReport;
        }

        /// <summary>
        /// Fire-and-forget save of the school and teacher data. Its arguments are read before the
        /// first await, and any exception from the controller is caught and dropped, so a failed
        /// save is not reported.
        /// </summary>
        private async void SaveAsync()
        {
            try
            {
                await this.controller.Save(this.parametroNew.unidad, this.parametroNew.profesor);
            }
            catch (Exception)
            {
            }
        }
    }
}
