/*
 * Drives a grade-sheet grid built on a DataTable whose columns fall into dimension groups. Each
 * group holds numbered criterion columns and a "SinCriterio-" summary column, whose Expression
 * AddCompleteColumn rewrites whenever the group changes. The constructor loads the dimensions and
 * the table, and DataComplete turns column ExtendedProperties into grid settings and group
 * headers. Editing methods change the table, rebuild the affected expression, and often record an
 * undoable action. The action is built from a pair of callbacks defined here, such as AddColumns
 * and RemoveColumns. After that they call CellChangeValue and DataUpdate, and the remaining
 * methods export the sheet to PDF or Excel.
 */
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Models;
using JALVIVIK.Models.AppData;
using JALVIVIK.Models.Configuration;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.Models;
using JALVIVIK.Packages.Logger;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.UnreAction;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using QuestPDF.Fluent;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Presenters
{
    internal class NotesPresenter : IDisposable
    {
        #region Campos
        /// <summary>
        /// The grid view this presenter drives. The constructor registers the presenter with it
        /// through SetController before any data is loaded.
        /// </summary>
        readonly INotesControl notesControl;
        readonly IDimensionRepository dimensionRepository;
        readonly IStorageRepository storageRepository;

        /// <summary>
        /// Read once in the constructor. Group names stored in a column's "Grupo" property are
        /// matched against each dimension's descripcion, so an unmatched group makes First throw
        /// and FirstOrDefault return null.
        /// </summary>
        readonly IList<Dimension> dimensions;
        /// <summary>
        /// One font instance shared by bold column headers, bold cells and every group header
        /// created in DataComplete.
        /// </summary>
        private readonly Font boldFont = new Font("Calibri", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);


        /// <summary>
        /// The table returned by AppBook.Get in LoadData2. It stays null if AppBook had no table
        /// for the course and period at construction, and the editing methods read it without
        /// checking.
        /// </summary>
        DataTable calificacionTable;
        /// <summary>
        /// Carries the criterion from AddCriterio or EditCriterio to the Save handler they attach,
        /// so only the most recently opened dialog's criterion is held.
        /// </summary>
        Criterio criterioAddEdit;

        /// <summary>
        /// Maps a dimension description to its criteria. EditCriteriosColumns fills it and hands it
        /// to the editor, and OnChanged reads it again once the editor raises ChangedColumns.
        /// </summary>
        readonly Dictionary<string, List<Criterio>> criteriosDictionary = new();
        NoteBookPresenter bookPresenters;
        #endregion

        public NotesPresenter(INotesControl notesControl)
        {
            this.notesControl = notesControl;
            this.notesControl.SetController(this);

            // Dimensions are loaded before LoadData2, so the view already has its controller and
            // the dimension list exists when Data is assigned.
            dimensionRepository = RepositoryFactory.GetDimensionRepository();
            storageRepository = RepositoryFactory.GetStorageRepository();

            dimensions = dimensionRepository.GetAll();
            LoadData2();
        }

        #region Actions Members
        /// <summary>
        /// Re-adds a column object recorded by OnSaveCriterio and restores its ordinal. It then
        /// rebuilds the group expression so the column is counted again. It is paired with
        /// RemoveColumn in AddColumnActionChange.
        /// </summary>
        void AddColumn(DataColumn column, int index)
        {
            calificacionTable.Columns.Add(column);
            column.SetOrdinal(index);

            AddCompleteColumn(column.ExtendedProperties["Grupo"].ToString());
            notesControl.DataUpdate();
        }
        /// <summary>
        /// The group expression is rebuilt without the column before Remove, because
        /// DataColumnCollection refuses to remove a column that another column's Expression refers
        /// to. The Contains check makes a call for an already removed column do nothing.
        /// </summary>
        void RemoveColumn(DataColumn column)
        {
            if (calificacionTable.Columns.Contains(column.ColumnName))
            {
                AddCompleteColumn(column.ExtendedProperties["Grupo"].ToString(), column.ColumnName);
                calificacionTable.Columns.Remove(column);

                GridColumn gridColumn = notesControl.Columns[column.ColumnName];
                notesControl.Columns.Remove(gridColumn);
                notesControl.DataUpdate();
            }
        }
        /// <summary>
        /// Applies a ColumnChange list built by OnChanged or ImportarCriterios. An entry with a
        /// null Column is a caption change and takes NewText. Any other entry is a new column
        /// inserted at its recorded ordinal, in list order, which matches the order the ordinals
        /// were taken in.
        /// </summary>
        void AddColumns(ColumnChange[] changes)
        {
            foreach (ColumnChange change in changes)
            {
                if (change.Column == null)
                {
                    calificacionTable.Columns[change.Name].Caption = change.NewText;
                    notesControl.Columns[change.Name].HeaderText = change.NewText;
                    continue;
                }

                calificacionTable.Columns.Add(change.Column);
                change.Column.SetOrdinal(change.Index);

                AddCompleteColumn(change.Column.ExtendedProperties["Grupo"].ToString());
            }
            notesControl.DataUpdate();
        }
        /// <summary>
        /// Reverses AddColumns over the same list. Caption entries go back to OldText, and added
        /// columns leave both table and grid after their group expression drops them. For added
        /// columns, Name must equal the column's name, since it drives the expression rebuild and
        /// the grid lookup.
        /// </summary>
        void RemoveColumns(ColumnChange[] changes)
        {
            foreach (ColumnChange change in changes)
            {
                if (change.Column == null)
                {
                    calificacionTable.Columns[change.Name].Caption = change.OldText;
                    notesControl.Columns[change.Name].HeaderText = change.OldText;
                    continue;
                }

                AddCompleteColumn(change.Column.ExtendedProperties["Grupo"].ToString(), change.Name);
                calificacionTable.Columns.Remove(change.Column);

                GridColumn gridColumn = notesControl.Columns[change.Name];
                notesControl.Columns.Remove(gridColumn);
            }
            notesControl.DataUpdate();

        }
        /// <summary>
        /// Sets the table caption and the grid header together. It is the rename callback recorded
        /// by OnUpdateCriterio and is called with either the old or the new text.
        /// </summary>
        void UpdateColumn(string name, string description)
        {
            calificacionTable.Columns[name].Caption = description;
            notesControl.Columns[name].HeaderText = description;
        }
        /// <summary>
        /// Restores a column removed by DeleteCriterio. values[i] goes back into row i, so rows
        /// must keep the count and order they had when the values were captured, and each value is
        /// unboxed as int. The expression is rebuilt only after the values are in place.
        /// </summary>
        void AddTempColumn(DataColumn column, int index, object[] values)
        {
            calificacionTable.Columns.Add(column);
            column.SetOrdinal(index);
            for (int i = 0; i < values.Length; i++)
            {
                calificacionTable.Rows[i].SetField(column, (int)values[i]);
            }
            AddCompleteColumn(column.ExtendedProperties["Grupo"].ToString());
            notesControl.DataUpdate();
        }
        /// <summary>
        /// Counterpart to AddTempColumn in the RemoveColumnActionChange. It rebuilds the group
        /// expression first so the removal is allowed, then removes the column by name from table
        /// and grid.
        /// </summary>
        void RemoveTempColumn(DataColumn column, int index)
        {
            if (calificacionTable.Columns.Contains(column.ColumnName))
            {
                AddCompleteColumn(column.ExtendedProperties["Grupo"].ToString(), column.ColumnName);
                calificacionTable.Columns.Remove(column.ColumnName);
                GridColumn gridColumn = notesControl.Columns[column.ColumnName];

                notesControl.Columns.Remove(gridColumn);

                notesControl.DataUpdate();
            }
        }
        /// <summary>
        /// Batch version of AddTempColumn. Each column is restored at its recorded ordinal with its
        /// saved row values, and its group expression is rebuilt to include it.
        /// </summary>
        void AddTempColumns(ColumnValue[] changes)
        {
            foreach (ColumnValue change in changes)
            {
                calificacionTable.Columns.Add(change.Column);
                change.Column.SetOrdinal(change.Index);
                for (int i = 0; i < change.Values.Length; i++)
                {
                    calificacionTable.Rows[i].SetField(change.Column, (int)change.Values[i]);
                }
                AddCompleteColumn(change.Column.ExtendedProperties["Grupo"].ToString());
            }
            notesControl.DataUpdate();
        }
        /// <summary>
        /// Removes each column of a DeleteCriterios batch and skips any whose name is no longer in
        /// the table. DataUpdate runs once per removed column rather than once at the end.
        /// </summary>
        void RemoveTempColumns(ColumnValue[] changes)
        {
            foreach (var change in changes)
            {
                if (calificacionTable.Columns.Contains(change.Column.ColumnName))
                {
                    AddCompleteColumn(change.Column.ExtendedProperties["Grupo"].ToString(), change.Column.ColumnName);
                    calificacionTable.Columns.Remove(change.Column);
                    GridColumn gridColumn = notesControl.Columns[change.Column.ColumnName];

                    notesControl.Columns.Remove(gridColumn);
                    notesControl.DataUpdate();
                }
            }
        } 
        #endregion Actions Members

        #region Propiedades

        /// <summary>
        /// Must be assigned before any edit, because CellChangeValue calls OnChangeValue on it
        /// directly.
        /// </summary>
        public NoteBookPresenter bookPresenter
        {
            get { return bookPresenters; }
            set { bookPresenters = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// UpdateButtons, Undo and Redo simply forward to the view. The presenter records actions
        /// through notesControl.Action but never replays them itself.
        /// </summary>
        public void UpdateButtons()
        {
            notesControl.UpdateButtons();
        }
        public void Undo()
        {
            notesControl.Undo();
        }
        public void Redo()
        {
            notesControl.Redo();
        }

        /// <summary>
        /// Clears and rebuilds the group headers on every call, while per-column setup runs only
        /// for grid columns not yet tagged. A grid column must exist for each data column, since
        /// the one fetched by name is used directly.
        /// </summary>
        public void DataComplete()
        {
            ColumnGroupHeader header = null;
            notesControl.GroupHeaders.Clear();
            foreach (DataColumn column in calificacionTable.Columns)
            {
                GridColumn gridColumn = notesControl.Columns[column.ColumnName];

                // A non-null Tag marks a grid column as already configured, so setup runs once per
                // column. Tag then holds the column's Puntaje as an int, or 0 if none is given or
                // it is not a number.
                if (gridColumn.Tag == null)
                {
                    // Missing FilterAutoScan, DirectionVertical, ReadOnly and Bold flags count as
                    // false, while a missing Visible counts as true. Any value that is present
                    // must parse as a bool, or bool.Parse throws.
                    gridColumn.FilterAutoScan = (column.ExtendedProperties["FilterAutoScan"] != null && bool.Parse(column.ExtendedProperties["FilterAutoScan"].ToString()));
                    gridColumn.DirectionVertical = (column.ExtendedProperties["DirectionVertical"] != null && bool.Parse(column.ExtendedProperties["DirectionVertical"].ToString()));
                    gridColumn.Visible = (column.ExtendedProperties["Visible"] == null || bool.Parse(column.ExtendedProperties["Visible"].ToString()));
                    gridColumn.HeaderText = column.Caption;
                    // Width falls back to 30 when unset; AddPuntosExtras gives its column 45.
                    gridColumn.Width = column.ExtendedProperties["Width"] == null ? 30 : int.Parse(column.ExtendedProperties["Width"].ToString());
                    gridColumn.DataType = column.DataType;
                    gridColumn.Tag = column.ExtendedProperties["Puntaje"] != null && int.TryParse(column.ExtendedProperties["Puntaje"].ToString(), out int puntaje) ? puntaje : 0;
                    gridColumn.ReadOnly = column.ExtendedProperties["ReadOnly"] != null && bool.Parse(column.ExtendedProperties["ReadOnly"].ToString());

                    // Every column must carry an "Alignment" property, since its value is read
                    // with ToString. Any text other than "Left" or "Center" falls back to
                    // MiddleLeft, the same as "Left".
                    switch (column.ExtendedProperties["Alignment"].ToString())
                    {
                        case "Left":
                            gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                            break;
                        case "Center":
                            gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                            break;
                        default:
                            gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                            break;
                    }


                    // Columns not marked FilterAutoScan get neither sorting nor filtering in the
                    // grid.
                    if (!gridColumn.FilterAutoScan)
                    {
                        gridColumn.ColumnSortMode = ColumnSortMode.None;
                        gridColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
                    }

                    if (column.ExtendedProperties["Bold"] != null && bool.Parse(column.ExtendedProperties["Bold"].ToString()))
                    {
                        gridColumn.HeaderStyles.Default.Font = boldFont;
                        gridColumn.CellStyles.Default.Font = boldFont;
                    }
                }

                // Headers assume a group's columns are contiguous. A new header starts at the
                // column's ordinal with EndDisplayIndex one below it, and every column of the
                // group then adds one. For ordinals 5, 6 and 7 the end goes 4, 5, 6, 7, so the
                // span is 5 to 7.
                if (column.ExtendedProperties["Grupo"] != null)
                {
                    header = notesControl.GroupHeaders[column.ExtendedProperties["Grupo"].ToString()];

                    if (header == null)
                    {
                        // The header text and tooltip put the group name and Puntaje on two lines.
                        // Both come from the first column of the group met in ordinal order.
                        header = new ColumnGroupHeader
                        {
                            HeaderText = column.ExtendedProperties["Grupo"] + "\n" + column.ExtendedProperties["Puntaje"],
                            Name = column.ExtendedProperties["Grupo"].ToString(),
                            StartDisplayIndex = column.Ordinal,
                            EndDisplayIndex = column.Ordinal- 1,
                            RowHeight = 26,
                            ToolTip = column.ExtendedProperties["Grupo"] + "\n" + column.ExtendedProperties["Puntaje"]
                        };

                        header.HeaderStyles.Default.Font = boldFont;
                        header.HeaderStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.NotSet;
                        notesControl.GroupHeaders.Add(header);
                    }

                    header.EndDisplayIndex++;
                }
            }
            // Sorting is set up once, after every column and header has been configured.
            notesControl.AddSort();
        }
        /// <summary>
        /// Lists the criteria of every dimension, including dimensions with none, and leaves out
        /// summary columns. Dictionary.Add throws if two dimensions share a descripcion. A column
        /// whose Grupo is not a dimension description throws KeyNotFoundException at the indexer.
        /// </summary>
        public void EditCriteriosColumns(ICriterioEditView view)
        {
            criteriosDictionary.Clear();

            foreach (var item in dimensions)
            {
                criteriosDictionary.Add(item.descripcion, new List<Criterio>());
            }

            foreach (DataColumn column in calificacionTable.Columns)
            {
                if (column.ExtendedProperties.ContainsKey("Grupo") && !column.ColumnName.StartsWith("SinCriterio-"))
                {
                    // Index is always 0 here; OnChanged reads back only Name and Descripcion.
                    criteriosDictionary[column.ExtendedProperties["Grupo"].ToString()].Add(new Criterio
                    {
                        Descripcion = column.Caption,
                        Index = 0,
                        Name = column.ColumnName,
                        Dimension = dimensions.FirstOrDefault(x => x.descripcion == column.ExtendedProperties["Grupo"].ToString())
                    });
                }
            }
            CriterioEditPresenter criterioEdit = new(view)
            {
                Criterios = criteriosDictionary
            };
            // A new editor and subscription are created on each call, so OnChanged runs for this
            // edit through this editor's event.
            criterioEdit.ChangedColumns += OnChanged;
            criterioEdit.Edit();
        }

        /// <summary>
        /// Compares the edited map with the table. Unknown names become new int columns defaulting
        /// to 0, and known names with a new description are renamed at once. It only adds and
        /// renames, collecting both kinds in one ColumnChange list so a single action covers the
        /// edit. Each group's expression is rebuilt whether it changed or not.
        /// </summary>
        void OnChanged()
        {
            var list = new List<ColumnChange>();
            foreach (var grupo in criteriosDictionary)
            {
                foreach (var criterio in grupo.Value)
                {
                    if (!calificacionTable.Columns.Contains(criterio.Name))
                    {
                        // First throws if the group key matches no dimension description.
                        Dimension dimension = dimensions.First(x => x.descripcion == grupo.Key);

                        DataColumn column = new DataColumn(criterio.Name, typeof(int))
                        {
                            Caption = criterio.Descripcion,
                            DefaultValue = 0
                        };
                        column.ExtendedProperties.Add("Grupo", grupo.Key);
                        column.ExtendedProperties.Add("Alignment", "Center");
                        column.ExtendedProperties.Add("Puntaje", dimension.puntaje.ToString());
                        column.ExtendedProperties.Add("DirectionVertical", "true");
                        calificacionTable.Columns.Add(column);
                        // Inserting at the summary column's ordinal puts the criterion just before
                        // it. For example, with SinCriterio-SER at ordinal 8 the new column takes
                        // 8 and the summary moves to 9. Index records 8 so AddColumns can replay
                        // the insert.
                        int index = calificacionTable.Columns["SinCriterio-" + grupo.Key].Ordinal;
                        column.SetOrdinal(index);
                        list.Add(new ColumnChange
                        {                           
                            Column = column,
                            Index = index,
                            Name = column.ColumnName,
                        });
                    }
                    else
                    {
                        var column = calificacionTable.Columns[criterio.Name];
                        if (column.Caption != criterio.Descripcion)
                        {
                            // A null Column marks a caption change. OldText is taken from the
                            // caption before it is overwritten below, so RemoveColumns can restore
                            // it.
                            list.Add(new ColumnChange
                            {
                                Column = null,
                                Index = column.Ordinal,
                                Name = column.ColumnName,
                                OldText = column.Caption,
                                NewText = criterio.Descripcion
                            });
                            column.Caption = criterio.Descripcion;
                            notesControl.Columns[criterio.Name].HeaderText = criterio.Descripcion;
                        }
                    }
                }
                AddCompleteColumn(grupo.Key);
            }
            // When nothing was added or renamed, no action is recorded, but values are still
            // recalculated and the grid refreshed.
            if (list.Count > 0)
            {
                AddColumnsActionChange actionChange = new AddColumnsActionChange(AddColumns, RemoveColumns, list.ToArray());
                notesControl.Action.RecordAction(actionChange);
                notesControl.UpdateButtons();
            }
            CellChangeValue();
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Toggles the extra-points column: removing it asks for confirmation, adding it does not.
        /// Neither direction records an undoable action.
        /// </summary>
        public void AddRemovePuntosExtras()
        {
            if (calificacionTable.Columns.Contains("PuntosExtras"))
            {
                if (notesControl.MessageQuestion("Desea quitar la columna de puntos extras?", "Puntos Extras") == DialogResult.Yes)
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
        /// Inserts the column just before PGA and appends " + PuntosExtras" to PGA's expression, so
        /// "A + B" becomes "A + B + PuntosExtras". RemovePuntosExtras strips exactly that text, so
        /// both methods must keep the same spelling.
        /// </summary>
        void AddPuntosExtras()
        {
            DataColumn column = new DataColumn("PuntosExtras", typeof(int))
            {
                Caption = "Puntos Extras",
                DefaultValue = 0
            };
            column.ExtendedProperties.Add("Alignment", "Center");
            column.ExtendedProperties.Add("Puntaje", "15");
            column.ExtendedProperties.Add("DirectionVertical", "true");
            column.ExtendedProperties.Add("Width", "45");
            calificacionTable.Columns.Add(column);
            column.SetOrdinal(calificacionTable.Columns["PGA"].Ordinal);
            string val = calificacionTable.Columns["PGA"].Expression;
            calificacionTable.Columns["PGA"].Expression = val + " + PuntosExtras";
            CellChangeValue();
            notesControl.DataUpdate();
        }
        void RemovePuntosExtras()
        {

            DataColumn column = calificacionTable.Columns["PuntosExtras"];
            // The data column is renamed with a leading underscore before the PGA expression is
            // rewritten and the column removed. The grid column is still found below under the
            // plain name "PuntosExtras".
            column.ColumnName = "_" + column.ColumnName;

            string val = calificacionTable.Columns["PGA"].Expression;
            // Replace removes every occurrence of the suffix; an expression without it is left as
            // it was.
            calificacionTable.Columns["PGA"].Expression = val.Replace(" + PuntosExtras", string.Empty);

            calificacionTable.Columns.Remove(column);

            GridColumn gridColumn = notesControl.Columns["PuntosExtras"];

            notesControl.Columns.Remove(gridColumn);
            CellChangeValue();
        }

        /// <summary>
        /// Opens an add dialog for the column at columnIndex. The new criterion takes that index
        /// and the dimension of the selected column's group. A column with no group, or no matching
        /// dimension, leaves Dimension null, and OnSaveCriterio reads Dimension.descripcion.
        /// </summary>
        public void AddCriterio(ICriterioView view, int columnIndex)
        {
            if (calificacionTable.Columns[columnIndex] == null)
            {
                notesControl.MessageError("Seleccione un criterio", "Criterio");
                return;

            }
            CriterioPresenter criterioPresenter = new CriterioPresenter(view);

            var selectdColumn = calificacionTable.Columns[columnIndex];

            Dimension dimension = null;
            if (selectdColumn.ExtendedProperties["Grupo"] != null)
            {
                dimension = dimensions.FirstOrDefault(x => x.descripcion == selectdColumn.ExtendedProperties["Grupo"].ToString());
            }
            criterioAddEdit = new Criterio
            {
                Index = columnIndex,
                Dimension = dimension
            };
            criterioPresenter.Criterio = criterioAddEdit;

            // criterioAddEdit is replaced on every call, so the Save handler always works on the
            // criterion of the latest dialog.
            criterioPresenter.Save += OnSaveCriterio;
            criterioPresenter.Verify += OnNameCriterioVerify;
            criterioPresenter.Edit();
        }
        /// <summary>
        /// Names the column after the group plus one more than the highest existing suffix; with
        /// SER1, SER2 and SER5 it becomes SER6. Every column starting with the group name must end
        /// in digits for int.Parse. At least one such column must exist, because Max on an empty
        /// array throws.
        /// </summary>
        private void OnSaveCriterio()
        {
            string grupoNombre = criterioAddEdit.Dimension.descripcion;


            int[] indexes = calificacionTable.Columns.Cast<DataColumn>()
                                      .Where(c => c.ColumnName.StartsWith(grupoNombre))
                                      .Select(c => int.Parse(c.ColumnName.Replace(grupoNombre, string.Empty)))
                                      .ToArray();
            // Nothing is added unless DataComplete has already built a group header with this
            // name.
            if (notesControl.GroupHeaders[grupoNombre] != null)
            {
                DataColumn column = new DataColumn(grupoNombre + (indexes.Max() + 1), typeof(int))
                {
                    Caption = criterioAddEdit.Descripcion,
                    DefaultValue = 0
                };
                column.ExtendedProperties.Add("Grupo", grupoNombre);
                column.ExtendedProperties.Add("Alignment", "Center");
                column.ExtendedProperties.Add("Puntaje", criterioAddEdit.Dimension.puntaje.ToString());
                column.ExtendedProperties.Add("DirectionVertical", "true");
                calificacionTable.Columns.Add(column);

                // If the column selected when the dialog opened belongs to the same group, the
                // criterion goes before it; otherwise it goes before the summary column. Adding
                // the column at the end first leaves that stored ordinal pointing at the same
                // column.
                if (calificacionTable.Columns[criterioAddEdit.Index].ExtendedProperties["Grupo"]!=null && calificacionTable.Columns[criterioAddEdit.Index].ExtendedProperties["Grupo"].ToString().Equals(grupoNombre))
                {
                    column.SetOrdinal(criterioAddEdit.Index);
                }
                else
                {
                    column.SetOrdinal(calificacionTable.Columns["SinCriterio-" + grupoNombre].Ordinal);
                }

                // The column instance itself is recorded, so undo and redo remove and re-add it
                // with all its ExtendedProperties intact.
                AddColumnActionChange actionChange = new AddColumnActionChange(AddColumn, RemoveColumn, column);
                notesControl.Action.RecordAction(actionChange);
                notesControl.UpdateButtons();

                // The expression is rebuilt before CellChangeValue, so the recalculated totals
                // already include the new criterion.
                AddCompleteColumn(grupoNombre);

                CellChangeValue();
                notesControl.DataUpdate();
            }
        }
        /// <summary>
        /// Opens an edit dialog prefilled with the column's caption. The column must have a "Grupo"
        /// property, since it is read with ToString.
        /// </summary>
        public void EditCriterio(ICriterioView view, string name)
        {
            var selectdColumn = calificacionTable.Columns[name];
            CriterioPresenter criterioPresenter = new(view);

            criterioAddEdit = new Criterio
            {
                Name = name,
                Descripcion = selectdColumn.Caption,
                Dimension = dimensions.FirstOrDefault(x => x.descripcion == selectdColumn.ExtendedProperties["Grupo"].ToString())
            };
            criterioPresenter.Criterio = criterioAddEdit;

            criterioPresenter.Save += OnUpdateCriterio;
            criterioPresenter.Verify += OnNameCriterioVerify;
            criterioPresenter.Edit();
        }
        /// <summary>
        /// ant keeps the previous caption so the recorded action can give UpdateColumn both texts.
        /// No expression is rebuilt, because only the caption changes and the column name stays the
        /// same.
        /// </summary>
        private void OnUpdateCriterio()
        {
            var selectdColumn = calificacionTable.Columns[criterioAddEdit.Name];
            var ant = selectdColumn.Caption;
            selectdColumn.Caption = criterioAddEdit.Descripcion;

            notesControl.Columns[criterioAddEdit.Name].HeaderText = criterioAddEdit.Descripcion;

            EditColumnActionChange actionChange = new EditColumnActionChange(UpdateColumn, criterioAddEdit.Name, ant, criterioAddEdit.Descripcion);
            notesControl.Action.RecordAction(actionChange);
            notesControl.UpdateButtons();
            CellChangeValue();
        }

        /// <summary>
        /// Captures each row's value as int before removing the column, so AddTempColumn can put
        /// the values back; a DBNull cell makes Field&lt;int&gt; throw. The ordinal is read before
        /// removal, because a removed column reports -1.
        /// </summary>
        public void DeleteCriterio(string name)
        {
            object[] values = new object[calificacionTable.Rows.Count];
            for (int i = 0; i < calificacionTable.Rows.Count; i++)
            {
                values[i] = calificacionTable.Rows[i].Field<int>(name);
            }
            var selectdColumn = calificacionTable.Columns[name];
            AddCompleteColumn(selectdColumn.ExtendedProperties["Grupo"].ToString(), selectdColumn.ColumnName);

            int ordinal = selectdColumn.Ordinal;
            calificacionTable.Columns.Remove(selectdColumn);

            GridColumn gridColumn = notesControl.Columns[name];

            notesControl.Columns.Remove(gridColumn);
            RemoveColumnActionChange actionChange = new RemoveColumnActionChange(AddTempColumn, RemoveTempColumn, selectdColumn, ordinal, values);
            notesControl.Action.RecordAction(actionChange);
            notesControl.UpdateButtons();

            CellChangeValue();

            notesControl.DataUpdate();
        }
        public void DeleteCriterios(string[] selecteds)
        {
            var removeColumnList = new List<ColumnValue>();
            foreach (string name in selecteds)
            {
                // These names are the fixed summary columns and are skipped silently. Every other
                // selected name must exist in the table and hold int values in every row.
                if (name != "PaLP" && name != "PaEA" && name != "SER" && name != "SABER" && name != "HACER" && name != "DECIDIR" && name != "PROMEDIO" && name != "PROMEDIO ORIGINAL" && name != "PGA")
                {
                    var columnValue = new ColumnValue();
                    columnValue.Values = new object[calificacionTable.Rows.Count];
                    for (int i = 0; i < calificacionTable.Rows.Count; i++)
                    {
                        columnValue.Values[i] = calificacionTable.Rows[i].Field<int>(name);
                    }
                    var column = calificacionTable.Columns[name];
                    columnValue.Column = column;
                    columnValue.Index = column.Ordinal;

                    AddCompleteColumn(column.ExtendedProperties["Grupo"].ToString(), column.ColumnName);

                    calificacionTable.Columns.Remove(column);
                    removeColumnList.Add(columnValue);
                    GridColumn gridColumn = notesControl.Columns[name];

                    notesControl.Columns.Remove(gridColumn);
                }
            }
            // One batch action covers all removed columns. If every selection was a fixed column,
            // nothing is recorded, recalculated or refreshed.
            if (removeColumnList.Count > 0)
            {
                RemoveColumnsActionChange actionChange = new RemoveColumnsActionChange(AddTempColumns, RemoveTempColumns, removeColumnList.ToArray());
                notesControl.Action.RecordAction(actionChange);
                notesControl.UpdateButtons();
                CellChangeValue();
                notesControl.DataUpdate();
            }
        }

        /// <summary>
        /// Reports every name as not existing, so verification never blocks a save in either
        /// dialog.
        /// </summary>
        private void OnNameCriterioVerify(object arg1, JALVIVIK.Models.Events.VerifyEventArgs arg2)
        {
            arg2.Exists = false;
        }

        /// <summary>
        /// Rewrites the expression of the "SinCriterio-"+name column over all columns whose name
        /// starts with name. columnName, when given, is left out because it is about to be removed.
        /// With tipoCalificacion, columns SER1 and SER2 and Puntaje 10 give "(([SER1]+[SER2]) *
        /// 10) / (2*6)", which scales criteria out of 6 to the dimension's points. Otherwise the
        /// result is a plain average.
        /// </summary>
        private void AddCompleteColumn(string name, string columnName = null)
        {
            // Names are matched by prefix, so with group SER both SER1 and SER12 count. The
            // summary column begins with "SinCriterio-" and is not matched.
            var columns = calificacionTable.Columns.Cast<DataColumn>()
                .Where(c => c.ColumnName.StartsWith(name))
                .Select(c => c.ColumnName)
                .ToList();

            if (!string.IsNullOrEmpty(columnName))
            {
                columns.Remove(columnName);
            }


            // The summary column must exist for every group name passed in. Its "Puntaje" property
            // supplies the multiplier in the weighted form.
            DataColumn completeColumn = calificacionTable.Columns["SinCriterio-" + name];

            if (columns.Count == 0)
                completeColumn.Expression = "0";
            else if (Parametros.tipoCalificacion)
                completeColumn.Expression = $"(([{string.Join("]+[", columns)}]) * {completeColumn.ExtendedProperties["Puntaje"]}) / ({columns.Count}*6)";
            else
                completeColumn.Expression = $"(([{string.Join("]+[", columns)}])) / ({columns.Count})";
        }
        public void CellChangeValue()
        {
            bookPresenter.OnChangeValue();
        }
        /// <summary>
        /// Builds the table name from the view's course-subject and period id. If AppBook has no
        /// such table, nothing is assigned and calificacionTable keeps whatever it held before.
        /// </summary>
        public void LoadData2()
        {
            string calificacionCV = AppBook.GetNameTableCalificacion(notesControl.CursoMateria, notesControl.Periodo.id);
            if (AppBook.Contains(calificacionCV))
            {
                calificacionTable = AppBook.Get(calificacionCV);
                notesControl.Data = calificacionTable;
            }
        }

        /// <summary>
        /// Runs the import wizard and applies its criteria only when Iniciar returns true. Existing
        /// criteria are renamed directly and are not added to the recorded list. New columns are
        /// inserted before their group's summary column and recorded for undo.
        /// </summary>
        public void ImportarCriterios(ICriterioWizardView view, ICriterioWizardPanelCourse p1View, ICriterioWizardPanelPeriodo p2View, ICriterioWizardPanelDimension p3View, ICriterioWizardPanelConfirmacion p4View) 
        {
            CriterioWizardPresenter criterio1 = new(view, p1View, p2View, p3View, p4View);
            bool cargo = criterio1.Iniciar();
            if (cargo)
            {
                ImportCriterioWizard importCriterio = criterio1.GetSetting();
                var list = new List<ColumnChange>();
                foreach (var grupo in importCriterio.Criterios)
                {
                    foreach (var criterio in grupo.Value)
                    {
                        if (calificacionTable.Columns.Contains(criterio.Name))
                        {
                            calificacionTable.Columns[criterio.Name].Caption = criterio.Descripcion;
                            notesControl.Columns[criterio.Name].HeaderText = criterio.Descripcion;
                        }
                        else
                        {
                            // Here the dimension is found by prefix of its description, while
                            // OnChanged requires exact equality. First throws if no description
                            // starts with the key.
                            Dimension dimension = dimensions.First(x => x.descripcion.StartsWith(grupo.Key));

                            DataColumn column = new DataColumn(criterio.Name, typeof(int))
                            {
                                Caption = criterio.Descripcion,
                                DefaultValue = 0
                            };
                            column.ExtendedProperties.Add("Grupo", grupo.Key);
                            column.ExtendedProperties.Add("Alignment", "Center");
                            column.ExtendedProperties.Add("Puntaje", dimension.puntaje.ToString());
                            column.ExtendedProperties.Add("DirectionVertical", "true");
                            calificacionTable.Columns.Add(column);
                            int index = calificacionTable.Columns["SinCriterio-" + grupo.Key].Ordinal;
                            column.SetOrdinal(index);
                            list.Add(new ColumnChange
                            {
                                Column = column,
                                Index = index,
                                Name = column.ColumnName
                            });
                        }
                    }
                    AddCompleteColumn(grupo.Key);
                }


                // The action is recorded even when the import added no new columns.
                AddColumnsActionChange actionChange = new AddColumnsActionChange(AddColumns, RemoveColumns, list.ToArray());
                notesControl.Action.RecordAction(actionChange);
                notesControl.UpdateButtons();

                CellChangeValue();
                notesControl.DataUpdate();
            }
        }

        /// <summary>
        /// Counts the current criteria of each of the four dimensions into the Old fields, leaving
        /// summary columns out; groups other than the four abbreviations are not counted. The
        /// dialog's Add and Remove events bring the requested counts back.
        /// </summary>
        public void EditCriteriosCantidad() 
        {
            CriterioCantidad cantidad = new ();
            foreach (DataColumn colum in calificacionTable.Columns) 
            {
                if (colum.ExtendedProperties.ContainsKey("Grupo") && !colum.ColumnName.StartsWith("SinCriterio-"))
                {
                    switch (colum.ExtendedProperties["Grupo"].ToString())
                    {
                        case DimensionsAbr.ser:
                            cantidad.SerOld++; break;
                        case DimensionsAbr.saber:
                            cantidad.SaberOld++; break;
                        case DimensionsAbr.hacer:
                            cantidad.HacerOld++; break;
                        case DimensionsAbr.decidir:
                            cantidad.DecidirOld++; break;
                    }
                }
            }


            CriterioCantidadPresenter present = new(new JALVIVIK.Presentation.Views.CriterioCantidadView())
            {
                Cantidad = cantidad
            };
            present.Add += OnAddCriterios;
            present.Remove += OnRemoveCriterios;
            present.Edit();
        }

        /// <summary>
        /// For each dimension with a nonzero New count, adds that many columns, then rebuilds that
        /// group's expression once. These additions are not recorded as undoable actions.
        /// </summary>
        private void OnAddCriterios(CriterioCantidad cantidad)
        {
            if (cantidad.SerNew != 0)
            {
                for (int i = 0; i < cantidad.SerNew; i++)
                {
                    AddCriterio(DimensionsAbr.ser, "Ponderado Sobre " + DimensionsParametros.Ser);
                }
                AddCompleteColumn(DimensionsAbr.ser);
            }
            if (cantidad.SaberNew != 0)
            {
                for (int i = 0; i < cantidad.SaberNew; i++)
                {
                    AddCriterio(DimensionsAbr.saber, "Ponderado Sobre " + DimensionsParametros.Saber);
                }
                AddCompleteColumn(DimensionsAbr.saber);
            }
            if (cantidad.HacerNew != 0)
            {
                for (int i = 0; i < cantidad.HacerNew; i++)
                {
                    AddCriterio(DimensionsAbr.hacer, "Ponderado Sobre " + DimensionsParametros.Hacer);
                }
                AddCompleteColumn(DimensionsAbr.hacer);
            }
            if (cantidad.DecidirNew != 0)
            {
                for (int i = 0; i < cantidad.DecidirNew; i++)
                {
                    AddCriterio(DimensionsAbr.decidir, "Ponderado Sobre " + DimensionsParametros.Decidir);
                }
                AddCompleteColumn(DimensionsAbr.decidir);
            }

            CellChangeValue();
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Numbers the column like OnSaveCriterio: the highest suffix plus one, which needs at
        /// least one existing digit-suffixed column. Puntaje receives a text such as "Ponderado
        /// Sobre " plus a value, so DataComplete's TryParse leaves a Tag of 0. The group expression
        /// takes its multiplier from the summary column instead.
        /// </summary>
        private void AddCriterio(string dimension,string desc) 
        {
            var cantidades = calificacionTable.Columns
                                      .Cast<DataColumn>()
                                      .Where(c => c.ColumnName.StartsWith(dimension))
                                      .Select(c => int.Parse(c.ColumnName.Replace(dimension, string.Empty)))
                                      .ToArray();
            DataColumn column = new DataColumn(dimension + (cantidades.Max() + 1), typeof(int))
            {
                Caption = string.Empty,
                DefaultValue = 0
            };
            column.ExtendedProperties.Add("Grupo", dimension);
            column.ExtendedProperties.Add("Alignment", "Center");
            column.ExtendedProperties.Add("Puntaje", desc);
            column.ExtendedProperties.Add("DirectionVertical", "true");
            calificacionTable.Columns.Add(column);

            // Each new column goes just before the summary column, so repeated calls line the new
            // criteria up left to right in increasing number order.
            column.SetOrdinal(calificacionTable.Columns["SinCriterio-" + dimension].Ordinal);
        }

        /// <summary>
        /// Treats each New count as the number of columns to remove from that dimension. Each
        /// removal takes the column immediately left of the named following column. For example,
        /// with SABER at ordinal 12 the first SER removal takes 11, and the next takes 10 after
        /// SABER shifts to 11.
        /// </summary>
        private void OnRemoveCriterios(CriterioCantidad remove)
        {
            if (remove.SerNew != 0)
            {
                for (int i = 0; i < remove.SerNew; i++)
                {
                    RemoveCriterio(DimensionsAbr.ser, "SABER");
                }
            }
            if (remove.SaberNew != 0)
            {
                for (int i = 0; i < remove.SaberNew; i++)
                {
                    RemoveCriterio(DimensionsAbr.saber, "HACER");
                }
            }
            if (remove.HacerNew != 0)
            {
                for (int i = 0; i < remove.HacerNew; i++)
                {
                    RemoveCriterio(DimensionsAbr.hacer, "DECIDIR");
                }
            }
            if (remove.DecidirNew != 0)
            {
                for (int i = 0; i < remove.DecidirNew; i++)
                {
                    RemoveCriterio(DimensionsAbr.decidir, "PROMEDIO");
                }
            }

            CellChangeValue();
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Rebuilds the expression for dimension without the column, then removes it from table and
        /// grid. No action is recorded, and refreshing is left to the caller.
        /// </summary>
        private void RemoveCriterio(string dimension, string nextColumn)
        {
            int index = calificacionTable.Columns[nextColumn].Ordinal - 1;
            DataColumn column = calificacionTable.Columns[index];
            AddCompleteColumn(dimension, column.ColumnName);
            calificacionTable.Columns.Remove(column);

            GridColumn gridColumn = notesControl.Columns[column.ColumnName];

            notesControl.Columns.Remove(gridColumn);
        }

        /// <summary>
        /// Returns the PDF path, or an empty string both when no teacher name is set and when
        /// generation throws. In either case the user has already been shown an error.
        /// </summary>
        public string GeneratePdf()
        {
            if (string.IsNullOrEmpty(Parametros.profesor.nombre))
            {
                notesControl.MessageService.ShowError("El profesor Educación Física no está asignado al curso seleccionado.");
                return string.Empty;
            }

            string pdfFilePath;
            // The file name carries only the date in day-month-year form, so reports generated on
            // the same day share one path in the temp folder.
            var fileName = $"Registro_Calificacion_EF_{DateTime.Now.ToString("dd-MM-yyyy")}.pdf";
            pdfFilePath = Path.Combine(Path.GetTempPath(), fileName);



            // Setting the sort on DefaultView leaves calificacionTable's default view sorted by
            // "Lista". ToTable then copies the rows in that order into a separate table named
            // "Calificaciones".
            calificacionTable.DefaultView.Sort = "Lista";

            DataTable filterDataTable = calificacionTable.DefaultView.ToTable("Calificaciones");
            try
            {
                PdfReportData reportData = new()
                {
                    Page = AppData.PageSettingsNote,
                    Logo1 = storageRepository.DownloadImage(ReportStoragePath.LogoUEPath),
                    Logo2 = storageRepository.DownloadImage(ReportStoragePath.LogoMEPPath),
                    Distrito = Parametros.unidad.distrito,
                    UnidadEducativa = Parametros.unidad.nombre,
                    Titulo = "REGISTRO DE EVALUACIÓN DE " + AppData.PeriodosLiteral[notesControl.Periodo.id],
                    Nivel = notesControl.CursoMateria.curso.nivel.descripcion,
                    Area = notesControl.CursoMateria.materia.area,
                    Grado = notesControl.CursoMateria.curso.grado + "\" " + notesControl.CursoMateria.curso.paralelo,
                    Profesor = Parametros.profesor.nombre,
                    Idc = Parametros.profesor.ci,
                    LugarFecha = Parametros.unidad.Lugar,
                    TableDatos = filterDataTable.GetTableCalificacion()
                };

                // Parametros.UseNewReportPdf picks between the QuestPDF document and the
                // RegistroCalificacionPdf composer; both write to the same path.
                if (Parametros.UseNewReportPdf)
                {
                    new RegistroCalificacionDocument(reportData).GeneratePdf(pdfFilePath);
                }
                else
                {
                    new RegistroCalificacionPdf(reportData, pdfFilePath).Compose();
                }


                return pdfFilePath;
            }
            catch (Exception ex)
            {
                // The user sees only the exception message, while the log receives the full
                // exception text.
                notesControl.MessageError(ex.Message, "Generar PDF");
                LogUtil.LogError($"Error al generar el PDF, {ex}");
                return string.Empty;
            }
        }
        /// <summary>
        /// Picks the primaria or secundaria workbook by the level abbreviation; any other level
        /// exports nothing. The steps run in a fixed order: initialize, fill teacher and unit data,
        /// fill students, add both logos, save, then open the file.
        /// </summary>
        public void ExportarBorradorExcel() 
        {
            if (notesControl.CursoMateria.curso.nivel.abreviatura.Equals(ValoresSistema.niveles_primaria))
            {
                BorradorPrimariaExcel.InitializeExcel();
                //Datos de Profesor y unidad
                BorradorPrimariaExcel.LlenarDatos(Parametros.profesor, Parametros.unidad, notesControl.CursoMateria, notesControl.Periodo.id);
                //Lista de estudinates
                BorradorPrimariaExcel.LlenarEstudiantes(GetListEstudiantes());
                BorradorPrimariaExcel.Logo1(storageRepository.DownloadImage(ReportStoragePath.LogoUEPath));
                BorradorPrimariaExcel.Logo2(storageRepository.DownloadImage(ReportStoragePath.LogoMEPPath));
                BorradorPrimariaExcel.Save();
                BorradorPrimariaExcel.OpenFile();
            }
            else 
            {
                if (notesControl.CursoMateria.curso.nivel.abreviatura.Equals(ValoresSistema.niveles_secundaria))
                {
                    BorradorSecundariaExcel.InitializeExcel();
                    //Datos de Profesor y unidad
                    BorradorSecundariaExcel.LlenarDatos(Parametros.profesor, Parametros.unidad, notesControl.CursoMateria, notesControl.Periodo.id);
                    //Lista de estudinates
                    BorradorSecundariaExcel.LlenarEstudiantes(GetListEstudiantes());
                    BorradorSecundariaExcel.Logo1(storageRepository.DownloadImage(ReportStoragePath.LogoUEPath));
                    BorradorSecundariaExcel.Logo2(storageRepository.DownloadImage(ReportStoragePath.LogoMEPPath));
                    BorradorSecundariaExcel.Save();
                    BorradorSecundariaExcel.OpenFile();
                }
            }
        }
        /// <summary>
        /// Reads the course's student table from AppBook and sorts its default view by "Lista",
        /// which stays on that shared view. Each row is turned into an Estudiante through an
        /// explicit conversion from DataRow. Returns an empty list when AppBook has no such table.
        /// </summary>
        private List<Estudiante> GetListEstudiantes() 
        {
            List<Estudiante> estudiantes = new();
            string tableEstudiantesName = AppBook.GetNameTableEstudiante(notesControl.CursoMateria.curso);
            if (AppBook.Contains(tableEstudiantesName))
            {
                DataTable tableEstudiantes = AppBook.Get(tableEstudiantesName);
                tableEstudiantes.DefaultView.Sort = "Lista";
                var r = tableEstudiantes.DefaultView.ToTable("Calificaciones");
                foreach (DataRow row in r.Rows)
                {
                    Estudiante estudiante = (Estudiante)row;

                    estudiantes.Add(estudiante);
                }
            }
            return estudiantes;
        }
        #endregion

        #region Dispose Members
        public void Dispose()
        {
        }
        #endregion

    }
}
