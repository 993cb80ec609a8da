/*
 * Converts report DataTables into three render models: SharpTable grids for PDF with fonts,
 * widths, padding, stacked group headers and coloured grade cells; Dictionary maps of HeaderTable
 * span settings keyed by column or group; and XlTable sheets for spreadsheet export. Every builder
 * reads per-column metadata from DataColumn.ExtendedProperties (GroupFirst, GroupSecond,
 * GroupLast, Aligment, IsBold, numMateria) and from the GetVisible and GetData* helpers, and reads
 * layout settings from the static AppData. The SharpTable builders always run the same steps in
 * order. They add the kept columns, then add header cells one header row at a time, widening
 * shared group cells found by name, then add one data row per DataRow. Several builders write
 * GroupLast back into the source columns during a header pass, so later passes and later callers
 * see the changed table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Models;
using JALVIVIK.Controllers.Tables;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Provee metodos para manupular los <see cref="DataTable"/> para reportes.
    /// </summary>
    public static class DataTableExtensions
    {
        /// <summary>
        /// Columns of a grade table and properties of its columns that the Expoferia and clipboard
        /// imports read and write: the student's key and full name, the dimension total columns
        /// ("DIMENSION" + dimension), the dimension and score a criterion column carries, and the
        /// marks of an imported column.
        /// </summary>
        public const string IdColumnName = "IdEstudiante";
        public const string RealNameColumnName = "Apellidos";
        public const string ExpresionColumnName = "DIMENSION";
        public const string ExpresionDimensionPropertyName = "TableName";
        public const string FactorPropertyName = "Value";
        public const string FullPercentPropertyName = "FullPercent";
        public const string ExportExcelPropertyName = "ExportExcel";

        /// <summary>
        /// Formatea los valores numericos con dos decimales de presición <see cref="string.Empty"/> si el valor es igual a cero
        /// </summary>
        /// <param name="i">Valor que puede ser de tipo <see cref="int"/>, <see cref="float"/> y <see cref="decimal"/></param>
        /// <returns></returns>
        private static string FormatValue(object i)
        {
            /* Formatear datos */
            if (i is int)
                return i.ToString();
            else if (i is decimal)
            {
                // Decimal equality ignores scale, so 0m, 0.0m and 0.00m all give a blank cell.
                // Only decimals are blanked this way: an int 0 returns "0" and a float 0 returns
                // "0.00".
                if (i.Equals(0m))
                    return string.Empty;
                // Math.Round with no mode rounds halves to even, so 2.345m becomes 2.34 and 2.355m
                // becomes 2.36. The "0.00" format then pads, so 7.5m prints as "7.50". The decimal
                // separator follows the current culture.
                return Math.Round((decimal)i, 2).ToString("0.00");
            }
            else if(i is float)
                return Math.Round((double)(float)i, 2).ToString("0.00");

            // Any other type, such as string or DBNull, is returned through its own ToString with
            // no rounding.
            return i.ToString();
        }

        #region Export

        /// <summary>
        /// Convierte el contenido a la estructura <see cref="SharpTable"/> para creación de un documento PDF.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static SharpTable GetSharpTableEstudiantes(this DataTable dt)
        {
            // Fixed widths keyed by column name. A column not listed here keeps whatever width
            // AddColumn gives for a null width, and an entry whose column is absent from dt is
            // never used.
            Dictionary<string, float> dicWidths = new Dictionary<string, float>
            {
                { "Nro.", 15f },
                { "EST_NOMBRES", 60f },
                { "CODIGO_EST", 32f },
                { "EST_TELEFONO_FIJO", 52f },
                { "EST_TELEFONO_MOVIL", 52f },
                { "DOM_DIRECCION", 68f },
                { "EST_GENERO", 15f },
                { "EST_FECHA_DE_NACIMIENTO", 30f },
                { "PAIS_NAC", 35f },
                { "EST_FEC_INGRESO", 15f },
                { "EST_SUBJETIVO", 40f },
                { "EST_PADRE", 50f },
                { "EST_MADRE", 50f },
                { "EST_CONYUGUE", 50f },
                { "EST_RESIDENCIA_FLIAR", 20f },
                { "EST_CONYUGUE_VIVE", 30f },
                { "EST_CORREO_ELECTRONICO", 15f },
                { "MATALERGIAS", 45f },
                { "MATNECESIDADESEDUCATIVAS", 30f },
                { "MATCONDICIONESTRABAJO", 50f },
                { "MATRETIROS", 50f },
            };

            var sharpTable = new SharpTable();

            sharpTable.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsFiliacion.FontHeader.FontFamily;
            sharpTable.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsFiliacion.FontHeader.Size;
            // SharpPadding takes left, top, right, bottom in that order, as the Paddings-based
            // calls in the other builders show. Here headers and cells get 2 above and below and
            // nothing at the sides.
            sharpTable.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

            sharpTable.DefaultCellStyle.FontFamily = AppData.PageSettingsFiliacion.FontBody.FontFamily;
            sharpTable.DefaultCellStyle.FontSize = AppData.PageSettingsFiliacion.FontBody.Size;
            sharpTable.DefaultCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

            /* Agregando columnas */
            foreach (DataColumn item in dt.Columns)
            {
                // Nro. is kept even when GetVisible rejects it, because its cells are generated
                // from the row index rather than read from dt.
                if (!item.ColumnName.Equals("Nro.") && !item.GetVisible())
                    continue;

                // The SharpColumn takes the DataColumn's name, and every later pass relies on this
                // to find the source column again through dt.Columns[tColumn.Name].
                SharpColumn col = sharpTable.AddColumn(item.ColumnName, null);

                if (dicWidths.ContainsKey(item.ColumnName))
                    col.Width = dicWidths[item.ColumnName];
            }

            /* Agregando encabezados de primer nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Header cells are added in reading order, so this pass builds the top header row:
                // one cell per ungrouped column and one shared cell per GroupFirst value.
                DataColumn column = dt.Columns[tColumn.Name];

                // The first visible column of a group creates a cell named after its GroupFirst
                // value, and each later column of that group finds that cell by name and adds one
                // to its ColSpan. A group with three visible columns therefore ends with ColSpan
                // 3. The columns of one group must be adjacent for the span to sit over them.
                if (column.ExtendedProperties.Contains("GroupFirst"))
                    if (sharpTable["" + column.ExtendedProperties["GroupFirst"]] != null)
                        sharpTable["" + column.ExtendedProperties["GroupFirst"]].ColSpan += 1;
                    else
                    {
                        SharpHeaderCell cell = sharpTable.AddHeaderCell();
                        cell.Name = "" + column.ExtendedProperties["GroupFirst"];
                        cell.Value = "" + column.ExtendedProperties["GroupFirst"];
                        // The 0.8 right border closes the group cell on its right edge.
                        cell.Style.BorderWidth.Right = 0.8f;
                    }
                else
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;
                    // RowSpan 2 lets an ungrouped header cover both header rows, which is why the
                    // second pass adds cells only for grouped columns.
                    cell.RowSpan = 2;
                    // This builder takes rotation from GetDataRotate2, while every other builder
                    // in this class uses GetDataRotate.
                    cell.Style.RotateLeft = column.GetDataRotate2();

                    // A column flagged GroupLast by whoever built dt gets the same 0.8 border, so
                    // its header lines up with the data cells below.
                    if (column.ExtendedProperties.Contains("GroupLast"))
                        cell.Style.BorderWidth.Right = 0.8f;
                }
            }

            /* Agregando encabezados de segundo nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Second header row: one caption cell per grouped column, placed under the group
                // cell from the first pass. Ungrouped columns are already covered by their RowSpan
                // 2 cells.
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        cell.Style.BorderWidth.Right = 0.8f;
                }
            }

            /* Agregando informacion a la tabla */
            foreach (DataRow row in dt.Rows)
            {
                // One SharpRow per DataRow, in dt.Rows order. The row's Index drives the Nro.
                // numbering below.
                var tRow = sharpTable.AddRow();

                /* Agregando contenido por celdas */
                foreach (SharpColumn tColumn in sharpTable.Columns)
                {
                    // Cells are fetched by SharpColumn name, so only columns kept in the first
                    // pass are written and hidden dt columns never reach the table.
                    SharpCell tCell = tRow[tColumn.Name];
                    // Nro. is rebuilt as Index + 1, so the first row shows "1". The "{0:#}" format
                    // would print nothing for 0, but the value is always at least 1. Birth dates
                    // print as MM/dd/yyyy. A null date, read first as DateTime?, prints as an
                    // empty string before the non-nullable read is reached.
                    var column = dt.Columns[tColumn.Name];

                    /* Alineaciones, negritas o formatos */
                    if (column.ColumnName.Equals("Nro."))
                        tCell.Value = string.Format("{0:#}", tRow.Index + 1);
                    else if (column.ColumnName.Equals("EST_FECHA_DE_NACIMIENTO"))
                        tCell.Value = row.Field<DateTime?>(tColumn.Name).Equals(null) ? string.Empty : row.Field<DateTime>(tColumn.Name).ToString("MM/dd/yyyy");
                    else
                        tCell.Value = "" + row[tColumn.Name];

                    // GroupLast repeats the header's right border down every data row of that
                    // column.
                    if (column.ExtendedProperties.Contains("GroupLast"))
                        tCell.Style.BorderWidth.Right = 0.8f;

                    // A missing Aligment key reads as null, and concatenating with "" turns it
                    // into an empty alignment string instead of null.
                    tCell.Style.Alignment = "" + column.ExtendedProperties["Aligment"];
                    // Bold depends only on whether the IsBold key exists, not on its value, so an
                    // IsBold entry holding false still makes the text bold.
                    tCell.Style.IsBold = column.ExtendedProperties.Contains("IsBold");
                }
            }

            return sharpTable;
        }

        /// <summary>
        /// Convierte el contenido a la estructura <see cref="SharpTable"/> para creación de un documento PDF.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static SharpTable GetTableCalificacion(this DataTable dt)
        {
            // Only Nro. and APELLIDOS_NOMBRES get fixed widths. The name width is read from
            // PageSettingsNote on every call.
            Dictionary<string, float> dicWidths = new Dictionary<string, float>
            {
                { "Nro.", 15f },
                { "APELLIDOS_NOMBRES", AppData.PageSettingsNote.WidthColumnName },
            };

            var sharpTable = new SharpTable();

            // Scale is kept as a percentage in the settings, so 85 becomes 0.85. Dividing by 100f
            // keeps the result fractional even if the setting is an integer.
            sharpTable.Scale = AppData.PageSettingsNote.Scale / 100f;
            sharpTable.AlternateRowColor = AppData.PageSettingsNote.AlternateRowColor;

            sharpTable.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsNote.FontHeader.FontFamily;
            sharpTable.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsNote.FontHeader.Size;
            sharpTable.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

            sharpTable.DefaultCellStyle.FontFamily = AppData.PageSettingsNote.FontBody.FontFamily;
            sharpTable.DefaultCellStyle.FontSize = AppData.PageSettingsNote.FontBody.Size;

            // Body padding comes from the settings in left, top, right, bottom order, while header
            // padding stays fixed at 2 above and below.
            Paddings paddings = AppData.PageSettingsNote.Paddings;

            sharpTable.DefaultCellStyle.Padding = new SharpPadding(paddings.Left, paddings.Top, paddings.Right, paddings.Bottom);

            /* Agregando columnas */
            foreach (DataColumn item in dt.Columns)
            {
                // This is the same keep rule as the other builders, written positively: Nro. plus
                // every column GetVisible accepts.
                if (item.ColumnName.Equals("Nro.") || item.GetVisible())
                {
                    SharpColumn col = sharpTable.AddColumn(item.ColumnName, null);

                    if (dicWidths.ContainsKey(item.ColumnName))
                        col.Width = dicWidths[item.ColumnName];
                }
            }

            /* Agregando encabezados de primer nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Top of three header rows. Every grouped column falls under one shared PORCENTAJE
                // cell whatever its GroupFirst value, and each ungrouped column gets a cell
                // spanning all three rows.
                DataColumn column = dt.Columns[tColumn.Name];

                // The PORCENTAJE cell has a fixed name, so its ColSpan ends up equal to the count
                // of visible grouped columns across all groups. For example, groups of 4 and 3
                // give 7.
                if (column.ExtendedProperties.Contains("GroupFirst"))
                    if (sharpTable["PORCENTAJE"] != null)
                        sharpTable["PORCENTAJE"].ColSpan += 1;
                    else
                    {
                        SharpHeaderCell cell = sharpTable.AddHeaderCell();
                        cell.Name = "PORCENTAJE";
                        cell.Value = "PORCENTAJE";
                        cell.Style.BorderWidth.Right = 0.8f;
                    }
                else
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;
                    cell.RowSpan = 3;
                    cell.Style.RotateLeft = column.GetDataRotate();

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        cell.Style.BorderWidth.Right = 0.8f;

                    // The fixed height of 111 applies only when UseNewReportPdf is false.
                    // Otherwise the height of ungrouped header cells is left unset.
                    if (!AppData.Parametros.UseNewReportPdf)
                    {
                        cell.Height = 111;
                    }
                }
            }

            /* Agregando encabezados de segundo nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Second header row: one cell per GroupFirst value, widened per column as in the
                // first pass. Its label joins GroupFirst with the GroupSecond of the group's first
                // column only, so GroupFirst "A" and GroupSecond "B" give "A - B".
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                    if (sharpTable["" + column.ExtendedProperties["GroupFirst"]] != null)
                        sharpTable["" + column.ExtendedProperties["GroupFirst"]].ColSpan += 1;
                    else
                    {
                        SharpHeaderCell cell = sharpTable.AddHeaderCell();
                        cell.Name = "" + column.ExtendedProperties["GroupFirst"];
                        cell.Value = "" + column.ExtendedProperties["GroupFirst"] + " - " + column.ExtendedProperties["GroupSecond"];

                        cell.Style.BorderWidth.Right = 0.8f;
                    }
            }

            // Third header row: one rotated caption cell per grouped column, fixed at 90 high and
            // centred. Bold follows IsBold and ClampLines is copied from PageSettingsNote.
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;
                    cell.Style.RotateLeft = column.GetDataRotate();

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        cell.Style.BorderWidth.Right = 0.8f;

                    cell.Height = 90;
                    cell.Style.Alignment = "center";
                    cell.Style.IsBold = column.ExtendedProperties.Contains("IsBold");
                    cell.Style.ClampLines = AppData.PageSettingsNote.ClampLines;
                }
            }

            /* Agregando informacion a la tabla */
            foreach (DataRow row in dt.Rows)
            {
                // Data rows follow the same path as the other builders: Nro. from the row index,
                // other values as strings, then border, alignment and bold from the column's
                // properties.
                var tRow = sharpTable.AddRow();

                /* Agregando contenido por celdas */
                foreach (SharpColumn tColumn in sharpTable.Columns)
                {
                    SharpCell tCell = tRow[tColumn.Name];
                    DataColumn column = dt.Columns[tColumn.Name];

                    /* Alineaciones, negritas o formatos */
                    if (column.ColumnName.Equals("Nro."))
                        tCell.Value = (tRow.Index + 1).ToString();
                    else tCell.Value = "" + row[tColumn.Name];

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        tCell.Style.BorderWidth.Right = 0.8f;

                    tCell.Style.Alignment = "" + column.ExtendedProperties["Aligment"];
                    tCell.Style.IsBold = column.ExtendedProperties.Contains("IsBold");

                    // Only CALIFICACION is coloured. A value from 1 to 50 gets 0xC90000, while 0
                    // and anything from 51 up keep the default colour. The name test runs first,
                    // so Field<int> is called only for that column, but that column must hold a
                    // non-null int in every row.
                    if (column.ColumnName.Equals("CALIFICACION") && row.Field<int>("CALIFICACION") > 0 && row.Field<int>("CALIFICACION") < 51)
                        tCell.Style.FontColor = System.Drawing.Color.FromArgb(0xC90000);
                }
            }

            return sharpTable;
        }

        /// <summary>
        /// Convierte el contenido a la estructura <see cref="SharpTable"/> para creación de un documento PDF.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static SharpTable GetTableAsistencia(this DataTable dt)
        {
            // The columns named "1" and "2" get width 16; other day columns keep the default
            // width.
            Dictionary<string, float> dicWidths = new Dictionary<string, float>
            {
                {"Nro.", 15f},
                {"DISPLAY_NAME", AppData.PageSettingsAttendance.WidthColumnName},
                {"1", 16f},
                {"2", 16f},
            };

            var sharpTable = new SharpTable();

            // Scale is stored as a percentage, so 90 becomes 0.9.
            sharpTable.Scale = AppData.PageSettingsAttendance.Scale / 100f;
            sharpTable.AlternateRowColor = AppData.PageSettingsAttendance.AlternateRowColor;

            sharpTable.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsAttendance.FontHeader.FontFamily;
            sharpTable.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsAttendance.FontHeader.Size;

            sharpTable.DefaultCellStyle.FontFamily = AppData.PageSettingsAttendance.FontBody.FontFamily;
            sharpTable.DefaultCellStyle.FontSize = AppData.PageSettingsAttendance.FontBody.Size;

            // Only body cells take padding from the settings. Header padding is left at the
            // SharpTable default here.
            Paddings paddings = AppData.PageSettingsAttendance.Paddings;
            sharpTable.DefaultCellStyle.Padding = new SharpPadding(paddings.Left, paddings.Top, paddings.Right, paddings.Bottom);

            /* Agregando columnas */
            foreach (DataColumn item in dt.Columns)
            {
                // UID is always dropped and Nro. is always kept. Any other column is dropped when
                // GetVisible rejects it.
                if ((!item.GetVisible() || item.ColumnName.Equals("UID")) && !item.ColumnName.Equals("Nro."))
                    continue;

                SharpColumn col = sharpTable.AddColumn(item.ColumnName, null);

                if (dicWidths.ContainsKey(item.ColumnName))
                    col.Width = dicWidths[item.ColumnName];
            }

            /* Agregando encabezados de primer nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Top of three header rows. All grouped columns share one Asistencia cell, and
                // each ungrouped column gets a cell spanning the three rows.
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                    if (sharpTable["Asistencia"] != null)
                        sharpTable["Asistencia"].ColSpan += 1;
                    else
                    {
                        SharpHeaderCell cell = sharpTable.AddHeaderCell();
                        cell.Name = "Asistencia";
                        cell.Value = "Asistencia";
                        cell.Style.BorderWidth.Right = 0.8f;
                    }
                else
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;
                    cell.RowSpan = 3;
                    cell.Style.RotateLeft = column.GetDataRotate();
                    if (column.ExtendedProperties.Contains("GroupLast"))
                        cell.Style.BorderWidth.Right = 0.8f;

                    // With UseNewReportPdf false, only rotated ungrouped headers get the fixed
                    // height of 70; unrotated ones keep the default height.
                    if (!AppData.Parametros.UseNewReportPdf)
                    {
                        if (cell.Style.RotateLeft)
                            cell.Height = 70;
                    }
                }
            }

            /* Agregando encabezados de segundo nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Second header row: one cell per GroupFirst value, labelled with that value and
                // widened once per visible column of the group.
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                    if (sharpTable["" + column.ExtendedProperties["GroupFirst"]] != null)
                        sharpTable["" + column.ExtendedProperties["GroupFirst"]].ColSpan += 1;
                    else
                    {
                        SharpHeaderCell cell = sharpTable.AddHeaderCell();
                        cell.Name = "" + column.ExtendedProperties["GroupFirst"];
                        cell.Value = "" + column.ExtendedProperties["GroupFirst"];

                        cell.Style.BorderWidth.Right = 0.8f;
                    }
            }

            /* Agregando encabezados de tercer nivel */
            uint index = 0;
            // index counts the grouped ordinals that lie before the current group, so a group's
            // last column should sit at ordinal index + 1 + span. With groups of 3 and 2 visible
            // columns starting at ordinal 2, the first ends at 0+1+3 = 4; index then becomes 3 and
            // the second ends at 3+1+2 = 6. Ordinal counts every dt column, hidden ones included.
            // This therefore matches only when exactly two dt columns precede the groups and every
            // grouped column is visible and adjacent.
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;
                    cell.Style.RotateLeft = column.GetDataRotate();

                    if (column.Ordinal == index + 1 + sharpTable[column.ExtendedProperties["GroupFirst"].ToString()].ColSpan)
                    {
                        cell.Style.BorderWidth.Right = 0.8f;
                        index += sharpTable[column.ExtendedProperties["GroupFirst"].ToString()].ColSpan;
                        // Writing GroupLast into the source column here is what makes the data
                        // loop below draw the group's right border. PropertyCollection.Add rejects
                        // an existing key, so these columns must not already carry GroupLast, and
                        // the mark stays on dt after this call.
                        column.ExtendedProperties.Add("GroupLast", "Final");
                    }

                    // Day headers are fixed at 60 high and centred. Bold comes from GetDataBold
                    // here, and the data cells below use it too, rather than the IsBold key.
                    cell.Height = 60;
                    cell.Style.Alignment = "center";
                    cell.Style.IsBold = column.GetDataBold();
                }
            }

            /* Agregando informacion a la tabla */
            foreach (DataRow row in dt.Rows)
            {
                // Each DataRow becomes one SharpRow with Nro. renumbered and the other values
                // written as strings.
                var tRow = sharpTable.AddRow();

                /* Agregando contenido por celdas */
                foreach (SharpColumn tColumn in sharpTable.Columns)
                {
                    SharpCell tCell = tRow[tColumn.Name];
                    DataColumn column = dt.Columns[tColumn.Name];

                    /* Alineaciones, negritas o formatos */
                    if (column.ColumnName.Equals("Nro."))
                        tCell.Value = (tRow.Index + 1).ToString();
                    else
                        tCell.Value = "" + row[tColumn.Name];

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        tCell.Style.BorderWidth.Right = 0.8f;

                    tCell.Style.Alignment = "" + column.ExtendedProperties["Aligment"];
                    tCell.Style.IsBold = column.GetDataBold();
                }
            }

            return sharpTable;
        }

        /// <summary>
        /// Convierte el contenido a la estructura <see cref="SharpTable"/> para creación de un documento PDF.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static SharpTable GetTableCalificacionInicial(this DataTable dt)
        {
            // The name column width comes from PageSettingsNoteInicial; only Nro. has a fixed
            // width.
            Dictionary<string, float> dicWidths = new Dictionary<string, float>
            {
                { "Nro.", 15f },
                { "APELLIDOS_NOMBRES", AppData.PageSettingsNoteInicial.WidthColumnName }
            };

            var sharpTable = new SharpTable();

            // Scale and alternate row colour come from PageSettingsNoteInicial, with the
            // percentage divided by 100.
            sharpTable.Scale = AppData.PageSettingsNoteInicial.Scale / 100f;
            sharpTable.AlternateRowColor = AppData.PageSettingsNoteInicial.AlternateRowColor;

            sharpTable.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsNoteInicial.FontHeader.FontFamily;
            sharpTable.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsNoteInicial.FontHeader.Size;
            sharpTable.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

            sharpTable.DefaultCellStyle.FontFamily = AppData.PageSettingsNoteInicial.FontBody.FontFamily;
            sharpTable.DefaultCellStyle.FontSize = AppData.PageSettingsNoteInicial.FontBody.Size;

            Paddings paddings = AppData.PageSettingsNoteInicial.Paddings;
            sharpTable.DefaultCellStyle.Padding = new SharpPadding(paddings.Left, paddings.Top, paddings.Right, paddings.Bottom);

            /* Agregando columnas */
            foreach (DataColumn item in dt.Columns)
            {
                // MAT_DESCRIPCION is always dropped. Because && binds tighter than ||, the rest
                // reads: skip hidden columns unless they are named Nro.
                if (item.ColumnName.Equals("MAT_DESCRIPCION") || !item.GetVisible() && !item.ColumnName.Equals("Nro.")) continue;

                SharpColumn col = sharpTable.AddColumn(item.ColumnName, null);

                if (dicWidths.ContainsKey(item.ColumnName))
                    col.Width = dicWidths[item.ColumnName];
            }

            /* Agregando encabezados de primer nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Top of four header rows. Grouped columns share one PORCENTAJE cell, and
                // ungrouped columns span all four rows with RowSpan 4.
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                    if (sharpTable["PORCENTAJE"] != null)
                        sharpTable["PORCENTAJE"].ColSpan += 1;
                    else
                    {
                        SharpHeaderCell cell = sharpTable.AddHeaderCell();
                        cell.Name = "PORCENTAJE";
                        cell.Value = "PORCENTAJE";
                        cell.Style.BorderWidth.Right = 0.8f;
                    }
                else
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;
                    cell.RowSpan = 4;
                    cell.Style.RotateLeft = column.GetDataRotate();

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        cell.Style.BorderWidth.Right = 0.8f;
                }
            }

            /* Agregando encabezados de segundo nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Second header row: one cell per GroupFirst code, labelled through
                // AppData.CamposInicialReporte, so every code used here needs an entry there.
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                    if (sharpTable["" + column.ExtendedProperties["GroupFirst"]] != null)
                        sharpTable["" + column.ExtendedProperties["GroupFirst"]].ColSpan += 1;
                    else
                    {
                        SharpHeaderCell cell = sharpTable.AddHeaderCell();
                        cell.Name = "" + column.ExtendedProperties["GroupFirst"];
                        cell.Value = AppData.CamposInicialReporte["" + column.ExtendedProperties["GroupFirst"]];

                        cell.Style.BorderWidth.Right = 0.8f;
                    }
            }

            /* Agregando encabezados de tercer nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Third header row regroups the same columns by GroupSecond and labels them
                // through AppData.MateriasInicialReporte. Each run of one GroupSecond value has to
                // lie inside a single GroupFirst run for the cells to nest.
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupSecond"))
                    if (sharpTable["" + column.ExtendedProperties["GroupSecond"]] != null)
                        sharpTable["" + column.ExtendedProperties["GroupSecond"]].ColSpan += 1;
                    else
                    {
                        SharpHeaderCell cell = sharpTable.AddHeaderCell();
                        cell.Name = "" + column.ExtendedProperties["GroupSecond"];
                        cell.Value = AppData.MateriasInicialReporte["" + column.ExtendedProperties["GroupSecond"]];

                        cell.Style.BorderWidth.Right = 0.8f;
                    }
            }

            // Fourth header row uses the same ordinal rule as the attendance table, but with the
            // GroupFirst span. GroupLast therefore marks the end of each GroupFirst block, not
            // each GroupSecond block. MAT_DESCRIPCION is not a SharpColumn, but it still counts
            // toward Ordinal.
            uint index = 0;
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;
                    cell.Style.RotateLeft = column.GetDataRotate();

                    if (column.Ordinal == index + 1 + sharpTable[column.ExtendedProperties["GroupFirst"].ToString()].ColSpan)
                    {
                        cell.Style.BorderWidth.Right = 0.8f;
                        index += sharpTable[column.ExtendedProperties["GroupFirst"].ToString()].ColSpan;
                        // The added GroupLast drives the right border in the data loop below.
                        // PropertyCollection.Add rejects an existing key, so these columns must
                        // start without one.
                        column.ExtendedProperties.Add("GroupLast", "Final");
                    }

                    // Caption cells are 70 high and centred. ClampLines is read from
                    // PageSettingsNote, the setting GetTableCalificacion also uses, not from
                    // PageSettingsNoteInicial.
                    cell.Height = 70;
                    cell.Style.Alignment = "center";
                    cell.Style.IsBold = column.ExtendedProperties.Contains("IsBold");
                    cell.Style.ClampLines = AppData.PageSettingsNote.ClampLines;
                }
            }

            /* Agregando informacion a la tabla */
            foreach (DataRow row in dt.Rows)
            {
                // Data rows get plain string values with no colouring in this table.
                var tRow = sharpTable.AddRow();

                /* Agregando contenido por celdas */
                foreach (SharpColumn tColumn in sharpTable.Columns)
                {
                    SharpCell tCell = tRow[tColumn.Name];
                    DataColumn column = dt.Columns[tColumn.Name];

                    /* Alineaciones, negritas o formatos */
                    if (column.ColumnName.Equals("Nro."))
                        tCell.Value = (tRow.Index + 1).ToString();
                    else tCell.Value = "" + row[tColumn.Name];

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        tCell.Style.BorderWidth.Right = 0.8f;

                    tCell.Style.Alignment = "" + column.ExtendedProperties["Aligment"];
                    tCell.Style.IsBold = column.ExtendedProperties.Contains("IsBold");
                }
            }


            return sharpTable;
        }

        /// <summary>
        /// Convierte el contenido a la estructura <see cref="SharpTable"/> para creación de un documento PDF.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static SharpTable GetTableBoletinTrimestral(this DataTable dt)
        {
            // Fixed widths cover Nro. and the text grade and result columns. The CALIF_ columns
            // keep the default width.
            Dictionary<string, float> dicWidths = new Dictionary<string, float>
            {
                { "Nro.", 15f },
                { "CALIFICACION_LETRAS", 70f },
                { "CALIFICACION_LETRAS2", 70f },
                { "TOTAL_CALIFICACION", 80f },
                { "DEF_RESULTADO_FINAL", 90f },
            };

            var sharpTable = new SharpTable();

            sharpTable.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsBoletin.FontHeader.FontFamily;
            sharpTable.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsBoletin.FontHeader.Size;
            sharpTable.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

            sharpTable.DefaultCellStyle.FontFamily = AppData.PageSettingsBoletin.FontBody.FontFamily;
            sharpTable.DefaultCellStyle.FontSize = AppData.PageSettingsBoletin.FontBody.Size;
            // Body padding comes from PageSettingsBoletin in left, top, right, bottom order;
            // header padding stays at 2 above and below.
            sharpTable.DefaultCellStyle.Padding = new SharpPadding(AppData.PageSettingsBoletin.Paddings.Left, AppData.PageSettingsBoletin.Paddings.Top, AppData.PageSettingsBoletin.Paddings.Right, AppData.PageSettingsBoletin.Paddings.Bottom);

            /* Agregando columnas */
            foreach (DataColumn item in dt.Columns)
            {
                if (!item.ColumnName.Equals("Nro.") && !item.GetVisible())
                    continue;

                SharpColumn col = sharpTable.AddColumn(item.ColumnName, null);
                if (dicWidths.ContainsKey(item.ColumnName))
                    col.Width = dicWidths[item.ColumnName];
            }

            /* Agregando encabezados de primer nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Two header rows: group cells widened by name as columns arrive, and ungrouped
                // columns spanning both rows with RowSpan 2.
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                    if (sharpTable["" + column.ExtendedProperties["GroupFirst"]] != null)
                        sharpTable["" + column.ExtendedProperties["GroupFirst"]].ColSpan += 1;
                    else
                    {
                        SharpHeaderCell cell = sharpTable.AddHeaderCell();
                        cell.Name = "" + column.ExtendedProperties["GroupFirst"];
                        cell.Value = "" + column.ExtendedProperties["GroupFirst"];
                        cell.Style.BorderWidth.Right = 0.8f;
                    }
                else
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;
                    cell.RowSpan = 2;
                    cell.Style.RotateLeft = column.GetDataRotate();

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        cell.Style.BorderWidth.Right = 0.8f;
                }
            }

            /* Agregando encabezados de segundo nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Second header row: one caption cell per grouped column, under its group cell.
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        cell.Style.BorderWidth.Right = 0.8f;
                }
            }

            /* Agregando informacion a la tabla */
            int numMateria = 0;
            // numMateria is reassigned for each grade cell, so every cell uses its own column's
            // numMateria.
            foreach (DataRow row in dt.Rows)
            {
                var tRow = sharpTable.AddRow();

                /* Agregando contenido por celdas */
                foreach (SharpColumn tColumn in sharpTable.Columns)
                {
                    SharpCell tCell = tRow[tColumn.Name];
                    DataColumn column = dt.Columns[tColumn.Name];

                    /* Alineaciones, negritas o formatos */
                    if (column.ColumnName.Equals("Nro."))
                        tCell.Value = (tRow.Index + 1).ToString();
                    else
                        tCell.Value = "" + row[tColumn.Name];


                    if (column.ExtendedProperties.Contains("GroupLast"))
                        tCell.Style.BorderWidth.Right = 0.8f;

                    tCell.Style.Alignment = "" + column.ExtendedProperties["Aligment"];
                    tCell.Style.IsBold = column.ExtendedProperties.Contains("IsBold");

                    // Only the three term grades and CALIFICACION are coloured. The check against
                    // the minimum runs first. With that minimum enabled at Score 60, grades of 55
                    // and 60 get 0xCC. With it disabled, a grade of 40 gets 0xC90000. A grade of 0
                    // is never coloured, and 51 or more is coloured only at or below an enabled
                    // minimum. These columns must hold non-null ints.
                    if (column.ColumnName.Equals("CALIF_1") || column.ColumnName.Equals("CALIF_2") ||
                        column.ColumnName.Equals("CALIF_3") || column.ColumnName.Equals("CALIFICACION"))
                    {
                        // ExtendedProperties returns null for a missing key, so the ?? makes the
                        // column use entry 0 of NotasMinimas. Convert.ToInt32 accepts either a
                        // stored number or a numeric string.
                        numMateria = Convert.ToInt32(column.ExtendedProperties["numMateria"] ?? "0");
                        if (AppData.Parametros.NotasMinimas[numMateria].Enabled &&
                            row.Field<int>(column) > 0 &&
                            row.Field<int>(column) <= AppData.Parametros.NotasMinimas[numMateria].Score)
                            tCell.Style.FontColor = System.Drawing.Color.FromArgb(0xCC);
                        else if (row.Field<int>(column) > 0 && row.Field<int>(column) < 51)
                            tCell.Style.FontColor = System.Drawing.Color.FromArgb(0xC90000);
                    }
                }
            }
            return sharpTable;
        }

        /// <summary>
        /// Convierte el contenido a la estructura <see cref="SharpTable"/> para creación de un documento PDF.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static SharpTable GetSharpTableCentralizador(this DataTable dt, int period)
        {
            // GrupoCasas gets width 35 here, next to the Nro. and name widths.
            Dictionary<string, float> dicWidths = new Dictionary<string, float>
            {
                { "Nro.", 15f },
                { "DISPLAY_NAME", AppData.PageSettingsCentralizador.WidthColumnName },
                { "GrupoCasas", 35f }
            };

            var sharpTable = new SharpTable();

            sharpTable.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsCentralizador.FontHeader.FontFamily;
            sharpTable.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsCentralizador.FontHeader.Size;
            sharpTable.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

            sharpTable.DefaultCellStyle.FontFamily = AppData.PageSettingsCentralizador.FontBody.FontFamily;
            sharpTable.DefaultCellStyle.FontSize = AppData.PageSettingsCentralizador.FontBody.Size;
            sharpTable.DefaultCellStyle.Padding = new SharpPadding(AppData.PageSettingsCentralizador.Paddings.Left, AppData.PageSettingsCentralizador.Paddings.Top, AppData.PageSettingsCentralizador.Paddings.Right, AppData.PageSettingsCentralizador.Paddings.Bottom);

            /* Agregando columnas */
            foreach (DataColumn item in dt.Columns)
            {
                if (!item.ColumnName.Equals("Nro.") && !item.GetVisible())
                    continue;

                SharpColumn col = sharpTable.AddColumn(item.ColumnName, null);
                if (dicWidths.ContainsKey(item.ColumnName))
                    col.Width = dicWidths[item.ColumnName];
            }

            /* Agregando encabezados de primer nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Single header row: every kept column gets its own cell and there is no grouping.
                // Rotated captions get a 130-high, centred cell.
                DataColumn column = dt.Columns[tColumn.Name];
                SharpHeaderCell cell = sharpTable.AddHeaderCell();

                cell.Name = column.ColumnName;
                cell.Value = column.Caption;
                cell.Style.RotateLeft = column.GetDataRotate();

                if (column.ExtendedProperties.Contains("GroupLast"))
                    cell.Style.BorderWidth.Right = 0.8f;

                if (cell.Style.RotateLeft)
                {
                    cell.Height = 130;
                    cell.Style.Alignment = "center";
                }
            }

            /* Agregando informacion a la tabla */
            foreach (DataRow row in dt.Rows)
            {
                var tRow = sharpTable.AddRow();

                /* Agregando contenido por celdas */
                foreach (SharpColumn tColumn in sharpTable.Columns)
                {
                    SharpCell tCell = tRow[tColumn.Name];
                    // Values pass through FormatValue, so decimals show two places and a decimal 0 shows
                    // blank. Nro. is renumbered from the row index.
                    DataColumn column = dt.Columns[tColumn.Name];

                    /* Alineaciones, negritas o formatos */
                    if (column.ColumnName.Equals("Nro."))
                        tCell.Value = (tRow.Index + 1).ToString();
                    else
                        tCell.Value = FormatValue(row[tColumn.Name]);

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        tCell.Style.BorderWidth.Right = 0.8f;

                    tCell.Style.Alignment = "" + column.ExtendedProperties["Aligment"];
                    tCell.Style.IsBold = column.ExtendedProperties.Contains("IsBold");

                    // Every GroupFirst column is read with Field<int> and checked against
                    // NotasMinimas[period], so period must be a valid index there and these
                    // columns must hold non-null ints. A value at or below an enabled Score gets
                    // 0xCC. Otherwise a value from 1 to 50 gets 0xC90000.
                    if (column.ExtendedProperties.Contains("GroupFirst"))
                        if (AppData.Parametros.NotasMinimas[period].Enabled &&
                            row.Field<int>(column) > 0 && row.Field<int>(column) <= AppData.Parametros.NotasMinimas[period].Score)
                            tCell.Style.FontColor = System.Drawing.Color.FromArgb(0xCC);
                        else if (row.Field<int>(column) > 0 && row.Field<int>(column) < 51)
                            tCell.Style.FontColor = System.Drawing.Color.FromArgb(0xC90000);
                }
            }

            return sharpTable;
        }

        /// <summary>
        /// Convierte el contenido a la estructura <see cref="SharpTable"/> para creación de un documento PDF.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static SharpTable GetSharpTableCentralizadorAnual(this DataTable dt)
        {
            // All semester grade and average columns get width 18. Nro. is 10 wide here, not 15.
            Dictionary<string, float> dicWidths = new Dictionary<string, float>
            {
                { "Nro.", 10f },
                { "DISPLAY_NAME", AppData.PageSettingsCentralizadorAnual.WidthColumnName },
                { "CALIF_Q1Q2_1", 18f },
                { "CALIF_Q1Q2_2", 18f },
                { "CALIF_Q1Q2_3", 18f },
                { "CALIF_Q1Q2_4", 18f },
                { "CALIF_Q3Q4_1", 18f },
                { "CALIF_Q3Q4_2", 18f },
                { "CALIF_Q3Q4_3", 18f },
                { "CALIF_Q3Q4_4", 18f },
                { "PROMEDIO_Q1Q2", 18f },
                { "CALIF_Q1Q2_5", 18f },
                { "CALIF_Q1Q2_6", 18f },
                { "CALIF_Q1Q2_7", 18f },
                { "CALIF_Q1Q2_8", 18f },
                { "PROMEDIO_Q3Q4", 18f },
                { "CALIF_Q3Q4_5", 18f },
                { "CALIF_Q3Q4_6", 18f },
                { "PROMEDIO_ANUAL", 18f },
            };

            var sharpTable = new SharpTable();
            sharpTable.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsCentralizadorAnual.FontHeader.FontFamily;
            sharpTable.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsCentralizadorAnual.FontHeader.Size;
            // Padding is fixed in code rather than read from the settings: 1 on all header sides,
            // and 1, 1, .5, 1 in the body in left, top, right, bottom order.
            sharpTable.DefaultHeaderCellStyle.Padding = new SharpPadding(1f, 1f, 1f, 1f);

            sharpTable.DefaultCellStyle.FontFamily = AppData.PageSettingsCentralizadorAnual.FontBody.FontFamily;
            sharpTable.DefaultCellStyle.FontSize = AppData.PageSettingsCentralizadorAnual.FontBody.Size;
            sharpTable.DefaultCellStyle.Padding = new SharpPadding(1f, 1f, .5f, 1f);

            /* Agregando columnas */
            foreach (DataColumn item in dt.Columns)
            {
                if (!item.ColumnName.Equals("Nro.") && !item.GetVisible())
                    continue;

                SharpColumn col = sharpTable.AddColumn(item.ColumnName, null);
                if (dicWidths.ContainsKey(item.ColumnName))
                    col.Width = dicWidths[item.ColumnName];
            }

            /* Agregando encabezados de primer nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Top of three header rows. Group cells are keyed by the GroupFirst code but
                // labelled with AppData.Campos text for that code, and ungrouped columns span all
                // three rows.
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupFirst"))
                    if (sharpTable["" + column.ExtendedProperties["GroupFirst"]] != null)
                        sharpTable["" + column.ExtendedProperties["GroupFirst"]].ColSpan += 1;
                    else
                    {
                        SharpHeaderCell cell = sharpTable.AddHeaderCell();
                        cell.Name = "" + column.ExtendedProperties["GroupFirst"];
                        cell.Value = AppData.Campos["" + column.ExtendedProperties["GroupFirst"]];

                        cell.Style.BorderWidth.Right = 0.8f;
                    }
                else
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;
                    cell.RowSpan = 3;
                    cell.Style.RotateLeft = column.GetDataRotate();

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        cell.Style.BorderWidth.Right = 0.8f;
                }
            }

            /* Agregando encabezados de segundo nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Second header row: cells per GroupSecond code, labelled through AppData.Areas
                // and widened for every column sharing the code.
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupSecond"))
                    if (sharpTable["" + column.ExtendedProperties["GroupSecond"]] != null)
                        sharpTable["" + column.ExtendedProperties["GroupSecond"]].ColSpan += 1;
                    else
                    {
                        SharpHeaderCell cell = sharpTable.AddHeaderCell();
                        cell.Name = "" + column.ExtendedProperties["GroupSecond"];
                        cell.Value = AppData.Areas["" + column.ExtendedProperties["GroupSecond"]];

                        cell.Style.BorderWidth.Right = 0.8f;
                    }
            }

            /* Agregando encabezados de tercer nivel */
            uint index = 0;
            // Third header row covers GroupSecond columns, and its ordinal test uses the
            // GroupSecond span. Two areas of 4 and 5 columns starting at ordinal 2 end at 0+1+4 =
            // 5 and then 4+1+5 = 10. This needs the same two leading columns and adjacent, visible
            // area columns.
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                DataColumn column = dt.Columns[tColumn.Name];

                if (column.ExtendedProperties.Contains("GroupSecond"))
                {
                    SharpHeaderCell cell = sharpTable.AddHeaderCell();
                    cell.Name = column.ColumnName;
                    cell.Value = column.Caption;

                    if (column.Ordinal == index + 1 + sharpTable[column.ExtendedProperties["GroupSecond"].ToString()].ColSpan)
                    {
                        cell.Style.BorderWidth.Right = 0.8f;
                        index += sharpTable[column.ExtendedProperties["GroupSecond"].ToString()].ColSpan;
                        // This mark is what draws the area's right border in the data loop below.
                        // PropertyCollection.Add rejects an existing key, so the column must not
                        // already carry GroupLast.
                        column.ExtendedProperties.Add("GroupLast", "Final");
                    }

                    // No height or alignment is set on these caption cells, and bold comes from
                    // GetDataBold.
                    cell.Style.IsBold = column.GetDataBold();
                }
            }

            /* Agregando informacion a la tabla */
            int numMateria = 0;
            // Values are formatted through FormatValue, so grades read as decimals show two places and a
            // decimal 0 is blank.
            foreach (DataRow row in dt.Rows)
            {
                var tRow = sharpTable.AddRow();

                /* Agregando contenido por celdas */
                foreach (SharpColumn tColumn in sharpTable.Columns)
                {
                    SharpCell tCell = tRow[tColumn.Name];
                    DataColumn column = dt.Columns[tColumn.Name];

                    /* Alineaciones, negritas o formatos */
                    if (column.ColumnName.Equals("Nro."))
                        tCell.Value = (tRow.Index + 1).ToString();
                    else
                        tCell.Value = FormatValue(row[tColumn.Name]);

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        tCell.Style.BorderWidth.Right = 0.8f;

                    tCell.Style.Alignment = "" + column.ExtendedProperties["Aligment"];
                    tCell.Style.IsBold = column.ExtendedProperties.Contains("IsBold");

                    // The three averages, matched by caption, use the numMateria minimum as in the
                    // bulletin. Anything at or below an enabled Score gets 0xCC, otherwise 1 to 50
                    // gets 0xC90000. Columns with these captions must hold non-null ints.
                    if (column.Caption.Equals("PROMEDIO Q1-Q2") || column.Caption.Equals("PROMEDIO Q3-Q4") ||
                        column.Caption.Equals("PROMEDIO ANUAL"))
                    {
                        numMateria = Convert.ToInt32(column.ExtendedProperties["numMateria"] ?? "0");
                        if (AppData.Parametros.NotasMinimas[numMateria].Enabled &&
                            row.Field<int>(column) > 0 &&
                            row.Field<int>(column) <= AppData.Parametros.NotasMinimas[numMateria].Score)
                            tCell.Style.FontColor = System.Drawing.Color.FromArgb(0xCC);
                        else if (row.Field<int>(column) > 0 && row.Field<int>(column) < 51)
                            tCell.Style.FontColor = System.Drawing.Color.FromArgb(0xC90000);
                    }

                    // Columns captioned Nota are read as decimals and coloured for values above 0
                    // and below 51. So 50.99 is coloured and 51.00 is not.
                    if (column.Caption.Equals("Nota") && row.Field<decimal>(column) > 0 && row.Field<decimal>(column) < 51)
                        tCell.Style.FontColor = System.Drawing.Color.FromArgb(0xC90000);
                    // PROMEDIO_ANUAL, matched by column name, is read as a non-null decimal with
                    // the same 0 to 51 bounds.
                    if (column.ColumnName.Equals("PROMEDIO_ANUAL") && row.Field<decimal>(column) > 0 && row.Field<decimal>(column) < 51)
                        tCell.Style.FontColor = System.Drawing.Color.FromArgb(0xC90000);
                }
            }

            return sharpTable;
        }

        /// <summary>
        /// Convierte el contenido a la estructura <see cref="SharpTable"/> para creación de un documento PDF.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static SharpTable GetSharpTableCentralizerInicial(this DataTable dt)
        {
            // MAT_DESCRIPCION is kept here with width 40.
            Dictionary<string, float> dicWidths = new Dictionary<string, float>
            {
                { "Nro.", 15f },
                { "DISPLAY_NAME", AppData.PageSettingsCentralizadorInicial.WidthColumnName },
                { "MAT_DESCRIPCION", 40f }
            };

            var sharpTable = new SharpTable();

            sharpTable.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsCentralizadorInicial.FontHeader.FontFamily;
            sharpTable.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsCentralizadorInicial.FontHeader.Size;
            sharpTable.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

            sharpTable.DefaultCellStyle.FontFamily = AppData.PageSettingsCentralizadorInicial.FontBody.FontFamily;
            sharpTable.DefaultCellStyle.FontSize = AppData.PageSettingsCentralizadorInicial.FontBody.Size;
            sharpTable.DefaultCellStyle.Padding = new SharpPadding(AppData.PageSettingsCentralizadorInicial.Paddings.Left, AppData.PageSettingsCentralizadorInicial.Paddings.Top, AppData.PageSettingsCentralizadorInicial.Paddings.Right, AppData.PageSettingsCentralizadorInicial.Paddings.Bottom);

            /* Agregando columnas */
            foreach (DataColumn item in dt.Columns)
            {
                if (!item.ColumnName.Equals("Nro.") && !item.GetVisible())
                    continue;

                SharpColumn col = sharpTable.AddColumn(item.ColumnName, null);
                if (dicWidths.ContainsKey(item.ColumnName))
                    col.Width = dicWidths[item.ColumnName];
            }

            /* Agregando encabezados de primer nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // One header row: every kept column gets a cell with its caption and rotation,
                // with no grouping and no fixed height.
                DataColumn column = dt.Columns[tColumn.Name];
                SharpHeaderCell cell = sharpTable.AddHeaderCell();

                cell.Name = column.ColumnName;
                cell.Value = column.Caption;
                cell.Style.RotateLeft = column.GetDataRotate();

                if (column.ExtendedProperties.Contains("GroupLast"))
                    cell.Style.BorderWidth.Right = 0.8f;
            }

            /* Agregando informacion a la tabla */
            foreach (DataRow row in dt.Rows)
            {
                var tRow = sharpTable.AddRow();

                /* Agregando contenido por celdas */
                foreach (SharpColumn tColumn in sharpTable.Columns)
                {
                    SharpCell tCell = tRow[tColumn.Name];
                    // Values are written with plain concatenation instead of FormatValue, so decimals keep
                    // their full stored digits.
                    DataColumn column = dt.Columns[tColumn.Name];

                    /* Alineaciones, negritas o formatos */
                    if (column.ColumnName.Equals("Nro."))
                        tCell.Value = (tRow.Index + 1).ToString();
                    else
                        tCell.Value = "" + row[tColumn.Name];

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        tCell.Style.BorderWidth.Right = 0.8f;

                    tCell.Style.Alignment = "" + column.ExtendedProperties["Aligment"];
                    tCell.Style.IsBold = column.ExtendedProperties.Contains("IsBold");
                }
            }

            return sharpTable;
        }

        /// <summary>
        /// Convierte el contenido a la estructura <see cref="SharpTable"/> para creación de un documento PDF.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static SharpTable GetSharpTableCentralizerAnualInicial(this DataTable dt)
        {
            // Widths, fonts and padding all come from PageSettingsCentralizador, the same settings
            // GetSharpTableCentralizador reads.
            Dictionary<string, float> dicWidths = new Dictionary<string, float>
            {
                { "Nro.", 15f },
                { "DISPLAY_NAME", AppData.PageSettingsCentralizador.WidthColumnName },
            };

            var sharpTable = new SharpTable();
            sharpTable.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsCentralizador.FontHeader.FontFamily;
            sharpTable.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsCentralizador.FontHeader.Size;
            sharpTable.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);
            sharpTable.DefaultCellStyle.FontFamily = AppData.PageSettingsCentralizador.FontBody.FontFamily;
            sharpTable.DefaultCellStyle.FontSize = AppData.PageSettingsCentralizador.FontBody.Size;
            sharpTable.DefaultCellStyle.Padding = new SharpPadding(AppData.PageSettingsCentralizador.Paddings.Left, AppData.PageSettingsCentralizador.Paddings.Top, AppData.PageSettingsCentralizador.Paddings.Right, AppData.PageSettingsCentralizador.Paddings.Bottom);

            /* Agregando columnas */
            foreach (DataColumn item in dt.Columns)
            {
                if (!item.ColumnName.Equals("Nro.") && !item.GetVisible())
                    continue;

                SharpColumn col = sharpTable.AddColumn(item.ColumnName, null);
                if (dicWidths.ContainsKey(item.ColumnName))
                    col.Width = dicWidths[item.ColumnName];
            }

            /* Agregando encabezados de primer nivel */
            foreach (SharpColumn tColumn in sharpTable.Columns)
            {
                // Single header row with no spans. GroupLast on a column adds the right border.
                DataColumn column = dt.Columns[tColumn.Name];
                SharpHeaderCell cell = sharpTable.AddHeaderCell();

                cell.Name = column.ColumnName;
                cell.Value = column.Caption;
                cell.Style.RotateLeft = column.GetDataRotate();

                if (column.ExtendedProperties.Contains("GroupLast"))
                    cell.Style.BorderWidth.Right = 0.8f;
            }

            /* Agregando informacion a la tabla */
            foreach (DataRow row in dt.Rows)
            {
                var tRow = sharpTable.AddRow();

                /* Agregando contenido por celdas */
                foreach (SharpColumn tColumn in sharpTable.Columns)
                {
                    // Values are plain strings with no rounding or colouring.
                    SharpCell tCell = tRow[tColumn.Name];
                    DataColumn column = dt.Columns[tColumn.Name];

                    /* Alineaciones, negritas o formatos */
                    if (column.ColumnName.Equals("Nro."))
                        tCell.Value = (tRow.Index + 1).ToString();
                    else
                        tCell.Value = "" + row[tColumn.Name];

                    if (column.ExtendedProperties.Contains("GroupLast"))
                        tCell.Style.BorderWidth.Right = 0.8f;

                    tCell.Style.Alignment = "" + column.ExtendedProperties["Aligment"];
                    tCell.Style.IsBold = column.ExtendedProperties.Contains("IsBold");
                }
            }

            return sharpTable;
        }
        #endregion

        #region Header
        /// <summary>
        /// Genera un mapeo tipo path de nombre de columna con su respectiva configuración de celda de tipo encabezado
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static Dictionary<string, HeaderTable> GetHeaderTableCalificacion(this DataTable table)
        {
            // Span settings for the three-row grade header, built in three rounds. The first adds
            // PORCENTAJE plus each ungrouped column, the second adds each "GroupFirst-GroupSecond"
            // pair, and the third adds each grouped column. Dictionary.Add throws on a repeated
            // key, so no column name may equal PORCENTAJE or a pair key.
            var headerTable = new Dictionary<string, HeaderTable>();

            foreach (DataColumn item in table.Columns)
            {
                if (!item.GetVisible() && !item.ColumnName.Equals("Nro.")) continue;

                // Grouped columns only widen the single PORCENTAJE entry, so five visible grouped
                // columns leave it at ColSpan 5. Ungrouped columns span three rows, with width 0
                // for APELLIDOS_NOMBRES and 80 for the rest.
                if (item.ExtendedProperties["GroupFirst"] != null)
                {
                    if (headerTable.ContainsKey("PORCENTAJE"))
                    {
                        // The entry is changed through the reference taken from the dictionary, so
                        // nothing needs to be stored back.
                        headerTable["PORCENTAJE"].ColSpan++;

                        continue;
                    }
                    headerTable.Add("PORCENTAJE", new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });

                    continue;
                }
                else if (item.ColumnName.Equals("APELLIDOS_NOMBRES"))
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 3, ColSpan = 1, Width = 0, BorderRight = false });
                else
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 3, ColSpan = 1, Width = 80, BorderRight = false });
            }


            foreach (DataColumn item in table.Columns)
            {
                if (!item.GetVisible() && !item.ColumnName.Equals("Nro.")) continue;

                string keySecondaryAreaName = string.Empty;
                // Only grouped columns reach this body, because every kept ungrouped column was
                // added by name in the first round. The key joins the two values with a hyphen, so
                // "A" and "B" give "A-B", and a missing GroupSecond leaves "A-".
                if (!headerTable.ContainsKey(item.ColumnName))
                {
                    keySecondaryAreaName = item.ExtendedProperties["GroupFirst"] + "-" + item.ExtendedProperties["GroupSecond"];
                    if (headerTable.ContainsKey(keySecondaryAreaName))
                    {
                        headerTable[keySecondaryAreaName].ColSpan++;
                    }
                    else
                        headerTable.Add(keySecondaryAreaName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
                }
            }

            // Third round: each kept grouped column gets its own single-cell entry with width 80.
            foreach (DataColumn item in table.Columns)
            {
                if (item.GetVisible() || item.ColumnName.Equals("Nro."))
                {
                    if (item.ExtendedProperties["GroupFirst"] != null)
                        headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 80, BorderRight = false });
                }
            }

            return headerTable;
        }

        /// <summary>
        /// Genera un mapeo tipo path de nombre de columna con su respectiva configuración de celda de tipo encabezado <see cref="HeaderTable"/>.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static Dictionary<string, HeaderTable> GetHeaderTableAsistencia(this DataTable table)
        {
            // Span settings for the three-row attendance header, built in three rounds. The first
            // adds one Asistencia entry over all grouped columns, the second adds one entry per
            // GroupFirst value, and the third adds one entry per day column. The last round also
            // writes GroupLast into the source columns.
            var headerTable = new Dictionary<string, HeaderTable>();

            foreach (DataColumn item in table.Columns)
            {
                if (!item.GetVisible() && !item.ColumnName.Equals("Nro.")) continue;

                if (item.ExtendedProperties["GroupFirst"] != null)
                {
                    if (headerTable.ContainsKey("Asistencia"))
                    {
                        headerTable["Asistencia"].ColSpan++;

                        continue;
                    }
                    // The first grouped column creates Asistencia with a right border. Ungrouped
                    // columns span three rows, with width 0 for DISPLAY_NAME and 45 otherwise.
                    headerTable.Add("Asistencia", new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });

                    continue;
                }
                else if (item.ColumnName.Equals("DISPLAY_NAME"))
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 3, ColSpan = 1, Width = 0, BorderRight = false });
                else
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 3, ColSpan = 1, Width = 45, BorderRight = false });
            }

            foreach (DataColumn item in table.Columns)
            {
                if (!item.GetVisible() && !item.ColumnName.Equals("Nro.")) continue;

                // Every kept ungrouped column already has an entry, so only grouped columns get
                // here. ToString is called on their GroupFirst directly, so that property must be
                // set.
                if (!headerTable.ContainsKey(item.ColumnName))
                {
                    string key = item.ExtendedProperties["GroupFirst"].ToString();

                    if (headerTable.ContainsKey(key))
                    {
                        headerTable[key].ColSpan++;
                        continue;
                    }

                    headerTable.Add(key, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
                }
            }

            /* Las columnas dinámicas requierén propiedades dinámicas */
            int lastPosConfig = 0;
            // Same boundary rule as GetTableAsistencia: a group ends at ordinal lastPosConfig + 1
            // + span, which assumes two leading dt columns and adjacent, visible day columns. With
            // spans 3 and 2 starting at ordinal 2, the ends are 4 and 6.
            foreach (DataColumn item in table.Columns)
            {
                if (item.GetVisible() || item.ColumnName.Equals("Nro."))
                    if (item.ExtendedProperties["GroupFirst"] != null)
                    {
                        headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 45, BorderRight = false });

                        if (item.Ordinal == lastPosConfig + 1 + headerTable[item.ExtendedProperties["GroupFirst"].ToString()].ColSpan)
                        {
                            // PropertyCollection.Add rejects an existing key. A table whose
                            // columns already received GroupLast from this method or from
                            // GetTableAsistencia must therefore not be passed to either again.
                            item.ExtendedProperties.Add("GroupLast", "Final");
                            lastPosConfig += headerTable[item.ExtendedProperties["GroupFirst"].ToString()].ColSpan;
                        }
                    }
            }

            return headerTable;
        }

        /// <summary>
        /// Genera un mapeo tipo path de nombre de columna con su respectiva configuración de celda de tipo encabezado <see cref="HeaderTable"/>.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static Dictionary<string, HeaderTable> GetHeaderTableBoletin(this DataTable table)
        {
            // Span settings for the two-row bulletin header: one round for group entries and
            // ungrouped columns, and one round for each grouped column. Neither round checks
            // visibility.
            var headerTable = new Dictionary<string, HeaderTable>();

            foreach (DataColumn item in table.Columns)
            {
                // Columns carrying numMateria are left out of the first round entirely, so they
                // neither get an entry nor widen a group.
                if (item.ExtendedProperties["numMateria"] != null) continue;

                if (item.ExtendedProperties["GroupFirst"] != null)
                {
                    if (headerTable.ContainsKey(item.ExtendedProperties["GroupFirst"].ToString()))
                    {
                        headerTable[item.ExtendedProperties["GroupFirst"].ToString()].ColSpan++;

                        continue;
                    }
                    // The first column of a group creates its entry with a right border. Ungrouped
                    // columns span both rows with RowSpan 2.
                    headerTable.Add(item.ExtendedProperties["GroupFirst"].ToString(), new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
                }
                else
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 2, ColSpan = 1, Width = 0, BorderRight = false });
            }

            // This round adds every GroupFirst column by name, numMateria columns included, even
            // though those did not widen their group above.
            foreach (DataColumn item in table.Columns)
                if (item.ExtendedProperties["GroupFirst"] != null)
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });

            return headerTable;
        }

        /// <summary>
        /// Genera un mapeo tipo path de nombre de columna con su respectiva configuración de celda de tipo encabezado <see cref="HeaderTable"/>.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static Dictionary<string, HeaderTable> GetHeaderTableEstudiante(this DataTable table)
        {
            var headerTable = new Dictionary<string, HeaderTable>();

            foreach (DataColumn item in table.Columns)
            {
                bool visible = item.GetVisible();
                // Because && binds tighter than ||, this reads: keep Nro. always, and keep any
                // other visible column except EST_NOMBRES.
                if (!item.ColumnName.Equals("EST_NOMBRES") && visible || item.ColumnName.Equals("Nro."))
                {
                    if (item.ExtendedProperties["GroupFirst"] != null)
                    {
                        if (headerTable.ContainsKey(item.ExtendedProperties["GroupFirst"].ToString()))
                        {
                            headerTable[item.ExtendedProperties["GroupFirst"].ToString()].ColSpan++;

                            continue;
                        }
                        // Group entries here have no right border, unlike the grade and attendance
                        // headers.
                        headerTable.Add(item.ExtendedProperties["GroupFirst"].ToString(), new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });
                    }
                    else
                        headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 2, ColSpan = 1, Width = 0, BorderRight = false });
                }
            }

            // Second round: one single-cell entry per kept grouped column, using the same filter
            // as above.
            foreach (DataColumn item in table.Columns)
            {
                bool visible = item.GetVisible();
                if (!item.ColumnName.Equals("EST_NOMBRES") && visible || item.ColumnName.Equals("Nro."))
                {
                    if (item.ExtendedProperties["GroupFirst"] != null)
                        headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });
                }
            }

            return headerTable;
        }

        /// <summary>
        /// Genera un mapeo tipo path de nombre de columna con su respectiva configuración de celda de tipo encabezado <see cref="HeaderTable"/>.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static Dictionary<string, HeaderTable> GetHeaderTableCentralizador(this DataTable table)
        {
            // One flat entry per kept column, each with width 130 and no spans.
            var headerTable = new Dictionary<string, HeaderTable>();

            foreach (DataColumn item in table.Columns)
            {
                if (item.GetVisible() || item.ColumnName.Equals("Nro."))
                {
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 130, BorderRight = false });
                }
            }


            return headerTable;
        }

        /// <summary>
        /// Genera un mapeo tipo path de nombre de columna con su respectiva configuración de celda de tipo encabezado <see cref="HeaderTable"/>.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static Dictionary<string, HeaderTable> GetHeaderTableCentralizadorAnual(this DataTable table)
        {
            // Group keys here are the display texts from AppData.Campos and AppData.Areas, not the
            // codes. Two codes with the same text therefore share one entry and their spans add
            // up.
            var headerTable = new Dictionary<string, HeaderTable>();

            foreach (DataColumn item in table.Columns)
            {
                if (!item.GetVisible() && !item.ColumnName.Equals("Nro."))
                    continue;

                if (item.ExtendedProperties["GroupFirst"] != null)
                {
                    string key = AppData.Campos["" + item.ExtendedProperties["GroupFirst"]];

                    if (headerTable.ContainsKey(key))
                    {
                        headerTable[key].ColSpan++;

                        continue;
                    }

                    // Ungrouped columns span three rows and take their right border from
                    // GetDataBorderRight.
                    headerTable.Add(key, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });

                    continue;
                }
                else
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 3, ColSpan = 1, Width = 0, BorderRight = item.GetDataBorderRight() });
            }

            // The GroupSecond round has no visibility filter, so hidden columns with a GroupSecond
            // still widen their area entry.
            foreach (DataColumn item in table.Columns)
                if (item.ExtendedProperties["GroupSecond"] != null)
                {
                    string key = AppData.Areas["" + item.ExtendedProperties["GroupSecond"]];

                    if (headerTable.ContainsKey(key))
                    {
                        headerTable[key].ColSpan++;

                        continue;
                    }

                    headerTable.Add(key, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
                }

            // Only the average columns, matched by caption, get their own entries in this last
            // round.
            foreach (DataColumn item in table.Columns)
            {
                if (item.Caption.Equals("PROMEDIO Q1-Q2") || item.Caption.Equals("PROMEDIO Q3-Q4"))
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });
                if (item.Caption.Equals("PROMEDIO ANUAL"))
                {
                    // PROMEDIO ANUAL is marked GroupLast on the source column, which the
                    // SharpTable builders read for its right border. PropertyCollection.Add throws
                    // if the column already carries GroupLast.
                    item.ExtendedProperties.Add("GroupLast", "Final");
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
                }
            }

            return headerTable;
        }

        /// <summary>
        /// Crea una copia de la tabla con sus columnas, propiedades extendidas y filas.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static DataTable Clone2(this DataTable table)
        {
            // The copy is always named "Table", whatever the source table's name.
            DataTable clone = new DataTable("Table");

            DataColumnCollection columns = table.Columns;
            // Columns are added by index so the copy keeps the source order, which the ItemArray
            // copy below depends on to put each value in the column at the same position.
            for (int i = 0; i < columns.Count; i++)
                clone.Columns.Add(columns[i].Clone());

            if (table.ExtendedProperties != null)
            {
                // Table-level extended properties are copied key by key. Reference-type values are
                // shared with the source, not duplicated.
                foreach (object key in table.ExtendedProperties.Keys)
                    clone.ExtendedProperties[key] = table.ExtendedProperties[key];
            }

            // Rows.Add(ItemArray) creates new rows in the Added state holding the same values.
            // Reading ItemArray from a deleted row throws, so the source must contain no deleted
            // rows.
            foreach (DataRow row in table.Rows)
                clone.Rows.Add(row.ItemArray);

            return clone;
        }
        #endregion

        #region Inicial
        /// <summary>
        /// Genera un mapeo tipo path de nombre de columna con su respectiva configuración de celda de tipo encabezado <see cref="HeaderTable"/>.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static Dictionary<string, HeaderTable> GetHeaderTableCalificacionInicial(this DataTable table)
        {
            // Span settings for the four-row initial-level grade header, built in four rounds:
            // PORCENTAJE, GroupFirst codes, GroupSecond codes, then each grouped column.
            var headerTable = new Dictionary<string, HeaderTable>();

            foreach (DataColumn item in table.Columns)
            {
                if (!item.GetVisible() && !item.ColumnName.Equals("Nro.")) continue;

                if (item.ExtendedProperties["GroupFirst"] != null)
                {
                    if (headerTable.ContainsKey("PORCENTAJE"))
                    {
                        headerTable["PORCENTAJE"].ColSpan++;

                        continue;
                    }
                    // The first grouped column creates PORCENTAJE with a right border. Ungrouped
                    // columns span all four rows with width 60.
                    headerTable.Add("PORCENTAJE", new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });

                    continue;
                }
                else
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 4, ColSpan = 1, Width = 60, BorderRight = false });
            }

            // A GroupFirst value equal to "PORCENTAJE" or to an ungrouped column name would widen
            // that existing entry instead of creating its own.
            foreach (DataColumn item in table.Columns)
            {
                if (!item.GetVisible() && !item.ColumnName.Equals("Nro."))
                    continue;

                if (item.ExtendedProperties["GroupFirst"] != null)
                {
                    string key = item.ExtendedProperties["GroupFirst"].ToString();

                    if (headerTable.ContainsKey(key))
                    {
                        headerTable[key].ColSpan++;

                        continue;
                    }

                    headerTable.Add(key, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
                }
            }

            // Third round keys entries by GroupSecond, so a GroupSecond value equal to a
            // GroupFirst value merges into that entry too.
            foreach (DataColumn item in table.Columns)
            {
                if (item.GetVisible() || item.ColumnName.Equals("Nro."))
                {
                    if (item.ExtendedProperties["GroupSecond"] != null)
                    {
                        string key = item.ExtendedProperties["GroupSecond"].ToString();

                        if (headerTable.ContainsKey(key))
                        {
                            headerTable[key].ColSpan++;
                        }
                        else
                            headerTable.Add(key, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
                    }
                }
            }


            // Fourth round adds each kept grouped column with width 70.
            foreach (DataColumn item in table.Columns)
            {
                if (item.GetVisible() || item.ColumnName.Equals("Nro."))
                {
                    if (item.ExtendedProperties["GroupFirst"] != null)
                        headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 70, BorderRight = false });
                }
            }

            return headerTable;
        }

        /// <summary>
        /// Genera un mapeo tipo path de nombre de columna con su respectiva configuración de celda de tipo encabezado <see cref="HeaderTable"/>.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static Dictionary<string, HeaderTable> GetHeaderTableListaUtilesInicial(this DataTable table)
        {
            // Span settings for a two-row header: grouped columns widen one entry per GroupFirst
            // value, then each grouped column gets an entry of its own.
            var headerTable = new Dictionary<string, HeaderTable>();

            foreach (DataColumn item in table.Columns)
            {
                if (!item.GetVisible() && !item.ColumnName.Equals("Nro."))
                    continue;

                    // headerTable[key].ColSpan++ changes the stored entry in place. Ungrouped
                    // columns span three rows and take their right border from GetDataBorderRight.
                    if (item.ExtendedProperties["GroupFirst"] != null)
                    {
                        string key = item.ExtendedProperties["GroupFirst"].ToString();
                        if (headerTable.ContainsKey(key))
                            headerTable[key].ColSpan++;
                        else
                            headerTable.Add(key, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
                    }
                    else
                        headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 3, ColSpan = 1, Width = 0, BorderRight = item.GetDataBorderRight() });
            }

            // Second round: each kept grouped column gets an entry with width 120.
            foreach (DataColumn item in table.Columns)
            {
                bool visible = item.GetVisible();
                if (visible || item.ColumnName.Equals("Nro."))
                {
                    if (item.ExtendedProperties["GroupFirst"] != null)
                        headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 120, BorderRight = false });
                }
            }

            return headerTable;
        }

        /// <summary>
        /// Genera un mapeo tipo path de nombre de columna con su respectiva configuración de celda de tipo encabezado <see cref="HeaderTable"/>.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static Dictionary<string, HeaderTable> GetHeaderTableCentralizadorInicial(this DataTable table)
        {
            // One flat entry per kept column, each with width 0 and no spans.
            var headerTable = new Dictionary<string, HeaderTable>();

            foreach (DataColumn item in table.Columns)
            {
                if (item.GetVisible() || item.ColumnName.Equals("Nro."))

                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });
            }


            return headerTable;
        }

        /// <summary>
        /// Genera un mapeo tipo path de nombre de columna con su respectiva configuración de celda de tipo encabezado <see cref="HeaderTable"/>.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static Dictionary<string, HeaderTable> GetHeaderTableCentralizadorInicialAnual(this DataTable table)
        {
            // Same flat map as the per-period initial-level centralizer: one entry per kept
            // column, each with width 0.
            var headerTable = new Dictionary<string, HeaderTable>();

            foreach (DataColumn item in table.Columns)
            {
                if (item.GetVisible() || item.ColumnName.Equals("Nro."))
                    headerTable.Add(item.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });
            }

            return headerTable;
        }

        #endregion
        #region Excel
        /// <summary>
        /// Builds a flat spreadsheet model: one XlColumn per kept column with the DataColumn's type
        /// and caption, then one XlRow per DataRow holding the raw values.
        /// </summary>
        public static XlTable XlTableCentralizer(this DataTable dt)
        {
            XlTable xlTable = new XlTable();

            foreach (DataColumn column in dt.Columns)
                if (column.GetVisible() || column.ColumnName.Equals("Nro."))
                    xlTable.AddColumn(column.ColumnName, column.DataType).Caption = column.Caption;

            // The column at Columns[1] is set to span two sheet columns, so the table needs enough
            // kept columns for that index to exist.
            xlTable.Columns[1].ColSpan = 2;

            foreach (DataRow row in dt.Rows)
            {
                XlRow xlRow = xlTable.AddRow();

                foreach (XlColumn xlColumn in xlTable.Columns)
                {
                    XlCell xlCell = xlRow[xlColumn.Name];
                    // Nro. is written as a string built from the row index, while other cells keep
                    // the typed DataRow value, DBNull included.
                    if (dt.Columns[xlColumn.Name].ColumnName.Equals("Nro."))
                        xlCell.Value = string.Format("{0:#}", xlRow.Index + 1);
                    else
                        xlCell.Value = row[xlColumn.Name];
                }
            }

            return xlTable;
        }

        /// <summary>
        /// Same column layout as XlTableCentralizer, without the two-column span.
        /// </summary>
        public static XlTable XlTableCentralizerInicial(this DataTable dt)
        {
            XlTable xlTable = new XlTable();

            foreach (DataColumn column in dt.Columns)
                if (column.GetVisible() || column.ColumnName.Equals("Nro."))
                    xlTable.AddColumn(column.ColumnName, column.DataType).Caption = column.Caption;

            foreach (DataRow row in dt.Rows)
            {
                XlRow xlRow = xlTable.AddRow();

                foreach (XlColumn xlColumn in xlTable.Columns)
                {
                    XlCell xlCell = xlRow[xlColumn.Name];
                    // Every value is turned into a string here, so numbers reach the sheet as text
                    // while the column still declares the DataColumn type.
                    if (dt.Columns[xlColumn.Name].ColumnName.Equals("Nro."))
                        xlCell.Value = string.Format("{0:#}", xlRow.Index + 1);
                    else
                        xlCell.Value = "" + row[xlColumn.Name];
                }
            }

            return xlTable;
        }



        /// <summary>
        /// Builds a blank attendance sheet. It has number and name columns and, when create is
        /// true, one text column per weekday produced by start.Range(end). Each student then gets
        /// one row with only the number and name filled.
        /// </summary>
        public static XlTable XlTableDraftAttendance(this DataTable dt, DateTime start, DateTime end, bool create)
        {
            var tabla = new XlTable();

            tabla.AddColumn("Nro.", typeof(int)).Caption = "#";
            tabla.AddColumn("EST_NOMBRES", typeof(string)).Caption = "Apellidos y Nombres";

            if (create)
            {
                foreach (DateTime date in start.Range(end))
                {
                    // Saturdays are skipped through continue and Sundays through the inner test,
                    // so only Monday to Friday produce columns.
                    if (date.DayOfWeek == DayOfWeek.Saturday)
                        continue;

                    if (date.DayOfWeek != DayOfWeek.Sunday)
                    {

                        // The column name joins the month abbreviation with the unpadded day,
                        // while the caption uses the two-digit day and the weekday name. Category
                        // carries the full month name from AppData.NameMeses. A range that reaches
                        // the same month and day twice yields the same column name twice.
                        string columnName = AppData.AbrevMeses[date.Month] + date.Day;
                        XlColumn xlColumn = tabla.AddColumn(columnName, typeof(string));
                        xlColumn.Caption = date.ToString("dd") + " - " + AppData.Dias[date.DayOfWeek];
                        xlColumn.Category = AppData.NameMeses[date.Month];
                    }
                }
            }

            // dt is a course's student table; its NombresCompletos holds the full name. Field<string> returns null for a DBNull name.
            // Nro. is stored as an int, matching its declared type.
            foreach (DataRow it in dt.Rows)
            {
                XlRow row = tabla.AddRow();
                row["Nro."].Value = row.Index + 1;
                row["EST_NOMBRES"].Value = it.Field<string>("NombresCompletos");
            }

            return tabla;
        }

        /// <summary>
        /// Builds a blank grade sheet with only the number and name columns, one row per student.
        /// </summary>
        public static XlTable XlTableDraftNote(this DataTable dt)
        {
            var tabla = new XlTable();

            tabla.AddColumn("Nro.", typeof(int)).Caption = "#";
            tabla.AddColumn("EST_NOMBRES", typeof(string)).Caption = "Apellidos y Nombres";

            foreach (DataRow it in dt.Rows)
            {
                XlRow row = tabla.AddRow();
                row["Nro."].Value = row.Index + 1;
                row["EST_NOMBRES"].Value = it.Field<string>("NombresCompletos");
            }

            return tabla;
        }
        #endregion
    }
}
