/*
 * Runs the editable grade sheet. It takes one DataTable from the shared book, binds it to the grid
 * view, and keeps the table's columns and the grid's columns in step. Each grading area is a run
 * of int criterion columns named after the area with a number suffix, sitting just before a
 * DIMENSION column named for the area. That column's Expression averages the run, and it is
 * rewritten through ActualizarColumnasSumarCalificacion before any column is added or removed.
 * Undoable edits record action objects with the view, and those actions later call back into the
 * private Internal methods. After a change, CellChangeValue notifies the book presenter, so
 * bookPresenter must be assigned before any edit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using System.Drawing;
using JALVIVIK.Models.Events;
using JALVIVIK.Models.Models;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.UnreAction;
using JALVIVIK.Presentation.Views;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Presentation.Service;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.Configuration;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using DevComponents.DotNetBar.SuperGrid.Style;
using ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Works on one grade table and the view bound to it. The view calls the public methods here;
    /// it receives this presenter through SetController in the constructor.
    /// </summary>
    internal class NotesPresenter : IDisposable
    {
        /// <summary>
        /// View contract for the grid. It also exposes the action history, message dialogs and the
        /// current course-subject and period.
        /// </summary>
        private readonly INotesControl notesControl;
        private readonly IDimensionRepository dimensions;
        private readonly IStorageRepository storages;
        private readonly INoteTableRepository noteTables;

        /// <summary>
        /// Loaded once in the constructor. Criterion columns are matched to entries here by
        /// comparing the column's GroupFirst or name with descripcion.
        /// </summary>
        private readonly IList<Dimension> listDimension;
        /// <summary>
        /// The grade table bound to the grid. It is set only by LoadData2, and every other member
        /// assumes it is loaded.
        /// </summary>
        private DataTable dataBook;
        /// <summary>
        /// Shared between AddCriterio or EditCriterio and the Save handler they attach (NewCriterio
        /// or EditCriterio). The handler reads the values the dialog wrote into this instance.
        /// </summary>
        private Criterio selectedCriterio;

        /// <summary>
        /// Book key of the grade table. It is used to load and save dataBook and to compare
        /// imported averages against students.
        /// </summary>
        private string nombreTabla;

        /// <summary>
        /// Shared across all grid columns and group headers styled in DataComplete, so one instance
        /// serves many columns.
        /// </summary>
        private readonly Font fontBold = new Font("Arial Narrow", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        private readonly Font fontUnderline = new Font("Arial Narrow", 8.25f, FontStyle.Underline, GraphicsUnit.Point, 0);
        /// <summary>
        /// Area description mapped to its criteria. It is refilled by EditCriteriosColumns and
        /// handed by reference to CriterioEditPresenter, so AddEditCriterios reads the edited lists
        /// from this same dictionary.
        /// </summary>
        private readonly Dictionary<string, List<Criterio>> criterios = new Dictionary<string, List<Criterio>>();
        private NoteBookPresenter _bookPresenter;

        /// <summary>
        /// Registers itself with the view first so the view can call back, then loads the
        /// dimensions and the grade table. Without a matching table, dataBook stays null.
        /// </summary>
        public NotesPresenter(INotesControl c)
        {
            notesControl = c;
            notesControl.SetController(this);

            dimensions = RepositoryFactory.GetDimensionRepository();
            storages = RepositoryFactory.GetStorageRepository();
            noteTables = RepositoryFactory.GetNoteTableRepository();

            listDimension = dimensions.GetAll();
            LoadData2();
        }

        /// <summary>
        /// Redo path of AddColumnActionChange. The column is added before the area expression is
        /// rebuilt so that the rebuilt sum includes it.
        /// </summary>
        private void AddColumnInternal(DataColumn column, int index)
        {
            dataBook.Columns.Add(column);
            // SetOrdinal at index moves the column there and shifts the column previously at that
            // index one place to the right.
            column.SetOrdinal(index);
            ActualizarColumnasSumarCalificacion(((Hashtable)column.ExtendedProperties)["GroupFirst"].ToString(), null);
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Undo path of AddColumnActionChange. The area expression is rewritten without this column
        /// before removal, because a DataTable refuses to remove a column still referenced by
        /// another column's Expression.
        /// </summary>
        private void RemoveColumnInternal(DataColumn column)
        {
            if (dataBook.Columns.Contains(column.ColumnName))
            {
                ActualizarColumnasSumarCalificacion(((Hashtable)column.ExtendedProperties)["GroupFirst"].ToString(), column.ColumnName);
                dataBook.Columns.Remove(column);
                // The grid keeps its own column collection keyed by name, so it must be trimmed
                // separately from the DataTable.
                GridColumn gridColumn = notesControl.Columns[column.ColumnName];
                notesControl.Columns.Remove(gridColumn);
                notesControl.DataUpdate();
            }
        }

        /// <summary>
        /// Redo path of AddColumnsActionChange. An entry with no Column is a caption change and
        /// gets NewText; an entry with a Column is a new criterion put back at its recorded
        /// ordinal.
        /// </summary>
        private void AddColumnsInternal(ColumnChange[] columns)
        {
            foreach (ColumnChange cc in columns)
            {
                if (cc.Column == null)
                {
                    dataBook.Columns[cc.Name].Caption = cc.NewText;
                    notesControl.Columns[cc.Name].HeaderText = cc.NewText;
                }
                else
                {
                    dataBook.Columns.Add(cc.Column);
                    cc.Column.SetOrdinal(cc.Index);
                    ActualizarColumnasSumarCalificacion(((Hashtable)cc.Column.ExtendedProperties)["GroupFirst"].ToString(), null);
                }
            }
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Undo path of AddColumnsActionChange, the mirror of AddColumnsInternal. Caption entries
        /// get OldText back; added columns leave the area expression first and are then removed
        /// from table and grid.
        /// </summary>
        private void RemoveColumnsInternal(ColumnChange[] columns)
        {
            foreach (ColumnChange cc in columns)
            {
                if (cc.Column == null)
                {
                    dataBook.Columns[cc.Name].Caption = cc.OldText;
                    notesControl.Columns[cc.Name].HeaderText = cc.OldText;
                }
                else
                {
                    ActualizarColumnasSumarCalificacion(((Hashtable)cc.Column.ExtendedProperties)["GroupFirst"].ToString(), cc.Name);
                    dataBook.Columns.Remove(cc.Column);
                    GridColumn workColumn = notesControl.Columns[cc.Name];
                    notesControl.Columns.Remove(workColumn);
                }
            }
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Used by EditColumnActionChange for both undo and redo, which pass the old or the new
        /// caption respectively.
        /// </summary>
        private void UpdateColumnInternal(string name, string description)
        {
            dataBook.Columns[name].Caption = description;
            notesControl.Columns[name].HeaderText = description;
        }

        /// <summary>
        /// Undo path of RemoveColumnActionChange (DeleteCriterio). It re-adds the same DataColumn,
        /// puts it back in the area expression and writes back the per-row snapshot by row
        /// position. This relies on rows still being in the order they had when the snapshot was
        /// taken.
        /// </summary>
        private void AddColumnValueInternal(DataColumn column, int index, object[] values)
        {
            dataBook.Columns.Add(column);
            column.SetOrdinal(index);
            ActualizarColumnasSumarCalificacion(((Hashtable)column.ExtendedProperties)["GroupFirst"].ToString(), null);
            for (int i = 0; i < values.Length; i++)
            {
                // The snapshot holds boxed ints from Field<int>, so the unboxing cast matches.
                dataBook.Rows[i].SetField(column, (int)values[i]);
            }
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Redo path of RemoveColumnActionChange. It removes the column again if it is still
        /// present, taking it out of the area expression first.
        /// </summary>
        private void RemoveColumnValueInternal(DataColumn column, int index)
        {
            if (dataBook.Columns.Contains(column.ColumnName))
            {
                ActualizarColumnasSumarCalificacion(((Hashtable)column.ExtendedProperties)["GroupFirst"].ToString(), column.ColumnName);
                dataBook.Columns.Remove(column.ColumnName);
                GridColumn gridColumn = notesControl.Columns[column.ColumnName];
                notesControl.Columns.Remove(gridColumn);
                notesControl.DataUpdate();
            }
        }

        /// <summary>
        /// Undo path of RemoveColumnsActionChange (DeleteCriterios). Each column goes back to its
        /// own recorded ordinal and into its area expression, with its own row values.
        /// </summary>
        private void AddColumnValueInternal(ColumnValue[] columnValues)
        {
            foreach (ColumnValue cValue in columnValues)
            {
                dataBook.Columns.Add(cValue.Column);
                cValue.Column.SetOrdinal(cValue.Index);
                ActualizarColumnasSumarCalificacion(((Hashtable)cValue.Column.ExtendedProperties)["GroupFirst"].ToString(), null);
                for (int i = 0; i < cValue.Values.Length; i++)
                {
                    dataBook.Rows[i].SetField(cValue.Column, (int)cValue.Values[i]);
                }
            }
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Redo path of RemoveColumnsActionChange. Columns already absent are skipped; each other
        /// one leaves its area expression before removal, and the grid is refreshed after each one
        /// removed.
        /// </summary>
        private void RemoveColumnValueInternal(ColumnValue[] columnValues)
        {
            foreach (ColumnValue cValue in columnValues)
            {
                if (dataBook.Columns.Contains(cValue.Column.ColumnName))
                {
                    ActualizarColumnasSumarCalificacion(((Hashtable)cValue.Column.ExtendedProperties)["GroupFirst"].ToString(), cValue.Column.ColumnName);
                    dataBook.Columns.Remove(cValue.Column);
                    GridColumn gridColumn = notesControl.Columns[cValue.Column.ColumnName];
                    notesControl.Columns.Remove(gridColumn);
                    notesControl.DataUpdate();
                }
            }
        }

        /// <summary>
        /// Must be set by the owner before any edit, because CellChangeValue calls through it.
        /// </summary>
        public NoteBookPresenter bookPresenter
        {
            get => _bookPresenter;
            set => _bookPresenter = value;
        }

        public void UpdateButtons() => notesControl.UpdateButtons();

        /// <summary>
        /// Undo and Redo forward to the view, which holds the action history that the methods here
        /// record into through notesControl.Action.
        /// </summary>
        public void Undo() => notesControl.Undo();

        public void Redo() => notesControl.Redo();

        /// <summary>
        /// Styles grid columns from the DataColumn ExtendedProperties and rebuilds the area group
        /// headers. Properties are stored as strings and parsed here, so "true" or "30" must be
        /// parseable.
        /// </summary>
        public void DataComplete()
        {
            ColumnGroupHeader groupHeader = null;

            notesControl.GroupHeaders.Clear();
            foreach (DataColumn column in dataBook.Columns)
            {
                // A non-null Tag marks a grid column as already configured. Later calls only
                // rebuild group headers for it, so property changes made afterwards are not
                // reapplied.
                GridColumn gridColumn = notesControl.Columns[column.ColumnName];
                if (gridColumn.Tag == null)
                {
                    // FilterAutoScan, VerticalColumn and ReadOnly default to false when absent.
                    // Visibility defaults to true and Width defaults to 30.
                    gridColumn.FilterAutoScan = ((Hashtable)column.ExtendedProperties)["FilterAutoScan"] != null && bool.Parse(((Hashtable)column.ExtendedProperties)["FilterAutoScan"].ToString());
                    gridColumn.DirectionVertical = ((Hashtable)column.ExtendedProperties)["DirectionVertical"] != null && bool.Parse(((Hashtable)column.ExtendedProperties)["DirectionVertical"].ToString());
                    gridColumn.Visible = ((Hashtable)column.ExtendedProperties)["Visible"] == null || bool.Parse(((Hashtable)column.ExtendedProperties)["Visible"].ToString());
                    gridColumn.HeaderText = column.Caption;
                    gridColumn.Width = ((Hashtable)column.ExtendedProperties)["Width"] == null ? 30 : int.Parse(((Hashtable)column.ExtendedProperties)["Width"].ToString());
                    gridColumn.DataType = column.DataType;
                    // Tag becomes the column's Value as an int, or 0 when absent. Either way it is
                    // non-null, so the column counts as configured from then on.
                    gridColumn.Tag = ((Hashtable)column.ExtendedProperties)["Value"] == null ? 0 : int.Parse(((Hashtable)column.ExtendedProperties)["Value"].ToString());
                    gridColumn.ReadOnly = ((Hashtable)column.ExtendedProperties)["ReadOnly"] != null && bool.Parse(((Hashtable)column.ExtendedProperties)["ReadOnly"].ToString());

                    // Every column must carry a Text property, since ToString is called on it
                    // directly. Only "Center" changes alignment; "Left" and any other text both
                    // give MiddleLeft.
                    switch (((Hashtable)column.ExtendedProperties)["Alignment"].ToString())
                    {
                        case "Left":
                            gridColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                            break;
                        case "Center":
                            gridColumn.CellStyles.Default.Alignment = Alignment.MiddleCenter;
                            break;
                        default:
                            gridColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                            break;
                    }

                    // Columns not scanned for filter values lose both sorting and filtering.
                    if (!gridColumn.FilterAutoScan)
                    {
                        gridColumn.ColumnSortMode = ColumnSortMode.None;
                        gridColumn.EnableFiltering = Tbool.False;
                    }

                    if (((Hashtable)column.ExtendedProperties)["SubCriterio"] != null)
                    {
                        gridColumn.HeaderStyles.Default.Font = fontUnderline;
                    }

                    // Bold is applied after the subcriterion underline, so a column that has both
                    // ends up bold.
                    if (((Hashtable)column.ExtendedProperties)["Bold"] != null && bool.Parse(((Hashtable)column.ExtendedProperties)["Bold"].ToString()))
                    {
                        gridColumn.HeaderStyles.Default.Font = fontBold;
                        gridColumn.CellStyles.Default.Font = fontBold;
                    }
                }

                // Consecutive columns of one area share a header. For example, Ser1 at ordinal 5
                // creates the header with Start 5 and End 4, the increment makes End 5, and Ser2
                // at 6 makes End 6.
                if (((Hashtable)column.ExtendedProperties)["GroupFirst"] != null)
                {
                    groupHeader = notesControl.GroupHeaders[((Hashtable)column.ExtendedProperties)["GroupFirst"].ToString()];
                    if (groupHeader == null)
                    {
                        // Header text is the GroupFirst followed by the first column's Value.
                        groupHeader = new ColumnGroupHeader
                        {
                            HeaderText = $"{((Hashtable)column.ExtendedProperties)["GroupFirst"]} {((Hashtable)column.ExtendedProperties)["Value"]}",
                            Name = ((Hashtable)column.ExtendedProperties)["GroupFirst"].ToString(),
                            StartDisplayIndex = column.Ordinal,
                            EndDisplayIndex = column.Ordinal - 1
                        };
                        groupHeader.HeaderStyles.Default.Font = fontBold;
                        groupHeader.RowHeight = 26;
                        groupHeader.HeaderStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.NotSet;
                        groupHeader.ToolTip = groupHeader.HeaderText;
                        notesControl.GroupHeaders.Add(groupHeader);
                    }
                    groupHeader.EndDisplayIndex++;
                }
            }

            // Sorting is set up only after all columns and headers are in place.
            notesControl.AddSort();
        }

        /// <summary>
        /// Prepares the criteria editor: one list per dimension description, filled from every
        /// criterion column, meaning columns with a GroupFirst that are not DIMENSION totals. The
        /// editor edits the criterios dictionary in place, and AddEditCriterios applies the result
        /// when ChangedColumns fires.
        /// </summary>
        public void EditCriteriosColumns(ICriterioEditView view)
        {
            //Adicionar dimensiones o campos y sacar el key de la dimension
            criterios.Clear();

            view.EnableButtonImport = true;

            // One list per area (the GroupFirst of its DIMENSION column: Ser, Saber, Hacer).
            foreach (DataColumn column in dataBook.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("DIMENSION")))
            {
                criterios.Add(((Hashtable)column.ExtendedProperties)["GroupFirst"].ToString(), new List<Criterio>());
            }
            foreach (DataColumn column in dataBook.Columns)
            {
                if (((Hashtable)column.ExtendedProperties).ContainsKey("GroupFirst") && !column.ColumnName.StartsWith("DIMENSION"))
                {
                    // The column's GroupFirst must name one of the areas above, or this
                    // dictionary lookup throws KeyNotFoundException.
                    criterios[((Hashtable)column.ExtendedProperties)["GroupFirst"].ToString()].Add(new Criterio
                    {
                        Descripcion = column.Caption,
                        Index = 0,
                        Name = column.ColumnName,
                        Dimension = listDimension.FirstOrDefault(c => c.descripcion.StartsWith(column.ColumnName))
                    });
                }
            }

            var presenter = new CriterioEditPresenter(view) { Criterios = criterios };

            presenter.ChangedColumns += AddEditCriterios;
            presenter.Edit();
        }

        /// <summary>
        /// Applies the edited criterios: names not yet in the table become new int columns, and
        /// existing names with a changed caption are renamed. Both kinds go into one
        /// AddColumnsActionChange, so a single undo reverts the whole edit.
        /// </summary>
        private void AddEditCriterios()
        {
            //Agregar Columnas
            var list = new List<ColumnChange>();

            foreach (var key in criterios)
            {
                foreach (Criterio criterio in key.Value)
                {
                    //Agregar nuevas columnas
                    if (!dataBook.Columns.Contains(criterio.Name))
                    {
                        // DefaultValue 0 fills every existing row, so the area average counts the
                        // new criterion as 0 until scores are entered.
                        DataColumn column = new DataColumn(criterio.Name, typeof(int))
                        {
                            Caption = criterio.Descripcion,
                            DefaultValue = 0
                        };
                        column.ExtendedProperties.Add("GroupFirst", key.Key);
                        column.ExtendedProperties.Add("Alignment", "Center");
                        // The column's Value copies the puntaje of the first dimension whose
                        // description starts with the area key. First throws if there is none.
                        column.ExtendedProperties.Add("Value", listDimension.First(d => d.descripcion.StartsWith(key.Key, StringComparison.OrdinalIgnoreCase)).puntaje.ToString());
                        column.ExtendedProperties.Add("Visible", "true");
                        column.ExtendedProperties.Add("DirectionVertical", "true");
                        dataBook.Columns.Add(column);
                        // Inserting at the DIMENSION column's ordinal pushes that total one place
                        // right, so each new criterion lands directly before its area total.
                        int index = dataBook.Columns[$"DIMENSION{key.Key}"].Ordinal;
                        column.SetOrdinal(index);
                        list.Add(new ColumnChange
                        {
                            Column = column,
                            Index = index,
                            Name = column.ColumnName
                        });
                    }
                    else
                    {
                        // Editar descripcion
                        if (dataBook.Columns[criterio.Name].Caption != criterio.Descripcion)
                        {
                            var column = dataBook.Columns[criterio.Name];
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
                // Rebuilt once per area after all its columns exist, so new columns are included
                // in the average.
                ActualizarColumnasSumarCalificacion(key.Key, null);
            }

            //Recordar Accion
            if (list.Count > 0)
            {
                // Recorded only when something changed, so an editor closed without changes leaves
                // no empty undo step.
                AddColumnsActionChange action = new AddColumnsActionChange(this.AddColumnsInternal, this.RemoveColumnsInternal, list.ToArray());
                notesControl.Action.RecordAction(action);
                notesControl.UpdateButtons();
            }

            CellChangeValue();
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Toggles the PuntosExtras column. Removal asks for confirmation; adding does not.
        /// </summary>
        public void AddRemovePuntosExtras()
        {
            if (dataBook.Columns.Contains("PuntosExtras"))
            {
                if (notesControl.MessageQuestion("¿Está seguro de eliminar Puntos Extras?", "Puntos Extras") == DialogResult.Yes)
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
        /// Adds the extra-points column just before Promedio and appends "+PuntosExtras" to
        /// Promedio's expression. RemovePuntosExtras later strips exactly that text.
        /// </summary>
        private void AddPuntosExtras()
        {
            DataColumn column = new DataColumn("PuntosExtras", typeof(int))
            {
                Caption = "PE",
                DefaultValue = 0
            };
            column.ExtendedProperties.Add("Alignment", "Center");
            column.ExtendedProperties.Add("Value", "3");
            column.ExtendedProperties.Add("DirectionVertical", "true");
            column.ExtendedProperties.Add("Width", "30");
            column.ExtendedProperties.Add("Visible", "true");
            dataBook.Columns.Add(column);
            // Setting the new column to Promedio's ordinal shifts Promedio one place right,
            // leaving the extra-points column immediately to its left.
            column.SetOrdinal(dataBook.Columns["Promedio"].Ordinal);
            //Cambiar count de la expresion promedio
            string exp = dataBook.Columns["Promedio"].Expression;
            dataBook.Columns["Promedio"].Expression = exp + "+PuntosExtras";

            CellChangeValue();
            notesControl.DataUpdate();
        }

        /// <summary>
        /// The expression is reverted before the column is renamed and removed. The grid column
        /// is still found under the original name "PuntosExtras", because only the DataColumn
        /// was renamed with the "##" prefix.
        /// </summary>
        private void RemovePuntosExtras()
        {
            DataColumn column = dataBook.Columns["PuntosExtras"];
            string exp = dataBook.Columns["Promedio"].Expression;
            dataBook.Columns["Promedio"].Expression = exp.Replace("+PuntosExtras", string.Empty);
            column.ColumnName = "##" + column.ColumnName;
            dataBook.Columns.Remove(column);
            GridColumn gridColumn = notesControl.Columns["PuntosExtras"];
            notesControl.Columns.Remove(gridColumn);
            CellChangeValue();
        }

        /// <summary>
        /// Opens the criterion dialog for a new criterion next to the column at index. The area
        /// comes from that column's GroupFirst; selectedCriterio.Dimension stays null if the column
        /// has none.
        /// </summary>
        public void AddCriterio(ICriterioView view, int index)
        {
            // Verificar que la columna index existe
            if (dataBook.Columns[index] == null)
            {
                notesControl.MessageError("Error al crear criterio.", "Crear criterio");
                return;
            }

            var presenter = new CriterioPresenter(view);
            DataColumn workColumn = dataBook.Columns[index];
            Dimension dimension = null;
            if (((Hashtable)workColumn.ExtendedProperties)["GroupFirst"] != null)
            {
                dimension = listDimension.FirstOrDefault(d => d.descripcion.StartsWith(((Hashtable)workColumn.ExtendedProperties)["GroupFirst"].ToString(), StringComparison.OrdinalIgnoreCase));
            }

            selectedCriterio = new Criterio { Index = index, Dimension = dimension };
            presenter.Criterio = selectedCriterio;

            presenter.Save += NewCriterio;
            presenter.Verify += VerifyCriterio;
            presenter.Edit();
        }

        /// <summary>
        /// Save handler for AddCriterio. It relies on selectedCriterio.Dimension having been
        /// resolved, since its area prefixes the new column name.
        /// </summary>
        private void NewCriterio()
        {
            string dimension = Area(selectedCriterio.Dimension);
            // Collects the numeric suffixes of the area's columns. For example, Ser1, Ser2 and
            // Ser3 give {1, 2, 3}, and the new column is Ser4. A non-numeric suffix makes
            // int.Parse throw, and with no such columns Max throws.
            int[] values = dataBook.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith(dimension)).Select(c => int.Parse(c.ColumnName.Replace(dimension, string.Empty))).ToArray();

            // Nothing is added unless the grid already shows a group header for this area.
            if (notesControl.GroupHeaders[dimension] != null)
            {
                DataColumn column = new DataColumn(dimension + (values.Max() + 1), typeof(int))
                {
                    Caption = selectedCriterio.Descripcion,
                    DefaultValue = 0
                };
                column.ExtendedProperties.Add("GroupFirst", dimension);
                column.ExtendedProperties.Add("Alignment", "Center");
                column.ExtendedProperties.Add("Value", selectedCriterio.Dimension.puntaje.ToString());
                column.ExtendedProperties.Add("Visible", "true");
                column.ExtendedProperties.Add("DirectionVertical", "true");

                dataBook.Columns.Add(column);
                // Agregar a continuacion de la columa index 
                if (dataBook.Columns[selectedCriterio.Index].ExtendedProperties["GroupFirst"] != null && dataBook.Columns[selectedCriterio.Index].ExtendedProperties["GroupFirst"].ToString().Equals(dimension))
                {
                    column.SetOrdinal(selectedCriterio.Index);
                }
                else
                {
                    column.SetOrdinal(dataBook.Columns["DIMENSION" + dimension].Ordinal);
                }

                var action = new AddColumnActionChange(this.AddColumnInternal, this.RemoveColumnInternal, column);
                notesControl.Action.RecordAction(action);
                notesControl.UpdateButtons();
                // The new column is already in the table here, so the rebuilt expression includes
                // it.
                ActualizarColumnasSumarCalificacion(dimension, null);
                CellChangeValue();
                notesControl.DataUpdate();
            }
            
        }

        /// <summary>
        /// Opens the dialog to rename an existing criterion. Its dimension is the first one whose
        /// description starts with the column's area, for example SER for Ser3.
        /// </summary>
        public void EditCriterio(ICriterioView view, string name)
        {
            DataColumn workColumn = dataBook.Columns[name];
            var presenter = new CriterioPresenter(view);
            selectedCriterio = new Criterio
            {
                Name = name,
                Descripcion = workColumn.Caption,
                Dimension = listDimension.FirstOrDefault(d => d.descripcion.StartsWith(((Hashtable)workColumn.ExtendedProperties)["GroupFirst"].ToString(), StringComparison.OrdinalIgnoreCase))
            };
            presenter.Criterio = selectedCriterio;

            presenter.Save += EditCriterio;
            presenter.Verify += VerifyCriterio;
            presenter.Edit();
        }

        /// <summary>
        /// Save handler for EditCriterio(view, name). It keeps the old caption so
        /// EditColumnActionChange can restore it through UpdateColumnInternal.
        /// </summary>
        private void EditCriterio()
        {
            DataColumn workColumn = dataBook.Columns[selectedCriterio.Name];
            string old = workColumn.Caption;
            workColumn.Caption = selectedCriterio.Descripcion;
            notesControl.Columns[selectedCriterio.Name].HeaderText = selectedCriterio.Descripcion;
            var action = new EditColumnActionChange(this.UpdateColumnInternal, selectedCriterio.Name, old, selectedCriterio.Descripcion);
            notesControl.Action.RecordAction(action);
            notesControl.UpdateButtons();
            CellChangeValue();
        }

        /// <summary>
        /// The area of a dimension: the GroupFirst of the DIMENSION column its description starts
        /// with, as Hacer for HACER/DECIDIR.
        /// </summary>
        private string Area(Dimension dimension)
        {
            return dataBook.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("DIMENSION"))
                .Select(c => ((Hashtable)c.ExtendedProperties)["GroupFirst"].ToString())
                .First(g => dimension.descripcion.StartsWith(g, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Deletes one criterion column with undo. Its value in each row is snapshotted first, so
        /// undo can rebuild the column with the same scores in the same row order.
        /// </summary>
        public void DeleteCriterio(string name)
        {
            object[] values = new object[dataBook.Rows.Count];
            for (int i = 0; i < dataBook.Rows.Count; i++)
            {
                values[i] = dataBook.Rows[i].Field<int>(name);
            }

            DataColumn workColumn = dataBook.Columns[name];
            // The column must leave the area expression before Remove, or the DataTable rejects
            // the removal. The column also needs a GroupFirst, or ToString on the missing value
            // throws.
            ActualizarColumnasSumarCalificacion(((Hashtable)workColumn.ExtendedProperties)["GroupFirst"].ToString(), workColumn.ColumnName);
            int index = workColumn.Ordinal;
            dataBook.Columns.Remove(workColumn);

            GridColumn gridColumn = notesControl.Columns[name];
            notesControl.Columns.Remove(gridColumn);

            // workColumn stays valid after removal and is the same instance that
            // AddColumnValueInternal adds back on undo.
            var action = new RemoveColumnActionChange(this.AddColumnValueInternal, this.RemoveColumnValueInternal, workColumn, index, values);
            notesControl.Action.RecordAction(action);
            notesControl.UpdateButtons();
            CellChangeValue();
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Deletes several selected columns as one undoable step. Name, discipline, DIMENSION
        /// totals, autoevaluation and average columns are never removed, even when selected.
        /// </summary>
        public void DeleteCriterios(string[] columnNames)
        {
            var list = new List<ColumnValue>();
            foreach (string name in columnNames)
            {
                if (name != "NOMBRES" && name != "APELLIDO PATERNO" && name != "DISCIPLINA" && name != "DIMENSIONSer" && name != "DIMENSIONSaber" && name != "DIMENSIONHacer" && name != "DIMENSIONDecidir" && name != "##Autoevaluacion" && name != "Promedio")
                {
                    var cValue = new ColumnValue
                    {
                        Values = new object[dataBook.Rows.Count]
                    };

                    for (int i = 0; i < dataBook.Rows.Count; i++)
                    {
                        // Each kept column is snapshotted before removal so undo can restore its
                        // row values.
                        cValue.Values[i] = dataBook.Rows[i].Field<int>(name);
                    }

                    DataColumn workColumn = dataBook.Columns[name];
                    cValue.Column = workColumn;
                    cValue.Index = workColumn.Ordinal;
                    ActualizarColumnasSumarCalificacion(((Hashtable)workColumn.ExtendedProperties)["GroupFirst"].ToString(), workColumn.ColumnName);
                    dataBook.Columns.Remove(workColumn);

                    list.Add(cValue);

                    GridColumn gridColumn = notesControl.Columns[name];
                    notesControl.Columns.Remove(gridColumn);
                }
            }
            if (list.Count > 0)
            {
                RemoveColumnsActionChange removeColumnValues = new RemoveColumnsActionChange(this.AddColumnValueInternal, this.RemoveColumnValueInternal, list.ToArray());
                notesControl.Action.RecordAction(removeColumnValues);
                notesControl.UpdateButtons();
                notesControl.DataUpdate();
            }
        }

        /// <summary>
        /// Always reports that the criterion does not exist, so the dialog's duplicate check never
        /// blocks a save.
        /// </summary>
        private void VerifyCriterio(object sender, VerifyEventArgs e)
        {
            e.Exists = false;
        }

        /// <summary>
        /// Rewrites the area's DIMENSION column expression to average every column whose name
        /// starts with the area name. nameColumnExclude drops a column that is about to be removed.
        /// DIMENSION columns start with "DIMENSION", so they never enter their own sum.
        /// </summary>
        private void ActualizarColumnasSumarCalificacion(string nameTable, string nameColumnExclude)
        {
            // Lista de columnas a sumar
            List<string> columnsSum = dataBook.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith(nameTable)).Select(c => c.ColumnName).ToList();
            // Eliminar columna que se está editando
            if (!string.IsNullOrEmpty(nameColumnExclude))
            {
                columnsSum.Remove(nameColumnExclude);
            }
            // Obtener columna calificación a modificar
            DataColumn calificacionColumn = dataBook.Columns[$"DIMENSION{nameTable}"];
            // With tipoCalificacion set, the average is scaled by the DIMENSION column's Value.
            // Either way it is rounded half up (AppTable.RoundedMean): Ser1 and Ser2 at 40 and 30
            // give 35, at 40 and 31 give 36.
            if (AppData.Parametros.tipoCalificacion)
            {
                calificacionColumn.Expression = string.Format("iif({1} > 0, {0}, 0)", AppTable.RoundedMean($"({string.Join(" + ", columnsSum)}) * {((Hashtable)calificacionColumn.ExtendedProperties)["Value"]}", columnsSum.Count()), columnsSum.Count());
            }
            else
            {
                calificacionColumn.Expression = string.Format("iif({1} > 0, {0}, 0)", AppTable.RoundedMean(string.Join(" + ", columnsSum), columnsSum.Count()), columnsSum.Count());
            }
        }

        /// <summary>
        /// Same rebuild as ActualizarColumnasSumarCalificacion, but several columns can be excluded
        /// at once. AplicarDatosImportados uses it before removing a batch of an area's columns.
        /// </summary>
        private void ExcluirColumnasSumarCalificacion(string nameTable, string[] nameColumnsExclude)
        {
            // Lista de columnas a sumar
            List<string> columnsSum = dataBook.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith(nameTable)).Select(c => c.ColumnName).ToList();
            // Eliminar columnas que se van a quitar
            foreach (string nameColumn in nameColumnsExclude)
            {
                columnsSum.Remove(nameColumn);
            }
            // Obtener columna calificación a modificar
            DataColumn calificacionColumn = dataBook.Columns[$"DIMENSION{nameTable}"];
            if (AppData.Parametros.tipoCalificacion)
            {
                calificacionColumn.Expression = string.Format("iif({1} > 0, {0}, 0)", AppTable.RoundedMean($"({string.Join(" + ", columnsSum)}) * {((Hashtable)calificacionColumn.ExtendedProperties)["Value"]}", columnsSum.Count()), columnsSum.Count());
            }
            else
            {
                calificacionColumn.Expression = string.Format("iif({1} > 0, {0}, 0)", AppTable.RoundedMean(string.Join(" + ", columnsSum), columnsSum.Count()), columnsSum.Count());
            }
        }

        /// <summary>
        /// Notifies the owning book presenter that grades changed. It needs bookPresenter to be
        /// set.
        /// </summary>
        public void CellChangeValue()
        {
            bookPresenter.OnChangeValue();
        }

        /// <summary>
        /// Looks up the grade table for the view's course-subject and period in the shared book. If
        /// the book has no such table, nothing is bound and dataBook is left as it was.
        /// </summary>
        public void LoadData2()
        {
            nombreTabla = AppBook.GetNameTableCalificacion(notesControl.CursoMateria, notesControl.Periodo.id);

            if (AppBook.Contains(nombreTabla))
            {
                dataBook = AppBook.Get(nombreTabla);

                notesControl.Data = dataBook;

                // The opening message shows the period's literal name taken from
                // AppData.PeriodosLiteral.
                notesControl.MessageService.ShowMessageOpen(AppData.PeriodosLiteral[notesControl.Periodo.id]);
            }
        }

        /// <summary>
        /// Serializes dataBook with DataTable.WriteXml, which by default writes row data without
        /// the schema, and inserts it as a NoteTable keyed by nombreTabla. Any failure is only
        /// shown as a message.
        /// </summary>
        public void SaveData2()
        {
            try
            {
                using (var stream = new System.IO.StringWriter())
                {
                    dataBook.WriteXml(stream);
                    string data = stream.ToString();

                    NoteTable nt = new NoteTable
                    {
                        Id = nombreTabla,
                        Level = 3,
                        Type = "Calificacion",
                        Data = data
                    };

                    noteTables.Insert(nt);
                    notesControl.MessageService.ShowMessage("Datos guardados satisfactoriamente.");
                }
            }
            catch (Exception ex)
            {
                notesControl.MessageService.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// RejectChanges returns rows to their state at the last AcceptChanges. Any exception it
        /// raises is swallowed.
        /// </summary>
        public void RemoveData2()
        {
            try
            {
                dataBook.RejectChanges();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the import wizard and, if it finishes, adds the chosen criteria per area in the
        /// same way AddEditCriterios does.
        /// </summary>
        public void ImportarCriterios(ICriterioWizardView viewWizard, ICriterioWizardPanelCourse viewCourse, ICriterioWizardPanelPeriodo viewPeriodo, ICriterioWizardPanelDimension viewDimension, ICriterioWizardPanelConfirmacion viewConfirmacion)
        {
            CriterioWizardPresenter presenter = new CriterioWizardPresenter(viewWizard, viewCourse, viewPeriodo, viewDimension, viewConfirmacion);
            if (presenter.Iniciar())
            {
                ImportCriterioWizard setting = presenter.GetSetting();
                //Crear columnas
                List<ColumnChange> list = new List<ColumnChange>();

                // Criterion names that already exist only get their caption overwritten. Those
                // caption changes are not part of the recorded action, so undo removes only the
                // new columns.
                foreach (var key in setting.Criterios)
                {
                    foreach (var criterio in key.Value)
                    {
                        //Agregar nuevas columnas
                        if (!dataBook.Columns.Contains(criterio.Name))
                        {
                            DataColumn column = new DataColumn(criterio.Name, typeof(int))
                            {
                                Caption = criterio.Descripcion,
                                DefaultValue = 0
                            };
                            column.ExtendedProperties.Add("GroupFirst", key.Key);
                            column.ExtendedProperties.Add("Alignment", "Center");
                            column.ExtendedProperties.Add("Value", listDimension.First(d => d.descripcion.StartsWith(key.Key, StringComparison.OrdinalIgnoreCase)).puntaje.ToString());
                            column.ExtendedProperties.Add("Visible", "true");
                            column.ExtendedProperties.Add("DirectionVertical", "true");
                            dataBook.Columns.Add(column);
                            int index = dataBook.Columns[$"DIMENSION{key.Key}"].Ordinal;
                            column.SetOrdinal(index);
                            list.Add(new ColumnChange
                            {
                                Column = column,
                                Index = index,
                                Name = column.ColumnName
                            });
                        }
                        else
                        {
                            // Actualizar descripcion
                            dataBook.Columns[criterio.Name].Caption = criterio.Descripcion;
                            notesControl.Columns[criterio.Name].HeaderText = criterio.Descripcion;
                        }
                    }
                    // Rebuilt once per area after its new columns are in place.
                    ActualizarColumnasSumarCalificacion(key.Key, null);
                }

                //Recordar Accion
                AddColumnsActionChange action = new AddColumnsActionChange(this.AddColumnsInternal, this.RemoveColumnsInternal, list.ToArray());
                notesControl.Action.RecordAction(action);
                notesControl.UpdateButtons();
                CellChangeValue();
                notesControl.DataUpdate();
            }
        }

        /// <summary>
        /// Counts existing criterion columns per area and opens the quantity dialog. Add and Remove
        /// then add or drop that many columns per area.
        /// </summary>
        public void EditCriteriosCantidad()
        {
            var criterio = new CriterioCantidad();

            //Obtener columnas ya creadas
            foreach (DataColumn column in dataBook.Columns)
            {
                if (((Hashtable)column.ExtendedProperties).ContainsKey("GroupFirst") && !column.ColumnName.StartsWith("DIMENSION"))
                {
                    string key = ((Hashtable)column.ExtendedProperties)["GroupFirst"].ToString();
                    // Only Ser, Saber and Hacer columns are counted; columns of any other
                    // GroupFirst are ignored.
                    if (key == "Ser")
                    {
                        criterio.SerOld += 1;
                        continue;
                    }

                    if (key == "Saber")
                    {
                        criterio.SaberOld += 1;
                        continue;
                    }

                    if (key == "Hacer")
                    {
                        criterio.HacerOld += 1;
                    }
                }
            }

            CriterioCantidadView editView = new CriterioCantidadView();

            var presenter = new CriterioCantidadPresenter(editView) { Cantidad = criterio };

            presenter.Add += AddCriterio;
            presenter.Remove += RemoveCriterio;

            presenter.Edit();
        }

        /// <summary>
        /// Appends the requested number of blank criteria to each area, each with its area's
        /// score as Value. Expressions are rebuilt once per area after all of that area's columns are
        /// added. This path records no undo action.
        /// </summary>
        private void AddCriterio(CriterioCantidad criterio)
        {
            //Agregar criterios nuevos
            if (criterio.SerNew != 0)
            {
                for (int i = 0; i < criterio.SerNew; i++)
                {
                    AddNewColumn("Ser", "1.07");
                }
                ActualizarColumnasSumarCalificacion("Ser", null);
            }

            if (criterio.SaberNew != 0)
            {
                for (int i = 0; i < criterio.SaberNew; i++)
                {
                    AddNewColumn("Saber", "4.02");
                }
                ActualizarColumnasSumarCalificacion("Saber", null);
            }

            if (criterio.HacerNew != 0)
            {
                for (int i = 0; i < criterio.HacerNew; i++)
                {
                    AddNewColumn("Hacer", "3.05");
                }
                ActualizarColumnasSumarCalificacion("Hacer", null);
            }

            if (criterio.DecidirNew != 0)
            {
                for (int i = 0; i < criterio.DecidirNew; i++)
                {
                    AddNewColumn("Decidir", "0.13");
                }
                ActualizarColumnasSumarCalificacion("Decidir", null);
            }

            CellChangeValue();
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Names the new column with the next suffix after the current maximum; Ser1 and Ser2 give
        /// Ser3. It inserts the column just before the area's DIMENSION total, so repeated calls
        /// add columns left to right in suffix order.
        /// </summary>
        private void AddNewColumn(string name, string value)
        {
            // The area must already have at least one numbered column, or Max on the empty array
            // throws.
            int index = dataBook.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith(name)).Select(c => int.Parse(c.ColumnName.Replace(name, string.Empty))).ToArray().Max() + 1;
            DataColumn column = new DataColumn(name + index, typeof(int))
            {
                Caption = string.Empty,
                DefaultValue = 0
            };
            column.ExtendedProperties.Add("GroupFirst", name);
            column.ExtendedProperties.Add("Alignment", "Center");
            column.ExtendedProperties.Add("Value", listDimension.First(d => d.descripcion.StartsWith(name, StringComparison.OrdinalIgnoreCase)).puntaje.ToString());
            column.ExtendedProperties.Add("Visible", "true");
            column.ExtendedProperties.Add("DirectionVertical", "true");
            dataBook.Columns.Add(column);
            column.SetOrdinal(dataBook.Columns["DIMENSION" + name].Ordinal);
        }

        /// <summary>
        /// Removes the requested number of columns from each area, always taking the column
        /// directly left of the DIMENSION total. With Ser1, Ser2, Ser3 and a count of 2, Ser3 and
        /// then Ser2 are removed. This path records no undo action.
        /// </summary>
        private void RemoveCriterio(CriterioCantidad criterio)
        {
            if (criterio.SerNew != 0)
            {
                for (int i = 0; i < criterio.SerNew; i++)
                {
                    int index = dataBook.Columns["DIMENSIONSer"].Ordinal - 1;

                    // Assumes the column left of the total belongs to the same area. Whatever sits
                    // there is removed.
                    DataColumn workColumn = dataBook.Columns[index];
                    ActualizarColumnasSumarCalificacion("Ser", workColumn.ColumnName);
                    dataBook.Columns.Remove(workColumn);

                    // workColumn still carries its name after leaving the table, so the matching
                    // grid column can be found.
                    GridColumn gridColumn = notesControl.Columns[workColumn.ColumnName];
                    notesControl.Columns.Remove(gridColumn);
                }
            }

            if (criterio.SaberNew != 0)
            {
                for (int i = 0; i < criterio.SaberNew; i++)
                {
                    int index = dataBook.Columns["DIMENSIONSaber"].Ordinal - 1;

                    DataColumn workColumn = dataBook.Columns[index];
                    ActualizarColumnasSumarCalificacion("Saber", workColumn.ColumnName);
                    dataBook.Columns.Remove(workColumn);

                    GridColumn gridColumn = notesControl.Columns[workColumn.ColumnName];
                    notesControl.Columns.Remove(gridColumn);
                }
            }

            if (criterio.HacerNew != 0)
            {
                for (int i = 0; i < criterio.HacerNew; i++)
                {
                    int index = dataBook.Columns["DIMENSIONHacer"].Ordinal - 1;

                    DataColumn workColumn = dataBook.Columns[index];
                    ActualizarColumnasSumarCalificacion("Hacer", workColumn.ColumnName);
                    dataBook.Columns.Remove(workColumn);

                    GridColumn gridColumn = notesControl.Columns[workColumn.ColumnName];
                    notesControl.Columns.Remove(gridColumn);
                }
            }

            if (criterio.DecidirNew != 0)
            {
                for (int i = 0; i < criterio.DecidirNew; i++)
                {
                    int index = dataBook.Columns["DIMENSIONDecidir"].Ordinal - 1;

                    DataColumn workColumn = dataBook.Columns[index];
                    ActualizarColumnasSumarCalificacion("Decidir", workColumn.ColumnName);
                    dataBook.Columns.Remove(workColumn);

                    GridColumn gridColumn = notesControl.Columns[workColumn.ColumnName];
                    notesControl.Columns.Remove(gridColumn);
                }
            }

            CellChangeValue();
            notesControl.DataUpdate();
        }

        /// <summary>
        /// Builds the grade report PDF in the temp folder and returns its path. It returns an empty
        /// string if the teacher name is missing or generation fails.
        /// </summary>
        public string GeneratePdf()
        {
            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                notesControl.MessageService.ShowError("Ingrese el login y contraseña del profesor en el menú Datos del Profesor.");
                return string.Empty;
            }

            // A timestamp down to the second keeps file names distinct between runs.
            string fileName = $"REPORTE_{DateTime.Now.ToString("yyyyMMddHHmmss")}.pdf";
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);

            // Setting Sort on DefaultView also changes the sort the bound table exposes. ToTable
            // copies the rows in that order.
            dataBook.DefaultView.Sort = "Orden ASC";
            DataTable tableReport = dataBook.DefaultView.ToTable("Table_Boletin");

            try
            {
                var documentData = new PdfReportData
                {
                    Page = AppData.PageSettingsNote,
                    Logo1 = storages.DownloadImage("idLogoAnterior"),
                    Logo2 = storages.DownloadImage("idLogoMinisterio"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    Titulo = "BOLETIN DE CALIFICACIONES " + AppData.PeriodosLiteral[notesControl.Periodo.id],
                    Nivel = notesControl.CursoMateria.curso.nivel.descripcion,
                    Area = notesControl.CursoMateria.materia.area,
                    Grado = $"{notesControl.CursoMateria.curso.grado} {notesControl.CursoMateria.curso.paralelo}",
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = tableReport.GetTableCalificacion()
                };

                // A parameter chooses between the QuestPDF document and the older
                // RegistroCalificacionPdf renderer. Both receive the same PdfReportData.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    QuestPDF.Fluent.GenerateExtensions.GeneratePdf(
                        new RegistroCalificacionDocument(documentData),
                        path);
                }
                else
                {
                    new RegistroCalificacionPdf(documentData, path).Compose();
                }

                return path;
            }
            catch (Exception ex)
            {
                notesControl.MessageError(ex.Message, "Error al generar PDF");
                Packages.Logger.LogUtil.LogError($"Error al generar PDF de calificaciones: {ex}");
                return string.Empty;
            }
        }

        /// <summary>
        /// Fills and opens the primary or secondary spreadsheet draft, chosen by the level
        /// abbreviation. Any other level produces nothing.
        /// </summary>
        public void ExportarBorradorExcel()
        {
            if (notesControl.CursoMateria.curso.nivel.abreviatura.Equals(Constants.PrimariaAbreviatura))
            {
                BorradorPrimariaExcel.InitializeExcel();
                BorradorPrimariaExcel.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, notesControl.CursoMateria, notesControl.Periodo.id);
                BorradorPrimariaExcel.LlenarEstudiantes(GetStudents());
                BorradorPrimariaExcel.Logo1(storages.DownloadImage("idLogoMinisterio"));
                BorradorPrimariaExcel.Logo2(storages.DownloadImage("idLogoMinisterio"));
                BorradorPrimariaExcel.Save();
                BorradorPrimariaExcel.OpenFile();
            }
            else if (notesControl.CursoMateria.curso.nivel.abreviatura.Equals("S"))
            {
                BorradorSecundariaExcel.InitializeExcel();
                BorradorSecundariaExcel.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, notesControl.CursoMateria, notesControl.Periodo.id);
                BorradorSecundariaExcel.LlenarEstudiantes(GetStudents());
                BorradorSecundariaExcel.Logo1(storages.DownloadImage("idLogoMinisterio"));
                BorradorSecundariaExcel.Logo2(storages.DownloadImage("idLogoMinisterio"));
                BorradorSecundariaExcel.Save();
                BorradorSecundariaExcel.OpenFile();
            }
        }

        /// <summary>
        /// Returns the course's students in their order in the course, converting each row with
        /// Estudiante's explicit conversion. The list is empty when the book has no student table.
        /// </summary>
        private List<Estudiante> GetStudents()
        {
            List<Estudiante> students = new List<Estudiante>();
            string nombreTabla = AppBook.GetNameTableEstudiante(notesControl.CursoMateria.curso);
            if (AppBook.Contains(nombreTabla))
            {
                DataTable dt = AppBook.Get(nombreTabla);
                dt.DefaultView.Sort = "Orden ASC";
				foreach (DataRow dr in dt.DefaultView.ToTable("Table_Boletin").Rows)
				{
					Estudiante estudiante = (Estudiante)dr;
					students.Add(estudiante);
				}
			}

            return students;
        }

        /// <summary>
        /// Turns a criterion column into a subcriterion. The column is flagged SubCriterio and
        /// ReadOnly, a subcriterion table with its students and its relation to the grade table is
        /// created, and then the structure and the new table's data are saved.
        /// </summary>
        public void AddTableSubcriterio(string nameColumn)
        {
            // nameTable receives the column's Value, and name receives its GroupFirst.
            string nameTable = ((Hashtable)dataBook.Columns[nameColumn].ExtendedProperties)["Value"].ToString();
            string name = ((Hashtable)dataBook.Columns[nameColumn].ExtendedProperties)["GroupFirst"].ToString();
            ((Hashtable)dataBook.Columns[nameColumn].ExtendedProperties).Add("SubCriterio", "true");
            ((Hashtable)dataBook.Columns[nameColumn].ExtendedProperties).Add("ReadOnly", "true");

            AppCreate.TableSubcriterio(notesControl.CursoMateria, notesControl.Periodo.id, nameColumn, name, nameTable);
            string nameTableBook = AppBook.GetNameTableSubcriterio(notesControl.CursoMateria, notesControl.Periodo.id, nameColumn);

            AppCreate.AddStudentsSubcriterio(dataBook, nameTableBook);
            AppCreate.AddRelationSubcriterioCalificacion(notesControl.CursoMateria, notesControl.Periodo.id, nameColumn, name);

            AppBook.SaveBookStructure();
            AppBook.SaveTableData(nameTableBook);
        }

        /// <summary>
        /// Reverses AddTableSubcriterio: clears the flags, removes the relation and then the
        /// subcriterio table, saves the structure and drops the table from the book.
        /// Hashtable.Remove does nothing for a missing key.
        /// </summary>
        public void RemoveTableSubcriterio(string nameColumn)
        {
            ((Hashtable)dataBook.Columns[nameColumn].ExtendedProperties).Remove("SubCriterio");
            ((Hashtable)dataBook.Columns[nameColumn].ExtendedProperties).Remove("ReadOnly");

            AppDelete.RemoveRelationSubcriterioCalificacion(notesControl.CursoMateria, notesControl.Periodo.id, nameColumn);
            AppDelete.RemoveTableSubcriterio(notesControl.CursoMateria, notesControl.Periodo.id, nameColumn);

            string nameTableBook = AppBook.GetNameTableSubcriterio(notesControl.CursoMateria, notesControl.Periodo.id, nameColumn);

            AppBook.SaveBookStructure();
            AppBook.RemoveDataTable(nameTableBook);
        }

        /// <summary>
        /// Gathers counts from the student table and the grade table into EstadisticaDatos, then
        /// writes and opens the statistics spreadsheet.
        /// </summary>
        public void ExportExcelStatistics()
        {
            EstadisticaDatos datos = new EstadisticaDatos();

            // totales
            DataTable tableEstudiante = AppBook.Get(AppBook.GetNameTableEstudiante(notesControl.CursoMateria.curso));

            datos.TotalInscritos = tableEstudiante.Rows.Count;
            // GENERO is read as a string. Values that do not parse to 0 or 1 count toward neither
            // total.
            datos.TotalFemeninos = tableEstudiante.AsEnumerable().Count(c => int.TryParse(c.Field<string>("GENERO"), out int genero) && genero == 0);
            datos.TotalMasculinos = tableEstudiante.AsEnumerable().Count(c => int.TryParse(c.Field<string>("GENERO"), out int genero) && genero == 1);
            // A student's estado tells a transfer, a dropout or a student not incorporated.
            datos.Traslado = tableEstudiante.AsEnumerable().Count(c => (c.Field<string>(Constants.Estado) ?? string.Empty).Contains("TRASLADO"));
            datos.Abandono = tableEstudiante.AsEnumerable().Count(c => (c.Field<string>(Constants.Estado) ?? string.Empty).Contains("ABANDONO"));
            datos.NoIncorporados = tableEstudiante.AsEnumerable().Count(c => (c.Field<string>(Constants.Estado) ?? string.Empty).Contains("NO INCORPORADO"));
            // The period's grade (Nota) on the scale of AppData.RangosValoracion: up to 50 ED,
            // which fails, up to 68 DA, up to 84 DO, above that DP.
            var notas = dataBook.AsEnumerable().Select(c => c.Field<int>("Nota")).ToList();
            datos.Aprobados = notas.Count(n => n > 50);
            datos.Reprobados = notas.Count(n => n <= 50);
            datos.EnDesarrollo = notas.Count(n => n <= 50);
            datos.DesarrolloAceptable = notas.Count(n => n > 50 && n <= 68);
            datos.DesarrolloOptimo = notas.Count(n => n > 68 && n <= 84);
            datos.DesarrolloPleno = notas.Count(n => n > 84);


            var estadisticaExcel = new EstadisticaExcel();

            estadisticaExcel.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, notesControl.CursoMateria, notesControl.Periodo.id);
            estadisticaExcel.LlenarEstadistica(datos);
            estadisticaExcel.Logo2(storages.DownloadImage("idLogoMinisterio"));
            estadisticaExcel.Save();
            estadisticaExcel.OpenFile();
        }

        /// <summary>
        /// Imports area averages from a spreadsheet. It checks the level and subject, reads and
        /// validates the file, compares students with the grade table, asks for confirmation on
        /// partial matches, and then applies the data. Because the method is async void, all
        /// failures are handled inside it and shown as messages.
        /// </summary>
        public async void ImportPromedioDimensiones(string filePath)
        {
            try
            {
                // Obtener el curso y periodo actual
                var cursoMateria = notesControl.CursoMateria;
                
                // Validar que sea nivel primaria
                if (!cursoMateria.curso.nivel.abreviatura.Equals(Constants.PrimariaAbreviatura))
                {
                    notesControl.MessageError("La importación de promedios solo está disponible para nivel Primaria.", "Importar Promedio Dimensiones");
                    return;
                }

                // Validar materia
                string[] materiasValidas = { "LCO", "LEX", "CNA", "MAT" };
                // Only these subject abbreviations are accepted; any other subject stops the
                // import with an error message.
                if (!materiasValidas.Contains(cursoMateria.materia.abreviatura))
                {
                    notesControl.MessageError($"La importación solo está disponible para las materias: {string.Join(", ", materiasValidas)}", "Importar Promedio Dimensiones");
                    return;
                }

                // Leer y validar datos del Excel
                IExcelBoletinPromedioService excelService = new ExcelBoletinPromedioService();
                // The reader receives the course and period details so it can check them against
                // the file.
                var resultado = await excelService.LeerDatosExcelAsync(
                    filePath,
                    cursoMateria.curso.nivel.descripcion,
                    cursoMateria.curso.grado,
                    cursoMateria.curso.paralelo,
                    cursoMateria.materia.abreviatura,
                    AppData.PeriodosLiteral[notesControl.Periodo.id]);

                if (!resultado.Validacion.EsValido)
                {
                    MostrarErrorValidacion(resultado.Validacion);
                    return;
                }

                // Comparar datos con la tabla de estudiantes
                var comparador = new ComparerBoletinPromedioService();
                // Compares the imported students with nombreTabla. An invalid result shows its
                // error, or its first message when there is no error object.
                var resultadoComparacion = comparador.CompararDatosEstudiante(resultado.Promedios, nombreTabla);

                if (!resultadoComparacion.IsValid)
                {
                    if (resultadoComparacion.Error != null)
                        notesControl.MessageError(resultadoComparacion.Error.Message, "Importar Promedio Dimensiones");
                    else
                        notesControl.MessageError(resultadoComparacion.Messages.First(), "Importar Promedio Dimensiones");
                    return;
                }

                // Partial matches do not stop the import, but it only goes on if the user answers
                // Yes.
                if (resultadoComparacion.Warnings.Any())
                {
                    var respuesta = notesControl.MessageQuestion(
                        $"Se encontraron coincidencias parciales:{resultadoComparacion.GetWarnings()}",
                        "Importar Promedio Dimensiones");
                    
                    if (respuesta != DialogResult.Yes)
                        return;
                }

                // Aplicar los datos importados
                AplicarDatosImportados(resultado.Promedios);
            }
            catch (ExcelValidationException ex)
            {
                MostrarErrorValidacion(ex.ResultadoValidacion);
            }
            catch (Exception ex)
            {
                notesControl.MessageError(ex.Message, "Importar Promedio Dimensiones");
            }
        }

        /// <summary>
        /// Writes imported averages into the first criterion column of each area. Every other
        /// criterion column is removed first, so each area is left with a single score column.
        /// </summary>
        public void AplicarDatosImportados(List<BoletinDimension> datos)
        {
            List<string> dimensionesCalificacion = new List<string>();

            // Columnas adicionales de cada dimensión (dimension -> columnas)
            var subcriterios = new Dictionary<string, List<string>>();
            int totalSubcriterios = 0;

            // Eliminar columna DISCIPLINA si existe
            if (dataBook.Columns.Contains("DISCIPLINA"))
            {
                ActualizarColumnasSumarCalificacion("Ser", "DISCIPLINA");
                dataBook.Columns.Remove("DISCIPLINA");
                notesControl.Columns.Remove(notesControl.Columns["DISCIPLINA"]);
            }

            // Columns are walked in ordinal order. The first column carrying each GroupFirst
            // becomes that area's target, and later ones are listed for removal. Columns captioned
            // Autoevaluacion are skipped.
            foreach (DataColumn column in dataBook.Columns)
            {
                if (((Hashtable)column.ExtendedProperties).Contains("GroupFirst") && 
                    !column.Caption.Equals("Autoevaluacion") && !column.ColumnName.StartsWith("DIMENSION"))
                {
                    string dimension = ((Hashtable)column.ExtendedProperties)["GroupFirst"].ToString();
                    
                    // La primera columna de cada dimensión recibe la calificación
                    if (!subcriterios.ContainsKey(dimension))
                    {
                        subcriterios[dimension] = new List<string>();
                        dimensionesCalificacion.Add(column.ColumnName);
                    }
                    else
                    {
                        subcriterios[dimension].Add(column.ColumnName);
                        totalSubcriterios++;    
                    }
                }
            }

            // Advertir si hay columnas adicionales
            if (totalSubcriterios > 0)
            {
                if (notesControl.MessageQuestion("Se encontraron columnas de subcriterios activos. Estas columnas se eliminarán. ¿Desea continuar?", "Importar Promedio Dimensiones") != DialogResult.Yes)
                {
                    return;
                }
            }

            // Each area's expression is rebuilt without its listed columns before they are
            // removed, for the same expression dependency reason as elsewhere.
            foreach (var key in subcriterios)
            {
                if (key.Value.Count > 0)
                {
                    ExcluirColumnasSumarCalificacion(key.Key, key.Value.ToArray());
                    foreach (var nombreSub in key.Value)
                    {
                        dataBook.Columns.Remove(nombreSub);
                        notesControl.Columns.Remove(notesControl.Columns[nombreSub]);
                    }
                }
            }
            // Llenar tabla solo si hay 3 dimensiones de calificación y asignar valores
            if (dimensionesCalificacion.Count == 3)
            {
                decimal calificacion;
                foreach (var item in datos)
                {
                    foreach (DataRow row in dataBook.Rows)
                    {
                        // The names are the student's, in the course's student table. Missing name
                        // fields become empty strings, and every field is trimmed
                        // before comparison. Matching is exact and case-sensitive on paternal
                        // surname, maternal surname and names.
                        DataRow estudiante = row.GetParentRow(dataBook.ParentRelations.Cast<DataRelation>().First(r => r.ParentTable.Columns.Contains("Paterno")));
                        string apePaterno = estudiante.Field<string>("Paterno")?.Trim() ?? string.Empty;
                        string apeMaterno = estudiante.Field<string>("Materno")?.Trim() ?? string.Empty;
                        string nombres = estudiante.Field<string>("Nombres")?.Trim() ?? string.Empty;

                        if (item.Paterno.Equals(apePaterno) && item.Materno.Equals(apeMaterno) && item.Nombres.Equals(nombres))
                        {
                            // With tipoCalificacion set, each value is rescaled before rounding
                            // away from zero. Ser 8.5 gives 850/10 = 85, Saber 36 gives 3600/45 =
                            // 80, and Hacer 30 gives 3000/40 = 75. Otherwise the imported values
                            // are stored unchanged.
                            if (AppData.Parametros.tipoCalificacion)
                            {
                                calificacion = (decimal)item.Ser;
                                row.SetField(dimensionesCalificacion[0], (int)Math.Round((calificacion * 100) / 10, 0, MidpointRounding.AwayFromZero));
                                calificacion = (decimal)item.Saber;
                                row.SetField(dimensionesCalificacion[1], (int)Math.Round((calificacion * 100) / 45, 0, MidpointRounding.AwayFromZero));
                                calificacion = (decimal)item.Hacer;
                                row.SetField(dimensionesCalificacion[2], (int)Math.Round((calificacion * 100) / 40, 0, MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                row.SetField(dimensionesCalificacion[0], item.Ser);
                                row.SetField(dimensionesCalificacion[1], item.Saber);
                                row.SetField(dimensionesCalificacion[2], item.Hacer);
                            }

                            row.SetField("##Autoevaluacion", item.Autoevaluacion);
                            // Only the first matching row is filled; imported entries with no
                            // matching row are skipped.
                            break;
                        }
                    }
                }
            }
      
            CellChangeValue();
            notesControl.Message("Datos importados con éxito.", "Importar Promedio Dimensiones");
        }

        /// <summary>
        /// Builds a single error text: the file name, the main error when the file is invalid, up
        /// to ten detailed errors with a count of the rest, and sheet and row details. For example,
        /// 14 errors show ten lines plus "... y 4 más".
        /// </summary>
        private void MostrarErrorValidacion(ExcelValidationResult validacion)
        {
            System.Text.StringBuilder errorMsg = new System.Text.StringBuilder();
            
            errorMsg.AppendLine($"Archivo: {validacion.NombreArchivo}");
            errorMsg.AppendLine();
            
            if (!validacion.EsValido)
            {
                errorMsg.AppendLine($"Error: {validacion.MensajeError}");
                errorMsg.AppendLine();
            }
            
            if (validacion.ErroresDetallados.Any())
            {
                errorMsg.AppendLine("Errores encontrados:");
                foreach (var error in validacion.ErroresDetallados.Take(10))
                {
                    errorMsg.AppendLine($"  • {error}");
                }
                if (validacion.ErroresDetallados.Count > 10)
                {
                    errorMsg.AppendLine($"  • ... y {validacion.ErroresDetallados.Count - 10} más");
                }
                errorMsg.AppendLine();
            }
            
            errorMsg.AppendLine("Información del archivo:");
            errorMsg.AppendLine($"  • Hojas encontradas: {validacion.HojasEncontradas}");
            errorMsg.AppendLine($"  • Hoja utilizada: {validacion.HojaUtilizada}");
            errorMsg.AppendLine($"  • Filas con datos: {validacion.FilasConDatos}");
            
            notesControl.MessageError(errorMsg.ToString(), "Importar Promedio Dimensiones");
        }

        /// <summary>
        /// Releases nothing itself; it only suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
