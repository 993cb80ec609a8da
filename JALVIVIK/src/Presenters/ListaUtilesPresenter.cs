/*
 * Keeps one course's supplies table in step with a SuperGrid view, and turns it into a saved
 * record, a spreadsheet and two kinds of PDF. In that table the bool columns are the supplies and
 * the rows are the students. Each supply column carries its quantity, description, category and
 * display hints in ExtendedProperties, and its name is the category's one-character key followed
 * by a number. Adding and editing go through a dialog presenter that calls back into SaveMaterial
 * or EditExistColumn. Every structural change records an undo action built from the private insert
 * and delete handlers at the end. A loaded table and a set bookPresenter are needed before any
 * edit, since each change ends by notifying it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using JALVIVIK.Controllers;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Events;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.UnreAction;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using iText.IO.Font;
using iText.IO.Image;
using iText.Kernel.Colors;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using GraphicsUnit = System.Drawing.GraphicsUnit;
using HorizontalAlignment = iText.Layout.Properties.HorizontalAlignment;
using Style = DevComponents.DotNetBar.SuperGrid.Style;
using TextAlignment = iText.Layout.Properties.TextAlignment;
using VerticalAlignment = iText.Layout.Properties.VerticalAlignment;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Every edit goes to _dataTable first and is then mirrored into the view's grid columns and
    /// group headers by name or by position, so the table and the grid must keep the same column
    /// names and the same ordinals.
    /// </summary>
    internal class ListaUtilesPresenter
    {
        #region Constructors

        /// <summary>
        /// LoadData runs last, so the view already knows its controller when it receives the table.
        /// </summary>
        public ListaUtilesPresenter(IListaUtilesControl c)
        {
            _listaUtiles = c;
            _listaUtiles.SetController(this);
            _repository = RepositoryFactory.GetStorageRepository();
            _repositoryNoteTable = RepositoryFactory.GetNoteTableRepository();
            LoadData();
        }

        #endregion

        #region Fields

        private readonly IListaUtilesControl _listaUtiles;
        private readonly IStorageRepository _repository;
        private readonly INoteTableRepository _repositoryNoteTable;
        /// <summary>
        /// Font for columns whose "bold" property is true; DataComplete applies it to both header
        /// and cells.
        /// </summary>
        private readonly Font _cellBold = new Font("Open Sans", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        /// <summary>
        /// Font of the category group headers that DataComplete builds.
        /// </summary>
        private readonly Font _cellFontOne = new Font("Open Sans", 7.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        /// <summary>
        /// The working table; it stays null when LoadData finds no stored table, and every other
        /// method assumes it is set.
        /// </summary>
        private DataTable _dataTable;
        /// <summary>
        /// _nombreTabla is both the AppBook key and the Id of the saved record; _nota caches the
        /// note text handed to the column editor.
        /// </summary>
        private string _nombreTabla, _nota;
        /// <summary>
        /// Category name mapped to its materials in column order. EditColumns and PrintListaUtiles
        /// fill it; ListaChangeColumns and HeaderMaterial read it, so HeaderMaterial only sees what
        /// the last fill produced.
        /// </summary>
        private Dictionary<string, List<Material>> _columns = new Dictionary<string, List<Material>>();
        /// <summary>
        /// Handed to the column editor together with _columns; ListaChangeColumns treats its
        /// entries as group header names whose columns it removes.
        /// </summary>
        private List<string> _deleteGroups = new List<string>();
        /// <summary>
        /// The material currently open in the dialog. AddMaterial or EditMaterial sets it, and the
        /// Save and Verify callbacks read it afterwards, so it must not be replaced while a dialog
        /// is open.
        /// </summary>
        private Material _utilEscolar;
        private NoteBookInicialPresenter _bookPresenter;

        #endregion

        #region Properties

        /// <summary>
        /// Must be set before any edit, because CellChangeValue calls it without a null check.
        /// </summary>
        public NoteBookInicialPresenter bookPresenter
        {
            set => _bookPresenter = value;
            get => _bookPresenter;
        }

        #endregion

        #region Methods

        #region AddMaterial

        /// <summary>
        /// Answers the dialog's duplicate check. Exists becomes true when any column caption equals
        /// the pending "quantity description" text, ignoring case, so "2 Lápices" matches a caption
        /// "2 lápices". Exists starts false, so an empty table or no match reports no duplicate.
        /// </summary>
        private void VerifyHandler(object sender, VerifyEventArgs e)
        {
            e.Exists = false;
            string columnValue = string.Empty;
            foreach (DataColumn column in _dataTable.Columns)
            {
                columnValue = _utilEscolar.Cantidad + " " + _utilEscolar.Descripcion;
                if (column.Caption.Equals(columnValue, StringComparison.OrdinalIgnoreCase))
                {
                    e.Exists = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Column 0 never takes a new material, so a click there does nothing.
        /// </summary>
        public void AddMaterial(ICriterioListaView c, int index)
        {
            if (index.Equals(0))
                return;

            // Category choices come from the current group headers: Name is the one-character key
            // that starts column names, and HeaderText is the visible category name.
            List<ListBoxItem> items = new List<ListBoxItem>();
            foreach (ColumnGroupHeader item in _listaUtiles.GroupHeaders)
                items.Add(new ListBoxItem { Category = item.Name, Text = item.HeaderText });

            var criterio = new CriterioListaPresenter(c, items);

            DataColumn column = _dataTable.Columns[index];
            // Index is the clicked column's ordinal, so SaveMaterial inserts the new column there
            // and pushes the clicked one right. The preselected category is the item whose key
            // equals the first character of the clicked column's name, or null when none does.
            _utilEscolar = new Material
            {
                Index = column.Ordinal,
                Cantidad = 1,
                Descripcion = string.Empty,
                Nombre = string.Empty,
                Existe = false,
                Categoria = items.FirstOrDefault(w => w.Category.Equals(column.ColumnName[0].ToString()))
            };
            criterio.UtilEscolar = _utilEscolar;
            // The dialog raises Save on confirm and Verify to check for a duplicate; both handlers
            // read _utilEscolar.
            criterio.Save += SaveMaterial;
            criterio.Verify += VerifyHandler;
            criterio.Edit();
        }

        /// <summary>
        /// Builds the new bool column, named from the chosen category key plus the next free
        /// number: with columns "L1" and "L3" the new name is "L4". Remove(0, 1) drops the key
        /// character before parsing, so any column whose name starts with that key must continue
        /// with digits only, or int.Parse throws.
        /// </summary>
        public void SaveMaterial()
        {
            string type = _utilEscolar.Categoria.Category;
            int[] index = _dataTable.Columns.Cast<DataColumn>().Where(q => q.ColumnName.StartsWith(type))
                .Select(w => int.Parse(w.ColumnName.Remove(0, 1))).ToArray();
            // Nothing happens when the chosen category has no group header in the grid.
            if (_listaUtiles.GroupHeaders[_utilEscolar.Categoria.Category] != null)
            {
                DataColumn column = new DataColumn(type + (index.Max() + 1), typeof(bool));
                // Students get false until someone checks the supply.
                column.DefaultValue = false;
                column.Caption = _utilEscolar.Cantidad + " " + _utilEscolar.Descripcion;
                // These are the same property keys that DataComplete, EditColumns,
                // PrintListaUtiles and ExportExcel read back; "cant" must stay parseable as an
                // integer.
                column.ExtendedProperties.Add("cant", _utilEscolar.Cantidad.ToString());
                column.ExtendedProperties.Add("desc", _utilEscolar.Descripcion);
                column.ExtendedProperties.Add("grp", _utilEscolar.Categoria);
                column.ExtendedProperties.Add("Alignment", "center");
                column.ExtendedProperties.Add("Visible", "true");
                // The column is added at the end and then moved; SetOrdinal shifts the columns
                // from the target position onward right by one.
                _dataTable.Columns.Add(column);
                column.SetOrdinal(_utilEscolar.Index);

                // The action gets the column object and both handlers: undo removes it through
                // DeleteColumn and redo re-adds it through InsertColumn.
                AddColumnActionChange action = new AddColumnActionChange(InsertColumn, DeleteColumn, column);
                _listaUtiles.Action.RecordAction(action);


                _listaUtiles.UpdateButtons();

                CellChangeValue();

                // The view is refreshed only after the table and the undo record are in place.
                _listaUtiles.DataUpdate();
            }
        }

        #endregion

        #region Edit Materia

        /// <summary>
        /// Opens the dialog on an existing column. Quantity and description are read back from its
        /// "cant" and "desc" properties, Nombre holds the column name used later to find it, and
        /// the category is the header whose key equals the column name's first character.
        /// </summary>
        public void EditMaterial(ICriterioListaView c, string columnName)
        {
            List<ListBoxItem> items = new List<ListBoxItem>();
            foreach (ColumnGroupHeader item in _listaUtiles.GroupHeaders)
                items.Add(new ListBoxItem
                {
                    Category = item.Name,
                    Text = item.HeaderText
                });

            var criterio = new CriterioListaPresenter(c, items);
            DataColumn column = _dataTable.Columns[columnName];
            _utilEscolar = new Material
            {
                Cantidad = int.Parse(column.ExtendedProperties["cant"].ToString()),
                Descripcion = column.ExtendedProperties["desc"].ToString(),
                Nombre = column.ColumnName,
                Existe = true,
                Categoria = items.FirstOrDefault(w => w.Category.Equals(column.ColumnName[0].ToString()))
            };

            // Save goes to EditExistColumn here, so the same dialog updates the column in place
            // instead of adding one.
            criterio.Save += EditExistColumn;
            criterio.Verify += VerifyHandler;
            criterio.UtilEscolar = _utilEscolar;
            criterio.Edit();
        }

        /// <summary>
        /// Updates the caption, the stored quantity and description, and the grid header together,
        /// keeping all three in agreement.
        /// </summary>
        public void EditExistColumn()
        {
            string oldCaption;
            string caption = _utilEscolar.Cantidad + " " + _utilEscolar.Descripcion;
            DataColumn column = _dataTable.Columns[_utilEscolar.Nombre];
            // The old caption is captured before the change so the undo action can put it back.
            oldCaption = column.Caption;
            column.Caption = caption;
            column.ExtendedProperties["cant"] = _utilEscolar.Cantidad.ToString();
            column.ExtendedProperties["desc"] = _utilEscolar.Descripcion;
            _listaUtiles.Columns[_utilEscolar.Nombre].HeaderText = column.Caption;

            // Undo and redo both go through ChangeActionDataTable with the old or the new caption,
            // and that handler re-derives "cant" and "desc" from the caption it gets.
            EditColumnActionChange action = new EditColumnActionChange(ChangeActionDataTable,
                _utilEscolar.Nombre, oldCaption, caption);
            _listaUtiles.Action.RecordAction(action);
            _listaUtiles.UpdateButtons();
            CellChangeValue();
        }

        /// <summary>
        /// Copies each row's bool value before removing the column. Undo can then put the column
        /// back at the same ordinal with the same checks through the three-argument InsertColumn.
        /// </summary>
        public void DeleteMaterial(string name)
        {
            int i;
            object[] ValueColumn = new object[_dataTable.Rows.Count];
            // The values are kept by row position, so restoring them relies on the rows keeping
            // the same order and count.
            for (i = 0; i < _dataTable.Rows.Count; i++)
            {
                ValueColumn[i] = _dataTable.Rows[i].Field<bool>(name);
            }

            DataColumn dataColumn = _dataTable.Columns[name];
            int index = dataColumn.Ordinal;
            _dataTable.Columns.Remove(dataColumn);
            // The grid column is looked up by the same name and removed as well.
            GridColumn gridColumn = _listaUtiles.Columns[name];
            _listaUtiles.Columns.Remove(gridColumn);

            RemoveColumnActionChange action =
                new RemoveColumnActionChange(InsertColumn, DeleteColumn, dataColumn, index, ValueColumn);
            _listaUtiles.Action.RecordAction(action);

            _listaUtiles.UpdateButtons();
            CellChangeValue();
            _listaUtiles.DataUpdate();
        }

        /// <summary>
        /// Removes several supply columns as one undoable step. The fixed student columns are
        /// skipped by name, so selecting them deletes nothing.
        /// </summary>
        public void DeleteMateriales(string[] names)
        {
            List<ColumnValue> values = new List<ColumnValue>();
            foreach (var name in names)
            {
                if (name == "nro")
                    continue;
                if (name == "apell")
                    continue;
                if (name == "nombre")
                    continue;
                if (name == "mail")
                    continue;
                if (name == "mailp")
                    continue;

                // Each ColumnValue keeps the column, its ordinal at the moment of removal and its
                // row values in row order.
                ColumnValue v = new ColumnValue();
                v.Values = new object[_dataTable.Rows.Count];
                for (int i = 0; i < _dataTable.Rows.Count; i++)
                {
                    v.Values[i] = _dataTable.Rows[i].Field<bool>(name);
                }
                var dataColumn = _dataTable.Columns[name];
                v.Column = dataColumn;
                // Each ordinal is read after the earlier names in the list were already removed,
                // so it reflects the table as it stood at that moment.
                v.Index = dataColumn.Ordinal;
                _dataTable.Columns.Remove(dataColumn);
                values.Add(v);
                GridColumn gridColumn = _listaUtiles.Columns[name];
                _listaUtiles.Columns.Remove(gridColumn);
            }

            // Nothing is recorded or refreshed when every name was a fixed column.
            if (values.Count > 0)
            {
                RemoveColumnsActionChange action =
                    new RemoveColumnsActionChange(InsertColumns, DeleteColumns, values.ToArray());
                _listaUtiles.Action.RecordAction(action);

                _listaUtiles.UpdateButtons();
                CellChangeValue();
                _listaUtiles.DataUpdate();
            }
        }

        #endregion

        /// <summary>
        /// Tells the notebook presenter that the list changed.
        /// </summary>
        public void CellChangeValue()
        {
            bookPresenter.OnChangeValue();
        }

        /// <summary>
        /// Brings the grid columns and category headers into line with the table. Grid columns
        /// without a Tag yet are styled from their ExtendedProperties and then tagged with the
        /// first character of their name, so each column is styled only once. Group headers are
        /// cleared and rebuilt from scratch on every call.
        /// </summary>
        public void DataComplete()
        {
            _listaUtiles.GroupHeaders.Clear();
            GridColumn gridColumn;
            ColumnGroupHeader gridColumnGroupHeader = null;
            foreach (DataColumn column in _dataTable.Columns)
            {
                gridColumn = _listaUtiles.Columns[column.ColumnName];
                // The right border is cleared on every column; the loop at the end adds a thick
                // one back on category edges.
                gridColumn.HeaderStyles.Default.BorderThickness.Right =
                    gridColumn.CellStyles.Default.BorderThickness.Right = 0;
                if (gridColumn.Tag == null)
                {
                    // Defaults when a property is absent: filtering off, vertical header on,
                    // visible, width 30, editable.
                    gridColumn.FilterAutoScan = column.ExtendedProperties["FilterAutoScan"] != null &&
                                                bool.Parse(column.ExtendedProperties["FilterAutoScan"].ToString());
                    gridColumn.DirectionVertical = column.ExtendedProperties["DirectionVertical"] == null ||
                                                   bool.Parse(column.ExtendedProperties["DirectionVertical"].ToString());
                    gridColumn.Visible = column.ExtendedProperties["Visible"] == null ||
                                         bool.Parse(column.ExtendedProperties["Visible"].ToString());
                    gridColumn.HeaderText = column.Caption;
                    gridColumn.Width = column.ExtendedProperties["Width"] == null
                        ? 30
                        : int.Parse(column.ExtendedProperties["Width"].ToString());
                    gridColumn.DataType = column.DataType;
                    gridColumn.Tag = column.ColumnName[0];
                    gridColumn.ReadOnly = column.ExtendedProperties["ReadOnly"] != null &&
                                          bool.Parse(column.ExtendedProperties["ReadOnly"].ToString());
                    // Every column must carry "Alignment", since it is read without a null check; "left"
                    // aligns left and any other value centers.
                    switch (column.ExtendedProperties["Alignment"].ToString().ToLower())
                    {
                        case "left":
                            gridColumn.CellStyles.Default.Alignment = Style.Alignment.MiddleLeft;
                            break;
                        case "center":
                            gridColumn.CellStyles.Default.Alignment = Style.Alignment.MiddleCenter;
                            break;
                        default:
                            gridColumn.CellStyles.Default.Alignment = Style.Alignment.MiddleCenter;
                            break;
                    }

                    // Columns without filtering are also made unsortable.
                    if (!gridColumn.FilterAutoScan)
                    {
                        gridColumn.ColumnSortMode = ColumnSortMode.None;
                        gridColumn.EnableFiltering = Style.Tbool.False;
                    }

                    if (column.ExtendedProperties["bold"] != null &&
                        bool.Parse(column.ExtendedProperties["bold"].ToString()))
                    {
                        gridColumn.HeaderStyles.Default.Font = _cellBold;
                        gridColumn.CellStyles.Default.Font = _cellBold;
                    }
                }

                // Only supply columns carry "grp"; their category key is the first character of
                // the column name.
                if (column.ExtendedProperties["grp"] != null)
                {
                    gridColumnGroupHeader = _listaUtiles.GroupHeaders[column.ColumnName[0].ToString()];
                    if (gridColumnGroupHeader == null)
                    {
                        gridColumnGroupHeader = new ColumnGroupHeader();
                        gridColumnGroupHeader.ToolTip = gridColumnGroupHeader.HeaderText =
                            column.ExtendedProperties["grp"].ToString();
                        gridColumnGroupHeader.Name = column.ColumnName[0].ToString();
                        // A new header starts at this column with its end one before it, and the
                        // increment below then moves the end onto this column. For a category at
                        // ordinals 5, 6 and 7 the header ends with start 5 and end 7, which
                        // assumes a category's columns sit next to each other.
                        gridColumnGroupHeader.StartDisplayIndex = column.Ordinal;
                        gridColumnGroupHeader.EndDisplayIndex = column.Ordinal - 1;
                        gridColumnGroupHeader.HeaderStyles.Default.Font = _cellFontOne;
                        _listaUtiles.GroupHeaders.Add(gridColumnGroupHeader);
                    }

                    gridColumnGroupHeader.EndDisplayIndex++;
                }
            }

            // Each category's last column gets a right border of 3 in header and cells, drawing a
            // thick line between categories. EndDisplayIndex is used as a grid column index here,
            // so grid order must match the table's ordinals.
            foreach (ColumnGroupHeader item in _listaUtiles.GroupHeaders)
            {
                item.HeaderStyles.Default.BorderThickness.Right = 3;
                _listaUtiles.Columns[item.EndDisplayIndex].HeaderStyles.Default.BorderThickness.Right =
                    _listaUtiles.Columns[item.EndDisplayIndex].CellStyles.Default.BorderThickness.Right = 3;
            }
        }

        /// <summary>
        /// The table name is derived from the course; when AppBook has no such table, nothing is
        /// loaded and _dataTable keeps its previous value.
        /// </summary>
        public void LoadData()
        {
            _nombreTabla = AppBook.GetNameTableListaUtiles(_listaUtiles.CursoMateria.curso);
            if (AppBook.Contains(_nombreTabla))
            {
                _dataTable = AppBook.Get(_nombreTabla);
                _listaUtiles.Data = _dataTable;
            }
        }

        /// <summary>
        /// Serializes the table as XML text and stores it as a note record whose Id is the table
        /// name; any failure is shown as a message instead of being thrown.
        /// </summary>
        public void SaveData2()
        {
            try
            {
                StringWriter writer = new StringWriter();
                _dataTable.WriteXml(writer);
                var data = writer.ToString();

                var saveNote = new NoteTable
                {
                    Id = _nombreTabla,
                    Level = 2,
                    Type = "lista_utiles",
                    Data = data
                };
                _repositoryNoteTable.Insert(saveNote);
                _listaUtiles.MessageService.ShowMessage("Los datos se han guardado en la base de datos");
            }
            catch (Exception e)
            {
                _listaUtiles.MessageService.ShowMessage(e.Message);
            }
        }

        public void RemoveData2()
        {
            try
            {
                // RejectChanges returns the row values to their state at the last AcceptChanges.
                _dataTable.RejectChanges();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Groups the supply columns by category name into _columns, in column order. It then hands
        /// these same dictionary and list instances to the editor, and ListaChangeColumns reads
        /// them once the editor raises ChangedColumns. Both are cleared first, so nothing from an
        /// earlier session carries over.
        /// </summary>
        public void EditColumns(IListaView view)
        {
            _columns.Clear();
            _deleteGroups.Clear();
            foreach (DataColumn column in _dataTable.Columns)
            {
                if (column.ExtendedProperties["grp"] != null)
                {
                    if (!_columns.ContainsKey(column.ExtendedProperties["grp"].ToString()))
                    {
                        _columns.Add(column.ExtendedProperties["grp"].ToString(), new List<Material>());
                    }

                    _columns[column.ExtendedProperties["grp"].ToString()].Add(new Material
                    {
                        Nombre = column.ColumnName,
                        Cantidad = int.Parse(column.ExtendedProperties["cant"].ToString()),
                        Descripcion = column.ExtendedProperties["desc"].ToString(),
                        Existe = true
                    });
                }
            }

            // When the table has no note yet, a default note is stored on the table, so the editor
            // always receives text.
            if (_dataTable.ExtendedProperties.Contains("NotaListaUtiles"))
            {
                _nota = _dataTable.ExtendedProperties["NotaListaUtiles"].ToString();
            }
            else
            {
                _dataTable.ExtendedProperties.Add("NotaListaUtiles",
                    "Nota: Los materiales escolares marcados de color rojo tienen un costo aproximado de $4");
                _nota = _dataTable.ExtendedProperties["NotaListaUtiles"].ToString();
            }

            var presenter = new ListaPresenter(view)
            {
                Columns = _columns,
                DeleteGroups = _deleteGroups,
                Nota = _nota
            };
            presenter.ChangedColumns += ListaChangeColumns;
            presenter.Edit();
        }

        /// <summary>
        /// Applies the editor's result in this order: it stores the note, removes the deleted
        /// categories, then updates or adds a column for each material.
        /// </summary>
        public void ListaChangeColumns(string value)
        {
            _dataTable.ExtendedProperties["NotaListaUtiles"] = value;
            foreach (string groupName in _deleteGroups.OrderByDescending(g =>
                         _listaUtiles.GroupHeaders[g] != null ? _listaUtiles.GroupHeaders[g].StartDisplayIndex : -1))
            {
                if (_listaUtiles.GroupHeaders[groupName] != null)
                {
                    // A deleted category's columns are removed from its last display index down to
                    // its first, so each RemoveAt leaves the positions still to be visited
                    // unchanged. Table and grid are removed at the same position, so their orders
                    // must match.
                    for (int i = _listaUtiles.GroupHeaders[groupName].EndDisplayIndex;
                         i >= _listaUtiles.GroupHeaders[groupName].StartDisplayIndex;
                         i--)
                    {
                        _dataTable.Columns.RemoveAt(i);
                        _listaUtiles.Columns.RemoveAt(i);
                    }

                    _listaUtiles.GroupHeaders.Remove(_listaUtiles.GroupHeaders[groupName]);
                }
            }

            // ordinal follows the last existing column seen, and each new material goes right
            // after it: if the previous material's column is at 7, the new one lands at 8. A new
            // material with no existing column before it goes after position 2, at 3.
            int ordinal = 2;
            DataColumn newDataColumn;
            var changes = new List<ColumnChange>();
            foreach (KeyValuePair<string, List<Material>> keyValuePair in _columns)
            {
                foreach (Material material in keyValuePair.Value)
                {
                    string caption = material.Cantidad + " " + material.Descripcion;
                    // A material whose Nombre already names a column is treated as an edit, so
                    // only its caption and properties change.
                    if (_dataTable.Columns.Contains(material.Nombre))
                    {
                        var dataColumn = _dataTable.Columns[material.Nombre];
                        dataColumn.Caption = caption;
                        _listaUtiles.Columns[material.Nombre].HeaderText = caption;
                        dataColumn.ExtendedProperties["desc"] = material.Descripcion;
                        dataColumn.ExtendedProperties["cant"] = material.Cantidad.ToString();
                        ordinal = dataColumn.Ordinal;
                    }
                    else
                    {
                        newDataColumn = new DataColumn(material.Nombre, typeof(bool));
                        newDataColumn.Caption = caption;
                        newDataColumn.DefaultValue = false;
                        newDataColumn.ExtendedProperties.Add("cant", material.Cantidad.ToString());
                        newDataColumn.ExtendedProperties.Add("desc", material.Descripcion);
                        newDataColumn.ExtendedProperties.Add("grp", keyValuePair.Key);
                        newDataColumn.ExtendedProperties.Add("Alignment", "center");
                        newDataColumn.ExtendedProperties.Add("Visible", "true");
                        _dataTable.Columns.Add(newDataColumn);
                        ordinal++;
                        newDataColumn.SetOrdinal(ordinal);
                        // Only added columns are collected for undo; caption edits and removed
                        // categories are not part of the recorded action.
                        changes.Add(new ColumnChange
                        {
                            Column = newDataColumn,
                            Index = ordinal,
                            Name = newDataColumn.ColumnName
                        });
                    }
                }
            }

            if (changes.Count > 0)
            {
                var action = new AddColumnsActionChange(InsertColumns, DeleteColumns, changes.ToArray());
                _listaUtiles.Action.RecordAction(action);
                _listaUtiles.UpdateButtons();
            }

            CellChangeValue();
            _listaUtiles.DataUpdate();
        }

        /// <summary>
        /// Writes the student checklist PDF to the temp folder and returns its path. It returns an
        /// empty string when the teacher name is missing or any step fails.
        /// </summary>
        public string PreviewPdf()
        {
            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                _listaUtiles.MessageService.ShowError("No se envi correctamente el profesor.");
                return string.Empty;
            }

            // The sort is set on DefaultView, which stays sorted afterwards. ToTable returns a
            // sorted copy named "print", so the "brd" marks below are added to the copy only.
            _dataTable.DefaultView.Sort = "Orden ASC";
            var dataTable = _dataTable.DefaultView.ToTable("print");

            // Each category's last column in the copy is marked with "brd".
            foreach (ColumnGroupHeader item in _listaUtiles.GroupHeaders)
            {
                dataTable.Columns[item.EndDisplayIndex].ExtendedProperties
                    .Add("brd", "true");
            }

            float smallMargin = Util.MillimetersToPoints(40f);
            float columnWidth = Util.MillimetersToPoints(10f);

            var bold = PdfFontFactory.CreateFont(FontConstants.HELVETICA_BOLD);
            var notBold = PdfFontFactory.CreateFont(FontConstants.HELVETICA);
            var formatText = PdfFontFactory.CreateFont(FontConstants.TIMES_ITALIC);
            Border borderRight = new SolidBorder(1.5f);

            // The second-level timestamp in the name keeps repeated previews from overwriting one
            // another.
            string fileName = $"ListaUtiles-{DateTime.Now.ToString("dd-MM-yyyy-HH.mm.ss")}.pdf";
            string strPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);

            var logoMemory = _repository.DownloadImage("idLogoAnterior");
            var backgroundMemory = _repository.DownloadImage("idLogoMinisterio");

            string exception = "";
            try
            {
                using (PdfWriter iTextWriter = new PdfWriter(strPath))
                using (PdfDocument pdfDoc = new PdfDocument(iTextWriter))
                {
                    var documentInfo = pdfDoc.GetDocumentInfo();
                    documentInfo.SetTitle("Lista de Útiles");
                    documentInfo.SetAuthor($"www.jaltevex.com - {DateTime.Now.Year}");
                    documentInfo.SetSubject("Lista de Útiles");
                    documentInfo.SetKeywords("Educación, niños, escuela, colegio, profesores");
                    documentInfo.SetCreator("jaltevex.com");
                    HeaderNotasInicialPdf generarMatriz =
                        new HeaderNotasInicialPdf(logoMemory.ToArray(),
                            backgroundMemory.ToArray(),
                            AppData.Parametros.profesor,
                            AppData.Parametros.unidad, _listaUtiles.CursoMateria, exception);
                    // The header object is attached to END_PAGE, so it runs as each page is
                    // finished.
                    pdfDoc.AddEventHandler(PdfDocumentEvent.END_PAGE, generarMatriz);

                    // Letter is 612 points wide; with a right margin of 30 and a left margin of
                    // 26, the content width is 556, which holds the 555.3-point table.
                    var document = new Document(pdfDoc, PageSize.LETTER);
                    document.SetMargins(80, 30, 28, 26);
                    // Two fixed widths of 15 and 145, then 395.3 points split evenly over Count
                    // minus five columns. With 15 columns each gets 39.53, and 15 + 145 + 395.3
                    // gives the 555.3 set below. The count comes from the working table and the
                    // cells from the copy, which has the same columns.
                    var columnTable = new List<float>();
                    columnTable.Add(15f);
                    columnTable.Add(145f);
                    columnTable.AddRange(Enumerable
                        .Repeat(395.3f / (_dataTable.Columns.Count - 5), _dataTable.Columns.Count - 5).ToArray());
                    var tabla = new iText.Layout.Element.Table(columnTable.ToArray()).UseAllAvailableWidth();

                    tabla.SetWidth(UnitValue.CreatePointValue(555.3f));
                    tabla.SetFixedLayout();

                    tabla.SetSkipFirstHeader(false);

                    // Keys that name a column of the copy print that column's caption with its
                    // bold, rotation and border flags. Other keys are printed as literal bold text
                    // with the spans and border the dictionary gives.
                    var dicTitleColumns = dataTable.GetHeaderTableListaUtilesInicial();
                    foreach (KeyValuePair<string, HeaderTable> keyValuePair in dicTitleColumns)
                    {
                        if (dataTable.Columns.Contains(keyValuePair.Key))
                        {
                            var dataColumn = dataTable.Columns[keyValuePair.Key];
                            tabla.AddHeaderCell(AddCell(dataColumn.Caption,
                                dataColumn.GetDataBold() ? bold : notBold, 7, TextAlignment.CENTER,
                                VerticalAlignment.MIDDLE,
                                HorizontalAlignment.CENTER, dataColumn.GetDataRotate(),
                                keyValuePair.Value.RowSpan, keyValuePair.Value.ColSpan, keyValuePair.Value.Width, null,
                                dataColumn.GetDataBorderRight()));
                        }
                        else
                        {
                            tabla.AddHeaderCell(AddCell(keyValuePair.Key, bold, 8, TextAlignment.CENTER,
                                VerticalAlignment.MIDDLE,
                                HorizontalAlignment.CENTER, false,
                                keyValuePair.Value.RowSpan, keyValuePair.Value.ColSpan, 0, null,
                                keyValuePair.Value.BorderRight));
                        }
                    }

                    int pos = 0;
                    bool colorGray = false;
                    Color color = ColorConstants.WHITE;
                    string celda = "";
                    // Rows alternate white and light gray, starting with white.
                    foreach (DataRow row in dataTable.Rows)
                    {
                        pos++;
                        if (colorGray)
                            color = ColorConstants.LIGHT_GRAY;
                        else color = ColorConstants.WHITE;

                        foreach (DataColumn dataColumn in dataTable.Columns)
                        {
                            // Hidden columns are skipped, except "nro", which always prints and
                            // shows the row's position after sorting instead of its stored value.
                            if (!(dataColumn.GetVisible() || dataColumn.ColumnName.Equals("nro")))
                                continue;
                            if (dataColumn.ColumnName.Equals("nro"))
                            {
                                celda = pos.ToString();
                            }
                            else if (dataColumn.DataType.Equals(typeof(string)))
                            {
                                celda = row.Field<string>(dataColumn);
                            }
                            else if (dataColumn.DataType.Equals(typeof(bool)))
                            {
                                // True becomes "x", which AddCell draws as the check image instead
                                // of text.
                                celda = row.Field<bool>(dataColumn) ? "x" : "";
                            }

                            tabla.AddCell(AddCell(celda ?? string.Empty,
                                dataColumn.GetDataBold() ? bold : notBold, 8,
                                dataColumn.GetDataTextAlignment(),
                                color, dataColumn.GetDataBorderRight()));
                        }

                        colorGray = !colorGray;
                    }

                    document.Add(tabla);
                    // This closing note is fixed text; the note stored under NotaListaUtiles
                    // appears only on the printed sheet.
                    document.Add(new Paragraph("*Nota: Los materiales escolares marcados de color rojo tienen un costo aproximado de $4")
                        .SetTextAlignment(TextAlignment.CENTER).SetFontSize(9).SetFont(bold));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));
                    document.Add(new Paragraph(string.Empty));

                    var table = new PdfExtensions().AgregarFooter();


                    document.Add(table);

                    // Closing the Document finishes the layout and closes the PDF before the using
                    // blocks dispose of the document and the writer.
                    document.Close();
                }

                return strPath;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a body cell. The value "x" becomes the view's Check image scaled into a 4 by 4
        /// box and centered; any other value becomes a paragraph with 7-point leading. border adds
        /// a 1.5-point line on the right.
        /// </summary>
        private Cell AddCell(string value, PdfFont pdfFont, int fontSize, TextAlignment textAlignment, Color color,
            bool border)
        {
            Cell cell = new Cell();
            var paragraph = new Paragraph(value).SetTextAlignment(textAlignment)
                .SetFixedLeading(7f);
            cell.SetBackgroundColor(color);
            if (value.Equals("x"))
                cell.Add(new Image(ImageDataFactory.Create(_listaUtiles.Check, null, false))
                    .ScaleToFit(4f, 4f).SetHorizontalAlignment(HorizontalAlignment.CENTER));
            else
            {
                cell.Add(paragraph);
            }

            cell.SetFont(pdfFont).SetFontSize(fontSize);
            if (border)
            {
                cell.SetBorderRight(new SolidBorder(1.5f));
            }

            return cell;
        }

        /// <summary>
        /// Builds a header cell: rowSpan and colSpan both 0 give a plain one-by-one cell, otherwise
        /// the spans are used as given.
        /// </summary>
        private Cell AddCell(string value, PdfFont pdfFont, int fontSize, TextAlignment textAlignment,
            VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment, bool isRotate, int rowSpan,
            int colSpan, int width,
            Color color, bool border)
        {
            Cell cell;
            if (rowSpan.Equals(0) && colSpan.Equals(0))
            {
                cell = new Cell();
            }
            else
            {
                cell = new Cell(rowSpan, colSpan);
            }

            var paragraph = new Paragraph(value).SetTextAlignment(textAlignment)
                .SetHorizontalAlignment(horizontalAlignment).SetFixedLeading(7f);
            // Rotated headers turn the text a quarter turn (π/2 radians) and anchor it to the
            // cell's bottom with left alignment, so the text starts at the bottom edge.
            if (isRotate)
            {
                paragraph.SetRotationAngle(Math.PI / 2);
                paragraph.SetTextAlignment(TextAlignment.LEFT);
                cell.SetVerticalAlignment(VerticalAlignment.BOTTOM);
            }
            else
            {
                cell.SetVerticalAlignment(verticalAlignment);
            }


            // A width of 0 leaves the paragraph width to the layout.
            if (width != 0)
            {
                paragraph.SetWidth(width);
            }

            cell.Add(paragraph);
            cell.SetFont(pdfFont).SetFontSize(fontSize);
            if (border)
            {
                cell.SetBorderRight(new SolidBorder(1.5f));
            }

            // A null color keeps the default background.
            if (color != null)
            {
                cell.SetBackgroundColor(color);
            }

            return cell;
        }

        /// <summary>
        /// Builds the spreadsheet in the temp folder from the supply columns, the full table and
        /// the school data, then opens it. The Excel object is disposed even when a step throws,
        /// and the exception still reaches the caller.
        /// </summary>
        public void ExportExcel()
        {
            List<Material> columns = new List<Material>();
            foreach (DataColumn column in _dataTable.Columns)
            {
                if (column.ExtendedProperties["grp"] != null)
                {
                    // Nombre holds the category name here, unlike EditColumns where it holds the
                    // column name.
                    columns.Add(new Material
                    {
                        Nombre = column.ExtendedProperties["grp"].ToString(),
                        Cantidad = int.Parse(column.ExtendedProperties["cant"].ToString()),
                        Descripcion = column.ExtendedProperties["desc"].ToString(),
                        Existe = true
                    });
                }
            }

            UtilsFileInfo.OutputDir = new DirectoryInfo(System.IO.Path.GetTempPath());
            var excel = new ListaUtilesExcel(
                $"Lista de Util-{DateTime.Now.ToString("dd-MM-yyyy-HH.mm.ss")}.xlsx");
            try
            {
                excel.FillMateriales(columns);
                excel.FillData(_dataTable);
                excel.FillDataSchool(AppData.Parametros.profesor, AppData.Parametros.unidad,
                    _listaUtiles.CursoMateria.curso);
                excel.Logo2(_repository.DownloadImage("idLogoMinisterio"));
                excel.Save();
                excel.OpenFile();
            }
            finally
            {
                excel.Dispose();
            }
        }

        #region Print

        /// <summary>
        /// Writes the printable sheet: the same material list is placed four times across a
        /// landscape letter page with narrow gaps between copies, and the file path is returned.
        /// </summary>
        public string PrintListaUtiles()
        {
            Table table;
            Cell cell;
            float smallMargin = Util.MillimetersToPoints(10f);
            try
            {
                // _columns is rebuilt here because HeaderMaterial reads it, which overwrites what
                // EditColumns stored.
                _columns.Clear();
                foreach (DataColumn column in _dataTable.Columns)
                {
                    if (column.ExtendedProperties["grp"] != null)
                    {
                        if (!_columns.ContainsKey(column.ExtendedProperties["grp"].ToString()))
                        {
                            _columns.Add(column.ExtendedProperties["grp"].ToString(), new List<Material>());
                        }

                        _columns[column.ExtendedProperties["grp"].ToString()].Add(new Material
                        {
                            Nombre = column.ColumnName,
                            Cantidad = int.Parse(column.ExtendedProperties["cant"].ToString()),
                            Descripcion = column.ExtendedProperties["desc"].ToString(),
                            Existe = true
                        });
                    }
                }

                var bold = PdfFontFactory.CreateFont(FontConstants.HELVETICA_BOLD);
                var notBold = PdfFontFactory.CreateFont(FontConstants.HELVETICA);
                string fileName = $"ListaUtiles-{DateTime.Now.ToString("dd-MM-yyyy-HH.mm.ss")}.pdf";
                string strPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
                using (PdfWriter iTextWriter = new PdfWriter(strPath))
                using (PdfDocument pdfDoc = new PdfDocument(iTextWriter))
                {
                    var documentInfo = pdfDoc.GetDocumentInfo();
                    documentInfo.SetTitle("Lista de Útiles");
                    documentInfo.SetAuthor($"www.jaltevex.com - {DateTime.Now.Year}");
                    documentInfo.SetSubject("Lista de Útiles Inicial");
                    documentInfo.SetKeywords("Educación, niños, escuela, colegio, profesores");
                    documentInfo.SetCreator("jaltevex.com");
                    // Rotated letter is 792 by 612 points. Margins of 10 mm, about 28.35 points
                    // each, leave about 735.3 points, enough for the 735-point table whose columns
                    // add up to 4 × 160 + 3 × 30 = 730.
                    var document = new Document(pdfDoc, PageSize.LETTER.Rotate());
                    document.SetMargins(smallMargin, smallMargin, smallMargin, smallMargin);
                    table = new Table(new[] { 160f, 30f, 160f, 30f, 160f, 30f, 160f }).UseAllAvailableWidth();

                    table.SetWidth(UnitValue.CreatePointValue(735f));
                    table.SetFixedLayout();

                    table.SetSkipFirstHeader(false);
                    // The one Table element is added to four cells, so all four copies are
                    // identical.
                    var tablaMate = HeaderMaterial(bold, notBold);
                    cell = new Cell().Add(tablaMate).SetBorder(Border.NO_BORDER);
                    table.AddCell(cell);
                    table.AddCell(new Cell().SetBorder(Border.NO_BORDER));
                    cell = new Cell().Add(tablaMate).SetBorder(Border.NO_BORDER);
                    table.AddCell(cell);
                    table.AddCell(new Cell().SetBorder(Border.NO_BORDER));
                    cell = new Cell().Add(tablaMate).SetBorder(Border.NO_BORDER);
                    table.AddCell(cell);
                    table.AddCell(new Cell().SetBorder(Border.NO_BORDER));
                    cell = new Cell().Add(tablaMate).SetBorder(Border.NO_BORDER);
                    table.AddCell(cell);
                    document.Add(table);
                    document.Close();
                }

                return strPath;
            }
            catch (iText.Kernel.PdfException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds one 160-point material list: a title row, then for each category a heading row
        /// and one row per material with its quantity, its description and an empty box.
        /// </summary>
        private Table HeaderMaterial(PdfFont bold, PdfFont notBold)
        {
            Table headerTable =
                new Table(new[] { 15f, 130f, 15f }).UseAllAvailableWidth();
            headerTable.SetWidth(UnitValue.CreatePointValue(160f));
            headerTable.SetFixedLayout();
            headerTable.SetSkipFirstHeader(false);
            Cell cell = new Cell(1, 3)
                .Add(new Paragraph("MATERIAL").SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(8f))
                .SetFont(bold).SetFontSize(8)
                .SetBorder(Border.NO_BORDER);
            // The course line is built from the course's grado, paralelo and nivel.abreviatura
            // fields.
            cell.Add(new Paragraph(
                    _listaUtiles.CursoMateria.curso.grado + "?, " + _listaUtiles.CursoMateria.curso.paralelo +
                    " \"" + _listaUtiles.CursoMateria.curso.nivel.abreviatura).SetTextAlignment(
                    TextAlignment.CENTER).SetFixedLeading(8f));
            headerTable.AddCell(cell);
            foreach (var item in _columns)
            {
                // Category "Textos" gets no heading row, so its materials follow the previous rows
                // directly.
                if (!item.Key.Equals("Textos"))
                {
                    cell = new Cell(1, 3)
                        .Add(
                            new Paragraph(item.Key).SetTextAlignment(TextAlignment.CENTER).SetFixedLeading(8f))
                        .SetFont(bold).SetFontSize(8);
                    headerTable.AddCell(cell);
                }

                foreach (Material material in item.Value)
                {
                    cell = new Cell().Add(new Paragraph(material.Cantidad.ToString()).SetFixedLeading(8f))
                        .SetFont(notBold).SetFontSize(8);
                    headerTable.AddCell(cell);
                    cell = new Cell()
                        .Add(new Paragraph(material.Descripcion).SetFixedLeading(8f))
                        .SetFont(notBold)
                        .SetFontSize(8);
                    headerTable.AddCell(cell);
                    // The third cell of each material row is left empty.
                    cell = new Cell()
                        .Add(new Paragraph(string.Empty)).SetFont(notBold)
                        .SetFontSize(8);
                    headerTable.AddCell(cell);
                }
            }

            // The note block is added only when the table holds "NotaListaUtiles", which is the
            // case once EditColumns has run.
            if ((_dataTable.ExtendedProperties.Contains("NotaListaUtiles")))
            {
                cell = new Cell(1, 3).Add(
                        new Paragraph("NotaListaUtiles")
                            .SetFixedLeading(8f)
                            .SetFont(bold))
                    .SetFontSize(8)
                    .SetBorder(Border.NO_BORDER);
                cell.Add(new Paragraph(_dataTable.ExtendedProperties["NotaListaUtiles"].ToString())
                    .SetFont(notBold).SetFixedLeading(8f));
                headerTable.AddCell(cell);
            }

            return headerTable;
        }

        #endregion

        #region Undo Action

        public void UpdateButtons() => _listaUtiles.UpdateButtons();
        public void Undo() => _listaUtiles.Undo();
        public void Redo() => _listaUtiles.Redo();

        #endregion

        #region Action Handlers

        /// <summary>
        /// Redo of an add: re-inserts the recorded column object at its ordinal and refreshes the
        /// view.
        /// </summary>
        private void InsertColumn(DataColumn column, int value)
        {
            _dataTable.Columns.Add(column);
            column.SetOrdinal(value);
            _listaUtiles.DataUpdate();
        }

        /// <summary>
        /// Undo of an add; the Contains check lets it run when the column is already gone.
        /// </summary>
        private void DeleteColumn(DataColumn column)
        {
            if (_dataTable.Columns.Contains(column.ColumnName))
            {
                _dataTable.Columns.Remove(column);
                GridColumn gridColumn = _listaUtiles.Columns[column.ColumnName];
                _listaUtiles.Columns.Remove(gridColumn);
                _listaUtiles.DataUpdate();
            }
        }

        /// <summary>
        /// Each column goes back at its recorded index in array order. ListaChangeColumns records
        /// them in ascending ordinals, so each index already counts the columns restored before it.
        /// </summary>
        private void InsertColumns(ColumnChange[] changes)
        {
            foreach (ColumnChange columnChange in changes)
            {
                _dataTable.Columns.Add(columnChange.Column);
                columnChange.Column.SetOrdinal(columnChange.Index);
            }

            _listaUtiles.DataUpdate();
        }

        /// <summary>
        /// Removes each column by object and its grid column by recorded name, then refreshes the
        /// view once.
        /// </summary>
        private void DeleteColumns(ColumnChange[] changes)
        {
            foreach (ColumnChange columnChange in changes)
            {
                _dataTable.Columns.Remove(columnChange.Column);
                GridColumn gridColumn = _listaUtiles.Columns[columnChange.Name];
                _listaUtiles.Columns.Remove(gridColumn);
            }

            _listaUtiles.DataUpdate();
        }

        /// <summary>
        /// Applies a caption for the undo or redo of an edit. The caption is split at its first
        /// space, with the first piece becoming "cant" and the rest "desc"; "3 Cuadernos" gives
        /// "3" and "Cuadernos".
        /// </summary>
        private void ChangeActionDataTable(string name, string value)
        {
            DataColumn dataColumn = _dataTable.Columns[name];
            dataColumn.Caption = value;
            dataColumn.ExtendedProperties["cant"] = value.Split(' ')[0];
            dataColumn.ExtendedProperties["desc"] = value.Substring(value.IndexOf(' ') + 1);
            _listaUtiles.Columns[name].HeaderText = value;
        }

        /// <summary>
        /// Undo of a single delete: puts the column back at its old ordinal and writes the saved
        /// values back row by row, in order.
        /// </summary>
        private void InsertColumn(DataColumn column, int index, object[] values)
        {
            _dataTable.Columns.Add(column);
            column.SetOrdinal(index);
            for (int i = 0; i < values.Length; i++)
            {
                _dataTable.Rows[i].SetField(column, (bool)values[i]);
            }

            _listaUtiles.DataUpdate();
        }

        /// <summary>
        /// Redo of a single delete; index is not used.
        /// </summary>
        private void DeleteColumn(DataColumn column, int index)
        {
            if (_dataTable.Columns.Contains(column.ColumnName))
            {
                _dataTable.Columns.Remove(column);
                GridColumn gridColumn = _listaUtiles.Columns[column.ColumnName];
                _listaUtiles.Columns.Remove(gridColumn);
                _listaUtiles.DataUpdate();
            }
        }

        /// <summary>
        /// Undo of a multi-delete: re-adds each column at its saved ordinal and restores its values
        /// by row position.
        /// </summary>
        private void InsertColumns(ColumnValue[] values)
        {
            foreach (ColumnValue v in Enumerable.Reverse(values))
            {
                _dataTable.Columns.Add(v.Column);
                v.Column.SetOrdinal(v.Index);
                for (int i = 0; i < v.Values.Length; i++)
                {
                    _dataTable.Rows[i].SetField(v.Column, (bool)v.Values[i]);
                }
            }

            _listaUtiles.DataUpdate();
        }

        /// <summary>
        /// Redo of a multi-delete; columns already gone are skipped, and the view refreshes after
        /// each removal.
        /// </summary>
        private void DeleteColumns(ColumnValue[] values)
        {
            foreach (ColumnValue v in values)
            {
                if (_dataTable.Columns.Contains(v.Column.ColumnName))
                {
                    _dataTable.Columns.Remove(v.Column);
                    GridColumn gridColumn = _listaUtiles.Columns[v.Column.ColumnName];
                    _listaUtiles.Columns.Remove(gridColumn);
                    _listaUtiles.DataUpdate();
                }
            }
        }

        #endregion

        #endregion
    }
}
