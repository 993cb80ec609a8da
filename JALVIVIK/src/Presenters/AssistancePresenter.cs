/*
 * Drives an attendance grid backed by a DataTable whose date columns sit between two leading and
 * nine trailing fixed columns. Each date column keeps its layout and its date string in
 * ExtendedProperties. Adding, editing and deleting dates first change the DataTable and drop the
 * matching grid column where needed. They then record a change that holds Execute* delegates able
 * to redo or reverse it, and ask the view to refresh. DataComplete turns the column metadata into
 * grid settings and month group headers and leaves each date column's DateTime in the grid
 * column's Tag, which EditDate and EditColumns read later. For primary level, handlers copy date
 * cells and column removals into an auxiliary per-period table and recompute that row's totals;
 * SaveData2 stores the table as XML and GeneratePdf builds a report from a sorted copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Controllers;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Events;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.UnreAction;
using JALVIVIK.Presentation.Views.ViewContracts;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using QuestPDF.Fluent;
using EventArgs = System.EventArgs;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using GraphicsUnit = System.Drawing.GraphicsUnit;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Holds one view and one attendance table for its lifetime; Dispose detaches the DataTable
    /// handlers that LoadData2 may attach.
    /// </summary>
    internal class AssistancePresenter : IDisposable
    {
        /// <summary>
        /// The view supplies the course, the period, the grid columns, the group headers and the
        /// undo recorder, and every operation here reads or changes it.
        /// </summary>
        private readonly IAssistanceControl _view;
        private readonly IStorageRepository _storageRepository;
        private readonly INoteTableRepository _noteTableRepository;
        /// <summary>
        /// Attendance table for the current course and period, taken from AppBook by LoadData2;
        /// every other method assumes it has been set.
        /// </summary>
        private DataTable dtAsistencia;
        /// <summary>
        /// nameTable is the AppBook key of dtAsistencia and the Id used by SaveData2; nameTableAux
        /// is rewritten by each mirror handler and read by CalculateColumns, so it names the right
        /// table only right after a handler sets it.
        /// </summary>
        private string nameTableAux, nameTable;
        private AssistanceBookPresenter _bookPresenter;
        /// <summary>
        /// Shared bold font for bordered columns and group headers.
        /// </summary>
        private readonly Font font = new Font("Calibri", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
        /// <summary>
        /// Snapshot of the grid's date columns built by EditColumns and read back by
        /// OnChangedColumns once the edit dialog reports changes.
        /// </summary>
        private readonly List<FechaEx> _dates = new List<FechaEx>();
        /// <summary>
        /// Date handled by the month dialog; AddDate and EditDate replace it, and the dialog's Save
        /// and Verify handlers read it, so two dialogs open at once would share it.
        /// </summary>
        private FechaEx _objDate = new FechaEx();

        /// <summary>
        /// Registers itself with the view before loading; LoadData2 reads the view's CursoMateria
        /// and Periodo, so the view must already hold them when this runs.
        /// </summary>
        public AssistancePresenter(IAssistanceControl c)
        {
            _view = c;
            _view.SetController(this);
            _storageRepository = RepositoryFactory.GetStorageRepository();
            _noteTableRepository = RepositoryFactory.GetNoteTableRepository();

            LoadData2();
        }

        /// <summary>
        /// Must be assigned before CellChangeValue or OnChangedColumns run, since both call into
        /// it.
        /// </summary>
        public AssistanceBookPresenter bookPresenter
        {
            get => _bookPresenter;
            set => _bookPresenter = value;
        }

        ~AssistancePresenter()
        {
        }

        public void UpdateButtons() => _view.UpdateButtons();

        /// <summary>
        /// Resetear Datos de la columna seleccionada 
        /// </summary>
        public void Undo()
        {
            // Undo and redo go to the view, which holds the recorder that the changes recorded
            // here were stored in.
            _view.Undo();
        }

        /// <summary>
        /// Rehacer la prestación de datos de la columna seleccionada
        /// </summary>
        public void Redo()
        {
            _view.Redo();
        }

        /// <summary>
        /// Re-adds a column object that was removed earlier and puts it back at ordinal e; only the
        /// table changes here and the view is asked to refresh.
        /// </summary>
        private void ExecuteAddColumn(DataColumn c, int e)
        {
            dtAsistencia.Columns.Add(c);
            c.SetOrdinal(e);
            _view.DataUpdate();
        }

        /// <summary>
        /// The Contains check lets a replay run when the column is already gone; the grid column is
        /// found by the same name and removed with it.
        /// </summary>
        private void ExecuteRemoveColumn(DataColumn c)
        {
            if (dtAsistencia.Columns.Contains(c.ColumnName))
            {
                dtAsistencia.Columns.Remove(c);
                var column = _view.Columns[c.ColumnName];
                _view.Columns.Remove(column);
                _view.DataUpdate();
            }
        }

        /// <summary>
        /// Re-adds several columns in array order, each at its saved index; because SetOrdinal
        /// shifts later columns, the saved indexes match only when they are applied in the order
        /// they were recorded, which is the order OnChangedColumns uses.
        /// </summary>
        private void ExecuteAddColumns(ColumnChange[] columns)
        {
            foreach (var column in columns)
            {
                dtAsistencia.Columns.Add(column.Column);
                column.Column.SetOrdinal(column.Index);
            }

            _view.DataUpdate();
        }

        /// <summary>
        /// Removes the batch by column object and removes the grid columns by the Name saved with
        /// each change.
        /// </summary>
        private void ExecuteRemoveColumns(ColumnChange[] columns)
        {
            foreach (var column in columns)
            {
                dtAsistencia.Columns.Remove(column.Column);
                var c = _view.Columns[column.Name];
                _view.Columns.Remove(c);
            }

            _view.DataUpdate();
        }

        /// <summary>
        /// Looks the column up by oldColumnName, so the caller passes the name the column has at
        /// that moment; the column is then renamed, re-captioned, regrouped, re-dated and moved to
        /// match the target ColumnDate.
        /// </summary>
        private void ExecuteEditColumn(ColumnDate column, string oldColumnName)
        {
            var newColumn = dtAsistencia.Columns[oldColumnName]!;
            newColumn.ColumnName = AppData.AbrevMeses[column.Date.Month] + column.Date.Day;
            newColumn.Caption = column.Date.ToString(AppData.DefaultDateFormat) + "-" + AppData.Dias[column.Date.DayOfWeek];
            newColumn.ExtendedProperties[AttributesName.GroupName] = AppData.NameMeses[column.Date.Month];
            newColumn.ExtendedProperties[AttributesName.DateTime] = column.Date.ToString(AppData.DefaultFilterFormatYearMonthDay);
            newColumn.SetOrdinal(column.Index);

            // The grid column under the old name is removed rather than renamed before the view
            // refreshes.
            var newGridColumn = _view.Columns[oldColumnName];
            _view.Columns.Remove(newGridColumn);
            _view.DataUpdate();
        }

        /// <summary>
        /// Restores a deleted date column with its cell values; gridColumn holds one string per row
        /// by position, so the table must have the same rows in the same order as when DeleteDate
        /// captured them. Example: values {"1","","3"} go back to rows 0, 1 and 2.
        /// </summary>
        private void ExecuteAddColumnValue(DataColumn c, int e, object[] gridColumn)
        {
            dtAsistencia.Columns.Add(c);
            c.SetOrdinal(e);
            for (var i = 0; i < gridColumn.Length; i++)
                dtAsistencia.Rows[i].SetField(c, (string) gridColumn[i]);
            _view.DataUpdate();
        }

        /// <summary>
        /// Reverse of ExecuteAddColumnValue: removing the column drops its cell values too, and
        /// this happens only if the table still has a column of that name.
        /// </summary>
        private void ExecuteRemoveColumnValue(DataColumn c, int e)
        {
            if (dtAsistencia.Columns.Contains(c.ColumnName))
            {
                dtAsistencia.Columns.Remove(c);
                var column = _view.Columns[c.ColumnName];
                _view.Columns.Remove(column);
                _view.DataUpdate();
            }
        }

        /// <summary>
        /// Batch form of ExecuteAddColumnValue: each column's position is restored, then its
        /// per-row strings, and the view refreshes once at the end.
        /// </summary>
        private void ExecuteAddColumnValues(ColumnValue[] values)
        {
            foreach (var value in values)
            {
                dtAsistencia.Columns.Add(value.Column);
                value.Column.SetOrdinal(value.Index);
                for (var i = 0; i < value.Values.Length; i++)
                    dtAsistencia.Rows[i].SetField(value.Column, (string) value.Values[i]);
            }

            _view.DataUpdate();
        }

        /// <summary>
        /// Columns already gone are skipped, and the view refreshes after each removed column.
        /// </summary>
        private void ExecuteRemoveColumnValues(ColumnValue[] values)
        {
            foreach (var value in values)
            {
                if (!dtAsistencia.Columns.Contains(value.Column.ColumnName)) continue;
                dtAsistencia.Columns.Remove(value.Column);
                var column = _view.Columns[value.Column.ColumnName];
                _view.Columns.Remove(column);
                _view.DataUpdate();
            }
        }


        /// <summary>
        /// Adicionar columna de una fecha 
        /// </summary>
        /// <param name="c">Vista del mes</param>
        public void AddDate(IMonthView c, string e)
        {
            // The FechaEx handed to the dialog is the same object OnVerifyDate and
            // OnSaveNewDateColumn later read the chosen date from.
            var m = new MonthPresenter(c);
            _objDate = new FechaEx();
            m.Date = _objDate;
            m.Save += OnSaveNewDateColumn;
            m.Verify += OnVerifyDate;
            m.Edit();
        }

        /// <summary>
        /// Reports a duplicate when any column already has the name built from the month
        /// abbreviation and day, ignoring case. The name carries no year, so the same day and month
        /// in another year also counts. For an edit that keeps the same date, the edited column
        /// itself matches.
        /// </summary>
        private void OnVerifyDate(object sender, VerifyEventArgs e)
        {
            e.Exists = false;
            var c = AppData.AbrevMeses[_objDate.Fecha.Month] + _objDate.Fecha.Day;
            foreach (DataColumn column in dtAsistencia.Columns)
            {
                if (column.ColumnName.Equals(c, StringComparison.OrdinalIgnoreCase))
                {
                    e.Exists = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Presionar Boton guardar
        /// </summary>
        private void OnSaveNewDateColumn()
        {
            // Leaves when _objDate has a Nombre, which marks an existing column as set up by
            // EditDate.
            if (!string.IsNullOrEmpty(_objDate.Nombre)) return;
            // The insert position is found before the column is added, so the scan sees only the
            // dates already present.
            var c = GetIndexNewColumn(_objDate.Fecha);
            // The name is the month abbreviation plus the day number, and the caption is the
            // formatted date plus the weekday name; ExecuteEditColumn, OnSaveUpdateDateColumn,
            // LoadData2 and OnChangedColumns use the same scheme, and OnVerifyDate depends on it
            // to spot duplicates.
            var column = new DataColumn(AppData.AbrevMeses[_objDate.Fecha.Month] + _objDate.Fecha.Day,
                typeof(string))
            {
                Caption = _objDate.Fecha.ToString(AppData.DefaultDateFormat) + "-" + AppData.Dias[_objDate.Fecha.DayOfWeek],
                DefaultValue = string.Empty
            };
            // DataComplete reads these properties to style the grid column: vertical header text,
            // width 20, centered, bold font and visible, plus the date string that marks it as a
            // date column.
            column.ExtendedProperties.Add(AttributesName.GroupName, AppData.NameMeses[_objDate.Fecha.Month]);
            column.ExtendedProperties.Add(AttributesName.DirectionText, ExtendedStyle.True);
            column.ExtendedProperties.Add(AttributesName.Width, 20);
            column.ExtendedProperties.Add(AttributesName.Alignment, ExtendedStyle.Center);
            column.ExtendedProperties.Add(AttributesName.Border, ExtendedStyle.True);
            column.ExtendedProperties.Add(AttributesName.DateTime,
                _objDate.Fecha.ToString(AppData.DefaultFilterFormatYearMonthDay));
            column.ExtendedProperties.Add(AttributesName.Visible, ExtendedStyle.True);

            dtAsistencia.Columns.Add(column);
            column.SetOrdinal(c);

            // The column is already in the table, so the recorded change only serves later undo
            // and redo through the two delegates.
            var change = new AddColumnActionChange(ExecuteAddColumn, ExecuteRemoveColumn, column);
            _view.Action.RecordAction(change);

            _view.UpdateButtons();
            _view.DataUpdate();
            _view.CalculateRows2();
        }

        /// <summary>
        /// Obtener Indice para columna visual nueva
        /// </summary>
        /// <param name="c">Fecha</param>
        /// <returns>Indice</returns>
        private int GetIndexNewColumn(DateTime c)
        {
            // Columns are scanned in ordinal order, and the first dated column whose date is on or
            // after c gives the slot, so the new column goes just before it. Example: with 4 March
            // at ordinal 2 and 6 March at 3, adding 5 March returns 3 and 6 March moves to 4.
            foreach (DataColumn column in dtAsistencia.Columns)
            {
                // Fixed columns carry no date property and are skipped.
                if (column.ExtendedProperties[AttributesName.DateTime] == null) continue;
                var d = DateTime.ParseExact(column.ExtendedProperties[AttributesName.DateTime]!.ToString(),
                    AppData.DefaultFilterFormatYearMonthDay, null);
                if (c <= d)
                    return column.Ordinal;
            }

            // When no later date is found, the slot is just before the nine trailing fixed
            // columns. Example: with 15 columns this returns 6, so after the add the nine columns
            // at ordinals 7 to 15 stay last.
            return dtAsistencia.Columns.Count - 9;
        }

        public void EditDate(IMonthView c, string e)
        {
            // The grid column's Tag holds the DateTime that DataComplete parsed, and its Name
            // matches the table column, so _objDate carries both the current date and the name
            // OnSaveUpdateDateColumn uses to find the column.
            var column = _view.Columns[e];
            var m = new MonthPresenter(c);
            _objDate = new FechaEx
            {
                Fecha = (DateTime) column.Tag,
                Nombre = column.Name
            };
            m.Date = _objDate;
            m.Save += OnSaveUpdateDateColumn;
            m.Verify += OnVerifyDate;

            m.Edit();
        }

        /// <summary>
        /// Presinar Boton guardar
        /// </summary>
        private void OnSaveUpdateDateColumn()
        {
            // The old name, ordinal and date are captured before anything changes; that ColumnDate
            // is what the recorded change keeps for the reverse edit.
            var newColumn = dtAsistencia.Columns[_objDate.Nombre]!;
            var columnDateO = new ColumnDate
            {
                Name = newColumn.ColumnName,
                Index = newColumn.Ordinal,
                Date = DateTime.ParseExact(newColumn.ExtendedProperties[AttributesName.DateTime]!.ToString(),
                    AppData.DefaultFilterFormatYearMonthDay, null)
            };
            newColumn.ColumnName = AppData.AbrevMeses[_objDate.Fecha.Month] + _objDate.Fecha.Day;
            newColumn.Caption = _objDate.Fecha.ToString(AppData.DefaultDateFormat) + "-" + AppData.Dias[_objDate.Fecha.DayOfWeek];
            newColumn.ExtendedProperties[AttributesName.GroupName] = AppData.NameMeses[_objDate.Fecha.Month];
            // The scan runs while the column still carries its old date string, so it matches the
            // column itself only when its place in date order does not change; a slot found after
            // the column is one less once the column leaves its place.
            var i = GetIndexNewColumn(_objDate.Fecha);
            if (i > newColumn.Ordinal) i--;
            newColumn.ExtendedProperties[AttributesName.DateTime] =
                _objDate.Fecha.ToString(AppData.DefaultFilterFormatYearMonthDay);

            newColumn.SetOrdinal(i);

            var columnDateN = new ColumnDate
            {
                Index = i,
                Date = _objDate.Fecha,
                Name = newColumn.ColumnName
            };

            // The grid column still has the old name, so it is fetched by _objDate.Nombre and
            // removed before the refresh.
            var gridColumn = _view.Columns[_objDate.Nombre];
            _view.Columns.Remove(gridColumn);

            var change = new EditColumnDateActionChange(ExecuteEditColumn, columnDateO, columnDateN);
            _view.Action.RecordAction(change);
            _view.UpdateButtons();
            _view.DataUpdate();
        }

        /// <summary>
        /// Borrar columna de la cuadricula visual
        /// </summary>
        /// <param name="c">Nombre de la columna de cuadrado</param>
        public void DeleteDate(string c)
        {
            // Cell values are copied out first because removing the column drops them; the copies,
            // the column object and its ordinal let the recorded change put everything back.
            var values = new object[dtAsistencia.Rows.Count];
            for (var i = 0; i < dtAsistencia.Rows.Count; i++)
                values[i] = dtAsistencia.Rows[i].Field<string>(c);

            var column = dtAsistencia.Columns[c]!;

            var ordinal = column.Ordinal;
            dtAsistencia.Columns.Remove(column);
            var gridColumn = _view.Columns[c];
            _view.Columns.Remove(gridColumn);

            var change = new RemoveColumnActionChange(ExecuteAddColumnValue, ExecuteRemoveColumnValue, column, ordinal, values);

            _view.Action.RecordAction(change);

            _view.UpdateButtons();
            _view.DataUpdate();
        }

        /// <summary>
        /// Eliminar Columnas Días
        /// </summary>
        /// <param name="c">Nombre de la columna de cuadrado</param>
        public void DeleteDates(string[] c)
        {
            var columns = new List<ColumnValue>();
            foreach (var name in c)
            {
                // The eight fixed columns named here are skipped, so a mixed selection removes
                // only the other columns.
                if (name == AttributesName.Codigo ||
                    name == AttributesName.Nombre ||
                    name == AttributesName.Asistencia ||
                    name == AttributesName.Falta ||
                    name == AttributesName.Permiso ||
                    name == AttributesName.Atraso ||
                    name == AttributesName.DiasTrabajados ||
                    name == AttributesName.PorcentajeAsistencia)
                    continue;

                var value = new ColumnValue {Values = new object[dtAsistencia.Rows.Count]};
                for (var i = 0; i < dtAsistencia.Rows.Count; i++)
                    value.Values[i] = dtAsistencia.Rows[i].Field<string>(name);

                var column = dtAsistencia.Columns[name]!;
                value.Column = column;
                value.Index = column.Ordinal;
                dtAsistencia.Columns.Remove(column);
                columns.Add(value);
                var gridColumn = _view.Columns[name];
                _view.Columns.Remove(gridColumn);
            }

            // An undo entry is recorded only when at least one column was removed.
            if (columns.Count > 0)
            {
                var change = new RemoveColumnsActionChange(ExecuteAddColumnValues, ExecuteRemoveColumnValues, columns.ToArray());
                _view.Action.RecordAction(change);

                _view.UpdateButtons();
                _view.DataUpdate();
            }
        }

        /// <summary>
        /// Configurar varias propiedades: Color, Fuente,  cuadrícula visual
        /// </summary>
        public void DataComplete()
        {
            ColumnGroupHeader g = null;
            _view.GroupHeaders.Clear();

            // Walks the table columns in ordinal order, and each one is looked up in the grid
            // under the same name.
            foreach (DataColumn c in dtAsistencia.Columns)
            {
                var e = _view.Columns[c.ColumnName];
                // A null Tag marks a grid column that is not yet set up, so styling runs once per
                // column; afterwards Tag holds the parsed DateTime for date columns or the caption
                // for the others, which EditDate and EditColumns rely on.
                if (e.Tag == null)
                {
                    // Missing flags default to false for auto-filter, vertical text and read-only,
                    // but to true for visibility and to 30 for width.
                    e.FilterAutoScan = c.ExtendedProperties[AttributesName.AutoFilter] != null &&
                                       bool.Parse(c.ExtendedProperties[AttributesName.AutoFilter]!.ToString());
                    e.DirectionVertical = c.ExtendedProperties[AttributesName.DirectionText] != null &&
                                          bool.Parse(c.ExtendedProperties[AttributesName.DirectionText]!.ToString());
                    e.Visible = c.ExtendedProperties[AttributesName.Visible] == null ||
                                bool.Parse(c.ExtendedProperties[AttributesName.Visible]!.ToString());
                    e.HeaderText = c.Caption;
                    e.Width = c.ExtendedProperties[AttributesName.Width] == null
                        ? 30
                        : int.Parse(c.ExtendedProperties[AttributesName.Width]!.ToString());
                    e.DataType = c.DataType;
                    e.Tag = c.ExtendedProperties[AttributesName.DateTime] == null
                        ? (object) c.Caption
                        : DateTime.ParseExact(c.ExtendedProperties[AttributesName.DateTime]!.ToString(),
                            AppData.DefaultFilterFormatYearMonthDay, null);
                    e.ReadOnly = c.ExtendedProperties[AttributesName.ReadOnly] != null &&
                                 bool.Parse(c.ExtendedProperties[AttributesName.ReadOnly]!.ToString());
                    // A holiday stays out of the totals, as when it was marked.
                    if (c.ExtendedProperties[AttributesName.IsHoliday] != null)
                        e.CellMergeMode = CellMergeMode.AlwaysMerged;
                    switch (c.ExtendedProperties[AttributesName.Alignment].ToString())
                    {
                        case ExtendedStyle.Center:
                            e.CellStyles.Default.Alignment = Alignment.MiddleCenter;
                            break;

                        default:
                            e.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                            break;
                    }

                    // Columns without auto-scan filtering lose both sorting and filtering.
                    if (!e.FilterAutoScan)
                    {
                        e.ColumnSortMode = ColumnSortMode.None;
                        e.EnableFiltering = Tbool.False;
                    }

                    // Bordered columns, which include every date column built in this class, get
                    // the shared bold font.
                    if (c.ExtendedProperties[AttributesName.Border] != null &&
                        bool.Parse(c.ExtendedProperties[AttributesName.Border]!.ToString()))
                    {
                        e.HeaderStyles.Default.Font = font;
                        e.CellStyles.Default.Font = font;
                    }
                }

                // Headers are rebuilt on every call because the collection was cleared above; a
                // header spans from the first ordinal of its group by one step per member column,
                // so one month's columns are taken to sit side by side. Example: Marzo columns at
                // ordinals 2 to 5 create a header with Start 2 and End 1, and four increments
                // leave End at 5.
                if (c.ExtendedProperties[AttributesName.GroupName] != null)
                {
                    g = _view.GroupHeaders[c.ExtendedProperties[AttributesName.GroupName].ToString()];
                    if (g == null)
                    {
                        g = new ColumnGroupHeader();
                        g.HeaderText = c.ExtendedProperties[AttributesName.GroupName].ToString();
                        g.Name = c.ExtendedProperties[AttributesName.GroupName].ToString();
                        g.StartDisplayIndex = c.Ordinal;
                        g.EndDisplayIndex = c.Ordinal - 1;
                        g.RowHeight = 26;
                        g.ToolTip = g.HeaderText;
                        g.HeaderStyles.Default.Font = font;
                        g.HeaderStyles.Default.AllowWrap = Tbool.NotSet;
                        _view.GroupHeaders.Add(g);
                    }

                    g.EndDisplayIndex++;
                }
            }

            _view.AddSort();
        }

        /// <summary>
        /// Cargar los datos del cuaderno
        /// </summary>
        public void LoadData2()
        {
            // && binds tighter than ||, so this reads as Inicial, or Primaria without AreaTecnica;
            // those courses work per month, with Periodo as the month number, and all others per
            // period.
            if (_view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelInicial) ||
                _view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelPrimaria) &&
                !_view.CursoMateria.AreaTecnica)
            {
                nameTable = AppBook.GetNameTableAsistencia(_view.CursoMateria.curso, _view.Periodo);
                _view.Relation =
                    AppBook.GetNameRelationEstudianteAsistencia(_view.CursoMateria.curso, _view.Periodo);
            }
            else
            {
                nameTable = AppBook.GetNameTableAsistencia(_view.CursoMateria, _view.Periodo);
                _view.Relation = AppBook.GetNameRelationEstudianteAsistencia(_view.CursoMateria, _view.Periodo);
            }

            // When AppBook has no table of this name, nothing is loaded and dtAsistencia keeps its
            // previous value.
            if (AppBook.Contains(nameTable))
            {
                dtAsistencia = AppBook.Get(nameTable);

                // The grouping here is (Inicial or Primaria) and not AreaTecnica. A count of 11
                // means only the fixed columns exist, so every weekday of the month is added from
                // ordinal 2 onward.
                if ((_view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelInicial) ||
                     _view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelPrimaria)) &&
                    !_view.CursoMateria.AreaTecnica && dtAsistencia.Columns.Count == 11)
                {
                    var f = 2;
                    // The year comes from the last period's start and Periodo is the month. Example: a
                    // 30-day month starting on a Monday yields 22 columns at ordinals 2 to 23, in
                    // date order because f grows by one each time.
                    var year = AppData.Periodos.Last().fechaInicio.Year;
                    var start = new DateTime(year, _view.Periodo, 1);
                    var days = DateTime.DaysInMonth(start.Year, start.Month);
                    var end = new DateTime(year, _view.Periodo, days);
                    foreach (var c in start.Range(end))
                    {
                        if (c.DayOfWeek == DayOfWeek.Saturday ||
                            c.DayOfWeek == DayOfWeek.Sunday) continue;
                        var column = new DataColumn(AppData.AbrevMeses[c.Month] + c.Day, typeof(string))
                        {
                            Caption = c.ToString(AppData.DefaultDateFormat) + "-" + AppData.Dias[c.DayOfWeek],
                            DefaultValue = string.Empty
                        };
                        column.ExtendedProperties.Add(AttributesName.GroupName, AppData.NameMeses[c.Month]);
                        column.ExtendedProperties.Add(AttributesName.DirectionText, ExtendedStyle.True);
                        column.ExtendedProperties.Add(AttributesName.Width, 20);
                        column.ExtendedProperties.Add(AttributesName.Alignment, ExtendedStyle.Center);
                        column.ExtendedProperties.Add(AttributesName.Border, ExtendedStyle.True);
                        column.ExtendedProperties.Add(AttributesName.DateTime,
                            c.ToString(AppData.DefaultFilterFormatYearMonthDay));
                        column.ExtendedProperties.Add(AttributesName.Visible, ExtendedStyle.True);

                        dtAsistencia.Columns.Add(column);
                        column.SetOrdinal(f);
                        f++;
                    }
                }

                // Bound once its day columns are in, so DataComplete sets them up as well.
                _view.Data = dtAsistencia;

                // Primary-level tables copy cell edits and column removals into the auxiliary
                // per-period table; Dispose detaches both handlers.
                if (_view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelPrimaria))
                {
                    dtAsistencia.Columns.CollectionChanged += columnCollectionChanged;
                    dtAsistencia.ColumnChanged += columnChanged;
                }

                if (_view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelInicial) ||
                    (_view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelPrimaria) &&
                     !_view.CursoMateria.AreaTecnica))
                    _view.MessageService.ShowMessageOpen(AppData.NameMeses[_view.Periodo]);
                else
                    _view.MessageService.ShowMessageOpen(AppData.PeriodosLiteral[_view.Periodo]);
            }
        }

        /// <summary>
        /// Metodo controlar cambio celda en tabla asistencia auxiliar
        /// </summary>
        private void columnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Only date columns are copied; the column's date picks the period and, through it,
            // the auxiliary table name.
            if (e.Column.ExtendedProperties.ContainsKey(AttributesName.DateTime))
            {
                var fecha = DateTime.ParseExact(e.Column.ExtendedProperties[AttributesName.DateTime]!.ToString(),
                    AppData.DefaultFilterFormatYearMonthDay, null);

                nameTableAux = AppBook.GetNameTableAsistenciaAuxiliar(_view.CursoMateria.curso, GetPeriodoId(fecha));
                // A column missing from the auxiliary table is cloned in and placed before its
                // nine trailing columns; ordinal is the count before the add, so 20 columns put it
                // at 11 and leave ordinals 12 to 20 for the nine.
                if (!AppBook.DbBook.Tables[nameTableAux].Columns.Contains(e.Column.ColumnName))
                {
                    var columnAux = e.Column.Clone();
                    var ordinal = AppBook.DbBook.Tables[nameTableAux].Columns.Count;
                    AppBook.DbBook.Tables[nameTableAux].Columns.Add(columnAux);
                    columnAux.SetOrdinal(ordinal - 9);
                }

                // Rows.Find matches the student's Codigo against the auxiliary table's primary
                // key, and the proposed value from the main table is copied unchanged.
                var row = AppBook.DbBook.Tables[nameTableAux].Rows.Find(e.Row.Field<string>(AttributesName.Codigo))!;
                row.SetField(e.Column.ColumnName, e.ProposedValue);

                OnCalculateColumnsRow(row);
            }
        }

        /// <summary>
        /// Metodo controlar cambio Columna en tabla asistencia auxiliar
        /// </summary>
        private void columnCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            // The date of every added or removed column is parsed, but only removals act: the
            // column of the same name leaves the auxiliary table and all its rows are recomputed.
            var column = e.Element as DataColumn;
            var fecha = DateTime.ParseExact(column!.ExtendedProperties[AttributesName.DateTime]!.ToString(),
                AppData.DefaultFilterFormatYearMonthDay, null);

            nameTableAux = AppBook.GetNameTableAsistenciaAuxiliar(_view.CursoMateria.curso, GetPeriodoId(fecha));
            if (e.Action == CollectionChangeAction.Remove)
                if (AppBook.DbBook.Tables[nameTableAux].Columns.Contains(column.ColumnName))
                {
                    AppBook.DbBook.Tables[nameTableAux].Columns.Remove(column.ColumnName);
                    CalculateColumns();
                }
        }

        /// <summary>
        /// Metodo calcular los totales de asistencia de una fila en tabla asistencia auxiliar
        /// </summary>
        private void OnCalculateColumnsRow(DataRow row)
        {
            // Counts the codes 1 to 4 across the whole row's text cells (the totals are numbers);
            // the count of "2" is stored in Falta and the count of "3" in Permiso, the same
            // columns GeneratePdf reads back as licence and absence totals.
            var oTotal = row.ItemArray.Count(x => x as string == "1");
            var oTotalLicencia = row.ItemArray.Count(x => x as string == "2");
            var oTotalFalta = row.ItemArray.Count(x => x as string == "3");
            var atrasoCount = row.ItemArray.Count(x => x as string == "4");
            // Every column beyond the 11 fixed ones counts as a worked day, so 33 columns give 22.
            var diasTrabajados = row.ItemArray.Count() - 11;

            row.SetField(AttributesName.Asistencia, oTotal);
            row.SetField(AttributesName.Falta, oTotalLicencia);
            row.SetField(AttributesName.Permiso, oTotalFalta);
            row.SetField(AttributesName.Atraso, atrasoCount);
            row.SetField(AttributesName.DiasTrabajados, diasTrabajados);

            // Late marks count as attendance, but each full three of them takes one day off:
            // atrasoCount / 3 is integer division, so 5 late marks subtract 1, and noa is at least
            // 1 whenever t is positive.
            var t = oTotal + atrasoCount + oTotalLicencia;
            var division = (decimal) (atrasoCount / 3);

            decimal noa;
            if (t <= 0)
                noa = 0;
            else if (t - Math.Truncate(division) < 1)
                noa = 1;
            else
                noa = t - Math.Truncate(division);

            if (noa < 1)
                row.SetField(AttributesName.PorcentajeAsistencia, 0m);
            else
            {
                // tipoCalificacion picks a 0 to 100 percentage; otherwise the same ratio is scaled
                // to 0 to 10. Example: 15 present, 2 code-2, 5 late and 22 days give t 22 and noa
                // 21, so 95, or 9.545 on the 0 to 10 scale, which rounds away from zero to 10.
                if (AppData.Parametros.tipoCalificacion)
                {
                    row.SetField(AttributesName.PorcentajeAsistencia,
                        Math.Round(100 * noa / diasTrabajados, 0, MidpointRounding.AwayFromZero));
                }
                else
                {
                    row.SetField(AttributesName.PorcentajeAsistencia,
                        Math.Round(
                            100 * noa / diasTrabajados * 10 / 100, 0,
                            MidpointRounding.AwayFromZero));
                }
            }
        }

        /// <summary>
        /// Metodo recalcular los totales de la tabla asistencia auxiliar cuando se elimina una columna
        /// </summary>
        private void CalculateColumns()
        {
            // Uses nameTableAux as columnCollectionChanged left it just before this call.
            foreach (var row in AppBook.DbBook.Tables[nameTableAux].Rows.Cast<DataRow>())
                OnCalculateColumnsRow(row);
        }

        /// <summary>
        /// Metodo comprobar el id periodo en base a las fechas
        /// </summary>
        private int GetPeriodoId(DateTime date)
        {
            // Periods are matched in list order with both ends included; a date in no period falls
            // back to id 1.
            foreach (var it in AppData.Periodos)
            {
                if (date >= it.fechaInicio && date <= it.fechaFinal)
                    return it.id;
            }

            return 1;
        }

        /// <summary>
        /// Passes a cell change to the book presenter, which must have been assigned through
        /// bookPresenter.
        /// </summary>
        public void CellChangeValue() => _bookPresenter.OnChangeValue();

        /// <summary>
        /// Metodo guardar data.
        /// </summary>
        public void SaveData2()
        {
            try
            {

                var stream = new StringWriter();
                // WriteXml without a mode writes the rows without the schema, so the column
                // properties are not part of this string.
                dtAsistencia.WriteXml(stream);
                var xmlTable = stream.ToString();

                // Stored under the same name AppBook uses for this table, with level 2 and the
                // attendance type; any failure is shown to the user instead of being thrown.
                var noteTable = new NoteTable
                {
                    Id = nameTable,
                    Level = 2,
                    Type = AppBook.Asistencia,
                    Data = xmlTable
                };
                _noteTableRepository.Insert(noteTable);

                _view.MessageService.ShowMessage(JALVIVIK.Presentation.Properties.Localization.DataSaved);
            }
            catch (Exception ex)
            {
                _view.MessageService.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Metodo resetear cambios tabla Asistencia.
        /// </summary>
        public void RemoveData2()
        {
            try
            {
                // Reverts rows to their state at the last AcceptChanges; columns added or removed
                // stay as they are, and any exception is swallowed.
                dtAsistencia.RejectChanges();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Editar propiedades columnas visuales
        /// </summary>
        public void EditColumns(IAssistanceEditView c)
        {
            // Date columns are recognised by the DateTime that DataComplete left in each grid
            // column's Tag, and each entry keeps the column name so OnChangedColumns can tell
            // existing dates from new ones.
            _dates.Clear();
            foreach (GridColumn it in _view.Columns)
            {
                var d = it.Tag;
                if (!(d is DateTime)) continue;
                var f = (DateTime) d;
                _dates.Add(new FechaEx {Fecha = f, Nombre = it.Name});
            }

            Periodo m;
            // Month mode builds the range for month Periodo in the year of the last period's
            // start; otherwise the range is the period whose id equals Periodo.
            if (_view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelInicial) ||
                _view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelPrimaria) &&
                !_view.CursoMateria.AreaTecnica)
            {
                m = new Periodo();
                var year = AppData.Periodos.Last().fechaInicio.Year;
                m.fechaInicio = new DateTime(year, _view.Periodo, 1);
                m.fechaFinal = new DateTime(year, _view.Periodo, DateTime.DaysInMonth(year, _view.Periodo));
            }
            else
                m = AppData.Periodos.FirstOrDefault(x => x.id.Equals(_view.Periodo));

            c.Nivel = _view.CursoMateria.curso.nivel.abreviatura;
            // Nivel and Fechas are set before Edit, and OnChangedColumns runs when the dialog
            // reports changed columns.
            var n = new AssistanceEditPresenter(c) {Fechas = _dates}; 
            n.ChangedColumns += OnChangedColumns;
            n.Edit(m.fechaInicio, m.fechaFinal);
        }

        private void OnChangedColumns()
        {
            var newColumns = new List<ColumnChange>();
            foreach (var date in _dates)
            {
                // Entries without a Nombre are new dates from the dialog, and names already in the
                // table are skipped, so a date is not added twice.
                if (!string.IsNullOrEmpty(date.Nombre)) 
                    continue;

                var columnName = AppData.AbrevMeses[date.Fecha.Month] + date.Fecha.Day;
                if (dtAsistencia.Columns.Contains(columnName))
                    continue;

                // Each slot is computed after the previous new column was added, so several new
                // dates still land in date order.
                var index = GetIndexNewColumn(date.Fecha);

                var column = new DataColumn(columnName, typeof(string))
                {
                    Caption = date.Fecha.ToString(AppData.DefaultDateFormat) + "-" + AppData.Dias[date.Fecha.DayOfWeek],
                    DefaultValue = string.Empty
                };
                column.ExtendedProperties.Add(AttributesName.GroupName, AppData.NameMeses[date.Fecha.Month]);
                column.ExtendedProperties.Add(AttributesName.DirectionText, ExtendedStyle.True);
                column.ExtendedProperties.Add(AttributesName.Width, 20);
                column.ExtendedProperties.Add(AttributesName.Alignment, ExtendedStyle.Center);
                column.ExtendedProperties.Add(AttributesName.Border, ExtendedStyle.True);
                column.ExtendedProperties.Add(AttributesName.DateTime,
                    date.Fecha.ToString(AppData.DefaultFilterFormatYearMonthDay));
                column.ExtendedProperties.Add(AttributesName.Visible, ExtendedStyle.True);
                dtAsistencia.Columns.Add(column);
                column.SetOrdinal(index);
                newColumns.Add(new ColumnChange {Column = column, Index = index, Name = column.ColumnName});
            }

            // All added columns form one undo entry, with their indexes in the order applied; the
            // book notification and refresh happen even when nothing was added.
            if (newColumns.Count > 0)
            {
                var change = new AddColumnsActionChange(ExecuteAddColumns, ExecuteRemoveColumns, newColumns.ToArray());
                _view.Action.RecordAction(change);

                _view.UpdateButtons();
            }

            CellChangeValue();
            _view.DataUpdate();
        }

        /// <summary>
        ///     Metodo generar pdf requerimiento cliente.
        /// </summary>
        public string GeneratePdf()
        {
            // A report needs the teacher's name; without it an error is shown and an empty path is
            // returned, the same value the method returns on failure.
            if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
            {
                _view.MessageService.ShowError(JALVIVIK.Presentation.Properties.Localization.TeacherNameRequired);
                return string.Empty;
            }

            // The file goes to the temp folder with a timestamp in its name, where hh is the
            // 12-hour clock.
            var fileName = string.Format(JALVIVIK.Presentation.Properties.Localization.AttendanceFileName, DateTime.Now.ToString("yyyy-MM-dd_hh_mm_ss"));
            var nameFile = Path.Combine(Path.GetTempPath(), fileName);

            // Setting the sort on DefaultView also leaves dtAsistencia's default view sorted;
            // ToTable copies the rows in that order for the report.
            dtAsistencia.DefaultView.Sort = AttributesName.OrderByPaternoMaterno;
            var data = dtAsistencia.DefaultView.ToTable(AttributesName.Default);

            string ruta;
            try
            {
                // The total columns are read with Field<int>, so they must hold integers; with no
                // rows, Average throws, and the catch below turns that into an error message and
                // an empty path.
                var dataPdf = new PdfReportData
                {
                    Page = AppData.PageSettingsAttendance,
                    Logo1 = _storageRepository.DownloadImage("idLogoAnterior"),
                    Logo2 = _storageRepository.DownloadImage("idLogoMinisterio"),
                    Distrito = AppData.Parametros.unidad.distrito,
                    UnidadEducativa = AppData.Parametros.unidad.nombre,
                    Titulo = GetTitle(),
                    Nivel = _view.CursoMateria.curso.nivel.descripcion,
                    Area = GetMateriaArea(),
                    Grado = _view.CursoMateria.curso.grado + @"""" + _view.CursoMateria.curso.paralelo,
                    Profesor = AppData.Parametros.profesor.nombre,
                    Idc = AppData.Parametros.profesor.ci,
                    LugarFecha = AppData.Parametros.unidad.Lugar,
                    TableDatos = JALVIVIK.Controllers.DataTableExtensions.GetTableAsistencia(data),
                    CuadroAsistencia = new CuadroAsistencia
                    {
                        SumAsistencia = data.AsEnumerable().Sum(r => r.Field<int>(AttributesName.Asistencia)),
                        SumLicencia = data.AsEnumerable().Sum(r => r.Field<int>(AttributesName.Falta)),
                        SumFalta = data.AsEnumerable().Sum(r => r.Field<int>(AttributesName.Permiso)),
                        SumAtraso = data.AsEnumerable().Sum(r => r.Field<int>(AttributesName.Atraso)),
                        SumDiasTrabajado = data.AsEnumerable().Sum(r => r.Field<int>(AttributesName.DiasTrabajados)),

                        PromAsistencia = data.AsEnumerable().Average(r => r.Field<int>(AttributesName.Asistencia)),
                        PromLicencia = data.AsEnumerable().Average(r => r.Field<int>(AttributesName.Falta)),
                        PromFalta = data.AsEnumerable().Average(r => r.Field<int>(AttributesName.Permiso)),
                        PromAtraso = data.AsEnumerable().Average(r => r.Field<int>(AttributesName.Atraso)),
                        PromDiasTrabajado = data.AsEnumerable().Average(r => r.Field<int>(AttributesName.DiasTrabajados))
                    }
                };

                // UseNewReportPdf picks the QuestPDF document; otherwise RegistroAsistenciaPdf
                // composes the file.
                if (AppData.Parametros.UseNewReportPdf)
                {
                    new RegistroAsistenciaDocument(dataPdf).GeneratePdf(nameFile);
                }
                else
                {
                    new RegistroAsistenciaPdf(dataPdf, nameFile).Compose();
                }

                ruta = nameFile;
            }
            catch (Exception exception)
            {
                _view.MessageError(exception.Message, JALVIVIK.Presentation.Properties.Localization.ErrorTitle);
                ruta = string.Empty;
            }

            return ruta;
        }

        private string GetTitle()
        {
            // The title ends with the month name in month mode and with the period name otherwise,
            // using the same course test as LoadData2.
            if (_view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelInicial) ||
                _view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelPrimaria) &&
                !_view.CursoMateria.AreaTecnica)
                return JALVIVIK.Presentation.Properties.Localization.AttendanceTitle + AppData.NameMeses[_view.Periodo];
            return JALVIVIK.Presentation.Properties.Localization.AttendanceTitle + AppData.PeriodosLiteral[_view.Periodo];
        }

        private string GetMateriaArea()
        {
            // The area is left null in month mode and is taken from the subject otherwise.
            return _view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelInicial) ||
                   _view.CursoMateria.curso.nivel.abreviatura.Equals(AppData.NivelPrimaria) &&
                   !_view.CursoMateria.AreaTecnica
                ? null
                : _view.CursoMateria.materia.area;
        }

        /// <summary>
        /// Observar fecha selección nombrada feriado
        /// </summary>
        /// <param name="c">Propiedades de la vista</param>
        /// <param name="e">Nombre de la columna siendo referenciada</param>
        public void SetHoliday(IHolidayView c, string e)
        {
            // Only columns whose stored date parses with the invariant culture can be marked; any
            // other column returns without a dialog.
            var column = dtAsistencia.Columns[e]!;
            if (column.ExtendedProperties[AttributesName.DateTime] == null ||
                !DateTime.TryParseExact(column.ExtendedProperties[AttributesName.DateTime]!.ToString(),
                    AppData.DefaultFilterFormatYearMonthDay, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                return;

            new HolidayPresenter(c);
            c.Fecha = date;
            // The date is set on the view before the dialog opens, and nothing changes unless the
            // dialog returns OK.
            if (c.OpenViewDialog() != DialogResult.OK)
                return;
            column.Caption = date.ToString(AppData.DefaultDateFormat) + "-" + AppData.Dias[date.DayOfWeek] + "-" + c.Descripcion;
            // The caption is rebuilt from the date and the properties are set by key, so marking
            // the same column again replaces the earlier holiday name.
            column.ExtendedProperties[AttributesName.IsHoliday] = ExtendedStyle.True;
            column.ExtendedProperties[AttributesName.HolidayName] = c.Descripcion;
        }

        /// <summary>
        /// Eliminar nombrar fecha selección
        /// </summary>
        /// <param name="pos">Nombre de la columna siendo refereniada</param>
        public void RemoveHoliday(string pos)
        {
            // Takes back what SetHoliday added: the description at the end of the caption and the
            // two properties.
            var column = dtAsistencia.Columns[pos]!;
            if (column.ExtendedProperties[AttributesName.IsHoliday] == null)
                return;
            var suffix = "-" + column.ExtendedProperties[AttributesName.HolidayName];
            if (column.Caption.EndsWith(suffix))
                column.Caption = column.Caption.Substring(0, column.Caption.Length - suffix.Length);
            column.ExtendedProperties.Remove(AttributesName.IsHoliday);
            column.ExtendedProperties.Remove(AttributesName.HolidayName);
        }

        public void Dispose()
        {
            // Handlers are attached only for primary level, but removing one that was never
            // attached does nothing, so both are removed whenever the table exists.
            if (dtAsistencia != null)
            {
                dtAsistencia.Columns.CollectionChanged -= columnCollectionChanged;
                dtAsistencia.ColumnChanged -= columnChanged;
            }

            GC.SuppressFinalize(this);
        }
    }
}
