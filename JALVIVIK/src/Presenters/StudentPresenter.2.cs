/*
 * Shows one course's student table in an editable grid and writes the grid's edits back to that
 * same in-memory table. The constructor binds the view and loads the course table from AppBook by
 * name. It then drops some columns and builds the grid columns and group header before binding the
 * data. SaveData copies grid rows into _table, and for each new row it seeds a keyed row in the
 * related child tables. Other paths fill empty grid rows from a browser download, a download
 * dialog or a clipboard import, export PDF and Excel reports, or delete a course's tables and
 * records. The credentials fields are set just before the progress worker runs and are only read
 * by it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Excel;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.WaitWindow;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Exceptions;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.RPAFramework.Common;
using JALVIVIK.Models.RPAFramework.Models;
using JALVIVIK.Models.RPAFramework.PageRepository;
using JALVIVIK.Packages.Logger;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.Views;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Presentation.Views.Wizard;
using iText.Kernel.Colors;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Element;
using iText.Layout.Properties;
using Color = iText.Kernel.Colors.Color;
using Column = JALVIVIK.Presentation.Models.Column;
using HorizontalAlignment = iText.Layout.Properties.HorizontalAlignment;
using PageSize = iText.Kernel.Geom.PageSize;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Presenter between IStudentControl and the course's student DataTable. Most members read or
    /// change _table, so LoadData2 must have found the table before they are used.
    /// </summary>
    internal class StudentPresenter
    {
        /// <summary>
        /// The constructor accepts a null view and then skips binding and loading. Every other
        /// method uses VIEW without a null check, so they expect a presenter built with a real
        /// view.
        /// </summary>
        private readonly IStudentControl VIEW;
        /// <summary>
        /// Bold 8.25 pt font for the "DATOS DEL ESTUDIANTE" group header that CreateColumns and
        /// DataComplete add.
        /// </summary>
        private readonly Font _headerFontGroup = new Font(@"Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        private readonly ICursoMateriaRepository _cursoMateriaDomain;
        private readonly IStorageRepository _storageDomain;
        private readonly ICursoRepository _cursoRepository;
        /// <summary>
        /// Filled by ChooseColumns and handed to the column dialog as its list.
        /// Presenter_ChangedColumns reads the same Column objects back after the dialog has changed
        /// their Visible flags.
        /// </summary>
        private readonly List<Column> _columns = new List<Column>();

        /// <summary>
        /// Column widths for the PDF, keyed by DataTable column name. PreviewPdf2 looks up every
        /// column that is "Nro" or visible, so a visible column missing from this map throws
        /// KeyNotFoundException before any page is written.
        /// </summary>
        private readonly Dictionary<string, float> WIDTH_COLUMNS = new Dictionary<string, float>
            {
            {"Nro", 15F},
            {"RUDE", 40F},
            {"C.I.", 20F},
            {"Paterno", 50F},
            {"Materno", 50F},
            {"Nombres", 50F},
            {"Gen.", 15F},
            {"Nacimiento", 30F},
            {"F. Nacimiento", 30F},
            {"Edad", 15F},
            {"Estado", 30F},
            {"Desarrollo", 50F},
            {"Auxiliar 1", 50F},
            {"Auxiliar 2", 50F},
            {"Hermanos", 20F},
            {"Nro. Hermanos", 30F},
            {"Madre", 15F},
            {"Suplente", 45F},
            {"Celular", 30F},
            {"Contacto", 50F},
            {"Referencia", 50F},
            };
        /// <summary>
        /// Set by AcademicoSigedDownloadLista and read by FormProgress_DoWork2 when it logs into
        /// the site, because the worker method gets only the progress form and its event args.
        /// </summary>
        private string _username;
        private string _password;
        /// <summary>
        /// Browser id copied from the Browser argument. The worker assigns it to
        /// DriverUtilities.browser before launching the driver.
        /// </summary>
        private string _browserId;
        /// <summary>
        /// The shared AppBook table for the current course, not a copy. Edits, column removals and
        /// the DefaultView sort set here are seen by every other user of that table. It stays null
        /// when LoadData2 finds no table.
        /// </summary>
        private DataTable _table;
        /// <summary>
        /// The view is bound and the data loaded before the three repositories are assigned.
        /// LoadData2 and CreateColumns must therefore not touch the repositories.
        /// </summary>
        public StudentPresenter(IStudentControl view)
        {
            VIEW = view;
            if (view != null)
            {
                VIEW.SetController(this);
                LoadData2();
            }

            _cursoMateriaDomain = RepositoryFactory.GetCursoMateriaRepository();
            _storageDomain = RepositoryFactory.GetStorageRepository();
            _cursoRepository = RepositoryFactory.GetCursoRepository();
        }

        /// <summary>
        /// Forwards to the view, which decides the enabled state of its own buttons from its edit
        /// history.
        /// </summary>
        public void UpdateButtons()
        {
            VIEW.UpdateButtons();
        }

        /// <summary>
        /// The undo and redo history lives in the view. SaveData clears it through VIEW.Action once
        /// edits are written to the table.
        /// </summary>
        public void Undo()
        {
            VIEW.Undo();
        }

        public void Redo()
        {
            VIEW.Redo();
        }
        /// <summary>
        /// Reapplies column settings to a grid that already has its columns. It does nothing once a
        /// group header exists, and CreateColumns always adds one, so after LoadData2 this is a
        /// no-op. Unlike CreateColumns, it sets no date editor on "F. Nacimiento".
        /// </summary>
        public void DataComplete()
        {
            if (VIEW.GroupHeaders.Count == 0)
            {
                // Column Headers
                foreach (DataColumn column in _table.Columns)
                {
                    // The grid column is looked up by the DataColumn name, so the grid must hold a
                    // column with each table column's name.
                    var gridColumn = VIEW.Columns[column.ColumnName];
                    // Extended properties hold text that bool.Parse and int.Parse read, so any
                    // value other than "true"/"false" or a number throws. When a property is
                    // missing, vertical and read-only default to false, visible defaults to true,
                    // and width defaults to 30.
                    gridColumn.DirectionVertical = column.ExtendedProperties[CONST.VERTICAL] != null && bool.Parse(column.ExtendedProperties[CONST.VERTICAL].ToString());
                    gridColumn.Visible = column.ExtendedProperties[CONST.VISIBLE] == null || bool.Parse(column.ExtendedProperties[CONST.VISIBLE].ToString());
                    gridColumn.HeaderText = column.Caption;
                    gridColumn.Width = column.ExtendedProperties[CONST.ANCHO] == null ? 30 : int.Parse(column.ExtendedProperties[CONST.ANCHO].ToString());
                    gridColumn.DataType = column.DataType;
                    gridColumn.Tag = column.Caption;
                    gridColumn.ReadOnly = column.ExtendedProperties[CONST.READONLY] != null && bool.Parse(column.ExtendedProperties[CONST.READONLY].ToString());

                    // "Gen." and "Estado" are edited through a combo box editor with cell
                    // selection.
                    if (gridColumn.Name.Equals("Gen.") || gridColumn.Name.Equals("Estado"))
                    {
                        var sle = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
                        sle.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
                        gridColumn.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl);
                        gridColumn.SelectedCells = sle;
                    }
                    // ALIGNMENT is read with no null check, so every column needs that property.
                    // RIGHT maps to MiddleCenter, while LEFT and any other value map to
                    // MiddleLeft.
                    switch (column.ExtendedProperties[CONST.ALIGNMENT].ToString())
                    {
                        case CONST.LEFT:
                            gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                            break;
                        case CONST.RIGHT:
                            gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                            break;
                        default:
                            gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                            break;
                    }
                    // Columns that do not auto-scan filter values get neither sorting nor
                    // filtering.
                    if (!gridColumn.FilterAutoScan)
                    {
                        gridColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
                        gridColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
                    }

                }
                // The indexes are display positions, so adding, removing or reordering columns
                // changes which columns fall under this header.
                var groupHeader = new DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader
                {
                    HeaderText = "DATOS DEL ESTUDIANTE",
                    Name = "group_header_0",
                    StartDisplayIndex = 11,
                    EndDisplayIndex = 20,
                    RowHeight = 26,
                    ToolTip = "DATOS DEL ESTUDIANTE",
                };
                groupHeader.HeaderStyles.Default.Font = _headerFontGroup;
                groupHeader.HeaderStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.NotSet;
                VIEW.GroupHeaders.Add(groupHeader);
            }
        }

        /// <summary>
        /// Creates one grid column per DataColumn, in table order, and adds them to the view.
        /// LoadData2 calls it before setting VIEW.Data so the columns exist when rows bind. Each
        /// call adds the columns and the group header again.
        /// </summary>
        public void CreateColumns()
        {
            foreach (DataColumn column in _table.Columns)
            {
                var gridColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn(column.ColumnName);
                // Uses the same property defaults as DataComplete: vertical false, visible true,
                // width 30, read-only false. Any non-boolean or non-numeric text makes the parse
                // throw.
                gridColumn.DirectionVertical = column.ExtendedProperties[CONST.VERTICAL] != null && bool.Parse(column.ExtendedProperties[CONST.VERTICAL].ToString());
                gridColumn.Visible = column.ExtendedProperties[CONST.VISIBLE] == null || bool.Parse(column.ExtendedProperties[CONST.VISIBLE].ToString());
                gridColumn.HeaderText = column.Caption;
                gridColumn.Width = column.ExtendedProperties[CONST.ANCHO] == null ? 30 : int.Parse(column.ExtendedProperties[CONST.ANCHO].ToString());
                gridColumn.DataType = column.DataType;
                gridColumn.Tag = column.Caption;
                gridColumn.ReadOnly = column.ExtendedProperties[CONST.READONLY] != null && bool.Parse(column.ExtendedProperties[CONST.READONLY].ToString());
                if (gridColumn.Name.Equals("Gen.") || gridColumn.Name.Equals("Estado"))
                {
                    var sle = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
                    sle.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
                    gridColumn.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl);
                    gridColumn.SelectedCells = sle;
                }

                // Only the birth-date column gets a date-time editor. That gives typed DateTime
                // values, which the PDF export formats as dd/MM/yyyy.
                if (gridColumn.Name.Equals("F. Nacimiento"))
                {
                    var sle = new DevComponents.DotNetBar.SuperGrid.SelectedElements();
                    sle.ElementType = DevComponents.DotNetBar.SuperGrid.SelectedElementType.SelectedCells;
                    gridColumn.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl);
                    gridColumn.SelectedCells = sle;
                }

                // As in DataComplete, a missing ALIGNMENT property throws, and RIGHT is drawn
                // centered.
                switch (column.ExtendedProperties[CONST.ALIGNMENT].ToString())
                {
                    case CONST.LEFT:
                        gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                        break;
                    case CONST.RIGHT:
                        gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                        break;
                    default:
                        gridColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                        break;
                }
                if (!gridColumn.FilterAutoScan)
                {
                    gridColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
                    gridColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
                }
                VIEW.Columns.Add(gridColumn);
            }
            // Covers display positions 11 through 20 with a 26-pixel header row.
            var groupHeader = new DevComponents.DotNetBar.SuperGrid.ColumnGroupHeader
            {
                HeaderText = "DATOS DEL ESTUDIANTE",
                Name = "group_header_0",
                StartDisplayIndex = 11,
                EndDisplayIndex = 20,
                RowHeight = 26,
                ToolTip = "DATOS DEL ESTUDIANTE",
            };
            groupHeader.HeaderStyles.Default.Font = _headerFontGroup;
            groupHeader.HeaderStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.NotSet;
            VIEW.GroupHeaders.Add(groupHeader);
        }

        /// <summary>
        /// Builds the AppBook table name from the view's course. If no table has that name, nothing
        /// is bound and _table stays null, so the other methods would then fail on it.
        /// </summary>
        public void LoadData2()
        {
            var nameTable = AppBook.GetNameTableEstudiante(VIEW.Curso);
            if (AppBook.Contains(nameTable))
            {
                _table = AppBook.Get(nameTable);
                // "Desarrollo" is the marker for removing five columns.
                // DataColumnCollection.Remove throws ArgumentException if any of the other four is
                // missing. The removal changes the shared table itself, and a second load does
                // nothing because the marker is gone.
                if (_table.Columns.Contains("Desarrollo"))
                {
                    _table.Columns.Remove("Desarrollo");
                    _table.Columns.Remove("Auxiliar 1");
                    _table.Columns.Remove("Hermanos");
                    _table.Columns.Remove("Nro. Hermanos");
                    _table.Columns.Remove("Madre");
                }
                // Columns are created before the data is bound, so the grid binds rows to the
                // columns configured here.
                CreateColumns();
                VIEW.Data = _table;
            }
        }

        /// <summary>
        /// Writes grid edits back to _table, in three cases. Deleted rows that carry a Tag are
        /// removed. Dirty rows that carry a Tag are updated. Untagged rows with any name part are
        /// added. Row.Tag holds the primary key value used by Rows.Find, so untagged rows are the
        /// ones never saved before. Any exception is shown to the user, and then the undo stack,
        /// buttons and rebinding below are all skipped.
        /// </summary>
        public void SaveData()
        {
            try
            {
                // Commits any cell still in its editor, so the last typed value is in the row
                // cells before they are read.
                VIEW.EndEdit();
                foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in VIEW.Rows)
                {
                    // Rows.Find searches by the table's primary key. Remove detaches the row
                    // entirely instead of marking it Deleted.
                    if (row.IsDeleted && row.Tag != null)
                    {
                        var rowDelete = _table.Rows.Find(row.Tag);
                        _table.Rows.Remove(rowDelete);
                    }
                    else if (row.RowDirty && row.Tag != null)
                    {
                        // Copies a fixed set of fifteen columns. Any table column not listed here,
                        // "Nro" among them, keeps its stored value.
                        var rowAux = _table.Rows.Find(row.Tag);
                        rowAux["RUDE"] = row.Cells["RUDE"].Value;
                        rowAux["C.I."] = row.Cells["C.I."].Value;
                        rowAux["Paterno"] = row.Cells["Paterno"].Value;
                        rowAux["Materno"] = row.Cells["Materno"].Value;
                        rowAux["Nombres"] = row.Cells["Nombres"].Value;
                        rowAux["Gen."] = row.Cells["Gen."].Value;
                        rowAux["Nacimiento"] = row.Cells["Nacimiento"].Value;
                        rowAux["F. Nacimiento"] = row.Cells["F. Nacimiento"].Value;
                        rowAux["Edad"] = row.Cells["Edad"].Value;
                        rowAux["Estado"] = row.Cells["Estado"].Value;
                        rowAux["Auxiliar 2"] = row.Cells["Auxiliar 2"].Value;
                        rowAux["Suplente"] = row.Cells["Suplente"].Value;
                        rowAux["Celular"] = row.Cells["Celular"].Value;
                        rowAux["Contacto"] = row.Cells["Contacto"].Value;
                        rowAux["Referencia"] = row.Cells["Referencia"].Value;

                        // Example: Paterno "Rojas", Materno empty and Nombres "Ana" gives "Rojas "
                        // and then "Rojas, Ana". With both surnames empty the text is one space,
                        // which counts as whitespace, so only "Ana" is stored.
                        string names = row["Paterno"].Value + CONST.SPACE + row["Materno"].Value;
                        if (string.IsNullOrWhiteSpace(names))
                        {
                            rowAux["Apellidos y Nombres"] = row["Nombres"].Value;
                        }
                        else
                        {
                            rowAux["Apellidos y Nombres"] = names.Trim() + ", " + row["Nombres"].Value;
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(row.Cells["Paterno"].FormattedValue) ||
                             !string.IsNullOrWhiteSpace(row.Cells["Materno"].FormattedValue) ||
                             !string.IsNullOrWhiteSpace(row.Cells["Nombres"].FormattedValue))
                    {
                        if (row.Tag == null && !row.IsDeleted)
                        {
                            // "Nro" is not assigned here, so the value read after Rows.Add comes
                            // from the table's own column setup. That value becomes the key of the
                            // child rows.
                            var rowAux = _table.NewRow();
                            rowAux["RUDE"] = row.Cells["RUDE"].Value;
                            rowAux["C.I."] = row.Cells["C.I."].Value;
                            rowAux["Paterno"] = row.Cells["Paterno"].Value;
                            rowAux["Materno"] = row.Cells["Materno"].Value;
                            rowAux["Nombres"] = row.Cells["Nombres"].Value;
                            rowAux["Gen."] = row.Cells["Gen."].Value;
                            rowAux["Nacimiento"] = row.Cells["Nacimiento"].Value;
                            rowAux["F. Nacimiento"] = row.Cells["F. Nacimiento"].Value;
                            rowAux["Edad"] = row.Cells["Edad"].Value;
                            rowAux["Estado"] = row.Cells["Estado"].Value;
                            rowAux["Auxiliar 2"] = row.Cells["Auxiliar 2"].Value;
                            rowAux["Suplente"] = row.Cells["Suplente"].Value;
                            rowAux["Celular"] = row.Cells["Celular"].Value;
                            rowAux["Contacto"] = row.Cells["Contacto"].Value;
                            rowAux["Referencia"] = row.Cells["Referencia"].Value;
                            string names = row["Paterno"].Value + CONST.SPACE + row["Materno"].Value;
                            if (string.IsNullOrWhiteSpace(names))
                            {
                                rowAux["Apellidos y Nombres"] = row["Nombres"].Value;
                            }
                            else
                            {
                                rowAux["Apellidos y Nombres"] = names.Trim() + ", " + row["Nombres"].Value;
                            }

                            _table.Rows.Add(rowAux);
                            // Runs after the row is added so the student's Nro is already in the
                            // table when the child rows are keyed by it.
                            AddTableEstudiante(rowAux["Nro"]);
                        }
                    }
                }
                // Clearing the view's action list means undo can no longer replay edits that are
                // already written. Rebinding then shows the table's current rows.
                VIEW.Action.Clear();
                VIEW.UpdateButtons();
                VIEW.Data = _table;
            }
            catch (Exception ex)
            {
                VIEW.MessageError(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Gathers the names of _table's child tables whose names contain one of the listed
        /// fragments. Two fragments apply only to primary-level or initial-level courses. For each
        /// table, it adds a row whose first column is the student id, unless Rows.Find already
        /// finds that key. A table that matches two fragments is listed twice, but the second pass
        /// finds the row and adds nothing. Rows.Find throws MissingPrimaryKeyException on a table
        /// without a primary key.
        /// </summary>
        private void AddTableEstudiante(object aIdEstudiante)
        {
            var listTablesChildRelations = _table.ChildRelations.Cast<DataRelation>().Select(item => item.ChildTable.TableName).ToList();

            //Add tables to centralizador
            List<string> listTableNamesCentralizador = new List<string>();
            listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains(AppNames.Centralizador)));
            listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains(CONST.CENCALIFICACIONINICIAL)));
            if (VIEW.Curso.nivel.abreviatura.Equals(AppNames.ParaleloPrimaria))
            {
                listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains(AppNames.BocadilloCentralizadoApreciaciones)));
            }
            listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains("DETALLEAVA")));
            listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains("ACTIVIDAD")));
            listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains("OBSERVACION")));
            if (VIEW.Curso.nivel.abreviatura.Equals(AppNames.ParaleloInicial))
            {
                listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains("TIPOATIN")));
                listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains("AREARETRASO")));
            }
            foreach (var table in listTableNamesCentralizador)
            {
                // Rows.Add with a one-element array fills only the first column, so each child
                // table's first column is expected to be the key that Find searches.
                if (AppBook.DbBook.Tables[table].Rows.Find(aIdEstudiante) == null)
                {
                    AppBook.DbBook.Tables[table].Rows.Add(new object[] { aIdEstudiante });
                }
            }
        }
        /// <summary>
        /// Same gathering as the other overload, but it acts only on row-add events and takes the
        /// key from the event row's "Nro" as an int. The aIdEstudiante argument is not read.
        /// Field&lt;int&gt; throws if "Nro" is null.
        /// </summary>
        private void AddTableEstudiante(object aIdEstudiante, System.Data.DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                var listTablesChildRelations = _table.ChildRelations.Cast<DataRelation>().Select(item => item.ChildTable.TableName).ToList();

                //Add tables to centralizador
                List<string> listTableNamesCentralizador = new List<string>();
                listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains(AppNames.Centralizador)));
                listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains(CONST.CENCALIFICACIONINICIAL)));

                if (VIEW.Curso.nivel.abreviatura.Equals(AppNames.ParaleloPrimaria))
                {
                    listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains(AppNames.BocadilloCentralizadoApreciaciones)));
                }
                listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains("DETALLEAVA")));
                listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains("ACTIVIDAD")));
                listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains("OBSERVACION")));

                if (VIEW.Curso.nivel.abreviatura.Equals(AppNames.ParaleloInicial))
                {
                    listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains("TIPOATIN")));
                    listTableNamesCentralizador.AddRange(listTablesChildRelations.Where(item => item.Contains("AREARETRASO")));
                }
                foreach (var table in listTableNamesCentralizador)
                {
                    if (AppBook.DbBook.Tables[table].Rows.Find(e.Row.Field<int>("Nro")) == null)
                    {
                        AppBook.DbBook.Tables[table].Rows.Add(new object[] { e.Row.Field<int>("Nro") });
                    }
                }
            }
        }

        /// <summary>
        /// Removes the course's tables in a level-specific order, then its subject links, then the
        /// course record. In every branch the student table is removed last. Any exception shows a
        /// message and returns false, and tables already removed by that point are not put back
        /// here.
        /// </summary>
        public bool DeleteCurso(Curso aCurso)
        {
            try
            {
                // The helpers that walk the course's subjects look them up by course id, so they
                // run before DeleteByCurso removes those subject records.
                if (aCurso.nivel.abreviatura.Equals(AppNames.ParaleloInicial))
                {
                    RemoveTablesForInicial(aCurso);
                }
                else if (aCurso.nivel.abreviatura.Equals(AppNames.ParaleloPrimaria))
                {
                    // Primary courses drop eleven course-wide assistance tables first. Next come
                    // the per-subject grade links, then three auxiliary assistance tables, the
                    // annual table, three bimester centralizers and finally the student table.
                    AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.TAREACASA);
                    AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.ASISTENCIA);
                    AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.PREPARACION);
                    AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.PARTICIPACIONCLASE);
                    AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.MOTIVACIONLECTURA);
                    AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.LIMPIEZA);
                    AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.MOTIVACIONMATEMATICA);
                    AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.RENDIMIENTOPAP);
                    AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.DISPLINA);
                    AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.TRABAJOGRUPO);
                    AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.TRABAJOINDIVIDUAL);
                    RemoveRelationCalificacionBoletin(aCurso);
                    AppDelete.RemoveTableAssistanceAuxiliar(aCurso, ConstAsistencia.AREAEMOSOCIAL);
                    AppDelete.RemoveTableAssistanceAuxiliar(aCurso, ConstAsistencia.AREAPSICOMOT);
                    AppDelete.RemoveTableAssistanceAuxiliar(aCurso, ConstAsistencia.AREALENGUAJE);
                    AppDelete.RemoveTableAnual(aCurso);
                    AppDelete.RemoveTableCentralizador(aCurso, ConstOption.BIMESTRE_I);
                    AppDelete.RemoveTableCentralizador(aCurso, ConstOption.BIMESTRE_II);
                    AppDelete.RemoveTableCentralizador(aCurso, ConstOption.BIMESTRE_III);
                    AppDelete.RemoveTableEstudiante(aCurso);
                }
                else
                {
                    // Courses of any other level have no course-wide assistance tables here. Their
                    // subject data goes through RemoveData, which treats every subject the same
                    // way.
                    RemoveData(aCurso);
                    AppDelete.RemoveTableAnual(aCurso);
                    AppDelete.RemoveTableCentralizador(aCurso, ConstOption.BIMESTRE_I);
                    AppDelete.RemoveTableCentralizador(aCurso, ConstOption.BIMESTRE_II);
                    AppDelete.RemoveTableCentralizador(aCurso, ConstOption.BIMESTRE_III);
                    AppDelete.RemoveTableEstudiante(aCurso);
                }
                _cursoMateriaDomain.DeleteByCurso(aCurso.id);
                _cursoRepository.Delete(aCurso);
                return true;
            }
            catch (Exception ex)
            {
                VIEW.MessageError(ex.Message, "Error");
                return false;
            }
        }

        /// <summary>
        /// Initial-level sequence. For each of three bimesters it removes the centralizer-annual
        /// links, then the annual table. Next come the grade-centralizer links and the centralizers
        /// themselves. Then it removes eleven assistance tables, three note tables, the
        /// supplies-list and anthropometric tables, and finally the student table.
        /// </summary>
        private void RemoveTablesForInicial(Curso aCurso)
        {
            AppDelete.RemoveRelationCentralizadorAnualInicial(aCurso, ConstOption.BIMESTRE_I);
            AppDelete.RemoveRelationCentralizadorAnualInicial(aCurso, ConstOption.BIMESTRE_II);
            AppDelete.RemoveRelationCentralizadorAnualInicial(aCurso, ConstOption.BIMESTRE_III);
            AppDelete.RemoveTableAnual(aCurso);
            AppDelete.RemoveRelationCalificacionCentralizadorInicial(aCurso, ConstOption.BIMESTRE_I);
            AppDelete.RemoveRelationCalificacionCentralizadorInicial(aCurso, ConstOption.BIMESTRE_II);
            AppDelete.RemoveRelationCalificacionCentralizadorInicial(aCurso, ConstOption.BIMESTRE_III);
            AppDelete.RemoveTableCentralizador(aCurso, ConstOption.BIMESTRE_I);
            AppDelete.RemoveTableCentralizador(aCurso, ConstOption.BIMESTRE_II);
            AppDelete.RemoveTableCentralizador(aCurso, ConstOption.BIMESTRE_III);
            AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.TAREACASA);
            AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.ASISTENCIA);
            AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.PREPARACION);
            AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.PARTICIPACIONCLASE);
            AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.MOTIVACIONLECTURA);
            AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.LIMPIEZA);
            AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.MOTIVACIONMATEMATICA);
            AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.RENDIMIENTOPAP);
            AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.DISPLINA);
            AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.TRABAJOGRUPO);
            AppDelete.RemoveTableAssistance(aCurso, ConstAsistencia.TRABAJOINDIVIDUAL);
            AppDelete.RemoveTableNote(aCurso, ConstOption.BIMESTRE_I);
            AppDelete.RemoveTableNote(aCurso, ConstOption.BIMESTRE_II);
            AppDelete.RemoveTableNote(aCurso, ConstOption.BIMESTRE_III);
            AppDelete.RemoveTableListaUtiles(aCurso);
            AppDelete.RemoveTableAntropometrica(aCurso);
            AppDelete.RemoveTableEstudiante(aCurso);
        }

        /// <summary>
        /// For each subject of the course, removes its three bimester report-card links and its
        /// report-card table. A technical-area subject then loses its three assistance links and
        /// three assistance tables. Any other subject loses only its three auxiliary assistance
        /// links. Every subject ends with its centralizer links and three note tables removed.
        /// </summary>
        private void RemoveRelationCalificacionBoletin(Curso aCurso)
        {
            var cursoMateriaList = _cursoMateriaDomain.GetAll(aCurso.id);
            foreach (var cursoMateria in cursoMateriaList)
            {
                AppDelete.RemoveRelationCalificacionBoletin(cursoMateria, ConstOption.BIMESTRE_I);
                AppDelete.RemoveRelationCalificacionBoletin(cursoMateria, ConstOption.BIMESTRE_II);
                AppDelete.RemoveRelationCalificacionBoletin(cursoMateria, ConstOption.BIMESTRE_III);
                AppDelete.RemoveTableBoletin(cursoMateria);
                if (cursoMateria.AreaTecnica)
                {
                    AppDelete.RemoveRelationAsistenciaCalificacion(cursoMateria, ConstOption.BIMESTRE_I);
                    AppDelete.RemoveRelationAsistenciaCalificacion(cursoMateria, ConstOption.BIMESTRE_II);
                    AppDelete.RemoveRelationAsistenciaCalificacion(cursoMateria, ConstOption.BIMESTRE_III);
                    AppDelete.RemoveTableAssistance(cursoMateria, ConstAsistencia.PREPARACION);
                    AppDelete.RemoveTableAssistance(cursoMateria, ConstAsistencia.RENDIMIENTOCASA);
                    AppDelete.RemoveTableAssistance(cursoMateria, ConstAsistencia.LIMPIEZA);
                }
                else
                {
                    AppDelete.RemoveRelationAsistenciaAuxiliarCalificacion(cursoMateria, ConstOption.BIMESTRE_I);
                    AppDelete.RemoveRelationAsistenciaAuxiliarCalificacion(cursoMateria, ConstOption.BIMESTRE_II);
                    AppDelete.RemoveRelationAsistenciaAuxiliarCalificacion(cursoMateria, ConstOption.BIMESTRE_III);
                }
                AppDelete.RemoveRelationCalificacionCentralizador(cursoMateria, ConstOption.BIMESTRE_I);
                AppDelete.RemoveRelationCalificacionCentralizador(cursoMateria, ConstOption.BIMESTRE_II);
                AppDelete.RemoveRelationCalificacionCentralizador(cursoMateria, ConstOption.BIMESTRE_III);
                AppDelete.RemoveTableNote(cursoMateria, ConstOption.BIMESTRE_I);
                AppDelete.RemoveTableNote(cursoMateria, ConstOption.BIMESTRE_II);
                AppDelete.RemoveTableNote(cursoMateria, ConstOption.BIMESTRE_III);
            }
        }

        /// <summary>
        /// Same per-subject sequence as the technical-area branch of
        /// RemoveRelationCalificacionBoletin, applied to every subject without checking
        /// AreaTecnica.
        /// </summary>
        private void RemoveData(Curso aCurso)
        {
            List<CursoMateria> cursoMateriaList = _cursoMateriaDomain.GetAll(aCurso.id);
            foreach (CursoMateria cursoMateria in cursoMateriaList)
            {
                AppDelete.RemoveRelationCalificacionBoletin(cursoMateria, ConstOption.BIMESTRE_I);
                AppDelete.RemoveRelationCalificacionBoletin(cursoMateria, ConstOption.BIMESTRE_II);
                AppDelete.RemoveRelationCalificacionBoletin(cursoMateria, ConstOption.BIMESTRE_III);
                AppDelete.RemoveTableBoletin(cursoMateria);
                AppDelete.RemoveRelationAsistenciaCalificacion(cursoMateria, ConstOption.BIMESTRE_I);
                AppDelete.RemoveRelationAsistenciaCalificacion(cursoMateria, ConstOption.BIMESTRE_II);
                AppDelete.RemoveRelationAsistenciaCalificacion(cursoMateria, ConstOption.BIMESTRE_III);
                AppDelete.RemoveTableAssistance(cursoMateria, ConstAsistencia.PREPARACION);
                AppDelete.RemoveTableAssistance(cursoMateria, ConstAsistencia.RENDIMIENTOCASA);
                AppDelete.RemoveTableAssistance(cursoMateria, ConstAsistencia.LIMPIEZA);
                AppDelete.RemoveRelationCalificacionCentralizador(cursoMateria, ConstOption.BIMESTRE_I);
                AppDelete.RemoveRelationCalificacionCentralizador(cursoMateria, ConstOption.BIMESTRE_II);
                AppDelete.RemoveRelationCalificacionCentralizador(cursoMateria, ConstOption.BIMESTRE_III);
                AppDelete.RemoveTableNote(cursoMateria, ConstOption.BIMESTRE_I);
                AppDelete.RemoveTableNote(cursoMateria, ConstOption.BIMESTRE_II);
                AppDelete.RemoveTableNote(cursoMateria, ConstOption.BIMESTRE_III);
            }
        }

        /// <summary>
        /// Writes a landscape PDF list of the students to the temp folder and returns its path, or
        /// an empty string if iText raises PdfException. Any other exception reaches the caller.
        /// The file name carries the current time down to the second, in
        /// day_month_year_hour_minute_second order, so two exports in the same second would share a
        /// name.
        /// </summary>
        public string PreviewPdf2()
        {
            // Sorting the shared table's DefaultView also leaves that sort in place for every
            // other user of the view. ToTable copies the rows in "Nro" order.
            _table.DefaultView.Sort = "Nro ASC";
            DataTable dataTable = _table.DefaultView.ToTable("Table");

            // The top margin is larger than the others to leave room for the page header that the
            // START_PAGE handler draws.
            float anchoEnPuntos = Util.MillimetersToPoints(43F);
            float border = Util.MillimetersToPoints(10);

            PdfFont font = PdfFontFactory.CreateFont("Helvetica-Bold");
            PdfFont fontData = PdfFontFactory.CreateFont("Helvetica");
            String fileName = string.Format("estudiantes_inicial2_{0}.pdf", DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss"));
            String fileString = Path.Combine(Path.GetTempPath(), fileName);
            // Both images are read fully with ToArray and passed as bytes to the header handler.
            MemoryStream ms = _storageDomain.DownloadImage("Logo-Bolivia");
            MemoryStream ms2 = _storageDomain.DownloadImage("Logo-CBBA");

            // Fixed period text that the page header prints.
            string periodo = "Periodo (GT)";
            try
            {
                using (PdfWriter writer = new PdfWriter(fileString))
                using (PdfDocument pdf = new PdfDocument(writer))
                {
                    pdf.GetDocumentInfo().SetTitle("FICHA DE INSCRIPCIÓN DE ESTUDIANTES");
                    pdf.GetDocumentInfo().SetAuthor("CobolPMAC © " + DateTime.Now.Year);
                    pdf.GetDocumentInfo().SetSubject("FICHA DE INSCRIPCIÓN DE ESTUDIANTES");
                    pdf.GetDocumentInfo().SetKeywords("CobolPMAC - Reportes");
                    pdf.GetDocumentInfo().SetCreator("CobolPMAC");

                    HeaderEstudiantePdf eventHeader = new HeaderEstudiantePdf(ms.ToArray(), ms2.ToArray(), AppData.Parametros.profesor, AppData.Parametros.unidad, VIEW.Curso, periodo);
                    // The handler runs at the start of each page, so every page gets the logos,
                    // teacher, school and course.
                    pdf.AddEventHandler(PdfDocumentEvent.START_PAGE, eventHeader);

                    // Rotated letter is 792 points wide. The 735-point table has to fit inside
                    // that width minus the left and right margins.
                    Document document = new Document(pdf, PageSize.LETTER.Rotate());
                    document.SetMargins(anchoEnPuntos, border, border, border);

                    // One width per "Nro" column or visible column of _table, in table order.
                    List<float> widthsTmp = new List<float>();
                    foreach (DataColumn column in _table.Columns)
                    {
                        if (column.ColumnName.Equals("Nro") || column.GetVisible())
                        {
                            widthsTmp.Add(WIDTH_COLUMNS[column.ColumnName]);
                        }
                    }
                    // iText places cells left to right and starts a new row after as many cells as
                    // there are widths. Each body row must therefore yield exactly that many
                    // cells, or later rows shift.
                    Table table = new Table(widthsTmp.ToArray());
                    table.SetWidth(UnitValue.CreatePointValue(735));
                    table.SetFixedLayout();
                    // Header cells repeat on each page, and false keeps them on the first page as
                    // well.
                    table.SetSkipFirstHeader(false);

                    // Entries keyed by a column name print that column's caption in upper case at
                    // 7 pt, with the column's rotation and right border. Any other key is printed
                    // as-is at 8 pt with the entry's spans and border. This lets a header row hold
                    // group labels over several columns.
                    var arrayHeader = dataTable.GetHeaderTableEstudiante();
                    foreach (var item in arrayHeader)
                    {
                        if (dataTable.Columns.Contains(item.Key))
                        {
                            var columnTheader = dataTable.Columns[item.Key];
                            table.AddHeaderCell(AddCell(columnTheader.Caption.ToUpper(), font, 7, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, columnTheader.GetDataRotate2(), item.Value.RowSpan, item.Value.ColSpan, item.Value.Width, null, columnTheader.GetDataBorderRight()));
                        }
                        else
                        {
                            table.AddHeaderCell(AddCell(item.Key, font, 8, TextAlignment.CENTER, VerticalAlignment.MIDDLE, HorizontalAlignment.CENTER, false, item.Value.RowSpan, item.Value.ColSpan, 0, null, item.Value.BorderRight));
                        }
                    }
                    // Counts printed rows so that "Nro" shows the position after sorting, not the
                    // stored value. Example: stored numbers 4, 7 and 9 print as 1, 2 and 3.
                    int cont = 0;
                    // Flipped after each row, so rows alternate white, light gray, white, and so
                    // on.
                    bool color = false;
                    string value = string.Empty;
                    Color back = ColorConstants.WHITE;
                    foreach (DataRow row in dataTable.Rows)
                    {
                        cont++;
                        if (color)
                        {
                            back = ColorConstants.LIGHT_GRAY;
                        }
                        else
                        {
                            back = ColorConstants.WHITE;
                        }
                        foreach (DataColumn item in dataTable.Columns)
                        {
                            var visible = item.GetVisible();
                            // "Nro" is always printed. Other columns print only when visible, and
                            // "Apellidos y Nombres" never prints.
                            if ((!item.ColumnName.Equals("Apellidos y Nombres") && visible) || item.ColumnName.Equals("Nro"))
                            {
                                if (item.DataType.Equals(typeof(string)))
                                {
                                    value = row.Field<string>(item);
                                }
                                else if (item.DataType.Equals(typeof(int)))
                                {
                                    if (item.ColumnName.Equals("Nro"))
                                    {
                                        value = cont.ToString();
                                    }
                                    else
                                    {
                                        // A null integer prints as an empty cell. Field<int> is
                                        // read only after the nullable check succeeds.
                                        value = !row.Field<int?>(item).Equals(null) ? row.Field<int>(item).ToString() : string.Empty;
                                    }
                                }
                                else if (item.DataType.Equals(typeof(DateTime)))
                                {
                                    // Dates print as dd/MM/yyyy, and a null date prints as an
                                    // empty cell.
                                    value = !row.Field<DateTime?>(item).Equals(null) ? row.Field<DateTime>(item).ToString("dd/MM/yyyy") : string.Empty;
                                }
                                table.AddCell(AddCell(value, fontData, 7, item.GetDataTextAlignment(), back, item.GetDataBorderRight()));
                            }
                        }
                        color = !color;
                    }

                    document.Add(table);

                    Paragraph footer = new Paragraph("Fecha:").SetTextAlignment(TextAlignment.CENTER).SetFontSize(9).SetFont(font);
                    document.Add(footer);

                    // Closing the Document also closes the PdfDocument and flushes the file. The
                    // using blocks then dispose the writer.
                    document.Close();
                }
                return fileString;
            }
            catch (iText.Kernel.PdfException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Body cell: null or empty text becomes an empty paragraph, and the fixed 7-point leading
        /// keeps rows compact. A thick right border marks the column where a group of columns ends.
        /// </summary>
        private Cell AddCell(string aText, PdfFont aFont, int aFontSize, TextAlignment aAlignment, Color aColor, bool aBorderRight)
        {
            if (string.IsNullOrEmpty(aText))
            {
                aText = string.Empty;
            }

            Cell auxCell = new Cell();
            Paragraph auxParagraph = new Paragraph(aText).SetTextAlignment(aAlignment).SetFixedLeading(7);
            auxCell.SetBackgroundColor(aColor);
            auxCell.Add(auxParagraph);
            auxCell.SetFont(aFont).SetFontSize(aFontSize);
            if (aBorderRight)
            {
                auxCell.SetBorderRight(new iText.Layout.Borders.SolidBorder(1.5F));
            }
            return auxCell;
        }

        /// <summary>
        /// Header cell. A span of 0 and 0 gives a plain one-by-one cell, and any other pair is
        /// passed straight to Cell(rowSpan, colSpan). When rotated, the text turns a quarter turn
        /// and is left-aligned inside a bottom-aligned cell, so it starts at the cell's bottom
        /// edge. A width of 0 leaves the paragraph at its natural width, and a null color leaves no
        /// background.
        /// </summary>
        private Cell AddCell(string aText, PdfFont aFont, int aFontSize, TextAlignment aAlignment, VerticalAlignment aVerticalAlignment, HorizontalAlignment aHorizontalAlignment, bool aRotate, int aRowSpan, int aColSpan, int aCellWidth, Color aColor, bool aBorderRight)
        {
            Cell auxCell;
            if (aRowSpan.Equals(0) && aColSpan.Equals(0))
            {
                auxCell = new Cell();
            }
            else
            {
                auxCell = new Cell(aRowSpan, aColSpan);
            }
            Paragraph auxParagraph = new Paragraph(aText).SetTextAlignment(aAlignment).SetHorizontalAlignment(aHorizontalAlignment).SetFixedLeading(7);
            if (aRotate)
            {
                // Math.PI / 2 radians is 90 degrees.
                auxParagraph.SetRotationAngle(Math.PI / 2);
                auxParagraph.SetTextAlignment(TextAlignment.LEFT);
                auxCell.SetVerticalAlignment(VerticalAlignment.BOTTOM);
            }
            else
            {
                auxCell.SetVerticalAlignment(aVerticalAlignment);
            }
            if (aCellWidth != 0)
            {
                auxParagraph.SetWidth(Convert.ToSingle(aCellWidth));
            }

            auxCell.Add(auxParagraph);

            auxCell.SetFont(aFont).SetFontSize(aFontSize);
            if (aBorderRight)
            {
                auxCell.SetBorderRight(new iText.Layout.Borders.SolidBorder(1.5F));
            }
            if (aColor != null)
            {
                auxCell.SetBackgroundColor(aColor);
            }
            return auxCell;
        }

        /// <summary>
        /// Opens the download dialog with fixed login data and fixed course values. It then writes
        /// the returned students into the grid from the first empty row onward, in list order. Any
        /// exception is shown to the user.
        /// </summary>
        public void DownloadStudents(string aUsername, string aPassword, Browser aBrowser)
        {
            try
            {
                LoginCredentials login = new LoginCredentials();
                login.Username = aUsername;
                login.Password = aPassword;
                login.ValidateData = true;
                RolSession rolSession = new RolSession() { Sie = AppData.Parametros.unidad.sie };
                CourseStudent courseStudent = new CourseStudent() { Turno = AppData.Parametros.unidad.turno, Nivel = VIEW.Curso.nivel.descripcion, Grado = VIEW.Curso.grado, Paralelo = VIEW.Curso.paralelo };
                Automation.DownloadStudent downloadStudent = new Automation.DownloadStudent(login, rolSession, courseStudent);
                downloadStudent.ShowDialog();
                List<Inscrito> list = downloadStudent.GetInscritos();
                if (list != null)
                {
                    // Counts leading rows until it finds the first with all three name cells
                    // blank. Later rows with data are not considered, so filling starts right
                    // after the first gap.
                    int Cont = 0;
                    foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in VIEW.Rows)
                    {
                        if (string.IsNullOrWhiteSpace(row.Cells["Paterno"].FormattedValue) &&
                                string.IsNullOrWhiteSpace(row.Cells["Materno"].FormattedValue) &&
                                string.IsNullOrWhiteSpace(row.Cells["Nombres"].FormattedValue))
                        {
                            break;
                        }
                        Cont++;
                    }
                    foreach (Inscrito inscrito in list)
                    {
                        // Rows are filled one after another from the first blank row. The grid
                        // needs at least as many rows from there as the list has students. Unlike
                        // the progress-dialog path, no RUDE is checked against the table, so a
                        // student already saved can be entered twice.
                        var modificiado = VIEW.Rows[Cont] as DevComponents.DotNetBar.SuperGrid.GridRow;
                        // With RowDirty set, SaveData updates the row if it already has a Tag. An
                        // untagged row is added as new because its name cells are now filled.
                        modificiado.RowDirty = true;
                        modificiado.Cells["RUDE"].Value = inscrito.Rude;
                        modificiado.Cells["C.I."].Value = inscrito.Ci;
                        modificiado.Cells["Paterno"].Value = inscrito.Paterno;
                        modificiado.Cells["Materno"].Value = inscrito.Materno;
                        modificiado.Cells["Nombres"].Value = inscrito.Nombres;
                        modificiado.Cells["Estado"].Value = inscrito.Estado.ToUpper();
                        // Nacimiento must be exactly dd/MM/yyyy, or ParseExact throws and the
                        // whole download stops with an error message.
                        modificiado.Cells["F. Nacimiento"].Value = DateTime.ParseExact(inscrito.Nacimiento, "dd/MM/yyyy", null);
                        // In ParseExact the "/" in the format stands for the current culture's
                        // date separator, since the provider is null. Under a culture that uses
                        // "-", "05/03/2010" does not parse.
                        modificiado.Cells["Edad"].Value = Util.GetAge(DateTime.ParseExact(inscrito.Nacimiento, "dd/MM/yyyy", null));
                        // Builds the same "Paterno Materno, Nombres" display name as SaveData,
                        // with only Nombres when both surnames are blank.
                        string value = modificiado["Paterno"].Value + CONST.SPACE + modificiado["Materno"].Value;
                        if (string.IsNullOrWhiteSpace(value))
                        {
                            modificiado["Apellidos y Nombres"].Value = modificiado["Nombres"].Value;
                        }
                        else
                        {
                            modificiado["Apellidos y Nombres"].Value = value.Trim() + ", " + modificiado["Nombres"].Value;
                        }
                        Cont++;
                    }
                }
            }
            catch (Exception ex)
            {
                VIEW.MessageError(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Stores the credentials and browser id in fields for the worker, hooks
        /// FormProgress_DoWork2 as the work, and shows the dialog through FormProgress_DoWork3. A
        /// null browser throws before the dialog opens and is reported with its stack trace.
        /// </summary>
        public void AcademicoSigedDownloadLista(string aUsername, string aPassword, Browser aBrowser)
        {
            try
            {
                _username = aUsername;
                _password = aPassword;
                _browserId = aBrowser.Id;
                ProgressForm formProgress = new ProgressForm();
                formProgress.Text = "Programa CobolPMAC";
                formProgress.DoWork += FormProgress_DoWork2;
                FormProgress_DoWork3(formProgress);
            }
            catch (Exception ex)
            {
                VIEW.MessageError("Hubo un error durante el proceso:" + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace, "RPA");
            }
        }
        /// <summary>
        /// ShowDialog blocks until the work ends. Cancel shows a cancelled message, and Abort logs
        /// the worker's error and shows it with its stack trace. OK fills the grid, and any other
        /// result does nothing.
        /// </summary>
        private void FormProgress_DoWork3(ProgressForm sender)
        {
            DialogResult resultDialog = sender.ShowDialog();
            if (resultDialog.Equals(DialogResult.Cancel))
            {
                VIEW.MessageOk("La operación fue cancelada", "RPA");
            }
            if (resultDialog.Equals(DialogResult.Abort))
            {
                LogUtil.LogFatal(sender.Result.Error.Message + Environment.NewLine + sender.Result.Error.StackTrace + Environment.NewLine + sender.Result.Error.ToString());
                VIEW.MessageError("Hubo un error durante el proceso:" + Environment.NewLine + sender.Result.Error.Message + Environment.NewLine + sender.Result.Error.StackTrace, "RPA");
            }
            if (resultDialog.Equals(DialogResult.OK))
            {
                // The list is the value that FormProgress_DoWork2 put in e.Result.
                List<Inscrito> list = (List<Inscrito>)sender.Result.Result;
                if (list.Count > 0)
                {
                    // As in DownloadStudents, filling starts at the first row whose three name
                    // cells are blank.
                    int Cont = 0;
                    foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in VIEW.Rows)
                    {
                        if (string.IsNullOrWhiteSpace(row.Cells["Paterno"].FormattedValue) &&
                                string.IsNullOrWhiteSpace(row.Cells["Materno"].FormattedValue) &&
                                string.IsNullOrWhiteSpace(row.Cells["Nombres"].FormattedValue))
                        {
                            break;
                        }
                        Cont++;
                    }
                    foreach (Inscrito inscrito in list)
                    {
                        // Skips students whose RUDE is already in _table. Matching uses object
                        // Equals, so a stored value matches only with the same type and value.
                        // Students already typed into the grid but not saved are not detected.
                        if (!_table.AsEnumerable().Any(t => t["RUDE"].Equals(inscrito.Rude)))
                        {
                            var modificiado = VIEW.Rows[Cont] as DevComponents.DotNetBar.SuperGrid.GridRow;
                            modificiado.RowDirty = true;
                            modificiado.Cells["RUDE"].Value = inscrito.Rude;
                            modificiado.Cells["C.I."].Value = inscrito.Ci;
                            modificiado.Cells["Paterno"].Value = inscrito.Paterno;
                            modificiado.Cells["Materno"].Value = inscrito.Materno;
                            modificiado.Cells["Nombres"].Value = inscrito.Nombres;
                            modificiado.Cells["Estado"].Value = inscrito.Estado.ToUpper();
                            modificiado.Cells["F. Nacimiento"].Value = DateTime.ParseExact(inscrito.Nacimiento, "dd/MM/yyyy", null);
                            modificiado.Cells["Edad"].Value = Util.GetAge(DateTime.ParseExact(inscrito.Nacimiento, "dd/MM/yyyy", null));
                            string value = modificiado["Paterno"].Value + CONST.SPACE + modificiado["Materno"].Value;
                            if (string.IsNullOrWhiteSpace(value))
                            {
                                modificiado["Apellidos y Nombres"].Value = modificiado["Nombres"].Value;
                            }
                            else
                            {
                                modificiado["Apellidos y Nombres"].Value = value.Trim() + ", " + modificiado["Nombres"].Value;
                            }
                            // Cont moves only when a row is filled. Example: three students with
                            // one already saved fill two consecutive rows.
                            Cont++;
                        }
                    }
                    // Tells the view that cell values changed after the batch, then reports
                    // success. A list with no new students still shows the success message.
                    VIEW.CellChangeValue();
                    VIEW.MessageOk("Se desacargaron los estudiantes correctamente", "RPA");
                }
                else
                {
                    VIEW.MessageOk("No hay estudiantes", "RPA");
                }
            }
        }
        /// <summary>
        /// Worker for the progress dialog. It drives the browser through login, optional role
        /// selection, the home page, the school, the student page and the shift, level, grade and
        /// section filters, then reads the student list into e.Result. Cancellation is checked
        /// between steps, and each cancel sets e.Cancel and closes the browser. The finally block
        /// runs Clear and Teardown on every exit path.
        /// </summary>
        private void FormProgress_DoWork2(ProgressForm sender, DoWorkEventArgs e)
        {
            List<Inscrito> list = new List<Inscrito>();
            try
            {
                DriverUtilities.browser = _browserId;
                DriverUtilities.LaunchBrowser();
                if (sender.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                sender.SetStatus("Iniciando sesión.");
                DriverUtilities.NavigateToURL(CONST.URL_ACADEMICO);
                NavigateTo.AppLoginPage.Login(_username, _password);
                // Waits two seconds after login so the URL check below sees the page that the
                // login led to.
                Thread.Sleep(2000);
                if (sender.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                // When the login lands on the session page, the role for the school's SIE code is
                // picked before going on.
                if (DriverUtilities.GetURL().Equals(CONST.URL_LOGIN_SESSION))
                {
                    NavigateTo.AppSessionPage.SelectRol(AppData.Parametros.unidad.sie);
                }
                sender.SetStatus("Abriendo página de inicios.");
                DriverUtilities.NavigateToURL(CONST.URL_HOME);
                if (sender.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                sender.SetStatus("probando que estemos en la unidad.");
                NavigateTo.AppMenuPage.SelectUnidad();
                if (sender.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                sender.SetStatus("Abriendo página de estudiantes.");
                NavigateTo.AppMenuPage.SelectEstudiantes();
                if (sender.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                sender.SetStatus("Seleccionando turno.");

                NavigateTo.AppInfoEstudiantePage.SelectTurno(AppData.Parametros.unidad.turno);
                sender.SetStatus("Seleccionando nivel.");

                // The level is chosen by its abbreviation. DownloadStudents passes the level
                // description instead.
                NavigateTo.AppInfoEstudiantePage.SelectNivel(VIEW.Curso.nivel.abreviatura);
                sender.SetStatus("Seleccionando grado.");

                NavigateTo.AppInfoEstudiantePage.SelectGrado(VIEW.Curso.grado);
                sender.SetStatus("Seleccionando paralelo.");
                NavigateTo.AppInfoEstudiantePage.SelectParalelo(VIEW.Curso.paralelo);
                if (sender.CancellationPending)
                {
                    e.Cancel = true;
                    NavigateTo.Clear();
                    DriverUtilities.Teardown();
                    return;
                }
                sender.SetStatus("Busando estudiantes.");
                list = NavigateTo.AppInfoEstudiantePage.SelectStudent();
                // FormProgress_DoWork3 reads this list from the form's Result after the dialog
                // closes with OK.
                e.Result = list;
                return;
            }
            catch (Exception ex)
            {
                NavigateTo.Clear();
                DriverUtilities.Teardown();
                // Rethrown as ApplicationException with only the message, so the original
                // exception type and stack trace are not kept.
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                NavigateTo.Clear();
                DriverUtilities.Teardown();
            }
        }
        /// <summary>
        /// Same navigation with no status text or cancellation checks. The browser is closed before
        /// the list is processed. Students are added as new rows straight into _table, skipping any
        /// RUDE already there, and no child-table rows are seeded for them.
        /// </summary>
        private void FormProgress_DoWork(object sender, WaitDialogEventArgs e)
        {
            List<Inscrito> list = new List<Inscrito>();
            try
            {
                DriverUtilities.browser = _browserId;
                DriverUtilities.LaunchBrowser();
                DriverUtilities.NavigateToURL(CONST.URL_ACADEMICO);
                NavigateTo.AppLoginPage.Login(_username, _password);
                Thread.Sleep(2000);
                if (DriverUtilities.GetURL().Equals(CONST.URL_LOGIN_SESSION))
                {
                    NavigateTo.AppSessionPage.SelectRol(AppData.Parametros.unidad.sie);
                }
                DriverUtilities.NavigateToURL(CONST.URL_HOME);
                NavigateTo.AppMenuPage.SelectUnidad();
                NavigateTo.AppMenuPage.SelectEstudiantes();
                NavigateTo.AppInfoEstudiantePage.SelectTurno(AppData.Parametros.unidad.turno);
                NavigateTo.AppInfoEstudiantePage.SelectNivel(VIEW.Curso.nivel.abreviatura);
                NavigateTo.AppInfoEstudiantePage.SelectGrado(VIEW.Curso.grado);
                NavigateTo.AppInfoEstudiantePage.SelectParalelo(VIEW.Curso.paralelo);
                list = NavigateTo.AppInfoEstudiantePage.SelectStudent();
                NavigateTo.Clear();
                DriverUtilities.Teardown();
                if (list.Count > 0)
                {
                    foreach (Inscrito inscrito in list)
                    {
                        if (!_table.AsEnumerable().Any(t => t["RUDE"].Equals(inscrito.Rude)))
                        {
                            DataRow row = _table.NewRow();
                            row.SetField("RUDE", inscrito.Rude);
                            row.SetField("C.I.", inscrito.Ci);
                            row.SetField("Paterno", inscrito.Paterno);
                            row.SetField("Materno", inscrito.Materno);
                            row.SetField("Nombres", inscrito.Nombres);
                            row.SetField("Estado", inscrito.Estado.ToUpper());
                            // Same dd/MM/yyyy parse as the grid paths. A date that does not parse
                            // throws, and the catch below rethrows it after its own teardown.
                            row.SetField<DateTime>("F. Nacimiento", DateTime.ParseExact(inscrito.Nacimiento, "dd/MM/yyyy", null));
                            row.SetField<int>("Edad", Util.GetAge(DateTime.ParseExact(inscrito.Nacimiento, "dd/MM/yyyy", null)));
                            var value = inscrito.Paterno + CONST.SPACE + inscrito.Materno;
                            if (string.IsNullOrWhiteSpace(value))
                            {
                                row.SetField("Apellidos y Nombres", inscrito.Nombres);
                            }
                            else
                            {
                                row.SetField("Apellidos y Nombres", value.Trim() + ", " + inscrito.Nombres);
                            }
                            _table.Rows.Add(row);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NavigateTo.Clear();
                DriverUtilities.Teardown();
                throw new System.ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// The calls run in this order: set up the workbook, fill teacher, school and course data,
        /// then students in "Nro" order and the logo, and finally save and open the file.
        /// </summary>
        public void ExportarFiliacionExcel()
        {
            FiliacionExcel.InitializeExcel();
            FiliacionExcel.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, VIEW.Curso);
            FiliacionExcel.LlenarEstudiantes(GetEstudiantes());
            FiliacionExcel.Logo1(_storageDomain.DownloadImage("Logo-CBBA"));
            FiliacionExcel.Save();
            FiliacionExcel.OpenFile();
        }

        /// <summary>
        /// Builds one sheet for every course whose level abbreviation is the literal "INICIAL",
        /// then saves the workbook to the temp folder and opens it. If no such course exists,
        /// nothing is written or opened. The local _storageDomain hides the field of the same name.
        /// </summary>
        public void ExportarPlantillaExpoFeria()
        {
            List<ExcelReportData> dataFiliation = new List<ExcelReportData>();
            #region Setup
            IStorageRepository _storageDomain = RepositoryFactory.GetStorageRepository();
            dataFiliation = new List<ExcelReportData>();
            List<Curso> listCurso = _cursoRepository.GetAll();
            #endregion

            var profesor = AppData.Parametros.profesor;
            var establecimiento = AppData.Parametros.unidad;
            string nombre = string.Empty;
            string titulo = string.Empty;
            titulo = "FILIACIÓN DE ESTUDIANTES NIVEL INICIAL";
            foreach (var item in listCurso)
            {
                if (item.nivel.abreviatura.Equals("INICIAL"))
                {
                    // Each course's shared table is sorted by "Nro" through its DefaultView, and
                    // the sort stays on that table.
                    var table = AppBook.Get(AppBook.GetNameTableEstudiante(item));

                    table.DefaultView.Sort = "Nro ASC";
                    DataTable dataTable = table.DefaultView.ToTable("Table");
                    // Each sheet downloads both logos again, so the images are fetched once per
                    // initial-level course.
                    nombre = item.GetNameSheet();
                    #region Report
                    ExcelReportData excelReport = new ExcelReportData();
                    excelReport.NameSheet = nombre;
                    excelReport.Logo1 = _storageDomain.DownloadImage("Logo-Bolivia");
                    excelReport.Logo2 = _storageDomain.DownloadImage("Logo-CBBA");
                    excelReport.UnidadEducativa = establecimiento.nombre;
                    excelReport.CodigoSie = establecimiento.sie;
                    excelReport.DireccionDistrital = establecimiento.distrito;
                    excelReport.TituloReporte = titulo;
                    excelReport.Nivel = item.nivel.descripcion;
                    excelReport.Grado = item.ToString();
                    excelReport.Profesor = profesor.nombre;
                    excelReport.Idc = profesor.ci;
                    excelReport.Lugar = establecimiento.Lugar;
                    // The sheet's table is the copy sorted by "Nro", converted by
                    // XlTableDraftNote.
                    excelReport.Table = dataTable.XlTableDraftNote();
                    dataFiliation.Add(excelReport);
                    #endregion
                }
            }

            if (dataFiliation.Count > 0)
            {
                String fileString = Path.Combine(Path.GetTempPath(), "plantilla_expoferia_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") + ".xlsx");

                ExcelReportsGenerator reportsGenerator = new PlantillaExpoferiaXlGenerator(dataFiliation, "CobolPMAC");
                reportsGenerator.SaveToFile(fileString);

                // Starting explorer.exe with a file path opens the file in its associated program.
                Process process = new Process();
                process.StartInfo.FileName = "explorer.exe";
                process.StartInfo.Arguments = fileString;
                process.Start();
            }
        }

        /// <summary>
        /// Returns the students in "Nro" order. Each row goes through an explicit
        /// DataRow-to-Estudiante conversion, so that conversion decides which columns reach the
        /// Excel export.
        /// </summary>
        private List<Estudiante> GetEstudiantes()
        {

            _table.DefaultView.Sort = "Nro ASC";
            DataTable dataTable = _table.DefaultView.ToTable("Table");

            List<Estudiante> list = new List<Estudiante>();
            foreach (var item in dataTable.Rows)
            {
                Estudiante est = (Estudiante)(DataRow)item;
                list.Add(est);
            }
            return list;
        }

        /// <summary>
        /// Builds the dialog's column list from _table, leaving out "Nro" and "Apellidos y Nombres"
        /// so they cannot be hidden. Read-only columns are labelled with " (*)", and visibility
        /// defaults to true when the property is missing. The ChangedColumns handler is attached to
        /// a new dialog presenter on each call.
        /// </summary>
        public void ChooseColumns(IChooseColumns view)
        {
            _columns.Clear();
            foreach (DataColumn dataColumn in _table.Columns)
            {
                if (dataColumn.ColumnName != "Nro" && dataColumn.ColumnName != "Apellidos y Nombres")
                {
                    _columns.Add(new Column()
                    {
                        Name = dataColumn.ColumnName,
                        Text = dataColumn.Caption + (dataColumn.ExtendedProperties[CONST.READONLY] != null && bool.Parse(dataColumn.ExtendedProperties[CONST.READONLY].ToString()) ? " (*)" : string.Empty),
                        Visible = dataColumn.ExtendedProperties[CONST.VISIBLE] == null || bool.Parse(dataColumn.ExtendedProperties[CONST.VISIBLE].ToString()),
                    });
                }
            }

            view.Columns = _columns;
            ChooseColumnsPresenter presenter = new ChooseColumnsPresenter(view);
            presenter.ChangedColumns += Presenter_ChangedColumns;
            presenter.Edit();
        }

        /// <summary>
        /// Applies each Column's Visible flag to the grid column and stores it in the table
        /// column's extended properties. Example: unchecking "Celular" stores "false", which
        /// bool.Parse reads back in CreateColumns and which hides the column in the PDF.
        /// CellChangeValue is called once for each listed column.
        /// </summary>
        private void Presenter_ChangedColumns()
        {
            foreach (Column column in _columns)
            {
                if (_table.Columns.Contains(column.Name))
                {
                    VIEW.Columns[column.Name].Visible = column.Visible;
                    if (_table.Columns[column.Name].ExtendedProperties[CONST.VISIBLE] == null)
                    {
                        // The flag is stored lower-cased, "true" or "false", the same text that
                        // bool.Parse accepts elsewhere in this class.
                        _table.Columns[column.Name].ExtendedProperties.Add(CONST.VISIBLE, column.Visible.ToString().ToLower());
                    }
                    else
                    {
                        _table.Columns[column.Name].ExtendedProperties[CONST.VISIBLE] = column.Visible.ToString().ToLower();
                    }
                }
                VIEW.CellChangeValue();
            }
        }

        /// <summary>
        /// The import dialog raises SaveData with the pasted table. Presenter_SaveData copies it
        /// into the grid without touching _table until the user saves.
        /// </summary>
        public void ImportData()
        {
            ImportClipboardPresenter presenter = new ImportClipboardPresenter(new ImportClipboardView());
            presenter.SaveData += Presenter_SaveData;
            presenter.Edit();
        }

        /// <summary>
        /// A null table means nothing was imported. Rows fill from the first blank grid row onward,
        /// one grid row per pasted row, so enough rows must exist.
        /// </summary>
        private void Presenter_SaveData(DataTable aTable)
        {
            if (aTable == null) return;

            int Cont = 0;
            foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in VIEW.Rows)
            {
                if (string.IsNullOrWhiteSpace(row.Cells["Paterno"].FormattedValue) &&
                        string.IsNullOrWhiteSpace(row.Cells["Materno"].FormattedValue) &&
                        string.IsNullOrWhiteSpace(row.Cells["Nombres"].FormattedValue))
                {
                    break;
                }
                Cont++;
            }
            foreach (DataRow row in aTable.Rows)
            {
                var modificiado = VIEW.Rows[Cont] as DevComponents.DotNetBar.SuperGrid.GridRow;
                modificiado.RowDirty = true;
                foreach (DataColumn column in aTable.Columns)
                {
                    // Only pasted columns with a "target" extended property are copied, into the
                    // grid cell named by that property. Other pasted columns are ignored.
                    if (column.ExtendedProperties.Contains("target"))
                    {
                        modificiado.Cells[column.ExtendedProperties["target"].ToString()].Value = row[column];
                    }
                }
                // A birth date whose text parses gets its age recalculated. Text that does not
                // parse clears both the date and the age, so no invalid date reaches SaveData.
                if (!modificiado["F. Nacimiento"].IsValueNull || !string.IsNullOrEmpty(modificiado["F. Nacimiento"].FormattedValue))
                {
                    // TryParse uses the current culture, so day-month order follows the machine's
                    // settings. This differs from the fixed dd/MM/yyyy of the download paths.
                    if (DateTime.TryParse(modificiado["F. Nacimiento"].Value.ToString(), out DateTime TheDate))
                    {
                        modificiado["Edad"].Value = Util.GetAge(TheDate);
                    }
                    else
                    {
                        modificiado["F. Nacimiento"].Value = DBNull.Value;
                        modificiado["Edad"].Value = DBNull.Value;
                    }
                }
                // The display name is rebuilt after the copy, so it always matches the pasted
                // surnames and names.
                string value = modificiado["Paterno"].Value + CONST.SPACE + modificiado["Materno"].Value;
                if (string.IsNullOrWhiteSpace(value))
                {
                    modificiado["Apellidos y Nombres"].Value = modificiado["Nombres"].Value;
                }
                else
                {
                    modificiado["Apellidos y Nombres"].Value = value.Trim() + ", " + modificiado["Nombres"].Value;
                }

                Cont++;
            }
        }
    }
}
