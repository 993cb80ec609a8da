/*
 * Edit loads the stored Parametro and the period list into the view and keeps that Parametro as a
 * baseline. EditParametros reads the view back into a new Parametro and compares it field by field
 * with the baseline. It rewrites tables in AppBook.DbBook only where an option changed: column
 * groups, dimension formulas, pass/fail expressions or attendance columns. It then persists the
 * data, runs the ReloadData callback, saves the book structure, closes the view and starts a
 * background save. Edit must run before EditParametros, because both the comparison and the saved
 * id come from the baseline.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Controllers;

namespace JALVIVIK.Presentation.Presenters
{
	/// <summary>
	/// Holds two Parametro snapshots, the one loaded from storage and the one built from the form.
	/// Every rebuild step branches on the difference between them.
	/// </summary>
	public class SettingsPresenter
	{
		/// <summary>
		/// The view receives this presenter through SetController and supplies every edited value
		/// and the EventAggregator used to refresh open sheets.
		/// </summary>
		private readonly ISettingsView _view;
		private readonly IParametroRepository _dbParametro;
		private readonly IPeriodoRepository _dbPeriodo;
		private readonly IStorageRepository _dbStorage;
		private readonly ICursoRepository _dbCurso;
		private readonly ICursoMateriaRepository _dbCursoMateria;
		private readonly INivelRepository _dbNivel;
		private readonly IDimensionRepository _dbDimension;
		private readonly IClassRepository _dbClasses;
		private readonly SettingsController _controller;
		/// <summary>
		/// Must be assigned before EditParametros runs. If it is null, the call throws and the
		/// steps after it (saving the structure, closing the view, background save) do not run.
		/// </summary>
		private Action _reloadData;
		/// <summary>
		/// Baseline set by GetData. SaveChanges copies its id, and AddColumnsGroups compares
		/// against it, so both need Edit to have run first.
		/// </summary>
		private Parametro _receivedParameters;
		/// <summary>
		/// Built by SaveChanges from the form and read by the rebuild helpers, including
		/// tipoCalificacion in the attendance formulas.
		/// </summary>
		private Parametro _inputParameters;

		public SettingsPresenter(ISettingsView view)
		{
			_view = view;
			// Registers the presenter with the view before the repositories exist. The view should
			// therefore not call back into the presenter from inside SetController.
			_view.SetController(this);

			_dbParametro = RepositoryFactory.GetParametroRepository();
			_dbPeriodo = RepositoryFactory.GetPeriodoRepository();
			_dbStorage = RepositoryFactory.GetStorageRepository();
			_dbCurso = RepositoryFactory.GetCursoRepository();
			_dbCursoMateria = RepositoryFactory.GetCursoMateriaRepository();
			_dbNivel = RepositoryFactory.GetNivelRepository();
			_dbDimension = RepositoryFactory.GetDimensionRepository();
			_dbClasses = RepositoryFactory.GetClassRepository();

			_controller = new SettingsController();
		}

		public Action ReloadData
		{
			get => _reloadData;
			set => _reloadData = value;
		}

		/// <summary>
		/// Applies the edited settings. Every step sits in one try block, so the first exception
		/// skips all remaining steps, including closing the view.
		/// </summary>
		public void EditParametros()
		{
			try
			{
				// Runs first because AddColumnsGroups and the later Update both read
				// _inputParameters, which this call creates.
				SaveChanges();
				var periodos = _view.Periodos;
				// Column changes are made on the in-memory book before the periods and parameters
				// are written. The periods passed in are the view's list, which may contain edits
				// not yet stored.
				AddColumnsGroups(periodos);
				_dbPeriodo.Insert(periodos);
				_dbParametro.Update(_inputParameters);
				// The logo is uploaded only when a path was chosen. An empty path keeps the stored
				// image.
				if (!string.IsNullOrEmpty(_view.RutaLogotipo))
				{
					_dbStorage.UploadFileImage("LOGOTIPO.png", _view.RutaLogotipo);
				}
				_reloadData();
				AppBook.SaveBookStructure();
				_view.CloseView();
				// AsyncSave is async void, so this call does not wait for it. The console line
				// below is written before the controller save finishes, and that save's errors
				// never reach this method.
				AsyncSave();
				Console.WriteLine(@"All changes applied");
			}
			catch (Exception e)
			{
				// The error is passed on to the caller.
				throw;
			}
		}

		/// <summary>
		/// Makes up to six independent adjustments, one per changed setting, in a fixed order. Any
		/// exception ends the whole sequence, so later adjustments are skipped.
		/// </summary>
		private void AddColumnsGroups(IList<Periodo> periodos)
		{
			try
			{
				// Only a change of the technical flag does anything here; an unchanged flag leaves
				// the course columns alone. Courses come only from the level whose abreviatura is
				// "BACH", and nothing happens if no such level exists.
				if (_receivedParameters.unidad.tecnico != _inputParameters.unidad.tecnico)
				{
					var nivelEntity = _dbNivel.GetAll().FirstOrDefault(e => e.abreviatura.Equals("BACH"));
					if (_inputParameters.unidad.tecnico)
					{
						if (nivelEntity != null)
						{
							var cursos = _dbCurso.GetAll(nivelEntity.id);
							foreach (var curso in cursos)
							{
								// The third argument matches the new flag value: true when adding
								// columns, false when removing them.
								var classes = _dbClasses.GetAll(curso.nivel.abreviatura, curso.grado, true);
								// Each class becomes a Materia whose abreviatura joins tipoMateria
								// and codMateria (for example "X" and 7 give "X7"). Its id becomes
								// id_bach through a uint cast.
								IList<Materia> materias = new List<Materia>(classes.Select(m =>
									new Materia
									{ abreviatura = $"{m.tipoMateria}{m.codMateria}", id_bach = (uint)m.id, tecnico = m.tecnico }));
								foreach (Periodo periodo in periodos)
								{
									// Centralizador columns are added once per period, and then
									// the annual columns are added across all periods.
									AppCreate.AddColumnCentralizador(curso, materias, periodo.id);
								}

								AppCreate.AddColumnAnual(curso, materias, periodos);
							}
						}
					}
					else
					{
						if (nivelEntity != null)
						{
							var cursos = _dbCurso.GetAll(nivelEntity.id);
							foreach (var curso in cursos)
							{
								var classes = _dbClasses.GetAll(curso.nivel.abreviatura, curso.grado, false);
								IList<Materia> materias = new List<Materia>(classes.Select(m =>
									new Materia
									{ abreviatura = $"{m.tipoMateria}{m.codMateria}", id_bach = (uint)m.id, tecnico = m.tecnico }));
								// Removal runs in the reverse order of the adding branch: the
								// annual columns first, then the centralizador columns of each
								// period.
								AppDelete.RemoveColumnAnual(curso, materias, periodos);
								foreach (Periodo periodo in periodos)
								{
									AppDelete.RemoveColumnCentralizador(curso, materias, periodo.id);
								}
							}
						}
					}
				}

				// The two templates are filled per dimension by AddColumnsInDimension, where {0}
				// is the comma-joined indicator column names, {1} their count and {2} the
				// dimension's puntaje. Braces are doubled so that string.Format keeps them
				// literal.
				if (_receivedParameters.tipoCalificacion != _inputParameters.tipoCalificacion)
				{
					if (_inputParameters.tipoCalificacion)
					{
						// Read as written, this template counts the positive indicators, divides
						// by the indicator count and scales by puntaje. For example, 1 of 2
						// positive with puntaje 10 gives round(0.5 × 10) = 5.
						AddColumnsInDimensions("try\r\n{{\r\n\t{0}\r\n}} catch {{ _ = 0; }}\r\nvar __notas = new[] {{{0}}}.Where(n => n > 0);\r\nreturn (int)Math.Round((double)__notas.Count() / {1} * {2});");
					}
					else
					{
						AddColumnsInDimensions("return (int)Math.Round((double){0}.Where(n => n > 0).Count() / {1});");
					}
				}

				// Key 1 of NotasMinimas drives the ROW_TYPESHEET_PRIMARIO columns for period 1.
				// The dictionary must hold keys 1 to 3, or the indexer throws. The expression
				// marks a grade 1 (pass) when it is positive and at least Score, and 2 (fail) when
				// it is below Score or negative. It yields null when the grade is zero. With Score
				// 51, the value 60 gives 1, 40 gives 2, -1 gives 2 and 0 gives null.
				if (_receivedParameters.NotasMinimas[1].Enabled!=_inputParameters.NotasMinimas[1].Enabled||_receivedParameters.NotasMinimas[1].Score!=_inputParameters.NotasMinimas[1].Score)
				{
					var cursoMaterias = _dbCursoMateria.GetAll();
					if (_inputParameters.NotasMinimas[1].Enabled)
					{
						foreach (var cursoMateria in cursoMaterias)
						{
							// Courses at level "INIC" are skipped. Every other course gets the
							// same expression both in its boletin table and in the centralizador
							// table for the period.
							if (!cursoMateria.curso.nivel.abreviatura.Equals("INIC"))
							{
								var nameTableBoletin = AppBook.GetNameTableBoletin(cursoMateria);
								var nameColumn = AppBook.GetNameRelationCalificacionBoletin(cursoMateria, 1);
								AppBook.DbBook.Tables[nameTableBoletin].Columns["ROW_TYPESHEET_PRIMARIO"].Expression =
									$"if({nameColumn} > 0, if({nameColumn} >= {_inputParameters.NotasMinimas[1].Score}, 1, 2),if({nameColumn} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshMateria
								{ CursoMateria = cursoMateria });

								var nameTableCentralizador = AppBook.GetNameTableCentralizador(cursoMateria.curso, 1);
								var nameColumnCentralizador =
									AppBook.GetNameRelationCalificacionCentralizador(cursoMateria, 1);
								// The centralizador column name is the materia abbreviation with
								// every "LC" and "LT" removed, so "LCX1" becomes "X1".
								var nameMateriaColumnCentralizador = cursoMateria.materia.abreviatura
									.Replace("LC", string.Empty).Replace("LT", string.Empty);
								AppBook.DbBook.Tables[nameTableCentralizador].Columns[nameMateriaColumnCentralizador].Expression =
									$"if({nameColumnCentralizador} > 0, if({nameColumnCentralizador} >= {_inputParameters.NotasMinimas[1].Score}, 1, 2),if({nameColumnCentralizador} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshCurso
								{ Curso = cursoMateria.curso, Periodo = 1 });
							}
						}
					}
					else
					{
						foreach (var cursoMateria in cursoMaterias)
						{
							if (!cursoMateria.curso.nivel.abreviatura.Equals("INIC"))
							{
								var nameTableBoletin = AppBook.GetNameTableBoletin(cursoMateria);
								var nameColumn = AppBook.GetNameRelationCalificacionBoletin(cursoMateria, 1);
								AppBook.DbBook.Tables[nameTableBoletin].Columns["ROW_TYPESHEET_PRIMARIO"].Expression =
									$"if({nameColumn} > 0, if({nameColumn} >= 51, 1, 2),if({nameColumn} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshMateria
								{ CursoMateria = cursoMateria });

								var nameTableCentralizador = AppBook.GetNameTableCentralizador(cursoMateria.curso, 1);
								var nameColumnCentralizador =
									AppBook.GetNameRelationCalificacionCentralizador(cursoMateria, 1);
								var nameMateriaColumnCentralizador = cursoMateria.materia.abreviatura
									.Replace("LC", string.Empty).Replace("LT", string.Empty);
								AppBook.DbBook.Tables[nameTableCentralizador].Columns[nameMateriaColumnCentralizador].Expression =
									$"if({nameColumnCentralizador} > 0, if({nameColumnCentralizador} >= 51, 1, 2),if({nameColumnCentralizador} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshCurso
								{ Curso = cursoMateria.curso, Periodo = 1 });
							}
						}
					}
				}

				// Same rebuild as for key 1, but for period 2 and the ROW_TYPESHEET_SECUNDARIO
				// column.
				if (_receivedParameters.NotasMinimas[2].Enabled!=_inputParameters.NotasMinimas[2].Enabled||_receivedParameters.NotasMinimas[2].Score!=_inputParameters.NotasMinimas[2].Score)
				{
					var cursoMaterias = _dbCursoMateria.GetAll();
					if (_inputParameters.NotasMinimas[2].Enabled)
					{
						foreach (var cursoMateria in cursoMaterias)
						{
							if (!cursoMateria.curso.nivel.abreviatura.Equals("INIC"))
							{
								var nameTableBoletin = AppBook.GetNameTableBoletin(cursoMateria);
								var nameColumn = AppBook.GetNameRelationCalificacionBoletin(cursoMateria, 2);
								AppBook.DbBook.Tables[nameTableBoletin].Columns["ROW_TYPESHEET_SECUNDARIO"].Expression =
									$"if({nameColumn} > 0, if({nameColumn} >= {_inputParameters.NotasMinimas[2].Score}, 1, 2),if({nameColumn} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshMateria
								{ CursoMateria = cursoMateria });

								var nameTableCentralizador = AppBook.GetNameTableCentralizador(cursoMateria.curso, 2);
								var nameColumnCentralizador =
									AppBook.GetNameRelationCalificacionCentralizador(cursoMateria, 2);
								var nameMateriaColumnCentralizador = cursoMateria.materia.abreviatura
									.Replace("LC", string.Empty).Replace("LT", string.Empty);
								AppBook.DbBook.Tables[nameTableCentralizador].Columns[nameMateriaColumnCentralizador].Expression =
									$"if({nameColumnCentralizador} > 0, if({nameColumnCentralizador} >= {_inputParameters.NotasMinimas[2].Score}, 1, 2),if({nameColumnCentralizador} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshCurso
								{ Curso = cursoMateria.curso, Periodo = 2 });
							}
						}
					}
					else
					{
						foreach (var cursoMateria in cursoMaterias)
						{
							if (!cursoMateria.curso.nivel.abreviatura.Equals("INIC"))
							{
								var nameTableBoletin = AppBook.GetNameTableBoletin(cursoMateria);
								var nameColumn = AppBook.GetNameRelationCalificacionBoletin(cursoMateria, 2);
								AppBook.DbBook.Tables[nameTableBoletin].Columns["ROW_TYPESHEET_SECUNDARIO"].Expression =
									$"if({nameColumn} > 0, if({nameColumn} >= 51, 1, 2),if({nameColumn} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshMateria
								{ CursoMateria = cursoMateria });

								var nameTableCentralizador = AppBook.GetNameTableCentralizador(cursoMateria.curso, 2);
								var nameColumnCentralizador =
									AppBook.GetNameRelationCalificacionCentralizador(cursoMateria, 2);
								var nameMateriaColumnCentralizador = cursoMateria.materia.abreviatura
									.Replace("LC", string.Empty).Replace("LT", string.Empty);
								AppBook.DbBook.Tables[nameTableCentralizador].Columns[nameMateriaColumnCentralizador].Expression =
									$"if({nameColumnCentralizador} > 0, if({nameColumnCentralizador} >= 51, 1, 2),if({nameColumnCentralizador} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshCurso
								{ Curso = cursoMateria.curso, Periodo = 2 });
							}
						}
					}
				}

				// Same rebuild as for key 1, but for period 3 and the ROW_TYPESHEET_FINAL column.
				if (_receivedParameters.NotasMinimas[3].Enabled!=_inputParameters.NotasMinimas[3].Enabled||_receivedParameters.NotasMinimas[3].Score!=_inputParameters.NotasMinimas[3].Score)
				{
					var cursoMaterias = _dbCursoMateria.GetAll();
					if (_inputParameters.NotasMinimas[3].Enabled)
					{
						foreach (var cursoMateria in cursoMaterias)
						{
							if (!cursoMateria.curso.nivel.abreviatura.Equals("INIC"))
							{
								var nameTableBoletin = AppBook.GetNameTableBoletin(cursoMateria);
								var nameColumn = AppBook.GetNameRelationCalificacionBoletin(cursoMateria, 3);
								AppBook.DbBook.Tables[nameTableBoletin].Columns["ROW_TYPESHEET_FINAL"].Expression =
									$"if({nameColumn} > 0, if({nameColumn} >= {_inputParameters.NotasMinimas[3].Score}, 1, 2),if({nameColumn} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshMateria
								{ CursoMateria = cursoMateria });

								var nameTableCentralizador = AppBook.GetNameTableCentralizador(cursoMateria.curso, 3);
								var nameColumnCentralizador =
									AppBook.GetNameRelationCalificacionCentralizador(cursoMateria, 3);
								var nameMateriaColumnCentralizador = cursoMateria.materia.abreviatura
									.Replace("LC", string.Empty).Replace("LT", string.Empty);
								AppBook.DbBook.Tables[nameTableCentralizador].Columns[nameMateriaColumnCentralizador].Expression =
									$"if({nameColumnCentralizador} > 0, if({nameColumnCentralizador} >= {_inputParameters.NotasMinimas[3].Score}, 1, 2),if({nameColumnCentralizador} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshCurso
								{ Curso = cursoMateria.curso, Periodo = 3 });
							}
						}
					}
					else
					{
						foreach (var cursoMateria in cursoMaterias)
						{
							if (!cursoMateria.curso.nivel.abreviatura.Equals("INIC"))
							{
								var nameTableBoletin = AppBook.GetNameTableBoletin(cursoMateria);
								var nameColumn = AppBook.GetNameRelationCalificacionBoletin(cursoMateria, 3);
								AppBook.DbBook.Tables[nameTableBoletin].Columns["ROW_TYPESHEET_FINAL"].Expression =
									$"if({nameColumn} > 0, if({nameColumn} >= 51, 1, 2),if({nameColumn} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshMateria
								{ CursoMateria = cursoMateria });

								var nameTableCentralizador = AppBook.GetNameTableCentralizador(cursoMateria.curso, 3);
								var nameColumnCentralizador =
									AppBook.GetNameRelationCalificacionCentralizador(cursoMateria, 3);
								var nameMateriaColumnCentralizador = cursoMateria.materia.abreviatura
									.Replace("LC", string.Empty).Replace("LT", string.Empty);
								AppBook.DbBook.Tables[nameTableCentralizador].Columns[nameMateriaColumnCentralizador].Expression =
									$"if({nameColumnCentralizador} > 0, if({nameColumnCentralizador} >= 51, 1, 2),if({nameColumnCentralizador} < 0, 2, null))";

								_view.EventAggregator.PublishEvent(new Models.Events.RefreshCurso
								{ Curso = cursoMateria.curso, Periodo = 3 });
							}
						}
					}
				}

				// Adding covers "INIC" and "PRIM" courses. For "INIC" courses, AreaTecnica picks
				// the plain or the auxiliar attendance relation, while "PRIM" always uses the
				// plain one. AddAttendance is still published for every course, including levels
				// that got no column. Removal only touches "INIC" and "PRIM".
				if (_receivedParameters.calificarAsistencia != _inputParameters.calificarAsistencia)
				{
					var cursoMaterias = _dbCursoMateria.GetAll();
					if (_inputParameters.calificarAsistencia)
					{
						foreach (var cursoMateria in cursoMaterias)
						{
							if (cursoMateria.curso.nivel.abreviatura.Equals("INIC"))
							{
								if (cursoMateria.AreaTecnica)
								{
									foreach (var periodo in periodos)
									{
										var nameTableCalificacion = AppBook.GetNameTableCalificacion(cursoMateria, periodo.id);
										var nameColumnAsistencia = AppBook.GetNameRelationAsistenciaCalificacion(cursoMateria, periodo.id);
										AddColumnCalificationAttendance(nameTableCalificacion, nameColumnAsistencia);
									}
								}
								else
								{
									foreach (var periodo in periodos)
									{
										var nameTableCalificacion = AppBook.GetNameTableCalificacion(cursoMateria, periodo.id);
										var nameColumnAsistencia = AppBook.GetNameRelationAsistenciaAuxiliarCalificacion(cursoMateria, periodo.id);
										AddColumnCalificationAttendance(nameTableCalificacion, nameColumnAsistencia);
									}
								}
							}
							else if (cursoMateria.curso.nivel.abreviatura.Equals("PRIM"))
							{
								foreach (var periodo in periodos)
								{
									var nameTableCalificacion = AppBook.GetNameTableCalificacion(cursoMateria, periodo.id);
									var nameColumnAsistencia = AppBook.GetNameRelationAsistenciaCalificacion(cursoMateria, periodo.id);
									AddColumnCalificationAttendance(nameTableCalificacion, nameColumnAsistencia);
								}
							}

							_view.EventAggregator.PublishEvent(new Models.Events.AddAttendance
							{ CursoMateria = cursoMateria });
						}
					}
					else
					{
						foreach (var cursoMateria in cursoMaterias)
						{
							if (cursoMateria.curso.nivel.abreviatura.Equals("INIC") ||
								cursoMateria.curso.nivel.abreviatura.Equals("PRIM"))
							{
								foreach (var periodo in periodos)
								{
									var nameTableCalificacion = AppBook.GetNameTableCalificacion(cursoMateria, periodo.id);
									RemoveColumnAttendance(nameTableCalificacion);
									// Published once per period, so a course with three periods
									// sends three RemoveAttendance events.
									_view.EventAggregator.PublishEvent(new Models.Events.RemoveAttendance
									{ CursoMateria = cursoMateria });
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// The error is passed on so that the caller stops before persisting.
				throw;
			}
		}

		/// <summary>
		/// Scans every table whose name contains "calificacion". The first match among "ser",
		/// "saber" and "hacer" picks the column suffix and the number passed as {2}. Tables
		/// matching none of them are skipped because the name stays null.
		/// </summary>
		private void AddColumnCalificaAttendance(string expression)
		{
			foreach (DataTable table in AppBook.DbBook.Tables)
			{
				var tblName = table.TableName;
				if (tblName.Contains("calificacion"))
				{
					string nameColumnCalificaAttendance = null;
					var dimension = 0;
					if (tblName.Contains("ser"))
					{
						nameColumnCalificaAttendance = "CALIFICA_ASISTENCIA_SER";
						dimension = 10;
					}
					else if (tblName.Contains("saber"))
					{
						nameColumnCalificaAttendance = "CALIFICA_ASISTENCIA_SABER";
						dimension = 45;
					}
					else if (tblName.Contains("hacer"))
					{
						nameColumnCalificaAttendance = "CALIFICA_ASISTENCIA_HACER";
						dimension = 40;
					}
					else
					{
						nameColumnCalificaAttendance = null;
					}

					if (!string.IsNullOrEmpty(nameColumnCalificaAttendance) && dimension != 0)
					{
						var columnsCalificaciones = table.Columns.Cast<DataColumn>().Where(c =>
						c.ColumnName.StartsWith($"INDICADOR_{nameColumnCalificaAttendance}")).Select(c => c.ColumnName)
						.ToArray();
						// The target CALC_ column must already exist, or the indexer returns null
						// and setting Expression throws.
						table.Columns[$"CALC_{nameColumnCalificaAttendance}"].Expression =
						$"{string.Format(expression, string.Join(",", columnsCalificaciones), columnsCalificaciones.Count(), dimension)}";
					}
				}
			}
		}

		/// <summary>
		/// The periods and dimensions are read from storage here, not from the view, so the periods
		/// are those stored before the new list is inserted. "INIC" courses are skipped.
		/// </summary>
		private void AddColumnsInDimensions(string expression)
		{
			var cursoMaterias = _dbCursoMateria.GetAll();
			IList<Periodo> periodos = _dbPeriodo.GetAll();
			IList<Dimension> dimensiones = _dbDimension.GetAll();
			foreach (var cursoMateria in cursoMaterias)
			{
				if (!cursoMateria.curso.nivel.abreviatura.Equals("INIC"))
				{
					foreach (var periodo in periodos)
					{
						AddColumnsInDimension(cursoMateria, periodo, dimensiones, expression);
					}
				}
			}
		}

		/// <summary>
		/// For each dimension, collects the columns whose names start with "INDICADOR_" plus the
		/// dimension's descripcion. For example, INDICADOR_A1 and INDICADOR_A2 give {0} =
		/// "INDICADOR_A1,INDICADOR_A2" and {1} = 2. That result is written into CALC_ plus the
		/// descripcion.
		/// </summary>
		private void AddColumnsInDimension(CursoMateria cursoMateria, Periodo periodo, IList<Dimension> dimensions, string expression)
		{
			var dataTable = AppBook.Get(AppBook.GetNameTableCalificacion(cursoMateria, periodo.id));
			foreach (var dim in dimensions)
			{
				var columnsCalificaciones = dataTable.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith($"INDICADOR_{dim.descripcion}")).Select(c => c.ColumnName).ToArray();
				dataTable.Columns[$"CALC_{dim.descripcion}"].Expression = $"{string.Format(expression, string.Join(",", columnsCalificaciones), columnsCalificaciones.Count(), dim.puntaje)}";
			}
		}

		/// <summary>
		/// Does nothing if PORCENTAJE_ASISTENCIA already exists, so repeated calls neither
		/// duplicate the column nor rewrite CALIFICACION.
		/// </summary>
		private void AddColumnCalificationAttendance(string nameTableCalificacion, string nameColumnAsistencia)
		{
			var dt = AppBook.Get(nameTableCalificacion);
			if (!dt.Columns.Contains("PORCENTAJE_ASISTENCIA"))
			{
				var column = new DataColumn("PORCENTAJE_ASISTENCIA", typeof(int));
				column.Caption = "PORCENTAJE DE ASISTENCIA";
				column.DefaultValue = 0;
				column.ExtendedProperties.Add("VisibilityHeader", "Layout");
				column.ExtendedProperties.Add("FormatSpecifier", "P0");
				column.ExtendedProperties.Add("ExportFormat", "P0");
				column.ExtendedProperties.Add("ColumnWidth", "130");
				column.ExtendedProperties.Add("VisibilityColumn", "True");
				column.ExtendedProperties.Add("ReadOnly", "True");
				// Divides the attendance relation by 100. The ExtendedProperties above are string
				// settings read by whatever renders the grid.
				column.Expression = $"{nameColumnAsistencia} / 100";
				dt.Columns.Add(column);
				// Moves the column to index 2 after it is added; the columns that were at index 2
				// and beyond shift one place right.
				column.SetOrdinal(2);
				// The new column does not start with "INDICADOR_", so it is not among the values
				// averaged into CALIFICACION.
				var dimensions = dt.Columns.Cast<DataColumn>()
					.Where(c =>
					{
						return c.ColumnName.StartsWith("INDICADOR_");
					}).Select(c => c.ColumnName).ToList();
				// In the first template, read as written, the rounded average is returned when not
				// every indicator is positive or when it equals 1. Otherwise the result is 2 if
				// both a 2 and a 3 occur, and 3 if not. For example, {2,3} averages 2.5, which
				// Math.Round rounds to 2, and both values occur, so the result is 2.
				if (_inputParameters.tipoCalificacion)
				{
					dt.Columns["CALIFICACION"].Expression =
					$"{string.Format("try {{\r\n\t{0}\r\n}} catch {{ _ = 0; }}\r\nvar __notas = (new[] {{{0}}}).Where(n => n > 0);\r\nvar __cumeq = (int)Math.Round((double)__notas.Average());\r\nreturn ((__notas.Count() != {1}) || __cumeq == 1) ? __cumeq : ((__notas.Any(n => n == 2) && __notas.Any(n => n == 3)) ? 2 : 3);", string.Join(",", dimensions), dimensions.Count, 10)}";
				}
				else
				{
					// In this template, the rounded average is returned when not every indicator
					// is positive or when it equals 10. Otherwise the result is 6 if values in
					// both 1–6 and 7–9 occur, and 9 if not. For example, {5,8} averages 6.5, which
					// rounds to 6, so the result is 6.
					dt.Columns["CALIFICACION"].Expression =
					$"{string.Format("var __notas = (new[] {{{0}}}).Where(n => n > 0);\r\nvar __cumeq = (int)Math.Round(__notas.Average());\r\nreturn ((__notas.Count() != {1}) || __cumeq == 10) ? __cumeq : ((__notas.Any(n => n >= 1 && n <= 6) && __notas.Any(n => n >= 7 && n <= 9)) ? 6 : 9);", string.Join(",", dimensions), dimensions.Count)}";
				}
			}
		}

		/// <summary>
		/// Undoes AddColumnCalificationAttendance. CALIFICACION is rewritten over the INDICADOR_
		/// columns before the percentage column is dropped, and only when that column exists.
		/// </summary>
		private void RemoveColumnAttendance(string nameTableCalificacion)
		{
			var dt = AppBook.Get(nameTableCalificacion);
			if (dt.Columns.Contains("PORCENTAJE_ASISTENCIA"))
			{
				var dimensions = dt.Columns.Cast<DataColumn>()
					.Where(c =>
					{
						return c.ColumnName.StartsWith("INDICADOR_");
					}).Select(c => c.ColumnName).ToList();
				dimensions.Remove("PORCENTAJE_ASISTENCIA");
				if (_inputParameters.tipoCalificacion)
					dt.Columns["CALIFICACION"].Expression = $"{string.Format("try {{\r\n\t{0}\r\n}} catch {{ _ = 0; }}\r\nvar __notas = (new[] {{{0}}}).Where(n => n > 0);\r\nvar __cumeq = (int)Math.Round((double)__notas.Average());\r\nreturn ((__notas.Count() != {1}) || __cumeq == 1) ? __cumeq : ((__notas.Any(n => n == 2) && __notas.Any(n => n == 3)) ? 2 : 3);", string.Join(",", dimensions), dimensions.Count, 10)}";
				else
					dt.Columns["CALIFICACION"].Expression = $"{string.Format("var __notas = (new[] {{{0}}}).Where(n => n > 0);\r\nvar __cumeq = (int)Math.Round(__notas.Average());\r\nreturn ((__notas.Count() != {1}) || __cumeq == 10) ? __cumeq : ((__notas.Any(n => n >= 1 && n <= 6) && __notas.Any(n => n >= 7 && n <= 9)) ? 6 : 9);", string.Join(",", dimensions), dimensions.Count)}";
				dt.Columns.Remove("PORCENTAJE_ASISTENCIA");
			}
		}

		/// <summary>
		/// Loads the settings into the view and opens it. This also sets the baseline that
		/// EditParametros later compares against.
		/// </summary>
		public void Edit()
		{
			GetData();
			_view.OpenView();
		}

		private void GetData()
		{
			// The object returned here becomes the baseline. Filling in missing NotasMinimas below
			// changes this same object, so the defaults count as the stored values when compared.
			_receivedParameters = _dbParametro.Get();
			var periodos = _dbPeriodo.GetAll();
			_view.Periodos = periodos;
			_view.Departamento = _receivedParameters.unidad.departamento;
			_view.Distrito = _receivedParameters.unidad.distrito;
			_view.UnidadEducativa = _receivedParameters.unidad.nombre;
			_view.Direccion = _receivedParameters.unidad.direccion;
			_view.Sie = _receivedParameters.unidad.sie;
			_view.Tecnico = _receivedParameters.unidad.tecnico;
			_view.Director = _receivedParameters.unidad.director;
			_view.Turno = _receivedParameters.unidad.turno;
			_view.Profesor = _receivedParameters.profesor.nombre;
			_view.Ci = _receivedParameters.profesor.ci;
			_view.Celular = _receivedParameters.profesor.celular;
			_view.Email = _receivedParameters.profesor.email;
			_view.TipoCalificacion = _receivedParameters.tipoCalificacion;
			_view.UpdateAplicacion = _receivedParameters.updateAplicacion;
			_view.CalificarAsistencia = _receivedParameters.calificarAsistencia;
			// Stored parameters without minimums get keys 0 to 3, all disabled. Keys 1 to 3 get a
			// score of 20, so later lookups of keys 1 to 3 do not throw.
			if (_receivedParameters.NotasMinimas == null)
			{
				_receivedParameters.NotasMinimas = new Dictionary<int, NotaMinima>
				{
					[0] = new NotaMinima { Enabled = false, Score = 0 },
					[1] = new NotaMinima { Enabled = false, Score = 20 },
					[2] = new NotaMinima { Enabled = false, Score = 20 },
					[3] = new NotaMinima { Enabled = false, Score = 20 },
				};
			}
			_view.NotasMinimas = _receivedParameters.NotasMinimas;
			_view.Logotipo = _dbStorage.DownloadImage("LOGOTIPO.png");
			_view.Lugar = _receivedParameters.unidad.Lugar;
			_view.UseNewReport = _receivedParameters.UseNewReportPdf;
		}

		private void SaveChanges()
		{
			// Builds a new Parametro from the form instead of changing the baseline, so both
			// snapshots can still be compared. Only the id is carried over from the stored
			// parameters.
			var unidad = new UnidadEducativa
			{
				departamento = _view.Departamento,
				distrito = _view.Distrito,
				nombre = _view.UnidadEducativa,
				direccion = _view.Direccion,
				sie = _view.Sie,
				director = _view.Director,
				tecnico = _view.Tecnico,
				turno = _view.Turno,
				Lugar = _view.Lugar
			};
			var profesor = new Profesor
			{
				nombre = _view.Profesor,
				ci = _view.Ci,
				celular = _view.Celular,
				email = _view.Email
			};
			_inputParameters = new Parametro
			{
				tipoCalificacion = _view.TipoCalificacion,
				updateAplicacion = _view.UpdateAplicacion,
				calificarAsistencia = _view.CalificarAsistencia,
				NotasMinimas = _view.NotasMinimas,
				unidad = unidad,
				profesor = profesor,
				id = _receivedParameters.id,
				UseNewReportPdf = _view.UseNewReport
			};
		}

		/// <summary>
		/// Sends only the school and teacher parts to the controller. The awaited result is not
		/// used, and errors from the save are caught here.
		/// </summary>
		private async void AsyncSave()
		{
			try
			{
				var result = await _controller.Save(_inputParameters.unidad, _inputParameters.profesor);
			}
			catch (Exception e)
			{
				// ignored
			}
		}
	}
}
