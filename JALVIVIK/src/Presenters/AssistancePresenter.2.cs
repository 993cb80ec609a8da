/*
 * Presents one month or period of a class attendance sheet. It loads a DataTable from AppBook into
 * the view, keeps one column per school day, and turns dialog results into column changes. Adding,
 * editing and deleting day columns goes through dialogs or an edit presenter whose callbacks read
 * the shared dateTime or lstFechasEx fields, change table, drop the matching grid column and
 * record an undoable action on view.Action. DataComplete then styles each grid column from its
 * DataColumn ExtendedProperties and groups day columns under month headers. For secondary courses,
 * table events mirror day columns and cell values into an auxiliary per-period table and recompute
 * its totals; GeneratePdf renders a sorted copy of the sheet.
 */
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
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;

namespace JALVIVIK.Presentation.Presenters
{
   /// <summary>
   /// Owns table from LoadData2 on; Dispose detaches the table event handlers that LoadData2 adds
   /// for secondary courses.
   /// </summary>
   internal class AssistancePresenter : IDisposable
   {
      /// <summary>
      /// Supplies the course data and period, and holds the grid columns and the action recorder
      /// that every column change goes through.
      /// </summary>
      private readonly IAssistanceControl view;

      private readonly IStorageRepository storageService;
      /// <summary>
      /// Bold font shared by bold columns and by every month group header.
      /// </summary>
      private readonly Font font =
         new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
      /// <summary>
      /// Unset until LoadData2 finds the attendance table in AppBook; most methods read it without
      /// a check.
      /// </summary>
      private DataTable table;
      /// <summary>
      /// Filled by EditColumns and handed to the edit presenter; Edition_ChangedColumns reads it
      /// back and turns unnamed entries into new columns.
      /// </summary>
      private readonly List<FechaEx> lstFechasEx = new List<FechaEx>();
      /// <summary>
      /// Shared with the open MonthPresenter: AddDate and EditDate replace it and pass it as Date,
      /// and the Save and Verify handlers read Fecha and Nombre back from it, so only one date
      /// dialog should be open at a time.
      /// </summary>
      private FechaEx dateTime = new FechaEx();
      /// <summary>
      /// Name of the auxiliary table last resolved by the table event handlers;
      /// RecalculateAuxiliarTable works on whichever table it names.
      /// </summary>
      private string nameTable;
      private AssistanceBookPresenter bookPresenterValue;

      #region Controller

      /// <summary>
      /// The presenter registers itself with the view before loading, so the view can call back
      /// into it while LoadData2 assigns view.Data.
      /// </summary>
      public AssistancePresenter(IAssistanceControl view)
      {
         this.view = view;
         this.view.SetController(this);
         storageService =
            RepositoryFactory.GetStorageRepository();
         LoadData2();
      }

      #endregion Controller

      #region DataColumn

      /// <summary>
      /// Undo/redo callback that re-adds one day column at its saved ordinal; existing rows receive
      /// the column's DefaultValue, an empty string for day columns.
      /// </summary>
      private void AddColumn_Action(DataColumn column, int index)
      {
         table.Columns.Add(column);
         column.SetOrdinal(index);
         view.DataUpdate();
      }

      /// <summary>
      /// The Contains check turns a repeated removal into a no-op; the grid column is dropped by
      /// name so it is built again on the next add.
      /// </summary>
      private void RemoveColumn_Action(DataColumn column)
      {
         if (!table.Columns.Contains(column.ColumnName)) return;
         table.Columns.Remove(column);
         var gridColumn = view.Columns[column.ColumnName];
         view.Columns.Remove(gridColumn);
         view.DataUpdate();
      }

      /// <summary>
      /// Batch callback for the columns added in Edition_ChangedColumns; each column goes back to
      /// its recorded index in list order, and the grid is refreshed once at the end.
      /// </summary>
      private void AddColumns_Action(UnreAction.ColumnChange[] list)
      {
         foreach (var item in list)
         {
            table.Columns.Add(item.Column);
            item.Column.SetOrdinal(item.Index);
         }
         view.DataUpdate();
      }

      /// <summary>
      /// Removes a batch by DataColumn reference, and each grid column by the Name recorded with
      /// it.
      /// </summary>
      private void RemoveColumns_Action(UnreAction.ColumnChange[] list)
      {
         foreach (var item in list)
         {
            table.Columns.Remove(item.Column);
            var gridColumn = view.Columns[item.Name];
            view.Columns.Remove(gridColumn);
         }
         view.DataUpdate();
      }

