/*
 * Drives a gradebook sheet held in a DataTable from AppBook. Its columns are grade criteria
 * grouped by a "Dimension" extended property, and each dimension has a computed "Nota"+dimension
 * column whose expression UpdateNotaExpression rebuilds whenever a criterion column is added or
 * removed. User commands (add, edit, delete, bulk edit, import, change count, bonus points) change
 * the table and the view's grid together, and most then record an action on view.Action whose
 * callbacks are the private Add/Remove/Restore/Apply/Revert methods, so the change can be replayed
 * or reversed. After a change, CellChangeValue notifies the notebook presenter and view.DataUpdate
 * refreshes the grid, while DataComplete styles new grid columns and rebuilds the dimension group
 * headers from the columns' extended properties.
 */
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Models;
using JALVIVIK.Models.Configuration;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Events;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Packages.Logger;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.UnreAction;
using JALVIVIK.Presentation.Views;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using QuestPDF.Fluent;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Presenters
{
	internal class SubcriterioPresenter : IDisposable
	{
		/// <summary>
		/// Used by DataComplete as the header and cell font of columns flagged Bold, and for every
		/// dimension group header.
		/// </summary>
		private readonly Font boldFont = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		private readonly ISubcriterio view;
		private readonly IDimensionRepository dimensionRepository;
		private readonly IStorageRepository storageRepository;
		private readonly INoteTableRepository noteTableRepository;
		private readonly IList<Dimension> dimensions;
		/// <summary>
		/// Obtained from AppBook in LoadData2 and left unset when AppBook has no table of that
		/// name, so LoadData2 must find the table before any other member here is used.
		/// </summary>
		private DataTable table;
		/// <summary>
		/// Set by AddCriterio or EditCriterio and read back by OnCriterioAdded or OnCriterioEdited
		/// when the dialog saves; opening a second dialog before the first saves replaces it.
		/// </summary>
		private Criterio criterio;
		/// <summary>
		/// Maps a dimension description to its criteria; filled by EditCriteriosColumns, handed to
		/// CriterioEditPresenter, and read again by OnChangedColumns after the ChangedColumns
		/// event.
		/// </summary>
		private readonly Dictionary<string, List<Criterio>> criterios = new Dictionary<string, List<Criterio>>();
		/// <summary>
		/// AppBook key built from course, period and dimension; SaveData2 also uses it as the
		/// NoteTable Id.
		/// </summary>
		private string tableName;
		private NoteBookPresenter noteBookPresenter;
		/// <summary>
		/// Must be assigned before any path reaches CellChangeValue, which calls into it without a
		/// null check.
		/// </summary>
		public NoteBookPresenter bookPresenter
		{
			get
			{
				return noteBookPresenter;
			}
			set
			{
				noteBookPresenter = value;
			}
		}
		/// <summary>
		/// The view must already expose CursoMateria, Periodo and Dimension, because LoadData2
		/// reads them here to pick the table; dimensions are fetched once and reused for every
		/// lookup by description.
		/// </summary>
		public SubcriterioPresenter(ISubcriterio subcriterioView)
		{
			view = subcriterioView;
			view.SetController(this);
			dimensionRepository = RepositoryFactory.GetDimensionRepository();
			storageRepository = RepositoryFactory.GetStorageRepository();
			noteTableRepository = RepositoryFactory.GetNoteTableRepository();
			dimensions = dimensionRepository.GetAll();
			LoadData2();
		}
		/// <summary>
		/// Callback handed to AddColumnActionChange for re-adding a column: inserts it back at its
		/// recorded ordinal, which shifts later columns right, then rebuilds its dimension's Nota
		/// expression so the column is included again.
		/// </summary>
		private void AddColumn(DataColumn column, int index)
		{
			table.Columns.Add(column);
			column.SetOrdinal(index);
			UpdateNotaExpression(((Hashtable)column.ExtendedProperties)["Dimension"].ToString(), null);
			view.DataUpdate();
		}
		/// <summary>
		/// Counterpart of AddColumn. The Nota expression is rebuilt without this column before the
		/// column is removed, because a DataTable refuses to remove a column that a computed
		/// column's expression still references. The Contains check makes a repeated call do
		/// nothing.
		/// </summary>
		private void RemoveColumn(DataColumn column)
		{
			if (table.Columns.Contains(column.ColumnName))
			{
				UpdateNotaExpression(((Hashtable)column.ExtendedProperties)["Dimension"].ToString(), column.ColumnName);
				table.Columns.Remove(column);
				GridColumn col = view.Columns[column.ColumnName];
				view.Columns.Remove(col);
				view.DataUpdate();
			}
		}
		/// <summary>
		/// Replays an AddColumnsActionChange. An entry with a null Column is a caption edit and
		/// gets NewText; an entry with a Column is an added column, so it is inserted at Index and
		/// its dimension's Nota expression is rebuilt.
		/// </summary>
		private void ApplyColumnChanges(ColumnChange[] changes)
		{
			ColumnChange[] array = changes;
			for (int i = 0; i < array.Length; i++)
			{
				ColumnChange columnChange = array[i];
				if (columnChange.Column == null)
				{
					table.Columns[columnChange.Name].Caption = columnChange.NewText;
					view.Columns[columnChange.Name].HeaderText = columnChange.NewText;
				}
				else
				{
					table.Columns.Add(columnChange.Column);
					columnChange.Column.SetOrdinal(columnChange.Index);
					UpdateNotaExpression(((Hashtable)columnChange.Column.ExtendedProperties)["Dimension"].ToString(), null);
				}
			}
			view.DataUpdate();
		}
		/// <summary>
		/// Reverses ApplyColumnChanges entry by entry: caption edits return to OldText, and added
		/// columns are dropped only after their Nota expression stops referencing them.
		/// </summary>
		private void RevertColumnChanges(ColumnChange[] changes)
		{
			ColumnChange[] array = changes;
			for (int i = 0; i < array.Length; i++)
			{
				ColumnChange columnChange = array[i];
				if (columnChange.Column == null)
				{
					table.Columns[columnChange.Name].Caption = columnChange.OldText;
					view.Columns[columnChange.Name].HeaderText = columnChange.OldText;
				}
				else
				{
					UpdateNotaExpression(((Hashtable)columnChange.Column.ExtendedProperties)["Dimension"].ToString(), columnChange.Name);
					table.Columns.Remove(columnChange.Column);
					GridColumn col = view.Columns[columnChange.Name];
					view.Columns.Remove(col);
				}
			}
			view.DataUpdate();
		}
		/// <summary>
		/// Both directions of EditColumnActionChange go through here, keeping the DataTable caption
		/// and the grid header text in step.
		/// </summary>
		private void SetColumnCaption(string columnName, string caption)
		{
			table.Columns[columnName].Caption = caption;
			view.Columns[columnName].HeaderText = caption;
		}
		/// <summary>
		/// Re-inserts a column deleted by DeleteCriterio and writes back its saved grades;
		/// values[i] goes to row i, so rows must have the same order and count as when
		/// DeleteCriterio captured them.
		/// </summary>
		private void RestoreColumn(DataColumn column, int index, object[] values)
		{
			table.Columns.Add(column);
			column.SetOrdinal(index);
			UpdateNotaExpression(((Hashtable)column.ExtendedProperties)["Dimension"].ToString(), null);
			for (int i = 0; i < values.Length; i++)
			{
				// Each value was boxed from Field<int>, so the unboxing cast to int matches its
				// type.
				table.Rows[i].SetField(column, (int)values[i]);
			}
			view.DataUpdate();
		}
		/// <summary>
		/// Counterpart of RestoreColumn handed to RemoveColumnActionChange; removes the column from
		/// table and grid by name, and only if it is still present.
		/// </summary>
		private void RemoveRestoredColumn(DataColumn column, int index)
		{
			if (table.Columns.Contains(column.ColumnName))
			{
				UpdateNotaExpression(((Hashtable)column.ExtendedProperties)["Dimension"].ToString(), column.ColumnName);
				table.Columns.Remove(column.ColumnName);
				GridColumn col = view.Columns[column.ColumnName];
				view.Columns.Remove(col);
				view.DataUpdate();
			}
		}
		/// <summary>
		/// Multi-column form of RestoreColumn used by RemoveColumnsActionChange: each column goes
		/// back at its saved ordinal with its saved per-row values. Columns are restored in reverse
		/// capture order, so each saved Index applies to the layout it was captured from.
		/// </summary>
		private void RestoreColumns(ColumnValue[] columnValues)
		{
			ColumnValue[] array = columnValues;
			for (int i = array.Length - 1; i >= 0; i--)
			{
				ColumnValue columnValue = array[i];
				table.Columns.Add(columnValue.Column);
				columnValue.Column.SetOrdinal(columnValue.Index);
				UpdateNotaExpression(((Hashtable)columnValue.Column.ExtendedProperties)["Dimension"].ToString(), null);
				for (int j = 0; j < columnValue.Values.Length; j++)
				{
					table.Rows[j].SetField(columnValue.Column, (int)columnValue.Values[j]);
				}
			}
			view.DataUpdate();
		}
		/// <summary>
		/// Counterpart of RestoreColumns; skips columns already gone and refreshes the grid after
		/// each removal.
		/// </summary>
		private void RemoveColumns(ColumnValue[] columnValues)
		{
			ColumnValue[] array = columnValues;
			for (int i = 0; i < array.Length; i++)
			{
				ColumnValue columnValue = array[i];
				if (table.Columns.Contains(columnValue.Column.ColumnName))
				{
					UpdateNotaExpression(((Hashtable)columnValue.Column.ExtendedProperties)["Dimension"].ToString(), columnValue.Column.ColumnName);
					table.Columns.Remove(columnValue.Column);
					GridColumn col = view.Columns[columnValue.Column.ColumnName];
					view.Columns.Remove(col);
					view.DataUpdate();
				}
			}
		}
		public void UpdateButtons()
		{
			view.UpdateButtons();
		}
		/// <summary>
		/// Undo and Redo are forwarded to the view, which owns the action history behind
		/// view.Action.
		/// </summary>
		public void Undo()
		{
			view.Undo();
		}
		public void Redo()
		{
			view.Redo();
		}
		/// <summary>
		/// Configures grid columns from their DataColumn extended properties and rebuilds the
		/// dimension group headers. A grid column whose Tag is null has not been configured yet;
		/// setting Tag to the column's Puntaje (0 when absent) marks it done, so later calls
		/// restyle only new columns, while group headers are cleared and rebuilt on every call.
		/// </summary>
		public void DataComplete()
		{
			ColumnGroupHeader columnGroupHeader = null;
			view.GroupHeaders.Clear();
			foreach (DataColumn dataColumn in table.Columns)
			{
				GridColumn gridColumn = view.Columns[dataColumn.ColumnName];
				if (gridColumn.Tag == null)
				{
					gridColumn.FilterAutoScan = (dataColumn.ExtendedProperties["FilterAutoScan"] != null && bool.Parse(dataColumn.ExtendedProperties["FilterAutoScan"].ToString()));
					gridColumn.DirectionVertical = (dataColumn.ExtendedProperties["DirectionVertical"] != null && bool.Parse(dataColumn.ExtendedProperties["DirectionVertical"].ToString()));
					// Visible defaults to true when the property is absent, whereas the other
					// flags default to false; Width defaults to 30.
					gridColumn.Visible = (dataColumn.ExtendedProperties["Visible"] == null || bool.Parse(dataColumn.ExtendedProperties["Visible"].ToString()));
					gridColumn.HeaderText = dataColumn.Caption;
					gridColumn.Width = ((dataColumn.ExtendedProperties["Width"] == null) ? 30 : int.Parse(dataColumn.ExtendedProperties["Width"].ToString()));
					gridColumn.DataType = dataColumn.DataType;
					gridColumn.Tag = ((dataColumn.ExtendedProperties["Puntaje"] == null) ? 0 : int.Parse(dataColumn.ExtendedProperties["Puntaje"].ToString()));
					gridColumn.ReadOnly = (dataColumn.ExtendedProperties["ReadOnly"] != null && bool.Parse(dataColumn.ExtendedProperties["ReadOnly"].ToString()));
					// Align is read without a null check, so every column reaching this point
					// needs an Align property. "Izquierda" maps to MiddleLeft, "Derecha" to
					// MiddleCenter, and any other value to MiddleLeft.
					string align = dataColumn.ExtendedProperties["Align"].ToString();
					if (align == "Izquierda")
					{
						gridColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft;
					}
					else if (align == "Derecha")
					{
						gridColumn.CellStyles.Default.Alignment = Alignment.MiddleCenter;
					}
					else
					{
						gridColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft;
					}
					// Columns that do not auto-scan filter values get neither sorting nor
					// filtering.
					if (!gridColumn.FilterAutoScan)
					{
						gridColumn.ColumnSortMode = ColumnSortMode.None;
						gridColumn.EnableFiltering = Tbool.False;
					}
					if (dataColumn.ExtendedProperties["Bold"] != null && bool.Parse(dataColumn.ExtendedProperties["Bold"].ToString()))
					{
						gridColumn.HeaderStyles.Default.Font = boldFont;
						gridColumn.CellStyles.Default.Font = boldFont;
					}
				}
				if (dataColumn.ExtendedProperties["Dimension"] != null)
				{
					// Headers are looked up by dimension name, so each dimension gets one header
					// that widens across its columns.
					columnGroupHeader = view.GroupHeaders[dataColumn.ExtendedProperties["Dimension"].ToString()];
					if (columnGroupHeader == null)
					{
						columnGroupHeader = new ColumnGroupHeader();
						columnGroupHeader.HeaderText = dataColumn.ExtendedProperties["Dimension"] + " [" + dataColumn.ExtendedProperties["Puntaje"] + "]";
						columnGroupHeader.Name = dataColumn.ExtendedProperties["Dimension"].ToString();
						columnGroupHeader.StartDisplayIndex = dataColumn.Ordinal;
						// Starts one before StartDisplayIndex so the increment below makes a new
						// header cover exactly its first column, and each later column of that
						// dimension extends it by one. Ser columns at ordinals 4, 5 and 6 give a
						// header spanning 4 to 6; a dimension's columns are expected to sit side
						// by side.
						columnGroupHeader.EndDisplayIndex = dataColumn.Ordinal - 1;
						columnGroupHeader.HeaderStyles.Default.Font = boldFont;
						columnGroupHeader.RowHeight = 26;
						columnGroupHeader.HeaderStyles.Default.AllowWrap = Tbool.NotSet;
						columnGroupHeader.ToolTip = columnGroupHeader.HeaderText;
						view.GroupHeaders.Add(columnGroupHeader);
					}
					columnGroupHeader.EndDisplayIndex++;
				}
			}
			view.AddSort();
		}
		/// <summary>
		/// Opens the bulk editor for criteria names. One empty list is created per dimension whose
		/// description appears in view.Dimension, then every criterion column (has a Dimension
		/// property, name not starting with Nota) goes into its dimension's list; a column whose
		/// dimension has no list throws KeyNotFoundException. Index is left at 0 because
		/// OnChangedColumns matches existing columns by Name.
		/// </summary>
		public void EditCriteriosColumns(ICriterioEditView editView)
		{
			criterios.Clear();
			editView.EnableButtonImport = false;
			foreach (Dimension dimension in dimensions)
			{
				if (view.Dimension.Contains(dimension.descripcion))
				{
					criterios.Add(dimension.descripcion, new List<Criterio>());
				}
			}
			foreach (DataColumn dataColumn in table.Columns)
			{
				if (dataColumn.ExtendedProperties.ContainsKey("Dimension") && !dataColumn.ColumnName.StartsWith("Nota"))
				{
					criterios[dataColumn.ExtendedProperties["Dimension"].ToString()].Add(new Criterio
					{
						Descripcion = dataColumn.Caption,
						Index = 0,
						Name = dataColumn.ColumnName,
						Dimension = dimensions.FirstOrDefault((Dimension dimension) => dimension.descripcion.Equals(dataColumn.ExtendedProperties["Dimension"].ToString()))
					});
				}
			}
			CriterioEditPresenter criterioEditPresenter = new CriterioEditPresenter(editView)
			{
				Criterios = criterios
			};
			// OnChangedColumns reads the same criterios dictionary when the editor reports
			// changes.
			criterioEditPresenter.ChangedColumns += new Action(OnChangedColumns);
			criterioEditPresenter.Edit();
		}
		/// <summary>
		/// Applies the editor's result: a criterion whose Name already exists gets its caption
		/// updated when it differs, and a new Name becomes an int column placed before its
		/// dimension's Nota column. Both kinds go into one AddColumnsActionChange, caption edits
		/// with a null Column so ApplyColumnChanges and RevertColumnChanges can tell them apart.
		/// </summary>
		private void OnChangedColumns()
		{
			List<ColumnChange> list = new List<ColumnChange>();
			foreach (KeyValuePair<string, List<Criterio>> keyValuePair in criterios)
			{
				foreach (Criterio item in keyValuePair.Value)
				{
					if (table.Columns.Contains(item.Name))
					{
						if (table.Columns[item.Name].Caption != item.Descripcion)
						{
							DataColumn dataColumn = table.Columns[item.Name];
							list.Add(new ColumnChange
							{
								Column = null,
								Index = dataColumn.Ordinal,
								Name = dataColumn.ColumnName,
								OldText = dataColumn.Caption,
								NewText = item.Descripcion
							});
							dataColumn.Caption = item.Descripcion;
							view.Columns[item.Name].HeaderText = item.Descripcion;
						}
					}
					else
					{
						// First throws when no dimension has this exact description; the
						// dimension's puntaje is copied onto the column as text.
						Dimension dimension = dimensions.First((Dimension d) => d.descripcion.Equals(keyValuePair.Key));
						DataColumn dataColumn = new DataColumn(item.Name, typeof(int));
						dataColumn.Caption = item.Descripcion;
						dataColumn.DefaultValue = 0;
						dataColumn.ExtendedProperties.Add("Dimension", keyValuePair.Key);
						dataColumn.ExtendedProperties.Add("Align", "Derecha");
						dataColumn.ExtendedProperties.Add("Puntaje", dimension.puntaje.ToString());
						dataColumn.ExtendedProperties.Add("DirectionVertical", "True");
						dataColumn.ExtendedProperties.Add("Visible", "True");
						table.Columns.Add(dataColumn);
						// SetOrdinal at the Nota column's ordinal pushes Nota one place right, so
						// new criteria always land just before it.
						int num = table.Columns["Nota" + keyValuePair.Key].Ordinal;
						dataColumn.SetOrdinal(num);
						list.Add(new ColumnChange
						{
							Column = dataColumn,
							Index = num,
							Name = dataColumn.ColumnName
						});
					}
				}
				// Rebuilt once per dimension after all of its columns exist, even when nothing
				// changed for that dimension.
				UpdateNotaExpression(keyValuePair.Key, null);
			}
			if (list.Count > 0)
			{
				AddColumnsActionChange action = new AddColumnsActionChange(new Action<ColumnChange[]>(ApplyColumnChanges), new Action<ColumnChange[]>(RevertColumnChanges), list.ToArray());
				view.Action.RecordAction(action);
				view.UpdateButtons();
			}
			CellChangeValue();
			view.DataUpdate();
		}
		/// <summary>
		/// Toggles the bonus column: removal asks for confirmation first, adding does not.
		/// </summary>
		public void AddRemovePuntosExtras()
		{
			if (table.Columns.Contains("PuntosExtras"))
			{
				if (view.MessageQuestion("Esta seguro de eliminar los puntos extras", "Advertencia") == DialogResult.Yes)
				{
					RemovePuntosExtras();
				}
			}
			else
			{
				AddPuntosExtras();
			}
		}
		/// <summary>
		/// Adds an int PuntosExtras column just before Nota_TOTAL and appends "+PuntosExtras" to
		/// Nota_TOTAL's expression; RemovePuntosExtras relies on finding that exact text to take it
		/// out again.
		/// </summary>
		private void AddPuntosExtras()
		{
			DataColumn dataColumn = new DataColumn("PuntosExtras", typeof(int));
			dataColumn.Caption = "PE";
			dataColumn.DefaultValue = 0;
			dataColumn.ExtendedProperties.Add("Align", "Derecha");
			dataColumn.ExtendedProperties.Add("Puntaje", "20");
			dataColumn.ExtendedProperties.Add("DirectionVertical", "True");
			dataColumn.ExtendedProperties.Add("Width", "33");
			dataColumn.ExtendedProperties.Add("Visible", "True");
			table.Columns.Add(dataColumn);
			dataColumn.SetOrdinal(table.Columns["Nota_TOTAL"].Ordinal);
			string expression = table.Columns["Nota_TOTAL"].Expression;
			table.Columns["Nota_TOTAL"].Expression = expression + "+PuntosExtras";
			CellChangeValue();
			view.DataUpdate();
		}
		private void RemovePuntosExtras()
		{
			DataColumn dataColumn = table.Columns["PuntosExtras"];
			dataColumn.ColumnName = "Nota_" + dataColumn.ColumnName;
			string expression = table.Columns["Nota_TOTAL"].Expression;
			table.Columns["Nota_TOTAL"].Expression = expression.Replace("+PuntosExtras", string.Empty);
			table.Columns.Remove(dataColumn);
			GridColumn col = view.Columns["PuntosExtras"];
			view.Columns.Remove(col);
			CellChangeValue();
		}
		/// <summary>
		/// Opens the single-criterion dialog for a new column next to the column at index. The
		/// dimension combo is locked, and the dimension comes from that column's Dimension
		/// property, staying null for a column without one.
		/// </summary>
		public void AddCriterio(ICriterioView criterioView, int index)
		{
			if (table.Columns[index] == null)
			{
				view.MessageError("No existe la dimension seleccionada", "Operacion fallida");
				return;
			}
			criterioView.EnableComboboxDimensiones = false;
			CriterioPresenter criterioPresenter = new CriterioPresenter(criterioView);
			DataColumn dataColumn = table.Columns[index];
			Dimension dimension = null;
			if (dataColumn.ExtendedProperties["Dimension"] != null)
			{
				dimension = dimensions.FirstOrDefault((Dimension d) => d.descripcion.Equals(dataColumn.ExtendedProperties["Dimension"].ToString()));
			}
			// Index keeps the clicked position for OnCriterioAdded to place the new column.
			criterio = new Criterio
			{
				Index = index,
				Dimension = dimension
			};
			criterioPresenter.Criterio = criterio;
			criterioPresenter.Save += new Action(OnCriterioAdded);
			criterioPresenter.Verify += OnVerify;
			criterioPresenter.Edit();
		}
		/// <summary>
		/// Builds the next name in the dimension's numbering: the numeric suffix of every column
		/// whose name starts with the dimension is parsed and the maximum plus one is used, so
		/// Ser1, Ser2 and Ser5 give Ser6. Every column starting with the dimension name must end in
		/// a number, Max needs at least one, and criterio.Dimension must be set. Nothing is added
		/// unless a group header exists for the dimension.
		/// </summary>
		private void OnCriterioAdded()
		{
			string dim = criterio.Dimension.descripcion;
			int[] array = (from c in table.Columns.Cast<DataColumn>()
						   where c.ColumnName.StartsWith(dim)
						   select int.Parse(c.ColumnName.Replace(dim, string.Empty))).ToArray();
			if (view.GroupHeaders[dim] != null)
			{
				DataColumn dataColumn = new DataColumn(dim + (array.Max() + 1), typeof(int))
				{
					Caption = criterio.Descripcion,
					DefaultValue = 0
				};
				dataColumn.ExtendedProperties.Add("Dimension", dim);
				dataColumn.ExtendedProperties.Add("Align", "Derecha");
				dataColumn.ExtendedProperties.Add("Puntaje", criterio.Dimension.puntaje.ToString());
				dataColumn.ExtendedProperties.Add("DirectionVertical", "True");
				dataColumn.ExtendedProperties.Add("Visible", "True");
				table.Columns.Add(dataColumn);
				// Inserted at the clicked position when that column belongs to the same dimension,
				// which shifts the clicked column right; otherwise placed just before the
				// dimension's Nota column.
				if (table.Columns[criterio.Index].ExtendedProperties["Dimension"] != null && table.Columns[criterio.Index].ExtendedProperties["Dimension"].ToString().Equals(dim))
				{
					dataColumn.SetOrdinal(criterio.Index);
				}
				else
				{
					dataColumn.SetOrdinal(table.Columns["Nota" + dim].Ordinal);
				}
				AddColumnActionChange action = new AddColumnActionChange(new Action<DataColumn, int>(AddColumn), new Action<DataColumn>(RemoveColumn), dataColumn);
				view.Action.RecordAction(action);
				view.UpdateButtons();
				UpdateNotaExpression(dim, null);
				CellChangeValue();
				view.DataUpdate();
			}
		}
		/// <summary>
		/// Edits only the caption; the column name and dimension stay fixed. The column must exist
		/// and carry a Dimension property.
		/// </summary>
		public void EditCriterio(ICriterioView criterioView, string columnName)
		{
			DataColumn dataColumn = table.Columns[columnName];
			criterioView.EnableComboboxDimensiones = false;
			CriterioPresenter criterioPresenter = new CriterioPresenter(criterioView);
			criterio = new Criterio
			{
				Name = columnName,
				Descripcion = dataColumn.Caption,
				Dimension = dimensions.FirstOrDefault((Dimension d) => d.descripcion.Equals(dataColumn.ExtendedProperties["Dimension"].ToString()))
			};
			criterioPresenter.Criterio = criterio;
			criterioPresenter.Save += new Action(OnCriterioEdited);
			criterioPresenter.Verify += OnVerify;
			criterioPresenter.Edit();
		}
		/// <summary>
		/// The old caption is kept so EditColumnActionChange can set either text back through
		/// SetColumnCaption.
		/// </summary>
		private void OnCriterioEdited()
		{
			DataColumn dataColumn = table.Columns[criterio.Name];
			string caption = dataColumn.Caption;
			dataColumn.Caption = criterio.Descripcion;
			view.Columns[criterio.Name].HeaderText = criterio.Descripcion;
			EditColumnActionChange action = new EditColumnActionChange(new Action<string, string>(SetColumnCaption), criterio.Name, caption, criterio.Descripcion);
			view.Action.RecordAction(action);
			view.UpdateButtons();
			CellChangeValue();
		}
		/// <summary>
		/// Captures every row's value first so RestoreColumn can put them back by row position;
		/// Field&lt;int&gt; requires a non-null value in every row. The Nota expression drops the
		/// column before removal, as in RemoveColumn.
		/// </summary>
		public void DeleteCriterio(string columnName)
		{
			object[] array = new object[table.Rows.Count];
			for (int i = 0; i < table.Rows.Count; i++)
			{
				array[i] = table.Rows[i].Field<int>(columnName);
			}
			DataColumn dataColumn = table.Columns[columnName];
			UpdateNotaExpression(dataColumn.ExtendedProperties["Dimension"].ToString(), dataColumn.ColumnName);
			// Ordinal is read before removal because it is the position RestoreColumn re-inserts
			// at.
			int ordinal = dataColumn.Ordinal;
			table.Columns.Remove(dataColumn);
			GridColumn col = view.Columns[columnName];
			view.Columns.Remove(col);
			RemoveColumnActionChange action = new RemoveColumnActionChange(new Action<DataColumn, int, object[]>(RestoreColumn), new Action<DataColumn, int>(RemoveRestoredColumn), dataColumn, ordinal, array);
			view.Action.RecordAction(action);
			view.UpdateButtons();
			CellChangeValue();
			view.DataUpdate();
		}
		/// <summary>
		/// Deletes several columns as one undoable step. Name, sum, Estudiante and Nota_TOTAL
		/// columns are skipped without notice, and when nothing is removed no action is recorded.
		/// </summary>
		public void DeleteCriterios(string[] columnNames)
		{
			List<ColumnValue> list = new List<ColumnValue>();
			string[] array = columnNames;
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				if (text != "ApellidoPaterno" && text != "ApellidoMaterno" && text != "Nombre" && text != "SumaSer" && text != "SumaSaber" && text != "SumaHacer1" && text != "SumaDecidir2" && text != "Estudiante" && text != "Nota_TOTAL")
				{
					ColumnValue columnValue = new ColumnValue();
					columnValue.Values = new object[table.Rows.Count];
					for (int j = 0; j < table.Rows.Count; j++)
					{
						columnValue.Values[j] = table.Rows[j].Field<int>(text);
					}
					DataColumn dataColumn = table.Columns[text];
					columnValue.Column = dataColumn;
					columnValue.Index = dataColumn.Ordinal;
					// Every deletable column must have a Dimension property; its Nota expression
					// is rebuilt without it before removal.
					UpdateNotaExpression(dataColumn.ExtendedProperties["Dimension"].ToString(), dataColumn.ColumnName);
					table.Columns.Remove(dataColumn);
					list.Add(columnValue);
					GridColumn col = view.Columns[text];
					view.Columns.Remove(col);
				}
			}
			if (list.Count > 0)
			{
				RemoveColumnsActionChange action = new RemoveColumnsActionChange(new Action<ColumnValue[]>(RestoreColumns), new Action<ColumnValue[]>(RemoveColumns), list.ToArray());
				view.Action.RecordAction(action);
				view.UpdateButtons();
				CellChangeValue();
				view.DataUpdate();
			}
		}
		/// <summary>
		/// Answers every verification request with Exists = false.
		/// </summary>
		private void OnVerify(object sender, VerifyEventArgs args)
		{
			args.Exists = false;
		}
		/// <summary>
		/// Rebuilds one dimension's computed Nota column from every column whose name starts with
		/// the dimension, optionally leaving out one that is about to be removed. With Ser1, Ser2
		/// and Ser3 and Ser2 excluded, NotaSer gets the expression "(Ser1+Ser3) / 2". Nota and Suma
		/// columns do not start with the dimension name, so they are not picked up; matching is by
		/// prefix only.
		/// </summary>
		private void UpdateNotaExpression(string dimension, string excludedColumn)
		{
			List<string> list = (from c in table.Columns.Cast<DataColumn>()
								 where c.ColumnName.StartsWith(dimension)
								 select c.ColumnName).ToList<string>();
			if (!string.IsNullOrEmpty(excludedColumn))
			{
				list.Remove(excludedColumn);
			}
			table.Columns["Nota" + dimension].Expression = (list.Count == 0) ? "0" : string.Format("({0}) / {1}", string.Join("+", list), list.Count<string>());
		}
		/// <summary>
		/// Tells the notebook presenter that grades changed; bookPresenter must be set beforehand.
		/// </summary>
		public void CellChangeValue()
		{
			bookPresenter.OnChangeValue();
		}
		/// <summary>
		/// Binds only when AppBook already holds the table; otherwise table and view.Data are left
		/// as they were.
		/// </summary>
		public void LoadData2()
		{
			tableName = AppBook.GetNameTableSubcriterio(view.CursoMateria, view.Periodo.id, view.Dimension);
			if (AppBook.Contains(tableName))
			{
				table = AppBook.Get(tableName);
				view.Data = table;
			}
		}
		/// <summary>
		/// Serializes the table with DataTable.WriteXml and stores it as a level 2 "Subcriterios"
		/// NoteTable keyed by tableName. Any failure is shown to the user as its message and not
		/// rethrown.
		/// </summary>
		public void SaveData2()
		{
			try
			{
				StringWriter stringWriter = new StringWriter();
				table.WriteXml(stringWriter);
				string data = stringWriter.ToString();
				NoteTable noteTable = new NoteTable
				{
					Id = tableName,
					Level = 2,
					Type = "Subcriterios",
					Data = data
				};
				noteTableRepository.Insert(noteTable);
				view.MessageService.ShowMessage("Datos guardados exitosamente");
			}
			catch (Exception ex)
			{
				view.MessageService.ShowMessage(ex.Message);
			}
		}
		/// <summary>
		/// RejectChanges reverts row edits made since the last AcceptChanges; added or removed
		/// columns are not affected, and any exception is ignored.
		/// </summary>
		public void RemoveData2()
		{
			try
			{
				table.RejectChanges();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Runs the import wizard and merges its criteria. Existing names only get a new caption,
		/// which is not added to the undo list; new names become columns before their dimension's
		/// Nota column and go into one AddColumnsActionChange, which is recorded even when the list
		/// is empty. Here the dimension is matched with StartsWith rather than Equals.
		/// </summary>
		public void ImportarCriterios(ICriterioWizardView wizardView, ICriterioWizardPanelCourse panelCourse, ICriterioWizardPanelPeriodo panelPeriodo, ICriterioWizardPanelDimension panelDimension, ICriterioWizardPanelConfirmacion panelConfirmacion)
		{
			CriterioWizardPresenter criterioWizardPresenter = new CriterioWizardPresenter(wizardView, panelCourse, panelPeriodo, panelDimension, panelConfirmacion);
			if (criterioWizardPresenter.Iniciar())
			{
				ImportCriterioWizard setting = criterioWizardPresenter.GetSetting();
				List<ColumnChange> list = new List<ColumnChange>();
				foreach (KeyValuePair<string, List<Criterio>> keyValuePair in setting.Criterios)
				{
					foreach (Criterio item in keyValuePair.Value)
					{
						if (table.Columns.Contains(item.Name))
						{
							table.Columns[item.Name].Caption = item.Descripcion;
							view.Columns[item.Name].HeaderText = item.Descripcion;
						}
						else
						{
							Dimension dimension = dimensions.First((Dimension d) => d.descripcion.StartsWith(keyValuePair.Key));
							DataColumn dataColumn = new DataColumn(item.Name, typeof(int));
							dataColumn.Caption = item.Descripcion;
							dataColumn.DefaultValue = 0;
							dataColumn.ExtendedProperties.Add("Dimension", keyValuePair.Key);
							dataColumn.ExtendedProperties.Add("Align", "Derecha");
							dataColumn.ExtendedProperties.Add("Puntaje", dimension.puntaje.ToString());
							dataColumn.ExtendedProperties.Add("DirectionVertical", "True");
							dataColumn.ExtendedProperties.Add("Visible", "True");
							table.Columns.Add(dataColumn);
							int num = table.Columns["Nota" + keyValuePair.Key].Ordinal;
							dataColumn.SetOrdinal(num);
							list.Add(new ColumnChange
							{
								Column = dataColumn,
								Index = num,
								Name = dataColumn.ColumnName
							});
						}
					}
					UpdateNotaExpression(keyValuePair.Key, null);
				}
				AddColumnsActionChange action = new AddColumnsActionChange(new Action<ColumnChange[]>(ApplyColumnChanges), new Action<ColumnChange[]>(RevertColumnChanges), list.ToArray());
				view.Action.RecordAction(action);
				view.UpdateButtons();
				CellChangeValue();
				view.DataUpdate();
			}
		}
		/// <summary>
		/// Counts existing criterion columns per dimension into the Old fields (only Ser, Saber,
		/// Hacer and Decidir are counted), then opens the count dialog; its Add and Remove events
		/// return the same object with the New fields used as how many columns to add or remove.
		/// </summary>
		public void EditCriteriosCantidad()
		{
			CriterioCantidad criterioCantidad = new CriterioCantidad();
			foreach (DataColumn dataColumn in table.Columns)
			{
				if (dataColumn.ExtendedProperties.ContainsKey("Dimension") && !dataColumn.ColumnName.StartsWith("Nota"))
				{
					string dimension = dataColumn.ExtendedProperties["Dimension"].ToString();
					if (dimension == "Ser")
					{
						criterioCantidad.SerOld++;
					}
					else if (dimension == "Saber")
					{
						criterioCantidad.SaberOld++;
					}
					else if (dimension == "Hacer")
					{
						criterioCantidad.HacerOld++;
					}
					else if (dimension == "Decidir")
					{
						criterioCantidad.DecidirOld++;
					}
				}
			}
			CriterioCantidadPresenter criterioCantidadPresenter = new CriterioCantidadPresenter(new CriterioCantidadView())
			{
				Cantidad = criterioCantidad
			};
			criterioCantidadPresenter.Add += new Action<CriterioCantidad>(AddCriteriosCantidad);
			criterioCantidadPresenter.Remove += new Action<CriterioCantidad>(RemoveCriteriosCantidad);
			criterioCantidadPresenter.Edit();
		}
		/// <summary>
		/// Adds the requested number of blank columns per dimension, each with that dimension's
		/// fixed Puntaje string, then rebuilds each touched dimension's Nota expression once. No
		/// undo action is recorded for these columns.
		/// </summary>
		private void AddCriteriosCantidad(CriterioCantidad cantidad)
		{
			if (cantidad.SerNew != 0)
			{
				for (int i = 0; i < cantidad.SerNew; i++)
				{
					AddEmptyCriterio("Ser", "33");
				}
				UpdateNotaExpression("Ser", null);
			}
			if (cantidad.SaberNew != 0)
			{
				for (int j = 0; j < cantidad.SaberNew; j++)
				{
					AddEmptyCriterio("Saber", "32");
				}
				UpdateNotaExpression("Saber", null);
			}
			if (cantidad.HacerNew != 0)
			{
				for (int k = 0; k < cantidad.HacerNew; k++)
				{
					AddEmptyCriterio("Hacer", "35");
				}
				UpdateNotaExpression("Hacer", null);
			}
			if (cantidad.DecidirNew != 0)
			{
				for (int l = 0; l < cantidad.DecidirNew; l++)
				{
					AddEmptyCriterio("Decidir", "33");
				}
				UpdateNotaExpression("Decidir", null);
			}
			CellChangeValue();
			view.DataUpdate();
		}
		/// <summary>
		/// Same naming rule as OnCriterioAdded (highest numeric suffix plus one), with an empty
		/// caption, placed just before the dimension's Nota column; the caller rebuilds the Nota
		/// expression afterwards.
		/// </summary>
		private void AddEmptyCriterio(string dimension, string puntaje)
		{
			int[] array = (from c in table.Columns.Cast<DataColumn>()
						   where c.ColumnName.StartsWith(dimension)
						   select int.Parse(c.ColumnName.Replace(dimension, string.Empty))).ToArray();
			DataColumn dataColumn = new DataColumn(dimension + (array.Max() + 1), typeof(int))
			{
				Caption = string.Empty,
				DefaultValue = 0
			};
			dataColumn.ExtendedProperties.Add("Dimension", dimension);
			dataColumn.ExtendedProperties.Add("Align", "Derecha");
			dataColumn.ExtendedProperties.Add("Puntaje", puntaje);
			dataColumn.ExtendedProperties.Add("DirectionVertical", "True");
			dataColumn.ExtendedProperties.Add("Visible", "True");
			table.Columns.Add(dataColumn);
			dataColumn.SetOrdinal(table.Columns["Nota" + dimension].Ordinal);
		}
		/// <summary>
		/// Removes the requested number of columns per dimension by repeatedly taking the column
		/// just left of that dimension's Suma column. With Ser1, Ser2 and Ser3 before SumaSer and a
		/// count of 2, Ser3 and then Ser2 are removed. Whatever column sits there is removed, so
		/// the count must not exceed the dimension's criteria.
		/// </summary>
		private void RemoveCriteriosCantidad(CriterioCantidad cantidad)
		{
			if (cantidad.SerNew != 0)
			{
				for (int i = 0; i < cantidad.SerNew; i++)
				{
					int ordinal = table.Columns["SumaSer"].Ordinal - 1;
					DataColumn dataColumn = table.Columns[ordinal];
					// Expression first, then removal, for the same reason as in RemoveColumn.
					UpdateNotaExpression("Ser", dataColumn.ColumnName);
					table.Columns.Remove(dataColumn);
					GridColumn col = view.Columns[dataColumn.ColumnName];
					view.Columns.Remove(col);
				}
			}
			if (cantidad.SaberNew != 0)
			{
				for (int j = 0; j < cantidad.SaberNew; j++)
				{
					int ordinal = table.Columns["SumaSaber"].Ordinal - 1;
					DataColumn dataColumn = table.Columns[ordinal];
					UpdateNotaExpression("Saber", dataColumn.ColumnName);
					table.Columns.Remove(dataColumn);
					GridColumn col = view.Columns[dataColumn.ColumnName];
					view.Columns.Remove(col);
				}
			}
			if (cantidad.HacerNew != 0)
			{
				for (int k = 0; k < cantidad.HacerNew; k++)
				{
					int ordinal = table.Columns["SumaHacer1"].Ordinal - 1;
					DataColumn dataColumn = table.Columns[ordinal];
					UpdateNotaExpression("Hacer", dataColumn.ColumnName);
					table.Columns.Remove(dataColumn);
					GridColumn col = view.Columns[dataColumn.ColumnName];
					view.Columns.Remove(col);
				}
			}
			if (cantidad.DecidirNew != 0)
			{
				for (int l = 0; l < cantidad.DecidirNew; l++)
				{
					int ordinal = table.Columns["SumaDecidir2"].Ordinal - 1;
					DataColumn dataColumn = table.Columns[ordinal];
					UpdateNotaExpression("Decidir", dataColumn.ColumnName);
					table.Columns.Remove(dataColumn);
					GridColumn col = view.Columns[dataColumn.ColumnName];
					view.Columns.Remove(col);
				}
			}
			CellChangeValue();
			view.DataUpdate();
		}
		/// <summary>
		/// Writes the sheet to a timestamped PDF in the temp folder and returns its path, or an
		/// empty string when the teacher's name is empty or generation fails. File names have
		/// minute precision, so two exports within the same minute target the same file.
		/// </summary>
		public string GeneratePdf()
		{
			if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
			{
				view.MessageService.ShowError("El docente no tiene registrado su nombre en la base de datos");
				return string.Empty;
			}
			string text = string.Format("Calificaciones_{0}.pdf", DateTime.Now.ToString("yyyyMMdd_HHmm"));
			string text2 = Path.Combine(Path.GetTempPath(), text);
			// Setting the sort on DefaultView changes the table's own default view, and ToTable
			// copies the rows in that order into a new table named Calificaciones.
			table.DefaultView.Sort = "Orden asc";
			DataTable tableGrid = table.DefaultView.ToTable("Calificaciones");
			string result;
			try
			{
				string dimension;
				// The title uses Ser or Saber when view.Dimension contains them, and Hacer for
				// anything else.
				if (view.Dimension.Contains("Ser"))
				{
					dimension = "Ser";
				}
				else if (view.Dimension.Contains("Saber"))
				{
					dimension = "Saber";
				}
				else
				{
					dimension = "Hacer";
				}
				PdfReportData pdfReportData = new PdfReportData();
				pdfReportData.Page = AppData.PageSettingsNote;
				pdfReportData.Logo1 = storageRepository.DownloadImage("idLogoAnterior");
				pdfReportData.Logo2 = storageRepository.DownloadImage("idLogoMinisterio");
				pdfReportData.Distrito = AppData.Parametros.unidad.distrito;
				pdfReportData.UnidadEducativa = AppData.Parametros.unidad.nombre;
				pdfReportData.Titulo = dimension + " " + AppData.PeriodosLiteral[view.Periodo.id] + " " + view.Criterio + " - SUBCRITERIOS";
				pdfReportData.Nivel = view.CursoMateria.curso.nivel.descripcion;
				pdfReportData.Area = view.CursoMateria.materia.area;
				pdfReportData.Grado = view.CursoMateria.curso.grado + " - " + view.CursoMateria.curso.paralelo;
				pdfReportData.Profesor = AppData.Parametros.profesor.nombre;
				pdfReportData.Idc = AppData.Parametros.profesor.ci;
				pdfReportData.LugarFecha = AppData.Parametros.unidad.Lugar;
				pdfReportData.TableDatos = tableGrid.GetTableCalificacion();
				// The Parametros flag chooses between RegistroCalificacionDocument, rendered with
				// QuestPDF's GeneratePdf, and RegistroCalificacionPdf; both receive the same data
				// and path.
				if (AppData.Parametros.UseNewReportPdf)
				{
					new RegistroCalificacionDocument(pdfReportData).GeneratePdf(text2);
				}
				else
				{
					new RegistroCalificacionPdf(pdfReportData, text2).Compose();
				}
				result = text2;
			}
			catch (Exception ex)
			{
				view.MessageError(ex.Message, "Error");
				LogUtil.LogError(string.Format("Error generacion de pdf \n {0}", ex));
				result = string.Empty;
			}
			return result;
		}
		/// <summary>
		/// Chooses the primary or secondary draft workbook by the level abbreviation P or S; any
		/// other level exports nothing. Both follow the same order: initialize, fill header data,
		/// students, logos, save, then open.
		/// </summary>
		public void ExportarBorradorExcel()
		{
			if (view.CursoMateria.curso.nivel.abreviatura.Equals("P"))
			{
				BorradorPrimariaExcel.InitializeExcel();
				BorradorPrimariaExcel.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, view.CursoMateria, view.Periodo.id);
				BorradorPrimariaExcel.LlenarEstudiantes(GetEstudiantes());
				BorradorPrimariaExcel.Logo1(storageRepository.DownloadImage("idLogoMinisterio"));
				BorradorPrimariaExcel.Logo2(storageRepository.DownloadImage("idLogoMinisterio"));
				BorradorPrimariaExcel.Save();
				BorradorPrimariaExcel.OpenFile();
				return;
			}
			if (view.CursoMateria.curso.nivel.abreviatura.Equals("S"))
			{
				BorradorSecundariaExcel.InitializeExcel();
				BorradorSecundariaExcel.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, view.CursoMateria, view.Periodo.id);
				BorradorSecundariaExcel.LlenarEstudiantes(GetEstudiantes());
				BorradorSecundariaExcel.Logo1(storageRepository.DownloadImage("idLogoMinisterio"));
				BorradorSecundariaExcel.Logo2(storageRepository.DownloadImage("idLogoMinisterio"));
				BorradorSecundariaExcel.Save();
				BorradorSecundariaExcel.OpenFile();
			}
		}
		/// <summary>
		/// Reads the course's student table from AppBook sorted by Estudiante and converts each row
		/// with the explicit DataRow-to-Estudiante conversion; returns an empty list when AppBook
		/// has no such table.
		/// </summary>
		private List<Estudiante> GetEstudiantes()
		{
			List<Estudiante> list = new List<Estudiante>();
			string nameTableEstudiante = AppBook.GetNameTableEstudiante(view.CursoMateria.curso);
			if (AppBook.Contains(nameTableEstudiante))
			{
				DataTable dataTable = AppBook.Get(nameTableEstudiante);
				dataTable.DefaultView.Sort = "Orden asc";
				foreach (DataRow row in dataTable.DefaultView.ToTable("Calificaciones").Rows)
				{
					Estudiante item = (Estudiante)row;
					list.Add(item);
				}
			}
			return list;
		}
		public void Dispose()
		{
			boldFont.Dispose();
		}
	}
}
