/*
 * Turns prepared DataTables into report layouts: SharpTable grids with multi-row headers and
 * per-cell styling, Dictionary<string, HeaderTable> maps of spans and widths, and XlTable sheets.
 * Each column's ExtendedProperties drive the result: visibility, group and section keys,
 * alignment, bold, rotation and right-border flags decide which columns appear, how header cells
 * merge and how body cells look. Most SharpTable builders run fixed passes in order: pick the
 * columns, add header bands from top to bottom while growing the ColSpan of shared group cells,
 * then fill one row per DataRow. Some passes write a BorderWidth flag back into the source
 * columns, which later body passes read to draw group edges. Fonts, paddings, scale and widths
 * come from the AppData page settings for each report kind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Models;
using JALVIVIK.Packages.Data;

namespace JALVIVIK.Controllers
{
	public static class DataTableExtensions
	{
		/// <summary>
		/// Formats a cell value for the summary tables. Ints use ToString, decimals are rounded to
		/// two places with the invariant culture, floats are rounded to two places through double,
		/// and anything else falls back to ToString, so DBNull gives an empty string. Example:
		/// 72.456m gives "72.46", 0m gives "", 5 gives "5".
		/// </summary>
		private static string hv(object i)
		{
		    if (i is int) return i.ToString();
		    // A decimal zero becomes an empty cell instead of "0"; the invariant culture keeps a
		    // dot as the decimal separator whatever the machine locale.
		    if (i is decimal) return !i.Equals(decimal.Zero) ? Math.Round((decimal)i, 2).ToString(CultureInfo.InvariantCulture) : string.Empty;
		    // Unlike decimals, a float zero is not blanked and prints as "0".
		    if (i is float) return Math.Round((double)(float)i, 2).ToString(CultureInfo.InvariantCulture);
		    return i.ToString();
		}

		#region Estudiantes
		/// <summary>
		/// Builds a table with two header bands. Ungrouped columns get one caption cell spanning
		/// both bands; columns that share a GrupoHeader key share one top cell named after that
		/// key, and each then adds its own caption cell in band two. Example: shown columns NUMBER,
		/// A, B and C, where B and C carry group G, give band one NUMBER, A (both RowSpan 2) and G
		/// (incremented once, for C), then band two B and C. Body rows number themselves and format
		/// the "F_nacimiento" column as a date.
		/// </summary>
		public static SharpTable GetSharpTableEstudiantes(this DataTable dt)
		{
			// Fixed widths for known column names; columns not listed keep the width AddColumn
			// gives them. The literal "F_nacimiento" key must match the name the row pass checks.
			Dictionary<string, float> widh = new Dictionary<string, float>
			{
				[Resx.NUMBER] = 15,
				[Resx.APELLIDO_PATERNO] = 40,
				[Resx.APELLIDO_MATERNO] = 20,
				[Resx.APELLIDOS] = 60,
				[Resx.NOMBRES] = 60,
				[Resx.Materno] = 80,
				[Resx.STATE_IN] = 15,
				[Resx.NumeroDocumentoIdentidad] = 30,
				["F_nacimiento"] = 35,
				[Resx.CORREO] = 15,
				[Resx.DIRECCION] = 40,
				[Resx.CELULAR] = 50,
				[Resx.TELEFONO] = 50,
				[Resx.FECHA_NACIMIENTO] = 50,


				[Resx.NOMBRES_APODERADO] = 20,
				[Resx.APELLIDO_PATERNO_APODERADO] = 30,
				[Resx.APELLIDO_MATERNO_APODERADO] = 15,
				[Resx.DIRECCION_APODERADO] = 45,
				[Resx.TELEFONO_APODERADO] = 30,
				[Resx.CELULAR_APODERADO] = 50,
				[Resx.CORREO_APODERADO] = 50,


			};

			// Crear la tabla
			SharpTable t = new SharpTable();

			// Tamaño del header
			t.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsFiliacion.FontHeader.FontFamily;
			t.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsFiliacion.FontHeader.Size;
			t.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

			// tamaño
			t.DefaultCellStyle.FontFamily = AppData.PageSettingsFiliacion.FontBody.FontFamily;
			t.DefaultCellStyle.FontSize = AppData.PageSettingsFiliacion.FontBody.Size;
			t.DefaultCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

			foreach (DataColumn dc in dt.Columns)
			{
				// NUMBER is kept even when not flagged visible, because its values come from the
				// row index, not from the data.
				if (dc.ColumnName.Equals(Resx.NUMBER) || dc.GetVisible())
				{
					SharpColumn column = t.AddColumn(dc.ColumnName);
					if (widh.ContainsKey(dc.ColumnName)) column.Width = widh[dc.ColumnName];
				}

			}

			foreach (SharpColumn c in t.Columns)
			{
				// Every SharpColumn was created from a DataColumn of the same name, so this lookup
				// always finds one.
				DataColumn dc2 = dt.Columns[c.Name];
				if (dc2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					// The first member of a group creates the top cell named after the group key;
					// each later member only increments that cell's ColSpan, so the span equals
					// the number of shown members of the group.
					if (t[dc2.ExtendedProperties[Resx.GrupoHeader].ToString()] != null)
					{
						t[dc2.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan++;
					}
					else
					{
						SharpHeaderCell cell = t.AddHeaderCell();
						cell.Name = dc2.ExtendedProperties[Resx.GrupoHeader].ToString();
						cell.Value = dc2.ExtendedProperties[Resx.GrupoHeader].ToString();
						// Group top cells always get a right border, boxing each group off from
						// the next one.
						cell.Style.BorderWidth.Right = 0.8f;
					}
				}
				else
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = dc2.ColumnName;
					cell.Value = dc2.Caption;
					// RowSpan 2 lets an ungrouped caption fill both header bands, level with a
					// group cell plus the member captions beneath it.
					cell.RowSpan = 2;
					// This builder reads rotation through GetDataRotate2; the other builders use
					// GetDataRotate.
					cell.Style.RotateLeft = dc2.GetDataRotate2();
					if (dc2.ExtendedProperties.Contains(Resx.BorderWidth))
						cell.Style.BorderWidth.Right = 0.8f;
				}
			}

			// cabezera
			foreach (SharpColumn c in t.Columns)
			{
				DataColumn dc = dt.Columns[c.Name];
				// Band two: only grouped columns add a cell here, in column order, filling the
				// slots under their group's top cell.
				if (dc.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = dc.ColumnName;
					cell.Value = dc.Caption;
					if (dc.ExtendedProperties.Contains(Resx.BorderWidth))
						cell.Style.BorderWidth.Right = 0.8f;
				}
			}

			// información
			foreach (DataRow r in dt.Rows)
			{
				// Each DataRow becomes one SharpRow whose cells are reached by column name.
				SharpRow row = t.AddRow();
				foreach (SharpColumn c in t.Columns)
				{
					SharpCell cell = row[c.Name];
					DataColumn dc = dt.Columns[c.Name];
					if (dc.ColumnName.Equals(Resx.NUMBER))
					{
						// The number is the row's index plus one, formatted through Tools.NUMBER.
						cell.Value = string.Format(Tools.NUMBER, row.Index + 1);
					}
					else if(dc.ColumnName.Equals("F_nacimiento"))
					{
						// Field<DateTime?> yields null for DBNull, which becomes empty text;
						// otherwise the date prints as day/month/four-digit year in the invariant
						// culture. The column must hold DateTime values or the cast throws.
						cell.Value = r.Field<DateTime?>(c.Name).Equals(null) ? string.Empty : r.Field<DateTime>(c.Name).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
					}
					else
					{
						// Everything else is shown through ToString, so DBNull prints as empty
						// text.
						cell.Value = r[c.Name].ToString();
					}
						
					// A BorderWidth flag on the source column draws a right border on every body
					// cell of that column, continuing the header's group edge.
					if (dc.ExtendedProperties.Contains(Resx.BorderWidth)) cell.Style.BorderWidth.Right = 0.8f;
					// Every shown column needs an ALIGNMENT extended property; without it the
					// indexer returns null and ToString throws.
					cell.Style.Alignment = dc.ExtendedProperties[Resx.ALIGNMENT].ToString();
					// Bold is a presence flag: the ISBOLD key only has to exist, and its value is
					// never read.
					cell.Style.IsBold = dc.ExtendedProperties.Contains(Resx.ISBOLD);
				}
			}

			return t;
		}
		#endregion

		#region Calificacion
		/// <summary>
		/// Builds a grade table with three header bands. Band one holds ungrouped captions (RowSpan
		/// 3) and a single cell named GRUPO with the NOTAS text spanning every grouped column; band
		/// two holds one cell per group key labelled "key: ParColumn"; band three holds the grouped
		/// captions, centred and clamped. Example: NUMBER, NOMBRE, a and b in group X, c in group Y
		/// give band one NUMBER, NOMBRE and NOTAS over three columns, band two "X: …" over two and
		/// "Y: …" over one, band three a, b, c. Body rows show plain values and highlight low
		/// PROMEDIO values.
		/// </summary>
		public static SharpTable GetTableCalificacion(this DataTable dt)
		{
			Dictionary<string, float> widths = new Dictionary<string, float>
			{
				[Resx.NUMBER] = 15,
				[Resx.NOMBRE_COMPLETO] = AppData.PageSettingsNote.WidthColumnName
			};

			// Crear la tabla
			SharpTable t = new SharpTable();
			// Escala de la tabla
			t.Scale = (AppData.PageSettingsNote.Scale / 100);
			// acitvar color alterno de las filas.
			t.AlternateRowColor = (AppData.PageSettingsNote.AlternateRowColor);
			

			// Tamaño del header
			t.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsNote.FontHeader.FontFamily;
			t.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsNote.FontHeader.Size;
			t.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

			// tamaño
			t.DefaultCellStyle.FontFamily = AppData.PageSettingsNote.FontBody.FontFamily;
			t.DefaultCellStyle.FontSize = AppData.PageSettingsNote.FontBody.Size;
			var p = AppData.PageSettingsNote.Paddings;
			// Body padding is configurable, while the header keeps the fixed 0, 2, 0, 2 padding
			// set above.
			t.DefaultCellStyle.Padding = new SharpPadding(p.Left, p.Top, p.Right, p.Bottom);

			foreach (DataColumn column in dt.Columns)
			{
				if (column.GetVisible() || column.ColumnName.Equals(Resx.NUMBER))
				{
					SharpColumn column2 = t.AddColumn(column.ColumnName);
					if (widths.ContainsKey(column.ColumnName)) column2.Width = widths[column.ColumnName];
				}
			}
			foreach (SharpColumn column in t.Columns)
			{
				DataColumn column2 = dt.Columns[column.Name];
				if (column2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					// Every grouped column, whatever its group, widens this one cell, so its span
					// equals the total number of grouped columns shown.
					if (t[Resx.GRUPO] != null)
					{
						t[Resx.GRUPO].ColSpan++;
					}
					else
					{
						SharpHeaderCell cell = t.AddHeaderCell();
						cell.Name = Resx.GRUPO;
						cell.Value = Resx.NOTAS;
						cell.Style.BorderWidth.Right = 0.8f;
					}
				}
				else
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = column2.ColumnName;
					cell.Value = column2.Caption;
					cell.RowSpan = 3;
					cell.Style.RotateLeft = column2.GetDataRotate();
					if (column2.ExtendedProperties.Contains(Resx.BorderWidth))
						cell.Style.BorderWidth.Right = 0.8f;
					// When UseNewReportPdf is off, ungrouped captions get a fixed height of 111;
					// otherwise their height is left unchanged.
					if (!AppData.Parametros.UseNewReportPdf) cell.Height = 111;
				}
			}
			foreach (SharpColumn column3 in t.Columns)
			{
				DataColumn column2 = dt.Columns[column3.Name];
				if (column2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					// Band two: the cell name is the raw group key, so later members find and
					// widen it, while the label appends ParColumn. A missing ParColumn
					// concatenates as empty text, giving "key: ".
					if (t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()] != null)
					{
						t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan++;
					}
					else
					{
						SharpHeaderCell cell = t.AddHeaderCell();
						cell.Name = column2.ExtendedProperties[Resx.GrupoHeader].ToString();
						cell.Value = column2.ExtendedProperties[Resx.GrupoHeader] + ": " + column2.ExtendedProperties[Resx.ParColumn];
						cell.Style.BorderWidth.Right = 0.8f;
					}
				}
			}

			// Cabezeras
			foreach (SharpColumn column in t.Columns)
			{
				DataColumn column2 = dt.Columns[column.Name];
				if (column2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = column2.ColumnName;
					cell.Value = column2.Caption;
					// Band three cells have a fixed height of 90 and are centred, whichever
					// renderer flag is set.
					cell.Style.RotateLeft = column2.GetDataRotate();
					if (column2.ExtendedProperties.Contains(Resx.BorderWidth))
						cell.Style.BorderWidth.Right = 0.8f;
					cell.Height = 90;
					cell.Style.Alignment = Resx.ALIGNMENT_CENTER;
					cell.Style.IsBold = column2.ExtendedProperties.Contains(Resx.ISBOLD);
					// ClampLines from the page settings applies only to these caption cells.
					cell.Style.ClampLines = AppData.PageSettingsNote.ClampLines;
				}
			}

			// Información
			foreach (DataRow dataRow in dt.Rows)
			{
				SharpRow row = t.AddRow();
				foreach (SharpColumn column in t.Columns)
				{
					SharpCell cell = row[column.Name];
					DataColumn dataColumn = dt.Columns[column.Name];
					if (dataColumn.ColumnName.Equals(Resx.NUMBER))
					{
						// Rows are numbered as the index plus one, without the Tools.NUMBER format
						// that GetSharpTableEstudiantes uses.
						cell.Value = (row.Index + 1).ToString();
					}
					else
					{
						cell.Value = dataRow[column.Name].ToString();
					}
					if (dataColumn.ExtendedProperties.Contains(Resx.BorderWidth)) cell.Style.BorderWidth.Right = 0.8f;
					cell.Style.Alignment = dataColumn.ExtendedProperties[Resx.ALIGNMENT].ToString();
					cell.Style.IsBold = dataColumn.ExtendedProperties.Contains(Resx.ISBOLD);

					// PROMEDIO must be an int column for Field<int>. Values from 1 to 50 get the
					// highlight colour; for example 50 is coloured, while 51 and 0 keep the
					// default.
					if (dataColumn.ColumnName.Equals(Resx.PROMEDIO) && dataRow.Field<int>(Resx.PROMEDIO) > 0 && dataRow.Field<int>(Resx.PROMEDIO) < 51)
					{
						cell.Style.FontColor = Color.FromArgb(13172736);
					}
				}
			}

			return t;
		}
		#endregion

		#region Asistencia
		/// <summary>
		/// Builds an attendance table with three header bands like GetTableCalificacion. Band one
		/// holds ungrouped captions and a single ASISTENCIA cell over all grouped columns, band two
		/// holds one cell per group labelled with the raw group key, and band three holds grouped
		/// captions. While adding band three it finds the last column of each group by ordinal and
		/// flags it with BorderWidth, so both that caption and every body cell below it get a right
		/// border. The Total column is left out even when visible.
		/// </summary>
		public static SharpTable GetTableAsistencia(this DataTable dt)
		{
			Dictionary<string, float> widths = new Dictionary<string, float>
			{
				[Resx.NUMBER] = 15,
				[Resx.NOMBRE_COMPLETO] = AppData.PageSettingsAttendance.WidthColumnName,
				[Resx.ASIS] = 16,
				[Resx.TOTALES] = 16,
			};

			// Crear la tabla
			SharpTable t = new SharpTable();
			
			// Escala de la tabla
			t.Scale = (AppData.PageSettingsAttendance.Scale / 100);
			// acitvar color alterno de las filas.
			t.AlternateRowColor = (AppData.PageSettingsAttendance.AlternateRowColor);

			// Tamaño del header
			t.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsAttendance.FontHeader.FontFamily;
			t.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsAttendance.FontHeader.Size;

			// tamaño
			t.DefaultCellStyle.FontFamily = AppData.PageSettingsAttendance.FontBody.FontFamily;
			t.DefaultCellStyle.FontSize = AppData.PageSettingsAttendance.FontBody.Size;
			var p = AppData.PageSettingsAttendance.Paddings;
			t.DefaultCellStyle.Padding = new SharpPadding(p.Left, p.Top, p.Right, p.Bottom);

			foreach (DataColumn column in dt.Columns)
			{
				// Shown columns are the visible ones except Resx.Total, plus NUMBER in every case.
				if ((column.GetVisible() && !column.ColumnName.Equals(Resx.Total)) || column.ColumnName.Equals(Resx.NUMBER))
				{
					SharpColumn column2 = t.AddColumn(column.ColumnName);
					if (widths.ContainsKey(column.ColumnName)) column2.Width = widths[column.ColumnName];
				}
			}
			foreach (SharpColumn column3 in t.Columns)
			{
				DataColumn column2 = dt.Columns[column3.Name];

				if (column2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					if (t[Resx.GRUPO] != null)
					{
						t[Resx.GRUPO].ColSpan++;
					}
					else
					{
						SharpHeaderCell cell = t.AddHeaderCell();
						cell.Name = Resx.GRUPO;
						cell.Value = Resx.ASISTENCIA;
						cell.Style.BorderWidth.Right = 0.8f;
					}
				}
				else
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = column2.ColumnName;
					cell.Value = column2.Caption;
					cell.RowSpan = 3;
					cell.Style.RotateLeft = column2.GetDataRotate();
					if (column2.ExtendedProperties.Contains(Resx.BorderWidth))
						cell.Style.BorderWidth.Right = 0.8f;
					// With the older renderer only rotated captions get a fixed height of 70.
					if (!AppData.Parametros.UseNewReportPdf && cell.Style.RotateLeft) cell.Height = 70;
				}
			}
			foreach (SharpColumn column3 in t.Columns)
			{
				DataColumn column2 = dt.Columns[column3.Name];
				if (column2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					if (t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()] != null)
					{
						t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan++;
					}
					else
					{
						SharpHeaderCell cell = t.AddHeaderCell();
						cell.Name = column2.ExtendedProperties[Resx.GrupoHeader].ToString();
						cell.Value = column2.ExtendedProperties[Resx.GrupoHeader].ToString();
						cell.Style.BorderWidth.Right = 0.8f;
					}
				}
			}
			// ncolumns is the number of grouped columns already closed by a right border; the test
			// below uses it to find where the next group ends.
			uint ncolumns = 0;
			foreach (SharpColumn column3 in t.Columns)
			{
				DataColumn column2 = dt.Columns[column3.Name];
				if (column2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = column2.ColumnName;
					cell.Value = column2.Caption;
					cell.Style.RotateLeft = column2.GetDataRotate();
					// A column closes its group when Ordinal == ncolumns + 1 + group ColSpan.
					// Example: NUMBER at 0, name at 1, group A at 2–4 (span 3): 4 == 0 + 1 + 3, so
					// ncolumns becomes 3; group B at 5–6 (span 2): 6 == 3 + 1 + 2. This needs
					// final spans, so it runs after the band one and two passes, and groups must
					// be contiguous in the DataTable starting at ordinal 2.
					if (column2.Ordinal == ncolumns + 1 + t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan)
					{
						cell.Style.BorderWidth.Right = 0.8f;
						ncolumns += t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan;
						// Writing BorderWidth into the DataColumn makes the body pass below draw
						// this group's right edge on every row. PropertyCollection.Add throws on a
						// key already present, so the column must arrive without that flag.
						column2.ExtendedProperties.Add(Resx.BorderWidth, Resx.Column);
					}
					// Band three captions are 60 high and centred.
					cell.Height = 60;
					cell.Style.Alignment = Resx.ALIGNMENT_CENTER;
					// Bold here comes from GetDataBold, not from the presence of ISBOLD.
					cell.Style.IsBold = column2.GetDataBold();
				}
			}
			foreach (DataRow dataRow in dt.Rows)
			{
				SharpRow row = t.AddRow();
				foreach (SharpColumn column in t.Columns)
				{
					SharpCell cell = row[column.Name];
					DataColumn dataColumn = dt.Columns[column.Name];
					if (dataColumn.ColumnName.Equals(Resx.NUMBER))
					{
						cell.Value = (row.Index + 1).ToString();
					}
					else
					{
						cell.Value = dataRow[column.Name].ToString();
					}
					if (dataColumn.ExtendedProperties.Contains(Resx.BorderWidth)) cell.Style.BorderWidth.Right = 0.8f;
					cell.Style.Alignment = dataColumn.ExtendedProperties[Resx.ALIGNMENT].ToString();
					// Body cells also take bold from GetDataBold, matching the captions above.
					cell.Style.IsBold = dataColumn.GetDataBold();
				}
			}

			return t;
		}
		#endregion

		#region Calificacion inicial
		/// <summary>
		/// Builds a grade table with four header bands. Band one holds a single NOTAS cell over
		/// every grouped column, next to ungrouped captions with RowSpan 4. Band two holds one cell
		/// per GrupoHeader key, labelled through AppData.CamposInicialReporte. Band three holds one
		/// cell per GrupoSeccion key, labelled through AppData.MateriasInicialReporte. Band four
		/// holds grouped captions. Band four also flags group ends with BorderWidth using the same
		/// ordinal test as GetTableAsistencia. Body cells show plain ToString values with no colour
		/// rules.
		/// </summary>
		public static SharpTable GetTableCalificacionInicial(this DataTable dt)
		{

			Dictionary<string, float> widths = new Dictionary<string, float>
			{
				[Resx.NUMBER] = 15,
				[Resx.NOMBRE_COMPLETO] = AppData.PageSettingsNote.WidthColumnName,
			};

			// Crear la tabla
			SharpTable t = new SharpTable();
			// Escala de la tabla
			t.Scale = (AppData.PageSettingsNote.Scale / 100);
			// acitvar color alterno de las filas.
			t.AlternateRowColor = (AppData.PageSettingsNote.AlternateRowColor);
			

			// Tamaño del header
			t.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsNote.FontHeader.FontFamily;
			t.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsNote.FontHeader.Size;
			t.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

			// tamaño
			t.DefaultCellStyle.FontFamily = AppData.PageSettingsNote.FontBody.FontFamily;
			t.DefaultCellStyle.FontSize = AppData.PageSettingsNote.FontBody.Size;
			var p = AppData.PageSettingsNote.Paddings;
			t.DefaultCellStyle.Padding = new SharpPadding(p.Left, p.Top, p.Right, p.Bottom);

			foreach (DataColumn column in dt.Columns)
			{
				if (column.GetVisible() || column.ColumnName.Equals(Resx.NUMBER))
				{
					SharpColumn column2 = t.AddColumn(column.ColumnName);
					if (widths.ContainsKey(column.ColumnName)) column2.Width = widths[column.ColumnName];
				}
			}
			foreach (SharpColumn column in t.Columns)
			{
				DataColumn column2 = dt.Columns[column.Name];
				if (column2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					if (t[Resx.GRUPO] != null)
					{
						t[Resx.GRUPO].ColSpan++;
					}
					else
					{
						SharpHeaderCell cell = t.AddHeaderCell();
						cell.Name = Resx.GRUPO;
						cell.Value = Resx.NOTAS;
						cell.Style.BorderWidth.Right = 0.8f;
					}
				}
				else
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = column2.ColumnName;
					cell.Value = column2.Caption;
					// RowSpan 4 lets ungrouped captions reach down through all four header bands.
					cell.RowSpan = 4;
					cell.Style.RotateLeft = column2.GetDataRotate();
					if (column2.ExtendedProperties.Contains(Resx.BorderWidth))
						cell.Style.BorderWidth.Right = 0.8f;
				}
			}
			foreach (SharpColumn column3 in t.Columns)
			{
				DataColumn column2 = dt.Columns[column3.Name];
				if (column2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					if (t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()] != null)
					{
						t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan++;
					}
					else
					{
						SharpHeaderCell cell = t.AddHeaderCell();
						cell.Name = column2.ExtendedProperties[Resx.GrupoHeader].ToString();
						// The cell name stays the raw group key so later members find it; only the
						// visible label comes from the lookup.
						cell.Value = AppData.CamposInicialReporte[column2.ExtendedProperties[Resx.GrupoHeader].ToString()];
						cell.Style.BorderWidth.Right = 0.8f;
					}
				}
			}

			//Seccion
			foreach (SharpColumn column3 in t.Columns)
			{
				DataColumn column2 = dt.Columns[column3.Name];
				// Section band: cells merge by GrupoSeccion key, and columns without that key add
				// nothing to this band.
				if (column2.ExtendedProperties.Contains(Resx.GrupoSeccion))
				{
					if (t[column2.ExtendedProperties[Resx.GrupoSeccion].ToString()] != null)
					{
						t[column2.ExtendedProperties[Resx.GrupoSeccion].ToString()].ColSpan++;
					}
					else
					{
						SharpHeaderCell cell = t.AddHeaderCell();
						cell.Name = column2.ExtendedProperties[Resx.GrupoSeccion].ToString();
						cell.Value = AppData.MateriasInicialReporte[column2.ExtendedProperties[Resx.GrupoSeccion].ToString()];
						cell.Style.BorderWidth.Right = 0.8f;
					}
				}
			}

			// Cabezeras
			uint ncolumns = 0;
			foreach (SharpColumn column in t.Columns)
			{
				DataColumn column2 = dt.Columns[column.Name];
				if (column2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = column2.ColumnName;
					cell.Value = column2.Caption;
					cell.Style.RotateLeft = column2.GetDataRotate();
					// The same ordinal test as GetTableAsistencia uses GrupoHeader spans, so
					// borders mark group ends, not section ends; groups must be contiguous from
					// ordinal 2.
					if (column2.Ordinal == ncolumns + 1 + t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan)
					{
						cell.Style.BorderWidth.Right = 0.8f;
						ncolumns += t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan;
						column2.ExtendedProperties.Add(Resx.BorderWidth, Resx.Column);
					}
					// Band four captions have a fixed height of 70 and are centred, with
					// ClampLines from the note settings.
					cell.Height = 70;
					cell.Style.Alignment = Resx.ALIGNMENT_CENTER;
					cell.Style.IsBold = column2.ExtendedProperties.Contains(Resx.ISBOLD);
					cell.Style.ClampLines = AppData.PageSettingsNote.ClampLines;
				}
			}

			// Información
			foreach (DataRow dataRow in dt.Rows)
			{
				SharpRow row = t.AddRow();
				foreach (SharpColumn column in t.Columns)
				{
					SharpCell cell = row[column.Name];
					DataColumn dataColumn = dt.Columns[column.Name];
					if (dataColumn.ColumnName.Equals(Resx.NUMBER))
					{
						cell.Value = (row.Index + 1).ToString();
					}
					else
					{
						cell.Value = dataRow[column.Name].ToString();
					}
					if (dataColumn.ExtendedProperties.Contains(Resx.BorderWidth)) cell.Style.BorderWidth.Right = 0.8f;
					cell.Style.Alignment = dataColumn.ExtendedProperties[Resx.ALIGNMENT].ToString();
					cell.Style.IsBold = dataColumn.ExtendedProperties.Contains(Resx.ISBOLD);
				}
			}

			return t;
		}
		#endregion

		#region Boletin trimestral
		/// <summary>
		/// Builds a two-band table like GetSharpTableEstudiantes: group top cells are named and
		/// labelled by the raw group key, ungrouped captions span both bands, and grouped captions
		/// fill band two. In the body, the FINAL1, FINAL2, FINAL3 and FINAL columns are coloured by
		/// a per-period minimum-score rule, with a fixed 1–50 rule as fallback.
		/// </summary>
		public static SharpTable GetTableBoletinTrimestral(this DataTable dt)
		{
			Dictionary<string, float> widt = new Dictionary<string, float>
			{
				[Resx.NUMBER] = 15,
				[Resx.APELLIDOS] = 70,
				[Resx.NOMBRES] = 70,
				[Resx.Materno] = 80,
			
				[Resx.State] = 90,
			};

			// Crear la tabla
			SharpTable t = new SharpTable();

			// Tamaño del header
			t.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsBoletin.FontHeader.FontFamily;
			t.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsBoletin.FontHeader.Size;
			t.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

			// tamaño
			t.DefaultCellStyle.FontFamily = AppData.PageSettingsBoletin.FontBody.FontFamily;
			t.DefaultCellStyle.FontSize = AppData.PageSettingsBoletin.FontBody.Size;
			var p = AppData.PageSettingsBoletin.Paddings;
			t.DefaultCellStyle.Padding = new SharpPadding(p.Left, p.Top, p.Right, p.Bottom);

			foreach (DataColumn column in dt.Columns)
			{
				if (column.GetVisible() || column.ColumnName.Equals(Resx.NUMBER))
				{
					SharpColumn column2 = t.AddColumn(column.ColumnName);
					if (widt.ContainsKey(column.ColumnName)) column2.Width = widt[column.ColumnName];
				}
			}
			foreach (SharpColumn column3 in t.Columns)
			{
				DataColumn column2 = dt.Columns[column3.Name];
				if (column2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					if (t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()] != null)
					{
						t[column2.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan++;
					}
					else
					{
						SharpHeaderCell cell = t.AddHeaderCell();
						cell.Name = column2.ExtendedProperties[Resx.GrupoHeader].ToString();
						cell.Value = column2.ExtendedProperties[Resx.GrupoHeader].ToString();
						cell.Style.BorderWidth.Right = 0.8f;
					}
				}
				else
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = column2.ColumnName;
					cell.Value = column2.Caption;
					cell.RowSpan = 2;
					cell.Style.RotateLeft = column2.GetDataRotate();
					if (column2.ExtendedProperties.Contains(Resx.BorderWidth))
						cell.Style.BorderWidth.Right = 0.8f;
				}
			}
			foreach (SharpColumn column3 in t.Columns)
			{
				DataColumn column2 = dt.Columns[column3.Name];
				if (column2.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = column2.ColumnName;
					cell.Value = column2.Caption;
					if (column2.ExtendedProperties.Contains(Resx.BorderWidth))
						cell.Style.BorderWidth.Right = 0.8f;
				}
			}

			// config holds the NotasMinimas index for the current final column and is re-read for
			// each such cell.
			int config = 0;

			foreach (DataRow dataRow in dt.Rows)
			{
				SharpRow row = t.AddRow();
				foreach (SharpColumn column in t.Columns)
				{
					SharpCell cell = row[column.Name];
					DataColumn dataColumn = dt.Columns[column.Name];
					if (dataColumn.ColumnName.Equals(Resx.NUMBER))
					{
						cell.Value = (row.Index + 1).ToString();
					}
					else
					{
						cell.Value = dataRow[column.Name].ToString();
					}
					if (dataColumn.ExtendedProperties.Contains(Resx.BorderWidth)) cell.Style.BorderWidth.Right = 0.8f;
					cell.Style.Alignment = dataColumn.ExtendedProperties[Resx.ALIGNMENT].ToString();
					cell.Style.IsBold = dataColumn.ExtendedProperties.Contains(Resx.ISBOLD);

					if (dataColumn.ColumnName.Equals(Resx.FINAL1) || dataColumn.ColumnName.Equals(Resx.FINAL2) || dataColumn.ColumnName.Equals(Resx.FINAL3) || dataColumn.ColumnName.Equals(Resx.FINAL))
					{
						// A column without periodoNote makes the indexer return null, so "0" is
						// used and index 0 is chosen. Example: a property value of "2" selects
						// NotasMinimas[2].
						config = Convert.ToInt32(dataColumn.ExtendedProperties[Resx.periodoNote] ?? "0");
						// First rule: if the minimum for that period is enabled and the int score
						// lies from 1 up to Score inclusive, use colour 204. Otherwise a score
						// from 1 to 50 gets the other colour. Example with Score 40 enabled: 35
						// takes the first colour, 45 the second, and 0 none.
						if (AppData.Parametros.NotasMinimas[config].Enabled && dataRow.Field<int>(dataColumn) > 0 && dataRow.Field<int>(dataColumn) <= AppData.Parametros.NotasMinimas[config].Score)
						{
							cell.Style.FontColor = Color.FromArgb(204);
						}
						else if (dataRow.Field<int>(dataColumn) > 0 && dataRow.Field<int>(dataColumn) < 51)
						{
							cell.Style.FontColor = Color.FromArgb(13172736);
						}
					}
				}
			}

			return t;
		}
		#endregion

		#region Centralizador
		/// <summary>
		/// Builds a summary for one period with a single header band: every shown column gets one
		/// caption cell, and rotated captions are tall and centred. Body values go through hv, so
		/// decimals show two places and zero decimals are blank. Each grouped column is coloured by
		/// the minimum for the given period, or by the 1–50 rule.
		/// </summary>
		public static SharpTable GetSharpTableCentralizador(this DataTable dt, int period)
		{
			Dictionary<string, float> widt = new Dictionary<string, float>
			{
				[Resx.NUMBER] = 15,
				[Resx.NOMBRE_COMPLETO] = AppData.PageSettingsCentralizador.WidthColumnName,
				[Resx.PROM_GENERAL] = 35,
			};

			// One variable is reused for the column behind each header cell in the loop below.
			DataColumn header = null;


			// Crear la tabla
			SharpTable t = new SharpTable();

			// Tamaño del header
			t.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsCentralizador.FontHeader.FontFamily;
			t.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsCentralizador.FontHeader.Size;
			t.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

			// tamaño
			t.DefaultCellStyle.FontFamily = AppData.PageSettingsCentralizador.FontBody.FontFamily;
			t.DefaultCellStyle.FontSize = AppData.PageSettingsCentralizador.FontBody.Size;
			var p = AppData.PageSettingsCentralizador.Paddings;
			t.DefaultCellStyle.Padding = new SharpPadding(p.Left, p.Top, p.Right, p.Bottom);

			foreach (DataColumn dc in dt.Columns)
			{
				if (dc.ColumnName.Equals(Resx.NUMBER) || dc.GetVisible())
				{
					SharpColumn column2 = t.AddColumn(dc.ColumnName);
					if (widt.ContainsKey(dc.ColumnName)) column2.Width = widt[dc.ColumnName];
				}
			}

			foreach (SharpColumn column2 in t.Columns)
			{
				header = dt.Columns[column2.Name];
				SharpHeaderCell cell = t.AddHeaderCell();
				cell.Name = header.ColumnName;
				cell.Value = header.Caption;
				cell.Style.RotateLeft = header.GetDataRotate();
				if (header.ExtendedProperties.Contains(Resx.BorderWidth))
					cell.Style.BorderWidth.Right = 0.8f;
				 
				// Rotated captions get a height of 130 and centred text; others keep the default
				// height and alignment.
				if (cell.Style.RotateLeft)
				{
					cell.Height = 130;
					cell.Style.Alignment = Resx.ALIGNMENT_CENTER;
				}
					
			}

			foreach (DataRow dataRow in dt.Rows)
			{
				SharpRow row = t.AddRow();
				foreach (SharpColumn column1 in t.Columns)
				{
					SharpCell cell = row[column1.Name];
					DataColumn dataColumn = dt.Columns[column1.Name];

					if (dataColumn.ColumnName.Equals(Resx.NUMBER))
					{
						cell.Value = (row.Index + 1).ToString();
					}
					else
					{
						// hv formats numbers for display; NUMBER alone is generated from the row
						// index.
						cell.Value = hv(dataRow[column1.Name]);
					}
					if (dataColumn.ExtendedProperties.Contains(Resx.BorderWidth)) cell.Style.BorderWidth.Right = 0.8f;
					cell.Style.Alignment = dataColumn.ExtendedProperties[Resx.ALIGNMENT].ToString();
					cell.Style.IsBold = dataColumn.ExtendedProperties.Contains(Resx.ISBOLD);

					// The threshold for every grouped column is NotasMinimas[period], taken from
					// the argument and not from the column. These columns must be int, since
					// Field<int> throws on other types.
					if (dataColumn.ExtendedProperties.Contains(Resx.GrupoHeader))
					{
						// Example with Score 40 enabled: 38 takes colour 204; with the minimum
						// disabled, 38 falls to the 1–50 rule and takes the other colour.
						if (AppData.Parametros.NotasMinimas[period].Enabled && dataRow.Field<int>(dataColumn) > 0 && dataRow.Field<int>(dataColumn) <= AppData.Parametros.NotasMinimas[period].Score)
						{
							cell.Style.FontColor = Color.FromArgb(204);
						}
						else if (dataRow.Field<int>(dataColumn) > 0 && dataRow.Field<int>(dataColumn) < 51)
						{
							cell.Style.FontColor = Color.FromArgb(13172736);
						}
					}
				}
			}
			return t;
		}
		#endregion

		#region Centralizador anual
		/// <summary>
		/// Builds an annual summary with three header bands. Band one holds ungrouped captions
		/// (RowSpan 3) and one cell per GrupoHeader key labelled through AppData.Campos. Band two
		/// holds one cell per GrupoSeccion key labelled through AppData.Areas. Band three holds
		/// captions only for columns with a section key, and flags the last column of each section
		/// with BorderWidth. In the body, grade-kind columns are matched by caption and coloured by
		/// period thresholds, and the AD and FINAL columns by the 1–50 rule.
		/// </summary>
		public static SharpTable GetSharpTableCentralizadorAnual(this DataTable dt)
		{
			Dictionary<string, float> widt = new Dictionary<string, float>
			{
				[Resx.NUMBER] = 10,
				[Resx.NOMBRE_COMPLETO] = AppData.PageSettingsCentralizadorAnual.WidthColumnName,
				[Resx.DG_GENERAL] = 18,
				[Resx.EB_GENERAL] = 18,
				[Resx.AD_GENERAL] = 18,
				[Resx.MA_GENERAL] = 18,
				[Resx.DG_P1] = 18,
				[Resx.EB_P1] = 18,
				[Resx.AD_P1] = 18,
				[Resx.MA_P1] = 18,
				[Resx.DG_P2] = 18,
				[Resx.EB_P2] = 18,
				[Resx.AD_P2] = 18,
				[Resx.MA_P2] = 18,
				[Resx.DG_P3] = 18,
				[Resx.EB_P3] = 18,
				[Resx.AD_P3] = 18,
				[Resx.MA_P3] = 18,
				[Resx.FINAL] = 18,
			};


			// Crear la tabla
			SharpTable t = new SharpTable();

			// Tamaño del header
			t.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsCentralizadorAnual.FontHeader.FontFamily;
			t.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsCentralizadorAnual.FontHeader.Size;
			// Header and body padding here are fixed values, not taken from the page settings.
			t.DefaultHeaderCellStyle.Padding = new SharpPadding(1f, 1f, 1f, 1f);

			// tamaño
			t.DefaultCellStyle.FontFamily = AppData.PageSettingsCentralizadorAnual.FontBody.FontFamily;
			t.DefaultCellStyle.FontSize = AppData.PageSettingsCentralizadorAnual.FontBody.Size;
			t.DefaultCellStyle.Padding = new SharpPadding(1f, 1f, 0.5f, 1f);

			foreach (DataColumn dc in dt.Columns)
			{
				if (dc.ColumnName.Equals(Resx.NUMBER) || dc.GetVisible())
				{
					SharpColumn column2 = t.AddColumn(dc.ColumnName);
					if (widt.ContainsKey(dc.ColumnName)) column2.Width = widt[dc.ColumnName];
				}
			}


			foreach (SharpColumn column2 in t.Columns)
			{
				DataColumn column3 = dt.Columns[column2.Name];
				if (column3.ExtendedProperties.Contains(Resx.GrupoHeader))
				{
					if (t[column3.ExtendedProperties[Resx.GrupoHeader].ToString()] != null)
					{
						t[column3.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan++;
					}
					else
					{
						SharpHeaderCell cell = t.AddHeaderCell();
						cell.Name = column3.ExtendedProperties[Resx.GrupoHeader].ToString();
						cell.Value = AppData.Campos[column3.ExtendedProperties[Resx.GrupoHeader].ToString()];
						cell.Style.BorderWidth.Right = 0.8f;
					}
				}
				else
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = column3.ColumnName;
					cell.Value = column3.Caption;
					cell.RowSpan = 3;
					cell.Style.RotateLeft = column3.GetDataRotate();
					if (column3.ExtendedProperties.Contains(Resx.BorderWidth))
						cell.Style.BorderWidth.Right = 0.8f;
				}
			}

			foreach (SharpColumn column2 in t.Columns)
			{
				DataColumn column3 = dt.Columns[column2.Name];
				if (column3.ExtendedProperties.Contains(Resx.GrupoSeccion))
				{
					if (t[column3.ExtendedProperties[Resx.GrupoSeccion].ToString()] != null)
					{
						t[column3.ExtendedProperties[Resx.GrupoSeccion].ToString()].ColSpan++;
					}
					else
					{
						SharpHeaderCell cell = t.AddHeaderCell();
						cell.Name = column3.ExtendedProperties[Resx.GrupoSeccion].ToString();
						cell.Value = AppData.Areas[column3.ExtendedProperties[Resx.GrupoSeccion].ToString()];
						cell.Style.BorderWidth.Right = 0.8f;
					}
				}
			}

			// ncolumns counts columns in sections already closed; the test below works like
			// GetTableAsistencia's but uses GrupoSeccion spans.
			uint ncolumns = 0;
			foreach (SharpColumn column2 in t.Columns)
			{
				DataColumn column3 = dt.Columns[column2.Name];
				// Only columns with a section key get a band three caption; a grouped column
				// without one leaves that slot empty.
				if (column3.ExtendedProperties.Contains(Resx.GrupoSeccion))
				{
					SharpHeaderCell cell = t.AddHeaderCell();
					cell.Name = column3.ColumnName;
					cell.Value = column3.Caption;
					// Example: sections of 4 and 3 columns starting at ordinal 2 close at 5 == 0 +
					// 1 + 4 and then 8 == 4 + 1 + 3. Sections must be contiguous from ordinal 2,
					// and the flag must not already exist on the column.
					if (column3.Ordinal == ncolumns + 1 + t[column3.ExtendedProperties[Resx.GrupoSeccion].ToString()].ColSpan)
					{
						cell.Style.BorderWidth.Right = 0.8f;
						ncolumns += t[column3.ExtendedProperties[Resx.GrupoSeccion].ToString()].ColSpan;
						column3.ExtendedProperties.Add(Resx.BorderWidth, Resx.Column);
					}
					cell.Style.IsBold = column3.GetDataBold();
				}
			}
			// period is re-assigned for each matching cell from that column's periodoNote
			// property.
			int period;
			foreach (DataRow dataRow in dt.Rows)
			{
				SharpRow row = t.AddRow();
				foreach (SharpColumn column1 in t.Columns)
				{
					SharpCell cell = row[column1.Name];
					DataColumn dataColumn = dt.Columns[column1.Name];
					if (dataColumn.ColumnName.Equals(Resx.NUMBER))
					{
						cell.Value = (row.Index + 1).ToString();
					}
					else
					{
						cell.Value = hv(dataRow[column1.Name]);
					}
					if (dataColumn.ExtendedProperties.Contains(Resx.BorderWidth)) cell.Style.BorderWidth.Right = 0.8f;
					cell.Style.Alignment = dataColumn.ExtendedProperties[Resx.ALIGNMENT].ToString();
					cell.Style.IsBold = dataColumn.ExtendedProperties.Contains(Resx.ISBOLD);

					// These three grade kinds are matched by Caption, not by column name, and must
					// hold ints for Field<int>.
					if (dataColumn.Caption.Equals(Resx.Grade_des) || dataColumn.Caption.Equals(Resx.Grade_ab) || dataColumn.Caption.Equals(Resx.Grade_apr))
					{
						// A missing periodoNote makes the indexer return null, so index 0 is used.
						period = Convert.ToInt32(dataColumn.ExtendedProperties[Resx.periodoNote] ?? "0");
						if (AppData.Parametros.NotasMinimas[period].Enabled && dataRow.Field<int>(dataColumn) > 0 && dataRow.Field<int>(dataColumn) <= AppData.Parametros.NotasMinimas[period].Score)
						{
							cell.Style.FontColor = Color.FromArgb(204);
						}
						else if (dataRow.Field<int>(dataColumn) > 0 && dataRow.Field<int>(dataColumn) < 51)
						{
							cell.Style.FontColor = Color.FromArgb(13172736);
						}
						
					}
					// AD columns are read as decimal and use only the 1–50 rule; for example 50.5
					// is coloured and 51 is not.
					if (dataColumn.Caption.Equals(Resx.AD) && dataRow.Field<decimal>(dataColumn) > 0 && dataRow.Field<decimal>(dataColumn) < 51)
					{
						cell.Style.FontColor = Color.FromArgb(13172736);
					}
					// The FINAL column is also decimal and uses the same 1–50 rule, with no period
					// minimum.
					if (dataColumn.ColumnName.Equals(Resx.FINAL) && dataRow.Field<decimal>(dataColumn) > 0 && dataRow.Field<decimal>(dataColumn) < 51)
					{
						cell.Style.FontColor = Color.FromArgb(13172736);
					}
				}
			}

			return t;
		}
		#endregion

		#region Centralizador inicial
		/// <summary>
		/// Builds a summary with a single caption band: each shown column gets one header cell with
		/// rotation and border taken from its column. Body values are plain ToString output with no
		/// colour rules, and PROMEDIO_INICIAL gets a fixed width of 40.
		/// </summary>
		public static SharpTable GetSharpTableCentralizerInicial(this DataTable dt)
		{
			Dictionary<string, float> widt = new Dictionary<string, float>
			{
				[Resx.NUMBER] = 15,
				[Resx.NOMBRE_COMPLETO] = AppData.PageSettingsCentralizador.WidthColumnName,
				[Resx.PROMEDIO_INICIAL] = 40,
			};

			DataColumn header = null;


			// Crear la tabla
			SharpTable t = new SharpTable();
			
			// Tamaño del header
			t.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsCentralizador.FontHeader.FontFamily;
			t.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsCentralizador.FontHeader.Size;
			t.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

			// tamaño
			t.DefaultCellStyle.FontFamily = AppData.PageSettingsCentralizador.FontBody.FontFamily;
			t.DefaultCellStyle.FontSize = AppData.PageSettingsCentralizador.FontBody.Size;
			var p = AppData.PageSettingsCentralizador.Paddings;
			t.DefaultCellStyle.Padding = new SharpPadding(p.Left, p.Top, p.Right, p.Bottom);

			foreach (DataColumn dc in dt.Columns)
			{
				if (dc.ColumnName.Equals(Resx.NUMBER) || dc.GetVisible())
				{
					SharpColumn column2 = t.AddColumn(dc.ColumnName);
					if (widt.ContainsKey(dc.ColumnName)) column2.Width = widt[dc.ColumnName]; 
				}
			}

			foreach (SharpColumn column2 in t.Columns)
			{
				header = dt.Columns[column2.Name];
				SharpHeaderCell cell = t.AddHeaderCell();
				cell.Name = header.ColumnName;
				cell.Value = header.Caption;
				cell.Style.RotateLeft = header.GetDataRotate();
				if (header.ExtendedProperties.Contains(Resx.BorderWidth))
					cell.Style.BorderWidth.Right = 0.8f;
			}

			foreach (DataRow dataRow in dt.Rows)
			{
				SharpRow row = t.AddRow();
				foreach (SharpColumn column1 in t.Columns)
				{
					SharpCell cell = row[column1.Name];
					DataColumn dataColumn = dt.Columns[column1.Name];
					if (dataColumn.ColumnName.Equals(Resx.NUMBER))
					{
						cell.Value = (row.Index + 1).ToString();
					}
					else
					{
						// ToString is used instead of hv, so decimals keep full precision and the
						// current culture's separator.
						cell.Value = dataRow[column1.Name].ToString();
					}
					if (dataColumn.ExtendedProperties.Contains(Resx.BorderWidth)) cell.Style.BorderWidth.Right = 0.8f;
					cell.Style.Alignment = dataColumn.ExtendedProperties[Resx.ALIGNMENT].ToString();
					cell.Style.IsBold = dataColumn.ExtendedProperties.Contains(Resx.ISBOLD);
				}
			}
			return t;
		}
		#endregion

		#region Centralizador inicial anual
		/// <summary>
		/// Works like GetSharpTableCentralizerInicial with the same settings, but only NUMBER and
		/// the name column get fixed widths.
		/// </summary>
		public static SharpTable GetSharpTableCentralizerAnualInicial(this DataTable dt)
		{
			Dictionary<string, float> widt = new Dictionary<string, float>
			{
				[Resx.NUMBER] = 15,
				[Resx.NOMBRE_COMPLETO] = AppData.PageSettingsCentralizador.WidthColumnName,
			};

			DataColumn header = null;


			// Crear la tabla
			SharpTable t = new SharpTable();

			// Tamaño del header
			t.DefaultHeaderCellStyle.FontFamily = AppData.PageSettingsCentralizador.FontHeader.FontFamily;
			t.DefaultHeaderCellStyle.FontSize = AppData.PageSettingsCentralizador.FontHeader.Size;
			t.DefaultHeaderCellStyle.Padding = new SharpPadding(0f, 2f, 0f, 2f);

			// tamaño
			t.DefaultCellStyle.FontFamily = AppData.PageSettingsCentralizador.FontBody.FontFamily;
			t.DefaultCellStyle.FontSize = AppData.PageSettingsCentralizador.FontBody.Size;
			var p = AppData.PageSettingsCentralizador.Paddings;
			t.DefaultCellStyle.Padding = new SharpPadding(p.Left, p.Top, p.Right, p.Bottom);

			foreach (DataColumn dc in dt.Columns)
			{
				if (dc.ColumnName.Equals(Resx.NUMBER) || dc.GetVisible())
				{
					SharpColumn column2 = t.AddColumn(dc.ColumnName);
					if (widt.ContainsKey(dc.ColumnName)) column2.Width = widt[dc.ColumnName];
				}
			}


			foreach (SharpColumn column2 in t.Columns)
			{
				header = dt.Columns[column2.Name];
				SharpHeaderCell cell = t.AddHeaderCell();
				cell.Name = header.ColumnName;
				cell.Value = header.Caption;
				cell.Style.RotateLeft = header.GetDataRotate();
				if (header.ExtendedProperties.Contains(Resx.BorderWidth))
					cell.Style.BorderWidth.Right = 0.8f;
			}

			foreach (DataRow dataRow in dt.Rows)
			{
				SharpRow row = t.AddRow();
				foreach (SharpColumn column1 in t.Columns)
				{
					SharpCell cell = row[column1.Name];
					DataColumn dataColumn = dt.Columns[column1.Name];
					if (dataColumn.ColumnName.Equals(Resx.NUMBER))
					{
						cell.Value = (row.Index + 1).ToString();
					}
					else
					{
						cell.Value = dataRow[column1.Name].ToString();
					}
					if (dataColumn.ExtendedProperties.Contains(Resx.BorderWidth)) cell.Style.BorderWidth.Right = 0.8f;
					cell.Style.Alignment = dataColumn.ExtendedProperties[Resx.ALIGNMENT].ToString();
					cell.Style.IsBold = dataColumn.ExtendedProperties.Contains(Resx.ISBOLD);
				}
			}
			return t;
		}
		#endregion

		#region HeaderTableExtensions

		#region Calificacion
		/// <summary>
		/// Maps header keys to spans and widths for the grade layout, skipping columns flagged
		/// RotatatRight270. Pass one adds one NOTAS entry counting every grouped column, the name
		/// column with width 0, and every other ungrouped column with RowSpan 3 and width 80. Pass
		/// two adds one "key: ParColumn" entry per group. Pass three adds each grouped column with
		/// width 80. Example: grouped columns a and b in X and c in Y give NOTAS ColSpan 3, "X: …"
		/// ColSpan 2, "Y: …" ColSpan 1, plus a, b and c.
		/// </summary>
		public static Dictionary<string, HeaderTable> GetHeaderTableCalificacion (this DataTable table)
		{
			DataColumn columnRef = null, headerRef = null;

			Dictionary<string, HeaderTable> headers = new Dictionary<string, HeaderTable>();
			foreach (DataColumn column in table.Columns)
			{
				if (column.ExtendedProperties[Resx.RotatatRight270] != null) continue;
				columnRef = column;
				if (columnRef.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					// Every grouped column, whatever its group, widens the single NOTAS entry.
					if (headers.ContainsKey(Resx.NOTAS))
					{
						var row = headers[Resx.NOTAS];
						var col = row.ColSpan;
						row.ColSpan = col + 1;
					}
					else
					{
						headers.Add(Resx.NOTAS, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
					}
				}
				else if (columnRef.ColumnName.Equals(Resx.NOMBRE_COMPLETO))
				{
					headers.Add(
						columnRef.ColumnName,
						new HeaderTable
						{
							RowSpan = 3,
							ColSpan = 1,
							Width = 0,
							BorderRight = false
						});
				}
				else
				{
					headers.Add(
						columnRef.ColumnName,
						new HeaderTable
						{
							RowSpan = 3,
							ColSpan = 1,
							Width = 80,
							BorderRight = false
						});
				}
			}

			foreach (DataColumn column in table.Columns)
			{
				if (column.ExtendedProperties[Resx.RotatatRight270] != null) continue;
				headerRef = column;
				// Pass one keyed every ungrouped column by its own name, so only grouped columns
				// go on from here.
				if (headers.ContainsKey(headerRef.ColumnName)) continue;
				// The key matches the band two label in GetTableCalificacion; a missing ParColumn
				// gives "key: ".
				string header = headerRef.ExtendedProperties[Resx.GrupoHeader] + ": " + headerRef.ExtendedProperties[Resx.ParColumn];
				if (headers.ContainsKey(header))
				{
					var row = headers[header];
					int col = row.ColSpan;
					row.ColSpan = col + 1;
				}
				else
				{
					headers.Add(header, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
				}
			}

			foreach (DataColumn column in table.Columns)
			{
				if (column.ExtendedProperties[Resx.RotatatRight270] == null && column.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					// Dictionary.Add throws if a grouped column's name equals NOTAS or a group
					// label already used as a key.
					headers.Add(column.ColumnName, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 80, BorderRight = false });
				}
			}

			return headers;
		}
		#endregion

		#region Asistencia
		/// <summary>
		/// Maps header keys for the attendance layout, skipping RotatatRight270 columns. It uses an
		/// ASISTENCIA entry over all grouped columns, raw group keys for band two and width 45 for
		/// ungrouped and grouped columns, with the name column at width 0. The last pass also flags
		/// group ends with BorderWidth in the source columns, using the same ordinal test as
		/// GetTableAsistencia. Since PropertyCollection.Add rejects a key already present, a column
		/// flagged by one of these two methods must not pass through the other.
		/// </summary>
		public static Dictionary<string, HeaderTable> GetHeaderTableAsistencia(this DataTable table)
		{
			DataColumn columnRef = null, headerRef;

			Dictionary<string, HeaderTable> headers = new Dictionary<string, HeaderTable>();
			foreach (DataColumn column2 in table.Columns)
			{
				if (column2.ExtendedProperties[Resx.RotatatRight270] != null) continue;
				columnRef = column2;
				if (columnRef.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					if (headers.ContainsKey(Resx.ASISTENCIA))
					{
						var row = headers[Resx.ASISTENCIA];
						var col = row.ColSpan;
						row.ColSpan = col + 1;
					}
					else
					{
						headers.Add(Resx.ASISTENCIA, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
					}
				}
				else if (columnRef.ColumnName.Equals(Resx.NOMBRE_COMPLETO))
				{
					headers.Add(
						columnRef.ColumnName,
						new HeaderTable
						{
							RowSpan = 3,
							ColSpan = 1,
							Width = 0,
							BorderRight = false
						});
				}
				else
				{
					headers.Add(
						columnRef.ColumnName,
						new HeaderTable
						{
							RowSpan = 3,
							ColSpan = 1,
							Width = 45,
							BorderRight = false
						});
				}
			}

			foreach (DataColumn column2 in table.Columns)
			{
				if (column2.ExtendedProperties[Resx.RotatatRight270] != null) continue;
				headerRef = column2;
				// Ungrouped columns are already keyed by name, so only grouped ones reach this
				// branch and their group key is never null here.
				if (!headers.ContainsKey(headerRef.ColumnName))
				{
					string text = headerRef.ExtendedProperties[Resx.GrupoHeader].ToString();
					if (headers.ContainsKey(text))
					{
						var row = headers[text];
						var col = row.ColSpan;
						row.ColSpan = col + 1;
					}
					else
					{
						headers.Add(text, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
					}
				}
			}

			int ncol = 0;

			foreach (DataColumn column2 in table.Columns)
			{
				if (column2.ExtendedProperties[Resx.RotatatRight270] == null && column2.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					headers.Add(column2.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 45, BorderRight = false });

					// Ordinal == ncol + 1 + span marks a group's last column. Example: NUMBER 0,
					// name 1, group A at 2–3 (span 2): 3 == 0 + 1 + 2, so ncol becomes 2; group B
					// at 4–6 (span 3): 6 == 2 + 1 + 3.
					if (column2.Ordinal == ncol + 1 + headers[column2.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan)
					{
						column2.ExtendedProperties.Add(Resx.BorderWidth, Resx.Column);
						ncol += headers[column2.ExtendedProperties[Resx.GrupoHeader].ToString()].ColSpan;
					}
				}
			}

			return headers;
		}
		#endregion

		#region Boletin
		/// <summary>
		/// Maps header keys for the two-band layout of GetTableBoletinTrimestral. Pass one skips
		/// RotatatRight columns and adds one bordered entry per group key counting its members,
		/// plus each ungrouped column with RowSpan 2. Pass two adds every grouped column by name
		/// without checking the rotation flag. Group entries count only non-rotated members, while
		/// pass two adds rotated grouped columns as well.
		/// </summary>
		public static Dictionary<string, HeaderTable> GetHeaderTableBoletin(this DataTable table)
		{
			DataColumn columnRef = null;

			Dictionary<string, HeaderTable> headers = new Dictionary<string, HeaderTable>();
			foreach (DataColumn item in table.Columns)
			{
				if (item.ExtendedProperties[Resx.RotatatRight] != null) continue;
				columnRef = item;
				if (columnRef.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					if (headers.ContainsKey(columnRef.ExtendedProperties[Resx.GrupoHeader].ToString()))
					{
						var row = headers[columnRef.ExtendedProperties[Resx.GrupoHeader].ToString()];
						var col = row.ColSpan;
						row.ColSpan = col + 1;
					}
					else
					{
						headers.Add(columnRef.ExtendedProperties[Resx.GrupoHeader].ToString(), new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
					}
				}
				else
				{
					headers.Add(columnRef.ColumnName, new HeaderTable { RowSpan = 2, ColSpan = 1, Width = 0, BorderRight = false });
				}
			}
			foreach (DataColumn column in table.Columns)
			{
				if (column.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					headers.Add(column.ColumnName, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });
				}
			}
			return headers;
		}
		#endregion

		#region Estudiante
		/// <summary>
		/// Maps header keys for the two-band layout of GetSharpTableEstudiantes. Group entries
		/// count their members and, unlike the other maps, get no right border; ungrouped columns
		/// get RowSpan 2, and pass two adds each grouped column by name. Both passes apply the same
		/// column filter.
		/// </summary>
		public static Dictionary<string, HeaderTable> GetHeaderTableEstudiante (this DataTable table)
		{
			DataColumn columnRef = null;
			bool isVisible = false;

			Dictionary<string, HeaderTable> headers = new Dictionary<string, Models.DataModels.HeaderTable>();
			foreach (DataColumn column in table.Columns)
			{
				columnRef = column;
				isVisible = columnRef.GetVisible();
				// A column is kept when it is NUMBER, or when it is visible and not
				// APELLIDOS_NOMBRES. Example: a hidden NUMBER column is kept, while a visible
				// APELLIDOS_NOMBRES column is skipped.
				if (!(!columnRef.ColumnName.Equals(Resx.APELLIDOS_NOMBRES) && isVisible) && !columnRef.ColumnName.Equals(Resx.NUMBER)) continue;
				if (columnRef.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					if (headers.ContainsKey(columnRef.ExtendedProperties[Resx.GrupoHeader].ToString()))
					{
						var row = headers[columnRef.ExtendedProperties[Resx.GrupoHeader].ToString()];
						var col = row.ColSpan;
						row.ColSpan = col + 1;
					}
					else
					{
						headers.Add(columnRef.ExtendedProperties[Resx.GrupoHeader].ToString(), new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });
					}
				}
				else
				{
					headers.Add(columnRef.ColumnName, new HeaderTable { RowSpan = 2, ColSpan = 1, Width = 0, BorderRight = false });
				}
			}

			foreach (DataColumn column in table.Columns)
			{
				bool isVisible2 = column.GetVisible();
				// The same filter as pass one, so group entries and their member entries cover the
				// same columns.
				if (!(!column.ColumnName.Equals(Resx.APELLIDOS_NOMBRES) && isVisible2) && !column.ColumnName.Equals(Resx.NUMBER)) continue;
				if (column.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					headers.Add(column.ColumnName, new Models.DataModels.HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });
				}
			}

			return headers;
		}
		#endregion

		#region Centralizador
		/// <summary>
		/// One flat entry per column not flagged RotatatRight270, each with width 130 and no
		/// groups, matching the single band of GetSharpTableCentralizador.
		/// </summary>
		public static Dictionary<string, HeaderTable> GetHeaderTableCentralizador (this DataTable table)
		{
			DataColumn columnRef = null;
			Dictionary<string, HeaderTable> headers = new Dictionary<string, HeaderTable>();

			foreach (DataColumn item in table.Columns)
			{
				if (item.ExtendedProperties[Resx.RotatatRight270] != null) continue;
				columnRef = item;
				headers.Add(columnRef.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 130, BorderRight = false });
			}

			return headers;
		}
		#endregion

		#region Centralizador anual
		/// <summary>
		/// Maps header keys for the annual layout. Group entries are keyed by the AppData.Campos
		/// label, not the raw key, so two keys with the same label merge into one entry. Ungrouped
		/// columns get RowSpan 3 and a border from GetDataBorderRight. Section entries are keyed by
		/// AppData.Areas labels and, unlike pass one, include RotatatRight270 columns. The last
		/// pass adds columns by caption: Grade_des and Grade_ab without a border, and Grade_apr
		/// with a border plus a BorderWidth flag in the source column.
		/// </summary>
		public static Dictionary<string, HeaderTable> GetHeaderTableCentralizadorAnual (this DataTable table)
		{
			DataColumn columnRef = null, headerRef = null;
			Dictionary<string, HeaderTable> headers = new Dictionary<string, HeaderTable>();

			foreach (DataColumn item in table.Columns)
			{
				if (item.ExtendedProperties[Resx.RotatatRight270] != null) continue;
				columnRef = item;
				if (columnRef.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					string header = AppData.Campos[columnRef.ExtendedProperties[Resx.GrupoHeader].ToString()];
					if (headers.ContainsKey(header))
					{
						var row = headers[header];
						var col = row.ColSpan;
						row.ColSpan = col + 1;
					}
					else
					{
						headers.Add(header, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
					}
				}
				else
				{
					headers.Add(columnRef.ColumnName, new HeaderTable { RowSpan = 3, ColSpan = 1, Width = 0, BorderRight = columnRef.GetDataBorderRight() });
				}
			}

			foreach (DataColumn column in table.Columns)
			{
				headerRef = column;
				if (headerRef.ExtendedProperties[Resx.GrupoSeccion] != null)
				{
					// A section label equal to a group label would widen the group's entry instead
					// of adding a new one.
					string header = AppData.Areas[headerRef.ExtendedProperties[Resx.GrupoSeccion].ToString()];
					if (headers.ContainsKey(header))
					{
						var row = headers[header];
						var col = row.ColSpan;
						row.ColSpan = col + 1;
					}
					else
					{
						headers.Add(header, new Models.DataModels.HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
					}
				}
			}

			foreach (DataColumn column in table.Columns)
			{
				if (column.Caption.Equals(Resx.Grade_des) || column.Caption.Equals(Resx.Grade_ab))
				{
					headers.Add(column.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });
				}
				if (column.Caption.Equals(Resx.Grade_apr))
				{
					
					// The flag lets body passes draw a right border under every Grade_apr column;
					// the column must not already carry it, or Add throws.
					column.ExtendedProperties.Add(Resx.BorderWidth, Resx.Column);
					headers.Add(column.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
				}
			}
			return headers;
		}
		#endregion

		#region Clone
		/// <summary>
		/// Copies a DataTable into a new table named Resx.TableClone, column by column, then copies
		/// the table-level extended properties and finally the row values. Property values are
		/// assigned by reference, so reference-type values are shared with the source. Rows are
		/// added from ItemArray as new rows, so the source rows' states and versions are not
		/// copied.
		/// </summary>
		public static DataTable Clone2(this DataTable table)
		{
			DataTable clone = new DataTable(Resx.TableClone);

			DataColumnCollection columns = table.Columns;
			// Columns are added in source order, so ordinals match the source; the ordinal border
			// tests rely on that.
			for (int i = 0; i < columns.Count; i++)
			{
				clone.Columns.Add(columns[i].Clone());
			}

			if (table.ExtendedProperties != null)
			{
				foreach (object key in table.ExtendedProperties.Keys)
				{
					clone.ExtendedProperties[key] = table.ExtendedProperties[key];
				}
			}

			foreach (DataRow row in table.Rows)
			{
				// Rows.Add(object[]) needs values that fit the cloned column types and
				// constraints, or it throws.
				clone.Rows.Add(row.ItemArray);
			}

			return clone;
		}
		#endregion

		#region Calificacion inicial
		/// <summary>
		/// Maps header keys for the four-band layout of GetTableCalificacionInicial, skipping
		/// RotatatRight270 columns. It builds a NOTAS entry over every grouped column, ungrouped
		/// columns with RowSpan 4 and width 60, one bordered entry per raw group key, one per raw
		/// section key, and each grouped column with width 70. Keys are the raw group and section
		/// keys, not the looked-up labels the SharpTable builder displays.
		/// </summary>
		public static Dictionary<string, HeaderTable> GetHeaderTableCalificacionInicial (this DataTable table)
		{
			DataColumn columnRef = null, headerRef;

			Dictionary<string, Models.DataModels.HeaderTable> headers = new Dictionary<string, Models.DataModels.HeaderTable>();
			foreach (DataColumn column2 in table.Columns)
			{
				if (column2.ExtendedProperties[Resx.RotatatRight270] != null) continue;
				columnRef = column2;
				if (columnRef.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					if (headers.ContainsKey(Resx.NOTAS))
					{
						var row = headers[Resx.NOTAS];
						var col = row.ColSpan;
						row.ColSpan = col + 1;
					}
					else
					{
						headers.Add(Resx.NOTAS, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
					}
				}
				else
				{
					headers.Add(columnRef.ColumnName, new HeaderTable { RowSpan = 4, ColSpan = 1, Width = 60, BorderRight = false });
				}
			}

			foreach (DataColumn column2 in table.Columns)
			{
				if (column2.ExtendedProperties[Resx.RotatatRight270] != null) continue;
				headerRef = column2;
				if (headerRef.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					string header = headerRef.ExtendedProperties[Resx.GrupoHeader].ToString();
					if (headers.ContainsKey(header))
					{
						var row = headers[header];
						var col = row.ColSpan;
						row.ColSpan = col + 1;
					}
					else
					{
						headers.Add(header, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
					}
				}
			}

			//Seccion

			foreach (DataColumn column2 in table.Columns)
			{
				// A section key equal to a group key widens the existing group entry instead of
				// adding a new one.
				if (column2.ExtendedProperties[Resx.RotatatRight270] == null && column2.ExtendedProperties[Resx.GrupoSeccion] != null)
				{
					string header = column2.ExtendedProperties[Resx.GrupoSeccion].ToString();
					if (headers.ContainsKey(header))
					{
						var row = headers[header];
						var col = row.ColSpan;
						row.ColSpan = col + 1;
					}
					else
					{
						headers.Add(header, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
					}
				}
			}

			foreach (DataColumn column2 in table.Columns)
			{
				if (column2.ExtendedProperties[Resx.RotatatRight270] == null && column2.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					// Dictionary.Add throws if a grouped column's name matches NOTAS, a group key
					// or a section key.
					headers.Add(column2.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 70, BorderRight = false });
				}
			}
			return headers;
		}
		#endregion

		#region Lista de utiles
		/// <summary>
		/// Maps header keys for a three-band list layout, skipping RotatatRight270 columns. Group
		/// keys become bordered entries counting their members, and ungrouped columns get RowSpan 3
		/// with a border from GetDataBorderRight. Pass two adds each grouped column with width 120.
		/// </summary>
		public static Dictionary<string, HeaderTable> GetHeaderTableListaUtilesInicial (this DataTable table)
		{
			DataColumn columnRef = null;
			string column;

			Dictionary<string, Models.DataModels.HeaderTable> headers = new Dictionary<string, Models.DataModels.HeaderTable>();
			foreach (DataColumn item in table.Columns)
			{
				if (item.ExtendedProperties[Resx.RotatatRight270] != null) continue;
				columnRef = item;
				if (columnRef.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					column = columnRef.ExtendedProperties[Resx.GrupoHeader].ToString();
					if (headers.ContainsKey(column))
					{
						// Later members only widen the existing entry; continue skips the Add
						// below.
						headers[column].ColSpan++;
						continue;
					}

					headers.Add(column, new HeaderTable { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = true });
				}
				else
				{
					headers.Add(columnRef.ColumnName, new HeaderTable { RowSpan = 3, ColSpan = 1, Width = 0, BorderRight = columnRef.GetDataBorderRight() });
				}
			}

			foreach (DataColumn column2 in table.Columns)
			{
				if (column2.ExtendedProperties[Resx.RotatatRight270] == null && column2.ExtendedProperties[Resx.GrupoHeader] != null)
				{
					headers.Add(column2.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 120, BorderRight = false });
				}
			}
			return headers;
		}
		#endregion

		#region Centralizador inicial
		/// <summary>
		/// One flat entry per column not flagged RotatatRight270, with width 0 and no groups.
		/// </summary>
		public static Dictionary<string, HeaderTable> GetHeaderTableCentralizadorInicial (this DataTable table)
		{
			DataColumn columnRef = null;

			Dictionary<string, HeaderTable> headers = new Dictionary<string, HeaderTable>();
			foreach (DataColumn column in table.Columns)
			{
				if (column.ExtendedProperties[Resx.RotatatRight270] != null) continue;
				columnRef = column;
				headers.Add(columnRef.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });
			}

			return headers;
		}
		#endregion

		#region Centralizador inicial anual
		/// <summary>
		/// Builds the same flat map as GetHeaderTableCentralizadorInicial, one width-0 entry per
		/// non-rotated column.
		/// </summary>
		public static Dictionary<string, HeaderTable> GetHeaderTableCentralizadorInicialAnual (this DataTable table)
		{
			DataColumn columnRef = null;

			Dictionary<string, HeaderTable> headers = new Dictionary<string, HeaderTable>();

			foreach (DataColumn column2 in table.Columns)
			{
				if (column2.ExtendedProperties[Resx.RotatatRight270] != null) continue;
				columnRef = column2;
				headers.Add(columnRef.ColumnName, new HeaderTable() { RowSpan = 1, ColSpan = 1, Width = 0, BorderRight = false });
			}

			return headers;
		}
		#endregion

		#endregion

		#region XlTables

		#region Centralizador
		/// <summary>
		/// Builds a sheet from the shown columns, keeping each column's data type and caption. The
		/// second column spans two sheet columns. NUMBER cells get the row index plus one through
		/// Tools.NUMBER, and all other cells keep the raw value with its type.
		/// </summary>
		public static XlTable XlTableCentralizer(this DataTable dt)
		{
			XlTable t = new XlTable();

			foreach (DataColumn dc in dt.Columns)
			{
				if (dc.ColumnName.Equals(Resx.NUMBER) || dc.GetVisible())
				{
					t.AddColumn(dc.ColumnName, dc.DataType).Caption = dc.Caption;
				}
			}

			// This targets the second shown column by position, so at least two columns must be
			// shown.
			t.Columns[1].ColSpan = 2;

			foreach (DataRow r in dt.Rows)
			{
				XlRow row = t.AddRow();
				foreach (XlColumn column in t.Columns)
				{
					XlCell cell = row[column.Name];
					if (dt.Columns[column.Name].ColumnName.Equals(Resx.NUMBER))
					{
						cell.Value = string.Format(Tools.NUMBER, row.Index + 1);
					}
					else
					{
						// The raw object keeps numbers numeric in the sheet; DBNull is passed
						// through as it is.
						cell.Value = r[column.Name];
					}
				}
			}

			return t;
		}
		#endregion

		#region Centralizador inicial
		/// <summary>
		/// Works like XlTableCentralizer, but no column spans two, and every value except NUMBER is
		/// stored as its ToString text.
		/// </summary>
		public static XlTable XlTableCentralizerInicial(this DataTable dt)
		{
			XlTable t = new XlTable();

			foreach (DataColumn dc in dt.Columns)
			{
				if (dc.ColumnName.Equals(Resx.NUMBER) || dc.GetVisible())
				{
					t.AddColumn(dc.ColumnName, dc.DataType).Caption = dc.Caption;
				}
			}

			foreach (DataRow r in dt.Rows)
			{
				XlRow row = t.AddRow();
				foreach (XlColumn column in t.Columns)
				{
					XlCell cell = row[column.Name];
					if (dt.Columns[column.Name].ColumnName.Equals(Resx.NUMBER))
					{
						cell.Value = string.Format(Tools.NUMBER, row.Index + 1);
					}
					else
					{
						cell.Value = r[column.Name].ToString();
					}
				}
			}

			return t;
		}
		#endregion

		#region Asistencia draft
		/// <summary>
		/// Builds a blank attendance sheet: a number column, a name column, then one text column
		/// for each weekday that EachDay yields from start to end. Saturdays and Sundays are
		/// skipped, so only Monday to Friday get columns. Each day column carries its month name as
		/// Category. Rows fill only the number and name, and day cells stay empty.
		/// </summary>
		public static XlTable XlTableDraftAttendance(this DataTable dt, DateTime start, DateTime end)
		{
			XlTable t = new XlTable();

			t.AddColumn(Resx.NUMBER, typeof(int)).Caption = "N°";
			t.AddColumn(Resx.NOMBRE_COMPLETO, typeof(string)).Caption = "Apellidos";

			foreach (DateTime d in start.EachDay(end))
			{
				// Saturday is skipped here and Sunday by the test below, so together only Monday
				// to Friday add a column.
				if (d.DayOfWeek == DayOfWeek.Saturday) continue;

				if (d.DayOfWeek != DayOfWeek.Sunday)
				{
					// The name joins AppData.AbrevMeses for the month with the day number, for
					// example AbrevMeses[3] + "5" for day 5 of month 3. The same day and month in
					// two different years give the same name.
					string nameColum = AppData.AbrevMeses[d.Month] + d.Day;
					XlColumn column = t.AddColumn(nameColum, typeof(string));
					// The caption uses the "ddMMMyyyy" format, whose month abbreviation follows
					// the current culture rather than AppData.AbrevMeses, then a line break and
					// the weekday name from AppData.Dias.
					column.Caption = d.ToString("ddMMMyyyy") + "\n" + AppData.Dias[d.DayOfWeek];
					column.Category = AppData.NameMeses[d.Month];
				}
			}

			foreach (DataRow r in dt.Rows)
			{
				XlRow row = t.AddRow();
				row[Resx.NUMBER].Value = row.Index + 1;
				// The source table needs an APELLIDOS_NOMBRES string column; Field<string> returns
				// null for DBNull, leaving the name cell empty.
				row[Resx.NOMBRE_COMPLETO].Value = r.Field<string>(Resx.APELLIDOS_NOMBRES);
			}
			return t;
		}
		#endregion

		#region nota draft
		/// <summary>
		/// Builds a blank sheet with only the number and name columns, one row per source row,
		/// filled the same way as in XlTableDraftAttendance.
		/// </summary>
		public static XlTable XlTableDraftNote(this DataTable dt)
		{
			XlTable t = new XlTable();

			t.AddColumn(Resx.NUMBER, typeof(int)).Caption = "N°";
			t.AddColumn(Resx.NOMBRE_COMPLETO, typeof(string)).Caption = "Apellidos";

			foreach (DataRow r in dt.Rows)
			{
				XlRow row = t.AddRow();
				row[Resx.NUMBER].Value = row.Index + 1;
				row[Resx.NOMBRE_COMPLETO].Value = r.Field<string>(Resx.APELLIDOS_NOMBRES);
			}
			return t;
		}
		#endregion
		#endregion

	}
}