      /// <summary>
      /// Applies one side of a date edit: the column found by columnName is renamed and re-dated
      /// from oldDate and moved to oldDate.Index. Its grid column is dropped because DataComplete
      /// only sets header, Tag and style on grid columns whose Tag is still null.
      /// </summary>
      private void EditDateColumn_Action(ColumnDate oldDate, string columnName)
      {
         var column = table.Columns[columnName];

         column.ColumnName = $@"{AppData.AbrevMeses[oldDate.Date.Month]}{oldDate.Date.Day}";
         column.Caption = $@"{oldDate.Date.ToString(@"dd \d\e MMMM \d\e\l yyyy")} {AppData.Dias[oldDate.Date.DayOfWeek]}";
         column.ExtendedProperties[@"Periodo"] = AppData.NameMeses[oldDate.Date.Month];
         column.ExtendedProperties["Date"] = oldDate.Date.ToString("dd/MM/yyyy");

         column.SetOrdinal(oldDate.Index);
         var gridColumn = view.Columns[columnName];
         view.Columns.Remove(gridColumn);
         view.DataUpdate();
      }

      /// <summary>
      /// Restores a deleted day column: after inserting it at index, values[i] is written back to
      /// row i, so the values must have been captured in the same row order and the table must
      /// still hold at least values.Length rows.
      /// </summary>
      private void AddColumn_Action(DataColumn column, int index, object[] values)
      {
         table.Columns.Add(column);
         column.SetOrdinal(index);

         for (var i = 0; i < values.Length; i++)
         {
            table.Rows[i].SetField(column, (string)values[i]);
         }

         view.DataUpdate();
      }

      /// <summary>
      /// Callback paired with DeleteDate; index is not read here.
      /// </summary>
      private void RemoveColumn_Action(DataColumn column, int index)
      {
         if (!table.Columns.Contains(column.ColumnName)) return;
         table.Columns.Remove(column);
         var gridColumn = view.Columns[column.ColumnName];
         view.Columns.Remove(gridColumn);
         view.DataUpdate();
      }

      /// <summary>
      /// Re-applies a DeleteDates batch; columns already gone are skipped, and the grid is
      /// refreshed after each removal.
      /// </summary>
      private void RemoveColumns_Action(ColumnValue[] valors)
      {
         foreach (var item in valors)
         {
            if (table.Columns.Contains(item.Column.ColumnName))
            {
               table.Columns.Remove(item.Column);
               var gridColumn = view.Columns[item.Column.ColumnName];
               view.Columns.Remove(gridColumn);
               view.DataUpdate();
            }
         }
      }

      /// <summary>
      /// Restores a DeleteDates batch in array order, each column at its saved ordinal with its
      /// saved per-row strings; order matters because every SetOrdinal shifts the columns after it.
      /// </summary>
      private void AddColumns_Action(ColumnValue[] valors)
      {
         foreach (var item in valors)
         {
            table.Columns.Add(item.Column);
            item.Column.SetOrdinal(item.Index);

            for (var i = 0; i < item.Values.Length; i++)
            {
               table.Rows[i].SetField(item.Column, (string)item.Values[i]);
            }
         }
         view.DataUpdate();
      }

      #endregion DataColumn

      #region Metodos

      /// <summary>
      /// Assigned by the owner; CellChangeValue() calls through it, so it must be set before any
      /// cell change is reported.
      /// </summary>
      public AssistanceBookPresenter bookPresenter
      {
         get => bookPresenterValue;
         set => bookPresenterValue = value;
      }

      ~AssistancePresenter()
      {
      }

      #endregion

      #region Metodos Generales

      public void UpdateButtons()
      {
         view.UpdateButtons();
      }

      /// <summary>
      /// Undo and Redo only forward to the view, which owns the recorder filled through
      /// view.Action.RecordAction.
      /// </summary>
      public void Undo()
      {
         view.Undo();
      }

      public void Redo()
      {
         view.Redo();
      }

      #endregion

      #region Metodos DataColumns

      /// <summary>
      /// Opens the month dialog for a new day with a blank FechaEx; the date parameter is not read.
      /// Save adds the column and Verify reports duplicates.
      /// </summary>
      public void AddDate(IMonthView dia, string date)
      {
         var monthPresenter = new MonthPresenter(dia);
         dateTime = new FechaEx();

         monthPresenter.Date = dateTime;
         monthPresenter.Save += monthPresenter_SaveNew;
         monthPresenter.Verify += monthPresenter_NewDate;
         monthPresenter.Edit();
      }

      /// <summary>
      /// Duplicate check for both the add and the edit dialog: it builds the key from
      /// dateTime.Fecha the same way columns are named (month abbreviation followed by the unpadded
      /// day number) and compares it case-insensitively with every table column name.
      /// </summary>
      private void monthPresenter_NewDate(object sender, VerifyEventArgs e)
      {
         e.Exists = false;
         var name = AppData.AbrevMeses[dateTime.Fecha.Month] + dateTime.Fecha.Day;
         foreach (DataColumn column in table.Columns)
         {
            if (!column.ColumnName.Equals(name, StringComparison.OrdinalIgnoreCase)) continue;
            e.Exists = true;
            break;
         }
      }

