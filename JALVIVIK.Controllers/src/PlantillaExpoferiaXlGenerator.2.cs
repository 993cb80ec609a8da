/*
 * Fills an Excel workbook from a template sheet named "PLANTILLA EXPOFERIA". For each report entry
 * whose Nivel contains "PRIMARIA", the template is copied into a new sheet named after the entry,
 * and the header, the grade table and the place-date formula are written into that copy. Each new
 * sheet is also added to the base generator's Worksheets map. After the loop the template sheet is
 * deleted, leaving only the filled copies. If no file is loaded or the template sheet is absent,
 * nothing is changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using JALVIVIK.Controllers.Models;
using JALVIVIK.Controllers.Tables;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;

namespace JALVIVIK.Controllers
{
	// REPORTES
	public class PlantillaExpoferiaXlGenerator : ExcelReportsGenerator
	{
		private readonly List<ExcelReportData> _reportsData;

		public PlantillaExpoferiaXlGenerator(List<ExcelReportData> reportsData, string templatePath = null)
			: base(templatePath)
		{
			_reportsData = reportsData;
		}

		protected override void CreateContent()
		{
			ExcelReportData model = null;
			ExcelWorksheet ws = null;

			if (Package.File != null
				&& Worksheets.ContainsKey("PLANTILLA EXPOFERIA"))
			{
				foreach (var m in _reportsData)
				{
					// Entries at any other level are skipped and get no sheet.
					if (m.Nivel.Contains("PRIMARIA"))
					{
						model = m;
						ws = Worksheets["PLANTILLA EXPOFERIA"];
						 
						// The copy carries the template's layout and styles, which the later steps
						// fill in at fixed addresses.
						var worksheet = Package.Workbook.Worksheets.Add(model.NameSheet, ws);
						Worksheets.Add(worksheet.Name, worksheet);

						// CREAMOS ENCABEZADO CON LOGO
						CreateSchoolHeader(worksheet, model);
						
						//CREAMOS CUERPO DE TABLA
						CreateTableBody(worksheet, model);

						CreatePlaceDate(worksheet, model);
						continue;
					}
				}

				Package.Workbook.Worksheets.Delete("PLANTILLA EXPOFERIA");
			}
		}

		private void CreateSchoolHeader(ExcelWorksheet ws, ExcelReportData model)
		{
			
			DateTime today = DateTime.Now;
			
			ws.Cells["A2"].Value = (model.UnidadEducativa ?? string.Empty);
			ws.Cells["A3"].Value = $"CODIGO SIE: {model.CodigoSie}";
			ws.Cells["A6"].Value = $"DISTRITO: {model.DireccionDistrital}";
			ws.Cells["A8"].Value = $"CICLO ESCOLAR: {today.Year}";
			ws.Cells["A9"].Value = model.TituloReporte;
			ws.Cells["G11"].Value = model.Grado;
			ws.Cells["I10"].Value = model.Nivel;
			
			// The logo is read from Logo2, sized 70 x 70, and anchored with its top-left corner at
			// row 0, column 13 (zero-based), with no offsets.
			var image = Image.FromStream(model.Logo2);
			var picture = ws.Drawings.AddPicture("ImageSchool", image);
			picture.SetSize(70, 70);
			picture.SetPosition(0, 0, 13, 0);
		}

		private void CreateTableBody(ExcelWorksheet ws, ExcelReportData model)
		{
			
			var i = 0;
			
			// The template holds three data rows, so any extra rows are inserted at row 13 with
			// row 12's style. Example: 10 table rows means 7 rows are inserted.
			if (model.Table.Rows.Count > 3)
				ws.InsertRow(13, (model.Table.Rows.Count - 3), 12);
				
				// Colocamos los datos en la celda
				
				foreach (var row in model.Table.Rows)
				{
					// Rows with an odd Index get a solid light-gray fill across columns A to P.
					if (row.Index % 2 != 0)
					{
						ws.Cells[row.Index + 11, 1, row.Index + 11, 16].Style.Fill.PatternType = ExcelFillStyle.Solid;
						ws.Cells[row.Index + 11, 1, row.Index + 11, 16].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
					}
					
					foreach (var column in model.Table.Columns)
					{
						// Each table row is written to sheet row Index + 11, and each column to
						// sheet column Index + 1.
						ws.Cells[row.Index + 11, column.Index + 1].Value = row[column.Index].Value;
					}

					i = row.Index + 11;
					// Columns C, D, F, G, I, J, L, M and O are set to 0 after the copy above,
					// overwriting any table values in those cells. Columns E, H, K, N and P get
					// formulas built from them.
					ws.Cells[i, 3].Value = 0;
					ws.Cells[i, 4].Value = 0;
					// The outer IF requires D+C to be above zero and C to be numeric. Example:
					// with C12 = 50 and D12 = 0 the cell shows "VPA". Columns H, K and N repeat
					// this pattern on F/G, I/J and L/M.
					ws.Cells[i, 5].Formula = $"IF(D{i}+C{i}>0, IF(ISNUMBER(C{i}), IF(C{i}<61, \"VPA\", (IF(C{i}>60, \"VPR\", (IF(C{i}>69, \"R\", (IF(C{i}>74, \"R\", (IF(C{i}>79, \"B\", (IF(C{i}>84, \"MB\", (IF(C{i}>89, \"MB\", (IF(C{i}>94, \"DA\", (IF(C{i}>100, \"DA\", \" \")))))))))))))))))))";
					ws.Cells[i, 6].Value = 0;
					ws.Cells[i, 7].Value = 0;
					ws.Cells[i, 8].Formula = $"IF(G{i}+F{i}>0, IF(ISNUMBER(F{i}), IF(F{i}<61, \"VPA\", (IF(F{i}>60, \"VPR\", (IF(F{i}>69, \"R\", (IF(F{i}>74, \"R\", (IF(F{i}>79, \"B\", (IF(F{i}>84, \"MB\", (IF(F{i}>89, \"MB\", (IF(F{i}>94, \"DA\", (IF(F{i}>100, \"DA\", \" \")))))))))))))))))))";
					ws.Cells[i, 9].Value = 0;
					ws.Cells[i, 10].Value = 0;
					ws.Cells[i, 11].Formula = $"IF(J{i}+I{i}>0, IF(ISNUMBER(I{i}), IF(I{i}<61, \"VPA\", (IF(I{i}>60, \"VPR\", (IF(I{i}>69, \"R\", (IF(I{i}>74, \"R\", (IF(I{i}>79, \"B\", (IF(I{i}>84, \"MB\", (IF(I{i}>89, \"MB\", (IF(I{i}>94, \"DA\", (IF(I{i}>100, \"DA\", \" \")))))))))))))))))))";
					ws.Cells[i, 12].Value = 0;
					ws.Cells[i, 13].Value = 0;
					ws.Cells[i, 14].Formula = $"IF(M{i}+L{i}>0, IF(ISNUMBER(L{i}), IF(L{i}<61, \"VPA\", (IF(L{i}>60, \"VPR\", (IF(L{i}>69, \"R\", (IF(L{i}>74, \"R\", (IF(L{i}>79, \"B\", (IF(L{i}>84, \"MB\", (IF(L{i}>89, \"MB\", (IF(L{i}>94, \"DA\", (IF(L{i}>100, \"DA\", \" \")))))))))))))))))))";
					ws.Cells[i, 15].Value = 0;
					// Column P compares O with the other score columns of the same row instead of
					// testing fixed thresholds.
					ws.Cells[i, 16].Formula = $"IF(O{i}+J{i}+G{i}+D{i}>0, IF(O{i}<C{i}, \"VPA\", (IF(O{i}>C{i}, \"VPR\", (IF(O{i}>J{i}, \"R\", (IF(O{i}>M{i}, \"R\", (IF(O{i}>G{i}, \"B\", (IF(O{i}>I{i}, \"MB\", (IF(O{i}>F{i}, \"MB\", (IF(O{i}>D{i}, \"DA\", (IF(O{i}>E{i}, \"DA\", \" \")))))))))))))))))))";

					ws.Row(row.Index + 11).Height = 14;
				}
				
			// The rule covers only the single cell in column F at row Count + 11, for example F21
			// when there are 10 rows. When that cell's value equals AD8, its font turns white.
			var formulaAdd = new ExcelAddress($"F{model.Table.Rows.Count + 11}");
			var range = ws.ConditionalFormatting.AddEqual(formulaAdd);
			range.Formula = "AD8";
			range.Style.Font.Color.Color = Color.White;
		}

		/// <summary>
		/// Requires a defined name PlaceDateReport on the sheet. Its top-left cell receives a
		/// formula that joins model.Lugar, a space and today's date, so the date updates whenever
		/// the workbook recalculates.
		/// </summary>
		private void CreatePlaceDate(ExcelWorksheet ws, ExcelReportData model)
		{
			// Obtener la direccion como nombre
			var dimensionAddress = ws.Names["PlaceDateReport"];
			// The formula is stored with English function names and comma separators, as the
			// file format requires.
			ws.Cells[dimensionAddress.Start.Row, dimensionAddress.Start.Column].Formula =
				"=CONCATENATE(\"" + model.Lugar + " \", TEXT(TODAY(),\"D MMM. de aaaa\"))";
		}
	}
}
