/*
 * Presents the initial-level grade grid of one course and period: it loads the grade DataTable
 * from AppBook, turns each column's ExtendedProperties into grid column settings and two-level
 * area headers, and lets the user add, rename, delete or import criterion columns. Each column
 * change is applied to both dataTable and the view's grid columns, then recorded in _view.Action
 * as an action object that holds this presenter's Insert, Remove or Edit overloads as the
 * callbacks for replaying or reversing it. The criterion dialogs report back through Save or
 * ChangedColumns events and the shared fields selectedCriterioInicial and criteriosUpdate. Changes
 * are passed on to bookPresenter through CellChangeValue, and the table can be saved as XML,
 * reverted, or exported to PDF and Excel.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.Models;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.UnreAction;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using QuestPDF.Fluent;
using System.IO;
using System.Collections;

#endregion

namespace JALVIVIK.Presentation.Presenters
{
    internal class NotesInicialPresenter : IDisposable
    {
        private INotesInicialControl _view; //===(vista asociada
        private readonly IRegistroInicialRepository _registroInicialRepository;
        private readonly IStorageRepository _storageRepository;
        private readonly IMateriaRepository _materiaRepository;
        private readonly IRangoRepository _rangoRepository;

        /// <summary>
        /// Header and cell font for columns flagged IsIndicativo; the three fonts are assigned to
        /// grid styles in DataComplete and released in Dispose.
        /// </summary>
        private readonly Font boldFontIndicativo = new(AppRecursos.fnt_Palatino_LinotypeRegular, 8.25f, FontStyle.Bold,
            GraphicsUnit.Point, (0));

        /// <summary>
        /// Bold font of the upper (campo) group headers built in DataComplete.
        /// </summary>
        private readonly Font boldFontOr = new(AppRecursos.fnt_Palatino_LinotypeRegular, 7.25f, FontStyle.Bold,
            GraphicsUnit.Point, (0));

        /// <summary>
        /// Regular font of the lower (area) group headers nested under each campo header.
        /// </summary>
        private readonly Font boldFontSsOr = new(AppRecursos.fnt_Palatino_LinotypeRegular, 7.25f, FontStyle.Regular,
            GraphicsUnit.Point, (0));

        /// <summary>
        /// One list of criteria per materia abreviatura, rebuilt by AddEditCriteriosColumns and
        /// read back by AddNewCriteriosColumns once the edit dialog raises ChangedColumns.
        /// </summary>
        private Dictionary<string, List<CriterioInicial>> criteriosUpdate = new();

        /// <summary>
        /// Grade table taken from AppBook by LoadData2; it stays null when the book has no table
        /// for this course and period.
        /// </summary>
        private DataTable dataTable;
        private IList<Materia> materias;
        private RegistroInicial registroInicial;
        private List<Rango> rangos;

        /// <summary>
        /// Criterion being added or edited; AddCriterio or EditCriterio fill it, and AddSave or
        /// EditSave read it after the dialog raises Save.
        /// </summary>
        private CriterioInicial selectedCriterioInicial;
        private NoteBookInicialPresenter _BookPresenter;

        /// <summary>
        /// Order matters here: the repositories must exist before materias, registroInicial and
        /// rangos are read, and UpdateRangosValoraciones fills the view's valoración lists before
        /// LoadData2 binds the table.
        /// </summary>
        public NotesInicialPresenter(INotesInicialControl c)
        {
            _view = c;
            _view.SetController(this);
            _registroInicialRepository = RepositoryFactory.GetRegistroInicialRepository();
            _storageRepository = RepositoryFactory.GetStorageRepository();
            _materiaRepository = RepositoryFactory.GetMateriaRepository();
            _rangoRepository = RepositoryFactory.GetRangoRepository();
            materias = _materiaRepository.GetByNivel(_view.CursoMateria.curso.nivel.id);
            registroInicial = _registroInicialRepository.Get(_view.CursoMateria.curso.id, _view.Periodo.id);
            rangos = _rangoRepository.GetAll(_view.CursoMateria.curso.id, _view.Periodo.id).ToList();
            UpdateRangosValoraciones();
            LoadData2();
        }


        public NoteBookInicialPresenter bookPresenter
        {
            get { return _BookPresenter; }
            set { _BookPresenter = value; }
        }

        /// <summary>
        /// Callback overloads like this one are handed to the action objects recorded in
        /// _view.Action, which call them to put a column back or take it out again; each one
        /// refreshes the grid through DataUpdate.
        /// </summary>
        private void Insert(DataColumn column, int index)
        {
            dataTable.Columns.Add(column);
            column.SetOrdinal(index);
            _view.DataUpdate();
        }

        /// <summary>
        /// Does nothing when the table no longer has a column with this name, so a repeated removal
        /// is harmless.
        /// </summary>
        private void Remove(DataColumn column)
        {
            if (dataTable.Columns.Contains(column.ColumnName))
            {
                dataTable.Columns.Remove(column);
                var c = _view.Columns[column.ColumnName];
                _view.Columns.Remove(c);
                _view.DataUpdate();
            }
        }

        /// <summary>
        /// Removes every listed column from the table and the grid, then refreshes once; the
        /// columns must still be present.
        /// </summary>
        private void Remove(ColumnChange[] columns)
        {
            foreach (var item in columns)
            {
                dataTable.Columns.Remove(item.Column);
                var c = _view.Columns[item.Name];
                _view.Columns.Remove(c);
            }

            _view.DataUpdate();
        }

        /// <summary>
        /// The column is renamed to the recorded Name before it is added, and each one is placed at
        /// its recorded Index in array order, so an index counts the columns already reinserted
        /// before it.
        /// </summary>
        private void Insert(ColumnChange[] columns)
        {
            foreach (var item in columns)
            {
                item.Column.ColumnName = item.Name;
                dataTable.Columns.Add(item.Column);
                item.Column.SetOrdinal(item.Index);
            }

            _view.DataUpdate();
        }

        /// <summary>
        /// Sets the caption and the grid header together; EditColumnActionChange is built with the
        /// old and the new description, so the same method serves both directions.
        /// </summary>
        private void Edit(string name, string description)
        {
            dataTable.Columns[name].Caption = description;
            _view.Columns[name].HeaderText = description;
        }

        /// <summary>
        /// Restores a deleted column with its cell values: values[row] goes into row row as a
        /// string, so values must not hold more entries than the table has rows.
        /// </summary>
        private void Insert(DataColumn column, int index, object[] values)
        {
            dataTable.Columns.Add(column);
            column.SetOrdinal(index);
            for (var row = 0; row < values.Length; row++)
                dataTable.Rows[row].SetField(column, (string)values[row]);
            _view.DataUpdate();
        }

        /// <summary>
        /// The index argument is not used; removal goes by column name, like the single-argument
        /// overload.
        /// </summary>
        private void Remove(DataColumn column, int index)
        {
            if (dataTable.Columns.Contains(column.ColumnName))
            {
                dataTable.Columns.Remove(column);
                var c = _view.Columns[column.ColumnName];
                _view.Columns.Remove(c);
                _view.DataUpdate();
            }
        }

        /// <summary>
        /// Puts back several deleted columns in array order, each at its stored Index and with its
        /// stored string values.
        /// </summary>
        private void Insert(ColumnValue[] columns)
        {
            foreach (var item in columns)
            {
                dataTable.Columns.Add(item.Column);
                item.Column.SetOrdinal(item.Index);
                for (var row = 0; row < item.Values.Length; row++)
                    dataTable.Rows[row].SetField(item.Column, (string)item.Values[row]);
            }

            _view.DataUpdate();
        }

        /// <summary>
        /// Unlike the ColumnChange overload, this one skips columns that are already gone and
        /// refreshes the grid after each removed column.
        /// </summary>
        private void Remove(ColumnValue[] columns)
        {
            foreach (var item in columns)
            {
                if (dataTable.Columns.Contains(item.Column.ColumnName))
                {
                    dataTable.Columns.Remove(item.Column);
                    var c = _view.Columns[item.Column.ColumnName];
                    _view.Columns.Remove(c);
                    _view.DataUpdate();
                }
            }
        }

        /// <summary>
        /// Builds the grid layout from dataTable: a grid column is configured from its DataColumn's
        /// ExtendedProperties only while its Tag is still null, and Tag is then set to the
        /// PrimaryKey value, so columns without a PrimaryKey are set up again on every call.
        /// </summary>
        public void DataComplete()
        {
            _view.GroupHeaders.Clear();
            ColumnGroupHeader groupHeaderArea = null;
            ColumnGroupHeader groupHeaderSubArea = null;
            // Right borders are reset to 0 first so that a column which is no longer the last of
            // its area loses the thick border it had before.
            foreach (DataColumn column in dataTable.Columns)
            {
                var column2 = _view.Columns[column.ColumnName];
                column2.HeaderStyles.Default.BorderThickness.Right =
                    column2.CellStyles.Default.BorderThickness.Right = 0;
                if (column2.Tag == null)
                {
                    // Defaults when a property is absent: no filter scan, vertical header text,
                    // visible, width 30, editable.
                    column2.FilterAutoScan = column.ExtendedProperties[AppProperties.FillFilter] != null &&
                                            bool.Parse(column.ExtendedProperties[AppProperties.FillFilter].ToString());
                    column2.DirectionVertical = column.ExtendedProperties[AppProperties.DirectionVertical] == null ||
                                                bool.Parse(column.ExtendedProperties[AppProperties.DirectionVertical]
                                                    .ToString());
                    column2.Visible = column.ExtendedProperties[AppProperties.Visible] == null || bool.Parse(column
                        .ExtendedProperties[AppProperties.Visible].ToString());
                    column2.HeaderText = column.Caption;
                    column2.Width = column.ExtendedProperties[AppProperties.Width] == null
                        ? 30
                        : int.Parse(column.ExtendedProperties[AppProperties.Width].ToString());
                    column2.DataType = column.DataType;
                    column2.Tag = column.ExtendedProperties[AppProperties.PrimaryKey];
                    column2.ReadOnly = column.ExtendedProperties[AppProperties.ReadOnly] != null &&
                                       bool.Parse(column.ExtendedProperties[AppProperties.ReadOnly].ToString());
                    if (column.ExtendedProperties[AppProperties.IsListValue] != null)
                        column2.EditorType = typeof(GridComboBoxExEditControl);
                    if (column.ExtendedProperties[AppProperties.Wrap] != null)
                        column2.CellStyles.Default.AllowWrap = Tbool.True;
                    // Every column is expected to carry an Alignment entry; values other than
                    // right or left keep the grid's default alignment.
                    switch (column.ExtendedProperties[AppProperties.Alignment].ToString())
                    {
                        case AppProperties.AlignmentRight:
                            column2.CellStyles.Default.Alignment = Alignment.TopRight;
                            break;
                        case AppProperties.AlignmentLeft:
                            column2.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                            break;
                    }

                    // Columns that are not filter-scanned can be neither sorted nor filtered.
                    if (!column2.FilterAutoScan)
                    {
                        column2.ColumnSortMode = ColumnSortMode.None;
                        column2.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
                    }

                    if (column.ExtendedProperties[AppProperties.IsIndicativo] != null &&
                        bool.Parse(column.ExtendedProperties[AppProperties.IsIndicativo].ToString()))
                    {
                        column2.HeaderStyles.Default.Font = boldFontIndicativo;
                        column2.CellStyles.Default.Font = boldFontIndicativo;
                    }
                }

                // Columns sharing a PrimaryKey value form one area; the key is matched against
                // Materia.area and must match a materia, as First is used.
                if (column.ExtendedProperties[AppProperties.PrimaryKey] != null)
                {
                    groupHeaderArea = _view.GroupHeaders[column.ExtendedProperties[AppProperties.PrimaryKey].ToString()];
                    // When a key is met for the first time, a campo header and a nested area
                    // header of the same name are created with EndDisplayIndex one less than
                    // StartDisplayIndex, so the increment below makes them span exactly this
                    // column.
                    if (groupHeaderArea == null)
                    {
                        var m = materias.First(x => x.area == column.ExtendedProperties[AppProperties.PrimaryKey].ToString());
                        groupHeaderArea = new ColumnGroupHeader();
                        groupHeaderArea.HeaderText = AppData.CamposAbreviados[m.campo];
                        groupHeaderArea.Name = column.ExtendedProperties[AppProperties.PrimaryKey].ToString();
                        groupHeaderArea.StartDisplayIndex = column.Ordinal;
                        groupHeaderArea.EndDisplayIndex = column.Ordinal - 1;
                        groupHeaderArea.RowHeight = 20;
                        groupHeaderArea.HeaderStyles.Default.Font = boldFontOr;
                        _view.GroupHeaders.Add(groupHeaderArea);
                        groupHeaderSubArea = new ColumnGroupHeader();
                        groupHeaderSubArea.HeaderText = AppData.MateriasInicialAbreviados[m.area];
                        groupHeaderSubArea.Name = column.ExtendedProperties[AppProperties.PrimaryKey].ToString();
                        groupHeaderSubArea.StartDisplayIndex = column.Ordinal;
                        groupHeaderSubArea.EndDisplayIndex = column.Ordinal - 1;
                        groupHeaderSubArea.RowHeight = 20;
                        groupHeaderSubArea.HeaderStyles.Default.Font = boldFontSsOr;
                        _view.GroupHeaders[groupHeaderArea.Name].GroupHeaders.Add(groupHeaderSubArea);
                    }

                    // Example: key columns at ordinals 5, 6 and 7 give StartDisplayIndex 5 and
                    // EndDisplayIndex 4, then 5, 6 and 7. The sub header increased here is the one
                    // created last, so the columns of one key must be adjacent for each sub header
                    // to span its own columns.
                    groupHeaderArea.EndDisplayIndex++;
                    groupHeaderSubArea.EndDisplayIndex++;
                }
            }

            // A thick right border on each campo header, on its area header (looked up by the same
            // name) and on its last column marks the edge between areas.
            foreach (var Primary in _view.GroupHeaders)
            {
                Primary.HeaderStyles.Default.BorderThickness.Right = 3;
                Primary.GroupHeaders[Primary.Name].HeaderStyles.Default.BorderThickness.Right = 3;
                _view.Columns[Primary.EndDisplayIndex].HeaderStyles.Default.BorderThickness.Right =
                    _view.Columns[Primary.EndDisplayIndex].CellStyles.Default.BorderThickness.Right = 3;
            }
        }

        
        /// <summary>
        /// The range dialog edits the rangos list of this presenter; when it raises UpdateRangos,
        /// the ranges are stored and the valoración lists rebuilt.
        /// </summary>
        public void EditRango(IRangoView view)
        {
            view.Curso = _view.CursoMateria.curso;
            view.Periodo = _view.Periodo;
            view.Title = "Editar rango por area - " + _view.Periodo.descripcion;
            var rangoC = new RangoPresenter(view) { Rangos = rangos };
            rangoC.UpdateRangos += UpdateRangosValoraciones;
            rangoC.Edit();
        }

        /// <summary>
        /// Writes rangos to the repository and rebuilds the view's four valoración lists; each list
        /// receives one entry per range in the order of rangos, so two ranges give two strings
        /// under each of ED, DA, DO and DP.
        /// </summary>
        public void UpdateRangosValoraciones()
        {
            _rangoRepository.Insert(rangos);
            _view.Valoraciones.Clear();
            _view.Valoraciones.Add("ED", new List<string>());
            _view.Valoraciones.Add("DA", new List<string>());
            _view.Valoraciones.Add("DO", new List<string>());
            _view.Valoraciones.Add("DP", new List<string>());
            foreach (var r in rangos)
            {
                _view.Valoraciones["ED"].Add(r.ED);
                _view.Valoraciones["DA"].Add(r.DA);
                _view.Valoraciones["DO"].Add(r.DO);
                _view.Valoraciones["DP"].Add(r.DP);
            }
        }


        /// <summary>
        /// Always reports that the criterion does not exist, so the criterion dialogs never reject
        /// a name as taken.
        /// </summary>
        private void Verify(object sender, JALVIVIK.Models.Events.VerifyEventArgs e)
        {
            e.Exists = false;
        }

        /// <summary>
        /// index is the position of the chosen column; with isNext the new criterion goes just
        /// after it, otherwise it takes that position and the chosen column moves right.
        /// </summary>
        public void AddCriterio(ICriterioInicialView view, int index, bool isNext)
        {
            if (dataTable.Columns[index] == null)
            {
                _view.MessageError($"Debe elegir una subcategoría para poder agregar una 'Técnica'", $"Agregando técnica");
                return;
            }

            view.Curso = _view.CursoMateria.curso;
            var viewC = new CriterioInicialPresenter(view);
            var lastColumnModel = dataTable.Columns[index];
            Materia m = null;
            // The materia comes from the chosen column's PrimaryKey; a column without one leaves
            // Materia null.
            if (lastColumnModel.ExtendedProperties[AppProperties.PrimaryKey] != null)
                m = materias.FirstOrDefault(x => x.area == lastColumnModel.ExtendedProperties[AppProperties.PrimaryKey].ToString());
            selectedCriterioInicial = new CriterioInicial
            {
                Index = isNext ? index + 1 : index,
                Name = string.Empty,
                Descripcion = string.Empty,
                Materia = m
            };
            viewC.Criterio = selectedCriterioInicial;
            viewC.Save += AddSave;
            viewC.Verify += Verify;
            viewC.Edit();
        }

        /// <summary>
        /// The new column name is the abreviatura plus one more than the highest ordinal among
        /// columns whose name contains it (a substring match): columns at ordinals 4, 5 and 6 give
        /// a name ending in 7.
        /// </summary>
        private void AddSave()
        {
            var primaryKey = selectedCriterioInicial.Materia.abreviatura;
            var MaxOrdinal = dataTable.Columns.Cast<DataColumn>().Where(o => o.ColumnName.Contains(primaryKey))
                .Select(o => o.Ordinal).ToArray();
            // Nothing is added unless a group header with this key already exists, that is, unless
            // the area already has a column in the grid.
            if (_view.GroupHeaders[primaryKey] != null)
            {
                var columnModel = new DataColumn(primaryKey + (MaxOrdinal.Max() + 1).ToString(), typeof(string));
                columnModel.Caption = selectedCriterioInicial.Descripcion;
                columnModel.DefaultValue = string.Empty;
                columnModel.ExtendedProperties.Add(AppProperties.PrimaryKey, primaryKey);
                columnModel.ExtendedProperties.Add(AppProperties.HeaderText, AppData.MateriasSubcategory[primaryKey]);
                columnModel.ExtendedProperties.Add(AppProperties.Alignment, AppProperties.AlignmentLeft);
                columnModel.ExtendedProperties.Add(AppProperties.DirectionVertical, AppProperties.EnableOption);
                dataTable.Columns.Add(columnModel);
                // The column is placed first and the action recorded afterwards, so undo starts
                // from the state that includes the new column.
                columnModel.SetOrdinal(selectedCriterioInicial.Index);
                var action = new AddColumnActionChange(Insert, Remove, columnModel);
                _view.Action.RecordAction(action);
                _view.UpdateButtons();
                CellChangeValue();
                _view.DataUpdate();
            }
        }

        /// <summary>
        /// The column must carry a PrimaryKey, because its value is read with ToString to find the
        /// materia; Name keeps the column name so EditSave can find the column again.
        /// </summary>
        public void EditCriterio(ICriterioInicialView view, string columnName)
        {
            var column = dataTable.Columns[columnName];
            view.Curso = _view.CursoMateria.curso;
            var viewC = new CriterioInicialPresenter(view);
            selectedCriterioInicial = new CriterioInicial
            {
                Index = column.Ordinal,
                Name = columnName,
                Descripcion = column.Caption,
                Materia = materias.FirstOrDefault(x => x.area == column.ExtendedProperties[AppProperties.PrimaryKey].ToString()),
            };
            viewC.Criterio = selectedCriterioInicial;
            viewC.Save += EditSave;
            viewC.Verify += Verify;
            viewC.Edit();
        }

        /// <summary>
        /// The old caption is kept before it is overwritten so the recorded action can restore it
        /// on undo.
        /// </summary>
        private void EditSave()
        {
            var column = dataTable.Columns[selectedCriterioInicial.Name];
            var descripcion = column.Caption;
            column.Caption = selectedCriterioInicial.Descripcion;
            _view.Columns[selectedCriterioInicial.Name].HeaderText = selectedCriterioInicial.Descripcion;
            var action = new EditColumnActionChange(Edit, selectedCriterioInicial.Name, descripcion,
                selectedCriterioInicial.Descripcion);
            _view.Action.RecordAction(action);
            _view.UpdateButtons();
            CellChangeValue();
        }

        /// <summary>
        /// Cell values and the ordinal are captured before the column is removed, because the
        /// removal takes them away; the action uses them to put the column back with its data in
        /// place. The column must hold strings, as values are read with Field&lt;string&gt;.
        /// </summary>
        public void DeleteCriterio(string columnName)
        {
            int index;
            var data = new object[dataTable.Rows.Count];
            for (index = 0; index < dataTable.Rows.Count; index++) data[index] = dataTable.Rows[index].Field<string>(columnName);
            var dataTableColumn = dataTable.Columns[columnName];
            var ordinal = dataTableColumn.Ordinal;
            dataTable.Columns.Remove(dataTableColumn);
            var c = _view.Columns[columnName];
            _view.Columns.Remove(c);
            var action = new RemoveColumnActionChange(Insert, Remove, dataTableColumn, ordinal, data);
            _view.Action.RecordAction(action);
            _view.UpdateButtons();
            CellChangeValue();
            _view.DataUpdate();
        }

        /// <summary>
        /// Columns on the fixed student and course list are skipped, so they cannot be deleted; an
        /// action is recorded only when at least one column was removed.
        /// </summary>
        public void DeleteCriterios(string[] columns)
        {
            var dts = new List<ColumnValue>();
            foreach (var columnName in columns)
            {
                if (columnName != AppProperties.CourseIdSubject && columnName != AppProperties.CurseId &&
                    columnName != AppProperties.StudentId && columnName != AppProperties.StudentMatricula &&
                    columnName != AppProperties.StudentNombre && columnName != AppProperties.ESTUDIANTE &&
                    columnName != AppProperties.MOCULTURA)
                {
                    var dts2 = new ColumnValue();
                    dts2.Values = new object[dataTable.Rows.Count];
                    for (var index = 0; index < dataTable.Rows.Count; index++)
                        dts2.Values[index] = dataTable.Rows[index].Field<string>(columnName);
                    var dataTableColumn = dataTable.Columns[columnName];
                    dts2.Column = dataTableColumn;
                    // The ordinal is read after earlier columns of the same call are already gone,
                    // so each stored index refers to the table without them.
                    dts2.Index = dataTableColumn.Ordinal;
                    dataTable.Columns.Remove(dataTableColumn);
                    dts.Add(dts2);
                    var c = _view.Columns[columnName];
                    _view.Columns.Remove(c);
                }
            }

            if (dts.Count > 0)
            {
                var action = new RemoveColumnsActionChange(Insert, Remove, dts.ToArray());
                _view.Action.RecordAction(action);
                _view.UpdateButtons();
                _view.DataUpdate();
            }
        }

        /// <summary>
        /// Rebuilds criteriosUpdate with one empty list per materia, keyed by abreviatura, then
        /// adds every column that has a PrimaryKey to the list of that key in column order; each
        /// PrimaryKey value must also be one of those abreviaturas or the indexer throws.
        /// </summary>
        public void AddEditCriteriosColumns(ICriterioInicialEditView view)
        {
            criteriosUpdate.Clear();
            foreach (var item in materias) criteriosUpdate.Add(item.abreviatura, new List<CriterioInicial>());

            foreach (DataColumn item in dataTable.Columns)
                if (item.ExtendedProperties.ContainsKey(AppProperties.PrimaryKey))
                    criteriosUpdate[item.ExtendedProperties[AppProperties.PrimaryKey].ToString()].Add(new CriterioInicial
                    {
                        Descripcion = item.Caption,
                        Index = item.Ordinal,
                        Name = item.ColumnName,
                        Materia = materias.FirstOrDefault(x => x.area == item.ExtendedProperties[AppProperties.PrimaryKey].ToString())
                    });

            view.Materias = materias;
            // AddNewCriteriosColumns later reads criteriosUpdate, so the editor's changes reach
            // the table only through this dictionary.
            var viewC = new CriterioInicialEditPresenter(view) { Criterios = criteriosUpdate };
            viewC.ChangedColumns += AddNewCriteriosColumns;
            viewC.Edit();
        }

        /// <summary>
        /// Walks the criteria of each key in order: an existing column only gets its new caption
        /// and moves index to its ordinal, and a new column is inserted right after the previous
        /// criterion. Example: an existing column at ordinal 7 followed by two new criteria places
        /// them at 8 and 9. With no existing column before it, a new column lands at ordinal 3.
        /// </summary>
        private void AddNewCriteriosColumns()
        {
            DataColumn newColumn;
            var index = 2;
            var columnsUpdate = new List<ColumnChange>();
            foreach (var CriterioKey in criteriosUpdate)
            {
                foreach (var Criterio in CriterioKey.Value)
                    if (dataTable.Columns.Contains(Criterio.Name))
                    {
                        var currentColumn = dataTable.Columns[Criterio.Name];
                        currentColumn.Caption = Criterio.Descripcion;
                        _view.Columns[Criterio.Name].HeaderText = Criterio.Descripcion;
                        index = currentColumn.Ordinal;
                    }
                    else
                    {
                        newColumn = new DataColumn(Criterio.Name, typeof(string));
                        newColumn.Caption = Criterio.Descripcion;
                        newColumn.DefaultValue = string.Empty;
                        newColumn.ExtendedProperties.Add(AppProperties.PrimaryKey, CriterioKey.Key);
                        newColumn.ExtendedProperties.Add(AppProperties.HeaderText,
                            AppData.MateriasSubcategory[CriterioKey.Key]);
                        newColumn.ExtendedProperties.Add(AppProperties.Alignment, AppProperties.AlignmentLeft);
                        newColumn.ExtendedProperties.Add(AppProperties.DirectionVertical, AppProperties.EnableOption);
                        dataTable.Columns.Add(newColumn);
                        index++;
                        newColumn.SetOrdinal(index);
                        columnsUpdate.Add(new ColumnChange
                            { Column = newColumn, Index = index, Name = newColumn.ColumnName });
                    }
            }

            // Only the added columns form the undoable action; caption changes are not recorded,
            // and criteria missing from the lists leave their columns in the table.
            if (columnsUpdate.Count > 0)
            {
                var action = new AddColumnsActionChange(Insert, Remove, columnsUpdate.ToArray());
                _view.Action.RecordAction(action);
                _view.UpdateButtons();
            }

            CellChangeValue();
            _view.DataUpdate();
        }

        /// <summary>
        /// The wizard collects criteria from another course, period and materia; if Iniciar returns
        /// true they are merged with the same rules as AddNewCriteriosColumns, starting from index
        /// 2.
        /// </summary>
        public void ImportarCriterios(ICriterioInicialWizardView view1, ICriterioInicialWizardPanelCourse view2,
            ICriterioInicialWizardPanelPeriodo view3, ICriterioInicialWizardPanelMateria view4,
            ICriterioInicialWizardPanelConfirmacion view5)
        {
            var controller = new CriterioInicialWizardPresenter(view1, view2, view3, view4, view5);
            if (controller.Iniciar())
            {
                var settings = controller.GetSetting();
                var index = 2;
                var columnsUpdate = new List<ColumnChange>();
                foreach (var CriterioKey in settings.Criterios)
                {
                    foreach (var Criterio in CriterioKey.Value)
                        if (dataTable.Columns.Contains(Criterio.Name))
                        {
                            var currentColumn = dataTable.Columns[Criterio.Name];
                            currentColumn.Caption = Criterio.Descripcion;
                            _view.Columns[Criterio.Name].HeaderText = Criterio.Descripcion;
                            index = currentColumn.Ordinal;
                        }
                        else
                        {
                            var newColumn = new DataColumn(Criterio.Name, typeof(string));
                            newColumn.Caption = Criterio.Descripcion;
                            newColumn.DefaultValue = string.Empty;
                            newColumn.ExtendedProperties.Add(AppProperties.PrimaryKey, CriterioKey.Key);
                            newColumn.ExtendedProperties.Add(AppProperties.HeaderText,
                                AppData.MateriasSubcategory[CriterioKey.Key]);
                            newColumn.ExtendedProperties.Add(AppProperties.Alignment, AppProperties.AlignmentLeft);
                            newColumn.ExtendedProperties.Add(AppProperties.DirectionVertical,
                                AppProperties.EnableOption);
                            dataTable.Columns.Add(newColumn);
                            index++;
                            newColumn.SetOrdinal(index);
                            columnsUpdate.Add(new ColumnChange
                                { Column = newColumn, Index = index, Name = newColumn.ColumnName });
                        }
                }

                // Here the action is recorded even when no column was added.
                var action = new AddColumnsActionChange(Insert, Remove, columnsUpdate.ToArray());
                _view.Action.RecordAction(action);
                _view.UpdateButtons();
                CellChangeValue();
                _view.DataUpdate();
            }
        }

        /// <summary>
        /// bookPresenter must be set before any column is added, edited or deleted, since every
        /// change ends here.
        /// </summary>
        public void CellChangeValue()
        {
            bookPresenter.OnChangeValue();
        }

        /// <summary>
        /// The table name is derived from the course and the period; when AppBook has no such
        /// table, dataTable and the view's data keep their previous values.
        /// </summary>
        public void LoadData2()
        {
            var TableName = AppBook.GetNameTableCalificacion(_view.CursoMateria.curso, _view.Periodo.id);
            if (AppBook.Contains(TableName))
            {
                dataTable = AppBook.Get(TableName);
                _view.Data = dataTable;
            }
        }

        /// <summary>
        /// Accepting first makes the saved rows the new baseline, so a later RemoveData2 reverts to
        /// this save; the rows and the schema are stored as two XML strings on registroInicial.
        /// </summary>
        public void Save_Notas()
        {
            try
            {
                dataTable.AcceptChanges();
                var writer = new StringWriter();
                dataTable.WriteXml(writer);
                
                registroInicial.data = writer.ToString();
                writer = new StringWriter();
                dataTable.WriteXmlSchema(writer);
                registroInicial.esquema = writer.ToString();
                _registroInicialRepository.Insert(registroInicial);
                _view.MessageService.ShowMessage(AppMessages.UpdateSuccess);
            }
            catch (Exception ex)
            {
                _view.MessageService.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Returns the path of the PDF in the temp folder, or an empty string when no teacher name
        /// is configured or the report fails.
        /// </summary>
        public string GeneratePdf()
        {
            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                _view.MessageService.ShowError(AppMessages.ConfigDocenteMessage);
                return string.Empty;
            }

            // The timestamp in the name keeps each export in its own file.
            var file = $"CalificacionesIndicativas{DateTime.Now:yyyyMMdd_HHmmss}.pdf";
            var pathTemp = Path.Combine(Path.GetTempPath(), file);
            // The sort stays set on dataTable.DefaultView after this call; ToTable copies the rows
            // in student order into a separate table for the report.
            dataTable.DefaultView.Sort = AppProperties.StudentOrden;
            var newDataTable = dataTable.DefaultView.ToTable(AppProperties.TableName);
            try
            {
                var rpt = new PdfReportData
                {
                    Page = AppData.PageSettingsNote,
                    Logo1 = _storageRepository.DownloadImage(AppProperties.Logo1Name),
                    Logo2 = _storageRepository.DownloadImage(AppProperties.Logo2Name),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    Titulo = "REGISTRO INDICATIVO " + AppData.PeriodosLiteral[_view.Periodo.id],
                    Nivel = _view.CursoMateria.curso.nivel.descripcion,
                    Area = null,
                    Grado = $"{_view.CursoMateria.curso.grado} \"{_view.CursoMateria.curso.paralelo}",
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = newDataTable.GetTableCalificacionInicial()
                };
                // A parameter chooses between the QuestPDF document and the older
                // RegistroCalificacionPdf writer; both write to pathTemp.
                if (AppData.Parametros.UseNewReportPdf)
                    new RegistroCalificacionDocument(rpt).GeneratePdf(pathTemp);
                else
                    new RegistroCalificacionPdf(rpt, pathTemp).Compose();
                return pathTemp;
            }
            catch (Exception ex)
            {
                _view.MessageError(ex.Message, AppMessages.CreatePdfMessage);
                return string.Empty;
            }
        }

        /// <summary>
        /// Stores the grade table's rows as XML in the grade book's NoteTable of the same name,
        /// from where the book reloads them; the columns go with the book's structure.
        /// </summary>
        public void SaveData2()
        {
            // Rows are accepted only after the NoteTable is stored, so if storing fails the
            // pending changes remain and RemoveData2 can still revert them.
            try
            {
                using (var stream = new StringWriter())
                {
                    dataTable.WriteXml(stream);
                    // The table name yields the level (Item1) and type (Item2) stored with the
                    // NoteTable.
                    var info = Infrastructure.Util.GetTypeTable(dataTable.TableName);
                    RepositoryFactory.GetNoteTableRepository().Insert(new NoteTable
                    {
                        Id = dataTable.TableName,
                        Level = info.Item1,
                        Type = info.Item2,
                        Data = stream.ToString()
                    });
                }
                dataTable.AcceptChanges();
                _view.MessageService.ShowMessage(AppMessages.UpdateSuccess);
            }
            catch (Exception ex)
            {
                _view.MessageService.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Puts the rows back as they were at the last save.
        /// </summary>
        public void RemoveData2()
        {
            dataTable?.RejectChanges();
        }

        /// <summary>
        /// Writes and opens the statistics workbook of the course: students by gender from the
        /// student table, and students by the valoración of their average (ED, DA, DO, DP).
        /// </summary>
        public void ExportExcelStatistics()
        {
            // The student table is read without a Contains check, so it must already be in
            // AppBook.
            var estudiantes = AppBook.Get(AppBook.GetNameTableEstudiante(_view.CursoMateria.curso));
            // Each row's MOCULTURA value is counted by exact match; values other than ED, DA, DO
            // or DP fall in no bucket.
            var promedios = dataTable.AsEnumerable().Select(r => r.Field<string>(AppProperties.MOCULTURA)).ToList();
            var datos = new EstadisticaDatos
            {
                TotalInscritos = estudiantes.Rows.Count,
                TotalFemeninos = estudiantes.AsEnumerable().Count(c => c.Field<string>(Constants.Genero) == "0"),
                TotalMasculinos = estudiantes.AsEnumerable().Count(c => c.Field<string>(Constants.Genero) == "1"),
                EnDesarrollo = promedios.Count(v => v == "ED"),
                DesarrolloAceptable = promedios.Count(v => v == "DA"),
                DesarrolloOptimo = promedios.Count(v => v == "DO"),
                DesarrolloPleno = promedios.Count(v => v == "DP")
            };

            // The workbook is filled with header data, then the figures, then the logo, and only
            // then saved and opened.
            var estadisticaExcel = new EstadisticaExcel();
            estadisticaExcel.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, _view.CursoMateria, _view.Periodo.id);
            estadisticaExcel.LlenarEstadistica(datos);
            estadisticaExcel.Logo2(_storageRepository.DownloadImage(AppProperties.Logo2Name));
            estadisticaExcel.Save();
            estadisticaExcel.OpenFile();
        }

        public void UpdateButtons()
        {
            _view.UpdateButtons();
        }

        public void Undo()
        {
            _view.Undo();
        }

        public void Redo()
        {
            _view.Redo();
        }


        /// <summary>
        /// The fonts are attached to grid styles in DataComplete, so the presenter should be
        /// disposed only once the grid no longer draws with them.
        /// </summary>
        public void Dispose()
        {
            boldFontIndicativo.Dispose();
            boldFontOr.Dispose();
            boldFontSsOr.Dispose();
        }

        public void ExportarBorradorExcel()
        {
            //===(Exportar borradores
            BorradorInicialExcel.InitializeExcel();
            BorradorInicialExcel.LlenarDatos(AppData.Parametros.profesor, AppData.Parametros.unidad, _view.CursoMateria, _view.Periodo.id);
            BorradorInicialExcel.LlenarEstudiantes(ObtenerEstudiantes().ToList());
            BorradorInicialExcel.Logo1(_storageRepository.DownloadImage(AppProperties.Logo1Name));
            BorradorInicialExcel.Logo2(_storageRepository.DownloadImage(AppProperties.Logo2Name));
            BorradorInicialExcel.Save();
            BorradorInicialExcel.OpenFile();
        }

        /// <summary>
        /// Returns the course's students in StudentOrden order, each row converted to Estudiante,
        /// or an empty list when AppBook has no student table; the sort stays set on the table's
        /// DefaultView.
        /// </summary>
        private List<Estudiante> ObtenerEstudiantes()
        {
            List<Estudiante> _ret = new List<Estudiante>();
            String _tableEst = AppBook.GetNameTableEstudiante(_view.CursoMateria.curso);
            if (AppBook.Contains(_tableEst))
            {
                DataTable _dt = AppBook.Get(_tableEst);
                _dt.DefaultView.Sort = AppProperties.StudentOrden;
                var newDataTable = _dt.DefaultView.ToTable(AppProperties.TableName);
                foreach (DataRow _row in newDataTable.Rows)
                {
                    Estudiante _estudiante = (Estudiante)_row;
                    _ret.Add(_estudiante);
                }
            }
            return _ret;
        }


    }
}