      /// <summary>
      /// Goes on only for a new date, whose FechaEx has no Nombre. Builds the day column with the
      /// ExtendedProperties that DataComplete reads (narrow, vertical, centered, bold, with its
      /// date) and inserts it in date order; the action is recorded after the column is already in
      /// place.
      /// </summary>
      private void monthPresenter_SaveNew()
      {
         if (!string.IsNullOrEmpty(dateTime.Nombre)) return;

         // The position is computed before the column is added, so the new column is never
         // compared with itself.
         var index = GetColumnPosition(dateTime.Fecha);

         var column = new DataColumn($@"{AppData.AbrevMeses[dateTime.Fecha.Month]}{dateTime.Fecha.Day}", typeof(string))
         {
            Caption = $@"{dateTime.Fecha.ToString(@"dd \d\e MMMM \d\e\l yyyy")} {AppData.Dias[dateTime.Fecha.DayOfWeek]}",
            DefaultValue = string.Empty
         };
         column.ExtendedProperties.Add("Periodo", AppData.NameMeses[dateTime.Fecha.Month]);
         column.ExtendedProperties.Add("VerticalText", "True");
         column.ExtendedProperties.Add("Width", 20);
         column.ExtendedProperties.Add("Align", "Far");
         column.ExtendedProperties.Add("Bold", "True");
         column.ExtendedProperties.Add("Date", dateTime.Fecha.ToString("dd/MM/yyyy"));

         table.Columns.Add(column);
         column.SetOrdinal(index);

         var changedColumnAction =
            new AddColumnActionChange(AddColumn_Action, RemoveColumn_Action, column);
         view.Action.RecordAction(changedColumnAction);
         view.UpdateButtons();
         view.DataUpdate();
         view.CalculateRows2();
      }

      /// <summary>
      /// Returns the ordinal of the first column, in ordinal order, whose Date is on or after date.
      /// Example: with day columns 03/03 at 2 and 10/03 at 3, the date 05/03 returns 3, so the new
      /// day lands between them; 10/03 also returns 3. With no later day, Count - 9 places it in
      /// front of the last nine columns.
      /// </summary>
      private int GetColumnPosition(DateTime date)
      {
         foreach (DataColumn columna in table.Columns)
         {
            if (columna.ExtendedProperties["Date"] == null) continue;
            var tiempo = DateTime.ParseExact(columna.ExtendedProperties["Date"].ToString(), "dd/MM/yyyy", null);
            if (date <= tiempo)
            {
               return columna.Ordinal;
            }
         }
         return table.Columns.Count - 9;
      }

      /// <summary>
      /// Prefills dateTime from the grid column: its Tag, a DateTime set in DataComplete, and its
      /// name, which the save handler uses to find the column to change.
      /// </summary>
      public void EditDate(IMonthView dia, string date)
      {
         var columna = view.Columns[date];

         var mesActivar = new MonthPresenter(dia);
         dateTime = new FechaEx
         {
            Fecha = (DateTime)columna.Tag,
            Nombre = columna.Name
         };

         mesActivar.Date = dateTime;
         mesActivar.Save += monthPresenter_SaveEdit;
         mesActivar.Verify += monthPresenter_NewDate;
         mesActivar.Edit();
      }

      /// <summary>
      /// Captures the column's current name, ordinal and date before renaming it, for undo. The new
      /// ordinal is computed after Date has been updated, so the scan can stop at the edited column
      /// itself and leave it where it is. The grid column is still found under the old name held in
      /// dateTime.Nombre.
      /// </summary>
      private void monthPresenter_SaveEdit()
      {
         var oldColumn =
            new ColumnDate
            {
               Name = table.Columns[dateTime.Nombre].ColumnName,
               Index = table.Columns[dateTime.Nombre].Ordinal,
               Date = DateTime.ParseExact(table.Columns[dateTime.Nombre].ExtendedProperties["Date"].ToString(), "dd/MM/yyyy", null)
            };

         var column = table.Columns[dateTime.Nombre];

         column.ColumnName = $@"{AppData.AbrevMeses[dateTime.Fecha.Month]}{dateTime.Fecha.Day}";
         column.Caption = $@"{dateTime.Fecha.ToString(@"dd \d\e MMMM \d\e\l yyyy")} {AppData.Dias[dateTime.Fecha.DayOfWeek]}";
         column.ExtendedProperties[@"Periodo"] = AppData.NameMeses[dateTime.Fecha.Month];
         column.ExtendedProperties["Date"] = dateTime.Fecha.ToString("dd/MM/yyyy");

         var index = GetColumnPosition(dateTime.Fecha);

         column.SetOrdinal(index);

         var newColumn = new ColumnDate
         {
            Index = index,
            Date = dateTime.Fecha,
            Name = column.ColumnName
         };

         var gridColumn = view.Columns[dateTime.Nombre];
         view.Columns.Remove(gridColumn);

         var changedColumnAction = new EditColumnDateActionChange(EditDateColumn_Action, oldColumn, newColumn);
         view.Action.RecordAction(changedColumnAction);
         view.UpdateButtons();
         view.DataUpdate();
      }

      /// <summary>
      /// Copies the column's strings in row order before removing it, so undo can restore them
      /// through the three-argument AddColumn_Action at the saved ordinal.
      /// </summary>
      public void DeleteDate(string date)
      {
         var values = new object[table.Rows.Count];

         for (var i = 0; i < table.Rows.Count; i++)
         {
            values[i] = table.Rows[i].Field<string>(date);
         }

         var column = table.Columns[date];
         var index = column.Ordinal;
         table.Columns.Remove(column);
         var gridColumn = view.Columns[date];
         view.Columns.Remove(gridColumn);

         var changedColumnAction = new RemoveColumnActionChange(RemoveColumn_Action, AddColumn_Action, column, index, values);

         view.Action.RecordAction(changedColumnAction);
         view.UpdateButtons();
         view.DataUpdate();
      }

      /// <summary>
      /// Bulk delete of the selected columns: the summary and grade column names are skipped and
      /// stay in place. One action covers the whole batch, and nothing is recorded when every name
      /// was skipped.
      /// </summary>
      public void DeleteDates(string[] dates)
      {
         var columnsValores = new List<ColumnValue>();

         foreach (var item in dates)
         {
            if (item == "CI" || item == "RU" || item == "PT" || item == "AT" || item == "F" || item == "O" ||
                item == "200p" || item == "CALIFICACION") continue;
            var valor = new ColumnValue { Values = new object[table.Rows.Count] };

            for (var j = 0; j < table.Rows.Count; j++)
            {
               valor.Values[j] = table.Rows[j].Field<string>(item);
            }

            var column = table.Columns[item];
            valor.Column = column;
            valor.Index = column.Ordinal;
            table.Columns.Remove(column);
            columnsValores.Add(valor);
            var gridColumn = view.Columns[item];
            view.Columns.Remove(gridColumn);
         }

         if (columnsValores.Count > 0)
         {
            var removeColumnsActionChange =
               new RemoveColumnsActionChange(RemoveColumns_Action, AddColumns_Action, columnsValores.ToArray());

            view.Action.RecordAction(removeColumnsActionChange);
            view.UpdateButtons();
            view.DataUpdate();
         }
      }

      #endregion

      #region Metodos Comunes

      /// <summary>
      /// Rebuilds the month group headers. Grid columns that are not yet set up take the layout
      /// stored in their DataColumn ExtendedProperties; missing properties fall back to width 30,
      /// visible, not read-only and horizontal text.
      /// </summary>
      public void DataComplete()
      {
         ColumnGroupHeader grupoPrimario = null;

         view.GroupHeaders.Clear();

         foreach (DataColumn column in table.Columns)
         {
            var col = view.Columns[column.ColumnName];

            // Tag doubles as the mark that a grid column is set up, so later calls leave
            // configured columns alone.
            if (col.Tag == null)
            {
               col.FilterAutoScan = column.ExtendedProperties["FilterAutoScan"] != null && bool.Parse(column.ExtendedProperties["FilterAutoScan"].ToString());
               col.DirectionVertical = column.ExtendedProperties["VerticalText"] != null && bool.Parse(column.ExtendedProperties["VerticalText"].ToString());
               col.Visible = column.ExtendedProperties["Visible"] == null || bool.Parse(column.ExtendedProperties["Visible"].ToString());
               col.HeaderText = column.Caption;
               col.Width = column.ExtendedProperties["Width"] == null ? 30 : int.Parse(column.ExtendedProperties["Width"].ToString());
               col.DataType = column.DataType;

               // Day columns get their parsed DateTime as Tag and other columns their caption;
               // EditColumns and EditDate rely on this to tell day columns apart.
               col.Tag = column.ExtendedProperties["Date"] == null ? column.Caption : (object)DateTime.ParseExact(column.ExtendedProperties["Date"].ToString(), "dd/MM/yyyy", null);

               col.ReadOnly = column.ExtendedProperties["ReadOnly"] != null && bool.Parse(column.ExtendedProperties["ReadOnly"].ToString());

               var direction = column.ExtendedProperties["Align"].ToString();

               switch (direction)
               {
                  case "Close":
                     col.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                     break;
                  case "Far":
                     col.CellStyles.Default.Alignment = Alignment.MiddleCenter;
                     break;
                  default:
                     col.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                     break;
               }

               // Columns without FilterAutoScan can be neither sorted nor filtered.
               if (!col.FilterAutoScan)
               {
                  col.ColumnSortMode = ColumnSortMode.None;
                  col.EnableFiltering = Tbool.False;
               }

               if (column.ExtendedProperties["Bold"] != null && bool.Parse(column.ExtendedProperties["Bold"].ToString()))
               {
                  col.HeaderStyles.Default.Font = font;
                  col.CellStyles.Default.Font = font;
               }
            }

            // Columns with the same Periodo share one header, found by name. A new header starts
            // at the column's ordinal and ends one lower, so the increment below makes it cover
            // just that column, and each later column of that Periodo widens it by one. Example:
            // the first March column at ordinal 2 gives 2..2, and the next gives 2..3.
            if (column.ExtendedProperties["Periodo"] == null) continue;
            grupoPrimario = view.GroupHeaders[column.ExtendedProperties["Periodo"].ToString()];
            if (grupoPrimario == null)
            {
               grupoPrimario =
                  new ColumnGroupHeader
                  {
                     HeaderText = column.ExtendedProperties["Periodo"].ToString(),
                     Name = column.ExtendedProperties["Periodo"].ToString(),
                     StartDisplayIndex = column.Ordinal,
                     EndDisplayIndex = column.Ordinal - 1,
                     RowHeight = 26
                  };
               grupoPrimario.ToolTip = grupoPrimario.HeaderText;
               grupoPrimario.HeaderStyles.Default.Font = font;
               grupoPrimario.HeaderStyles.Default.AllowWrap = Tbool.NotSet;

               view.GroupHeaders.Add(grupoPrimario);
            }
            grupoPrimario.EndDisplayIndex++;
         }

         view.AddSort();
      }

      /// <summary>
      /// Infant-level and non-technical secondary courses use a table and relation named by course
      /// and period; all other courses name them by course and subject. If AppBook has no such
      /// table, table stays unset and view.Data is not assigned.
      /// </summary>
      public void LoadData2()
      {
         string nameTableAsistencia;

         if (view.CursoMateria.curso.nivel.abreviatura.Equals("IN") ||
             (view.CursoMateria.curso.nivel.abreviatura.Equals("SEC") && !view.CursoMateria.AreaTecnica))
         {
            nameTableAsistencia = AppBook.GetNameTableAsistencia(view.CursoMateria.curso, view.Periodo);
            view.Relation = AppBook.GetNameRelationEstudianteAsistencia(view.CursoMateria.curso, view.Periodo);
         }
         else
         {
            nameTableAsistencia = AppBook.GetNameTableAsistencia(view.CursoMateria, view.Periodo);
            view.Relation = AppBook.GetNameRelationEstudianteAsistencia(view.CursoMateria, view.Periodo);
         }

         if (AppBook.Contains(nameTableAsistencia))
         {
            table = AppBook.Get(nameTableAsistencia);

            // An infant table with exactly 11 columns gets one day column for each weekday of
            // month view.Periodo in the current year, inserted from ordinal 2 in date order.
            // Example: if the 1st is a Saturday, the first column added is for the 3rd, at ordinal
            // 2.
            if (view.CursoMateria.curso.nivel.abreviatura.Equals("IN") && table.Columns.Count == 11)
            {
               var index = 2;
               var inicio = DateTime.Now;
               var fechaInicio = new DateTime(inicio.Year, view.Periodo, 1);
               var fechaFinal = new DateTime(DateTime.Now.Year, view.Periodo,
                  DateTime.DaysInMonth(fechaInicio.Year, fechaInicio.Month));

               foreach (var d in fechaInicio.EachDay(fechaFinal))
               {
                  if (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) continue;

                  var column = new DataColumn($"{AppData.AbrevMeses[d.Month]}{d.Day}", typeof(string))
                  {
                     Caption = $@"{d.ToString(@"dd \d\e MMMM \d\e\l yyyy")} {AppData.Dias[d.DayOfWeek]}",
                     DefaultValue = string.Empty
                  };
                  column.ExtendedProperties.Add("Periodo", AppData.NameMeses[d.Month]);
                  column.ExtendedProperties.Add("VerticalText", "True");
                  column.ExtendedProperties.Add("Width", 20);
                  column.ExtendedProperties.Add("Align", "Far");
                  column.ExtendedProperties.Add("Bold", "True");
                  column.ExtendedProperties.Add("Date", d.ToString("dd/MM/yyyy"));

                  table.Columns.Add(column);
                  column.SetOrdinal(index);
                  index++;
               }
            }

            view.Data = table;
            // Only secondary courses mirror changes into auxiliary tables. The handlers are
            // attached after view.Data is set, and Dispose detaches them.
            if (view.CursoMateria.curso.nivel.abreviatura.Equals("SEC"))
            {
               table.Columns.CollectionChanged += table_CollectionChanged;
               table.ColumnChanged += table_ColumnChanged;
            }
         }
      }

      /// <summary>
      /// Runs when a cell of table changes. For a day column it resolves the auxiliary table of the
      /// period containing that day, finds the same student by CI through Rows.Find (so that table
      /// needs CI as its primary key), copies the proposed value and recomputes the row.
      /// </summary>
      private void table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
      {
         if (!e.Column.ExtendedProperties.ContainsKey("Date")) return;
         {
            var fecha = DateTime.ParseExact(e.Column.ExtendedProperties["Date"].ToString(), "dd/MM/yyyy", null);
            nameTable = AppBook.GetNameTableAsistenciaAuxiliar(view.CursoMateria.curso, GetPeriodoCarbon(fecha));
            var row = AppBook.DbBook.Tables[nameTable].Rows.Find(e.Row.Field<int>("CI"));
            row.SetField(e.Column.ColumnName, e.ProposedValue);
            CellChangeValue(row);
         }
      }

      /// <summary>
      /// Counts the cells equal to P, LD, LJ and F across the whole row, takes the number of day
      /// columns as the row length minus 11 fixed columns, and writes these counts. The grade base
      /// is P plus F plus LD, less one for every three F (integer division), with 1 as the minimum
      /// when that sum is positive. Example: 18 P, 1 LD and 4 F over 25 days give 23 - 1 = 22,
      /// which is 88 on the percentage scale and 22*100/25*5/100 = 4.4, rounded to 4, otherwise.
      /// </summary>
      private void CellChangeValue(DataRow row)
      {
         var a = row.ItemArray.Count(p => p is string && (string)p == "P");
         var ld = row.ItemArray.Count(p => p is string && (string)p == "LD");
         var lj = row.ItemArray.Count(p => p is string && (string)p == "LJ");
         var f = row.ItemArray.Count(p => p is string && (string)p == "F");
         var o = row.ItemArray.Length - 11;

         row.SetField("PT", a);
         row.SetField("AT", ld);
         row.SetField("F", lj);
         row.SetField("O", f);
         row.SetField("200p", o);

         var totalAsistencia = a + f + ld;
         var value = (decimal)(f / 3);
         decimal valor;
         if ((totalAsistencia) <= 0)
         {
            valor = 0;
         }
         else if (totalAsistencia - Math.Truncate(value) < 1)
         {
            valor = 1;
         }
         else
         {
            valor = totalAsistencia - Math.Truncate(value);
         }

         if (valor < 1)
         {
            row.SetField("CALIFICACION", 0m);
         }
         else
         {
            if (AppData.Parametros.tipoCalificacion)
            {
               row.SetField("CALIFICACION", Math.Round(new decimal(100) * valor / o, 0, MidpointRounding.AwayFromZero));
            }
            else
            {
               row.SetField("CALIFICACION", Math.Round(new decimal(100) * valor / o * 5 / 100, 0, MidpointRounding.AwayFromZero));
            }
         }
      }

      /// <summary>
      /// Runs the row calculation for every student of the auxiliary table named by nameTable,
      /// because adding or removing a column changes the day count for all rows.
      /// </summary>
      private void RecalculateAuxiliarTable()
      {
         foreach (DataRow fila in AppBook.DbBook.Tables[nameTable].Rows)
         {
            CellChangeValue(fila);
         }
      }

      /// <summary>
      /// Mirrors column additions and removals on table, including those made by the undo
      /// callbacks, into the auxiliary table of the period that the column's Date falls in; it
      /// expects every added or removed column to carry a Date. An added column is cloned and
      /// placed before the last nine columns unless its name already exists; removal is by name.
      /// Both cases recalculate every row.
      /// </summary>
      private void table_CollectionChanged(object sender, CollectionChangeEventArgs e)
      {
         var column = e.Element as DataColumn;
         var fecha = DateTime.ParseExact(column.ExtendedProperties["Date"].ToString(), "dd/MM/yyyy", null);
         nameTable = AppBook.GetNameTableAsistenciaAuxiliar(view.CursoMateria.curso, GetPeriodoCarbon(fecha));

         switch (e.Action)
         {
            case CollectionChangeAction.Add:
               if (!AppBook.DbBook.Tables[nameTable].Columns.Contains(column.ColumnName))
               {
                  var columna = column.Clone();
                  var columnas = AppBook.DbBook.Tables[nameTable].Columns.Count;
                  AppBook.DbBook.Tables[nameTable].Columns.Add(columna);
                  columna.SetOrdinal(columnas - 9);
                  RecalculateAuxiliarTable();
               }
               break;

            case CollectionChangeAction.Refresh:
               break;

            case CollectionChangeAction.Remove:
               if (AppBook.DbBook.Tables[nameTable].Columns.Contains(column.ColumnName))
               {
                  AppBook.DbBook.Tables[nameTable].Columns.Remove(column.ColumnName);
                  RecalculateAuxiliarTable();
               }
               break;

            default:
               break;
         }
      }

      /// <summary>
      /// Returns the id of the first period whose start and end dates, both inclusive, contain
      /// fecha, or 1 when none does.
      /// </summary>
      private int GetPeriodoCarbon(DateTime fecha)
      {
         foreach (var periodo in AppData.Periodos)
         {
            if (fecha >= periodo.fechaInicio && fecha <= periodo.fechaFinal)
            {
               return periodo.id;
            }
         }
         return 1;
      }

      /// <summary>
      /// Reports a value change to the book presenter.
      /// </summary>
      public void CellChangeValue()
      {
         bookPresenter.OnChangeValue();
      }

      public void Save_Datos()
      {
         try
         {
            view.MessageService.ShowMessage("Guardado satisfactoriamente!");
         }
         catch (Exception)
         {
         }
      }

      /// <summary>
      /// Gathers every grid column whose Tag is a DateTime, with its current name, chooses the date
      /// range to offer, and opens the edit presenter, whose ChangedColumns event runs
      /// Edition_ChangedColumns. The parameter shadows the field, which is why the field is written
      /// this.view.
      /// </summary>
      public void EditColumns(IAssistanceEditView view)
      {
         lstFechasEx.Clear();
         foreach (GridColumn item in this.view.Columns)
         {
            var dato = item.Tag;
            if (!(dato is DateTime)) continue;

            var temp = (DateTime)dato;
            lstFechasEx.Add(new FechaEx
            {
               Fecha = temp,
               Nombre = item.Name
            });
         }

         Periodo periodo;
         // Monthly courses get the whole calendar month view.Periodo in the year in which the last
         // configured period starts; the others use the configured period whose id equals
         // view.Periodo.
         if (this.view.CursoMateria.curso.nivel.abreviatura.Equals("IN") ||
             (this.view.CursoMateria.curso.nivel.abreviatura.Equals("SEC") && !this.view.CursoMateria.AreaTecnica))
         {
            periodo = new Periodo();
            var anio = AppData.Periodos.Last().fechaInicio.Year;
            periodo.fechaInicio = new DateTime(anio, this.view.Periodo, 1);
            periodo.fechaFinal = new DateTime(anio, this.view.Periodo, DateTime.DaysInMonth(anio, this.view.Periodo));
         }
         else
         {
            periodo = AppData.Periodos.FirstOrDefault(EsEstePeriodo);
         }

         view.Nivel = this.view.CursoMateria.curso.nivel.abreviatura;
         var presenter = new AssistanceEditPresenter(view)
         {
            Fechas = lstFechasEx
         };

         presenter.ChangedColumns += Edition_ChangedColumns;
         presenter.Edit(periodo.fechaInicio, periodo.fechaFinal);
      }

      /// <summary>
      /// Adds a column for each unnamed entry whose key is not yet in table, in date order and with
      /// the same properties as in monthPresenter_SaveNew; all of these additions share one undo
      /// action. The value notification and the refresh run even when nothing was added.
      /// </summary>
      private void Edition_ChangedColumns()
      {
         var columnsAdd = new List<UnreAction.ColumnChange>();

         foreach (var item in lstFechasEx)
         {
            if (!string.IsNullOrEmpty(item.Nombre)) continue;

            var name = $@"{AppData.AbrevMeses[item.Fecha.Month]}{item.Fecha.Day}";

            if (table.Columns.Contains(name)) continue;

            var index = GetColumnPosition(item.Fecha);

            var column = new DataColumn(name, typeof(string))
            {
               Caption = $@"{item.Fecha.ToString(@"dd \d\e MMMM \d\e\l yyyy")} {AppData.Dias[item.Fecha.DayOfWeek]}",
               DefaultValue = string.Empty
            };
            column.ExtendedProperties.Add("Periodo", AppData.NameMeses[item.Fecha.Month]);
            column.ExtendedProperties.Add("VerticalText", "True");
            column.ExtendedProperties.Add("Width", 20);
            column.ExtendedProperties.Add("Align", "Far");
            column.ExtendedProperties.Add("Bold", "True");
            column.ExtendedProperties.Add("Date", item.Fecha.ToString("dd/MM/yyyy"));

            table.Columns.Add(column);
            column.SetOrdinal(index);

            columnsAdd.Add(new UnreAction.ColumnChange { Column = column, Index = index, Name = column.ColumnName });
         }

         if (columnsAdd.Count > 0)
         {
            var changedColumnAction =
               new AddColumnsActionChange(AddColumns_Action, RemoveColumns_Action, columnsAdd.ToArray());
            view.Action.RecordAction(changedColumnAction);
            view.UpdateButtons();
         }

         CellChangeValue();
         view.DataUpdate();
      }

      /// <summary>
      /// Writes the report to the temp folder as Asistencia_ followed by today's date and returns
      /// the path. It returns an empty string, after showing an error, when the teacher's name is
      /// empty or generation fails; a second run on the same day reuses the same file name.
      /// </summary>
      public string GeneratePdf()
      {
         if (string.IsNullOrEmpty(AppData.Parametros.profesor.nombre))
         {
            view.MessageService.ShowError(
               "Debe de configurar los parámetros generales, ya que los datos del profesor se encuentran vacios.");
            return string.Empty;
         }

         var hoy = DateTime.Now.ToString(@"dd-MM-yyyy");
         var nombre = string.Format(@"Asistencia_{0}.pdf", hoy);

         var file = Path.Combine(Path.GetTempPath(), nombre);

         // ToTable copies the sorted DefaultView, giving the report a snapshot ordered by surname;
         // the sort also stays on table.DefaultView.
         table.DefaultView.Sort = "APELLIDO PATERNO ASC";
         var asistencia = table.DefaultView.ToTable("Asistencia");

         try
         {
            // Totals and averages read the CI, RU, AT, PT and 200p columns as int. Average throws
            // on a table with no rows, and the catch below turns that into an error message.
            var data = new PdfReportData
            {
               Page = AppData.PageSettingsAttendance,
               Logo1 = storageService.DownloadImage("logo.png"),
               Logo2 = storageService.DownloadImage("logominedu.png"),
               Distrito = AppData.Parametros.unidad.distrito,
               UnidadEducativa = AppData.Parametros.unidad.nombre,
               Titulo = GetTitulo(),
               Nivel = view.CursoMateria.curso.nivel.descripcion,
               Area = GetArea(),
               Grado = $"{view.CursoMateria.curso.grado} de {view.CursoMateria.curso.paralelo}",
               Profesor = AppData.Parametros.profesor.nombre,
               Idc = AppData.Parametros.profesor.ci,
               LugarFecha = AppData.Parametros.unidad.Lugar,
               TableDatos = asistencia.GetTableAsistencia(),
               CuadroAsistencia = new CuadroAsistencia
               {
                  SumAsistencia = asistencia.AsEnumerable().Sum(p => (int)p["CI"]),
                  SumLicencia = asistencia.AsEnumerable().Sum(p => (int)p["RU"]),
                  SumFalta = asistencia.AsEnumerable().Sum(p => (int)p["AT"]),
                  SumAtraso = asistencia.AsEnumerable().Sum(p => (int)p["PT"]),
                  SumDiasTrabajado = asistencia.AsEnumerable().Sum(p => (int)p["200p"]),
                  PromAsistencia = asistencia.AsEnumerable().Average(p => (int)p["CI"]),
                  PromLicencia = asistencia.AsEnumerable().Average(p => (int)p["RU"]),
                  PromFalta = asistencia.AsEnumerable().Average(p => (int)p["AT"]),
                  PromAtraso = asistencia.AsEnumerable().Average(p => (int)p["PT"]),
                  PromDiasTrabajado = asistencia.AsEnumerable().Average(p => (int)p["200p"])
               }
            };

            // UseNewReportPdf chooses between the QuestPDF document and RegistroAsistenciaPdf;
            // both write to file.
            if (AppData.Parametros.UseNewReportPdf)
            {
               new RegistroAsistenciaDocument(data).GeneratePdf(file);
            }
            else
            {
               new RegistroAsistenciaPdf(data, file).Compose();
            }

            return file;
         }
         catch (Exception ex)
         {
            view.MessageError(ex.Message, "Sistema Pánfilo");
            return string.Empty;
         }
      }

      #endregion

      #region Metodos Locales

      /// <summary>
      /// Monthly courses show the month name for view.Periodo, and the others the period literal.
      /// </summary>
      private string GetTitulo()
      {
         if (view.CursoMateria.curso.nivel.abreviatura.Equals("IN") ||
             (view.CursoMateria.curso.nivel.abreviatura.Equals("SEC") && !view.CursoMateria.AreaTecnica))
         {
            return $@"Asistencia Mensual - {AppData.NameMeses[view.Periodo]}";
         }
         return $@"Asistencia Mensual - {AppData.PeriodosLiteral[view.Periodo]}";
      }

      /// <summary>
      /// Only subject-based courses report an area; monthly courses get null.
      /// </summary>
      private string GetArea()
      {
         if (view.CursoMateria.curso.nivel.abreviatura.Equals("IN") ||
             (view.CursoMateria.curso.nivel.abreviatura.Equals("SEC") && !view.CursoMateria.AreaTecnica))
         {
            return null;
         }
         return view.CursoMateria.materia.area;
      }

      /// <summary>
      /// Leaves table alone when it was never loaded; the finalizer is suppressed in both cases.
      /// </summary>
      public void Dispose()
      {
         if (table != null)
         {
            table.Columns.CollectionChanged -= table_CollectionChanged;
            table.ColumnChanged -= table_ColumnChanged;
         }

         GC.SuppressFinalize(this);
      }

      #endregion


      /// <summary>
      /// Predicate for EditColumns: matches the period whose id equals view.Periodo.
      /// </summary>
      private bool EsEstePeriodo(Periodo arg)
      {
         return arg.id.Equals(view.Periodo);
      }
   }
}
