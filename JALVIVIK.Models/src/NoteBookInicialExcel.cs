/*
 * Builds an Excel workbook of per-course attendance and grades registers from a template, using
 * EPPlus. The constructor loads the template into a package bound to a timestamped temp file.
 * AddCourse copies the two template sheets for one course and makes those copies current. The
 * other Add methods fill the current copies: they find areas by the sheets' named ranges and
 * resize the template's three placeholder rows or columns to fit the data. Save drops the template
 * sheets and writes the file, and OpenFile launches it, so call AddCourse before a course's other
 * methods and Save before OpenFile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JALVIVIK.Infrastructure;

using JALVIVIK.Models.DataModels;

using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace JALVIVIK.Models
{
	public class NoteBookInicialExcel
	{
		private readonly FileInfo _fileSource;
		private readonly FileInfo _fileDestination;
		/// <summary>
		/// The package starts as an in-memory copy of the template and is written to
		/// _fileDestination only by Save.
		/// </summary>
		private readonly ExcelPackage _excelPackage;
		/// <summary>
		/// The template sheets stay in the workbook as copy sources for every AddCourse call, and
		/// Save deletes them.
		/// </summary>
		private readonly ExcelWorksheet _wsAsistencia;
		private readonly ExcelWorksheet _wsCalificacion;
		/// <summary>
		/// These point at the sheets made by the latest AddCourse, and every other Add method
		/// writes into them, so those methods fail with a null reference until AddCourse has run.
		/// </summary>
		private ExcelWorksheet _wsCourseAsistencia;
		private ExcelWorksheet _wsCourseCalificacion;

		public NoteBookInicialExcel()
		{
			_fileSource = new FileInfo(Paths.AppDataPath + "PlantillasResource\\ModeloGestionBimestral.xlsx");
			var path = Path.GetTempPath();
			var date = DateTime.Now;
			// The name carries the current time down to the second, so two workbooks built in the
			// same second get the same path.
			_fileDestination = new FileInfo(Path.Combine(path, $"MODELO DE CUADERNOS INICIAL - {date.ToString("dd-MM-yyyy--HH-mm-ss")}.xlsx"));
			// EPPlus reads the template and binds the package to the new path; nothing is written
			// there until Save.
			_excelPackage = new ExcelPackage(_fileDestination, _fileSource);
			_wsAsistencia = _excelPackage.Workbook.Worksheets["WS_ASISTENCIA"];
			_wsCalificacion = _excelPackage.Workbook.Worksheets["WS_CALIFICACION"];
		}

		public void AddCourse(Curso curso)
		{
			// Later methods look up named ranges such as DatosRegistroCalificaciones, DirectorName
			// and DynamicCityDate on these copies, so the template sheets must define them.
			var nameWsAsistencia = $"{AppData.Grados2[curso.grado]}{curso.paralelo} ASISTENCIA";
			_wsCourseAsistencia = _excelPackage.Workbook.Worksheets.Add(nameWsAsistencia, _wsAsistencia);
			var nameWsCalificacion = $"{AppData.Grados2[curso.grado]}{curso.paralelo} CALIFICACIÓN";
			_wsCourseCalificacion = _excelPackage.Workbook.Worksheets.Add(nameWsCalificacion, _wsCalificacion);
		}

		public void AddCriteria(Dictionary<string, List<Criterio>> criterios)
		{
			// Each key names a range on the grades sheet, and the template holds three criterion
			// columns just before it: 5 criteria insert 2 columns, 3 leave the block as is, 2
			// delete one and 1 deletes two. An empty list changes no columns and writes no
			// headers.
			foreach (KeyValuePair<string, List<Criterio>> item in criterios)
			{
				ExcelNamedRange rangeName = _wsCourseCalificacion.Names[item.Key];
				// Inserting at Start.Column - 1 and copying that column's style widens the block
				// from inside, so the new columns look like the existing criterion columns.
				if (item.Value.Count >= 3) _wsCourseCalificacion.InsertColumn(rangeName.Start.Column - 1, item.Value.Count-3, rangeName.Start.Column - 1);
				else if (item.Value.Count == 2) _wsCourseCalificacion.DeleteColumn(rangeName.Start.Column - 1);
				else if (item.Value.Count == 1)
				{
					// Both deletes use the same index, because the first delete shifts the next
					// column into that place, so two adjacent columns go.
					_wsCourseCalificacion.DeleteColumn(rangeName.Start.Column - 1);
					_wsCourseCalificacion.DeleteColumn(rangeName.Start.Column - 1);
				}

				// The criteria fill the columns that end just before rangeName.Start.Column. For example,
				// start column 10 with 4 criteria gives headers in columns 6 to 9 of row 12.
				int i = rangeName.Start.Column - item.Value.Count;
				foreach (Criterio registro in item.Value)
				{
					_wsCourseCalificacion.Column(i).Width = Util.GetTrueColumnWidth(2.71);
					// Criterion headers go in row 12, just above the student rows that start at
					// row 13.
					_wsCourseCalificacion.Cells[12, i].Value = registro.Descripcion;
					i++;
				}
			}
		}

		/// <summary>
		/// The template has three student rows starting at row 13. The new rows are inserted at row
		/// 15 and styled like row 14, or spare rows are deleted, so the list has one row per DataTable row.
		/// </summary>
		public void AddDataCriterio(DataTable data)
		{
			var rangeName = _wsCourseCalificacion.Names["DatosRegistroCalificaciones"];
			// For example, 5 rows insert 2 rows at 15, so students fill rows 13 to 17. 1 row
			// deletes rows 14 and 15, and 0 rows delete rows 13 to 15.
			if (data.Rows.Count > 3) _wsCourseCalificacion.InsertRow(15, data.Rows.Count - 3, 14);
			else if (data.Rows.Count < 3) _wsCourseCalificacion.DeleteRow(13 + data.Rows.Count, 3 - data.Rows.Count);
			// j numbers students from 1 in column 1. Each even i (the first, third, fifth student
			// and so on) gets a solid gray fill from column 1 to the record range's last column,
			// which gives banded rows.
			int j = 1;
			for (int i = 0; i < data.Rows.Count; i++)
			{
				if (i % 2 == 0)
				{
					_wsCourseCalificacion.Cells[i + 13, 1, i + 13, rangeName.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
					_wsCourseCalificacion.Cells[i + 13, 1, i + 13, rangeName.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
				}
				_wsCourseCalificacion.Cells[i + 13, 1].Value = j++;
				// Column 2 gets the DataTable's second column (index 1); its first column is not
				// written.
				_wsCourseCalificacion.Cells[i + 13, 2].Value = data.Rows[i][1];
				_wsCourseCalificacion.Row(i + 13).Height = 14;
			}
		}

		public void AddDataSchoolCalificacion(Profesor profesor, UnidadEducativa unidad, Periodo periodo, Curso curso)
		{
			var rangeName = _wsCourseCalificacion.Names["DatosRegistroCalificaciones"];
			// The label is merged over labelColumn..labelColumn+3 and the name goes in
			// labelColumn+4, which ends one column before the record's edge. For example,
			// End.Column 20 puts the label in columns 15 to 18 and the name in column 19.
			int labelColumn = rangeName.End.Column - 5;
			// Rows 2 to 5 and title row 7 take the school data. Below, each of rows 1 to 5 and 7
			// is merged from column 1 to the record range's last column and centred, and row 6 is
			// left as is.
			_wsCourseCalificacion.Cells[2, 1].Value = $"“{unidad.nombre}”";
			_wsCourseCalificacion.Cells[3, 1].Value = $"CÓD. SIE {unidad.sie}";
			_wsCourseCalificacion.Cells[4, 1].Value = $"{unidad.distrito}";
			// The year comes from the clock at build time, not from periodo.
			_wsCourseCalificacion.Cells[5, 1].Value = $"GESTIÓN {DateTime.Now.Year}";
			_wsCourseCalificacion.Cells[7, 1].Value = $"REGISTRO DE CALIFICACIONES {AppData.PeriodosLiteral[periodo.id]}";
			_wsCourseCalificacion.Cells[1, 1, 1, rangeName.End.Column].Merge = true;
			_wsCourseCalificacion.Cells[2, 1, 2, rangeName.End.Column].Merge = true;
			_wsCourseCalificacion.Cells[3, 1, 3, rangeName.End.Column].Merge = true;
			_wsCourseCalificacion.Cells[4, 1, 4, rangeName.End.Column].Merge = true;
			_wsCourseCalificacion.Cells[5, 1, 5, rangeName.End.Column].Merge = true;
			_wsCourseCalificacion.Cells[7, 1, 7, rangeName.End.Column].Merge = true;
			_wsCourseCalificacion.Cells[1, 1, 1, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseCalificacion.Cells[2, 1, 2, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseCalificacion.Cells[3, 1, 3, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseCalificacion.Cells[4, 1, 4, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseCalificacion.Cells[5, 1, 5, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseCalificacion.Cells[7, 1, 7, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseCalificacion.Cells[8, 3].Value = curso.nivel.descripcion;
			_wsCourseCalificacion.Cells[9, 3].Value = $"{curso.grado} {curso.paralelo}";
			// Row 9's label and name cells are cleared, but they still get the same bold blue
			// style and merge as row 8.
			_wsCourseCalificacion.Cells[8, labelColumn].Value = "DOCENTE";
			_wsCourseCalificacion.Cells[9, labelColumn].Value = string.Empty;
			_wsCourseCalificacion.Cells[8, labelColumn].Style.Font.Bold = true;
			_wsCourseCalificacion.Cells[9, labelColumn].Style.Font.Bold = true;
			_wsCourseCalificacion.Cells[8, labelColumn].Style.Font.Color.SetColor(0, 68, 114, 196);
			_wsCourseCalificacion.Cells[9, labelColumn].Style.Font.Color.SetColor(0, 68, 114, 196);
			_wsCourseCalificacion.Cells[8, labelColumn, 8, labelColumn + 3].Merge = true;
			_wsCourseCalificacion.Cells[9, labelColumn, 9, labelColumn + 3].Merge = true;
			_wsCourseCalificacion.Cells[8, labelColumn, 8, labelColumn + 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
			_wsCourseCalificacion.Cells[9, labelColumn, 9, labelColumn + 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
			_wsCourseCalificacion.Cells[8, labelColumn + 4].Value = profesor.nombre;
			_wsCourseCalificacion.Cells[9, labelColumn + 4].Value = string.Empty;
			// The DirectorName cell also receives the teacher's name, the same value as the
			// DOCENTE line.
			var directorNameRange = _wsCourseCalificacion.Names["DirectorName"];
			_wsCourseCalificacion.Cells[directorNameRange.Start.Row, directorNameRange.Start.Column].Value = profesor.nombre;
			// The cell gets a formula rather than a value, so the date shown is the one from
			// Excel's last recalculation, not the build date.
			var cityDateRange = _wsCourseCalificacion.Names["DynamicCityDate"];
			// The formula separates arguments with commas, and Lugar goes in as quoted text.
			_wsCourseCalificacion.Cells[cityDateRange.Start.Row, cityDateRange.Start.Column].Formula = $"\"{unidad.Lugar}, Fecha: \"&TEXT(NOW(),\"dd/mm/yyyy\")";
		}

		public void AddAttendance(List<FechaAsistencia> fechas)
		{
			// An empty list leaves the attendance sheet untouched.
			if (fechas.Count > 0)
			{
				// Dates start in column 3, the first of the template's three date columns.
				int j = 3;
				// Inserting at column 4 with column 4's style, or deleting spare columns, turns the
				// template's three date columns into one per date.
				if (fechas.Count > 3) _wsCourseAsistencia.InsertColumn(4, fechas.Count - 3, 4);
				else if (fechas.Count < 3) _wsCourseAsistencia.DeleteColumn(3 + fechas.Count, 3 - fechas.Count);
				// For example, 5 dates insert 2 columns at 4, so dates fill columns 3 to 7, while
				// 2 dates delete column 5 and keep 3 and 4. Row 11 gets the month and row 12 the
				// day.
				foreach (FechaAsistencia item in fechas)
				{
					_wsCourseAsistencia.Column(j).Width = Util.GetTrueColumnWidth(1);
					_wsCourseAsistencia.Cells[11, j].Value = item.Mes;
					_wsCourseAsistencia.Cells[12, j].Value = item.Dia;
					j++;
				}
				// GroupBy keeps months in order of first appearance and counts every date of a
				// month in one group. The merged spans below therefore line up with the written
				// columns only when each month's dates sit next to each other in the list.
				var groups = fechas.GroupBy(u => u.Mes).Select(grp => grp.Count()).ToArray();
				j = 2;
				// j is the column just before the next month's span: with counts 3 and 2, row 11
				// merges columns 3 to 5 and then 6 to 7.
				foreach (var item in groups)
				{
					_wsCourseAsistencia.Cells[11, j + 1, 11, item + j].Merge = true;
					_wsCourseAsistencia.Cells[11, j + 1, 11, item + j].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
					j = item + j;
				}
			}
		}

		public void AddDataAttendance(DataTable data)
		{
			// This uses the same row resizing, numbering and banding as AddDataCriterio, on the
			// attendance sheet. That sheet also uses the range name DatosRegistroCalificaciones to
			// give the band's last column.
			var rangeName = _wsCourseAsistencia.Names["DatosRegistroCalificaciones"];
			if (data.Rows.Count > 3) _wsCourseAsistencia.InsertRow(15, data.Rows.Count - 3, 14);
			else if (data.Rows.Count < 3) _wsCourseAsistencia.DeleteRow(13 + data.Rows.Count, 3 - data.Rows.Count);
			int j = 1;
			for (int i = 0; i < data.Rows.Count; i++)
			{
				if (i % 2 == 0)
				{
					_wsCourseAsistencia.Cells[i + 13, 1, i + 13, rangeName.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
					_wsCourseAsistencia.Cells[i + 13, 1, i + 13, rangeName.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
				}
				_wsCourseAsistencia.Cells[i + 13, 1].Value = j++;
				_wsCourseAsistencia.Cells[i + 13, 2].Value = data.Rows[i][1];
				_wsCourseAsistencia.Row(i + 13).Height = 14;
			}
		}

		public void AddTableAttendance(CuadroAsistencia cuadroAsistencia)
		{
			// This writes a 3 by 5 block from the range's top-left cell: sums, then averages, then
			// percentages. Each row keeps the order asistencia, falta, licencia, atraso, días
			// trabajados, and col is reset per row so the rows align.
			var attendancesTable = _wsCourseAsistencia.Names["AttendancesTable"];
			int col = attendancesTable.Start.Column;
			int row = attendancesTable.Start.Row;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.SumAsistencia;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.SumFalta;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.SumLicencia;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.SumAtraso;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.SumDiasTrabajado;
			col = attendancesTable.Start.Column;
			row++;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.PromAsistencia;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.PromFalta;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.PromLicencia;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.PromAtraso;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.PromDiasTrabajado;
			col = attendancesTable.Start.Column;
			row++;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.PercentageAsistencia;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.PercentageFalta;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.PercentageLicencia;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.PercentageAtraso;
			_wsCourseAsistencia.Cells[row, col++].Value = cuadroAsistencia.PercentageDiasTrabajado;
		}

		public void AddDataSchoolAttendance(Profesor profesor, UnidadEducativa unidad, Periodo periodo, Curso curso)
		{
			var rangeName = _wsCourseAsistencia.Names["DatosRegistroCalificaciones"];
			// Integer division: End.Column 21 gives labelColumn 10, so the label is merged over
			// columns 10 to 16 and the name goes in column 17. This span is wider than the grades
			// sheet's four-column label.
			var labelColumn = rangeName.End.Column / 2;
			_wsCourseAsistencia.Cells[2, 1].Value = $"“{unidad.nombre}”";
			_wsCourseAsistencia.Cells[3, 1].Value = $"CÓD. SIE {unidad.sie}";
			_wsCourseAsistencia.Cells[4, 1].Value = $"{unidad.distrito}";
			_wsCourseAsistencia.Cells[5, 1].Value = $"GESTIÓN {DateTime.Now.Year}";
			_wsCourseAsistencia.Cells[7, 1].Value = $"CONTROL DE ASISTENCIA DIARIA {AppData.PeriodosLiteral[periodo.id]}";
			_wsCourseAsistencia.Cells[1, 1, 1, rangeName.End.Column].Merge = true;
			_wsCourseAsistencia.Cells[2, 1, 2, rangeName.End.Column].Merge = true;
			_wsCourseAsistencia.Cells[3, 1, 3, rangeName.End.Column].Merge = true;
			_wsCourseAsistencia.Cells[4, 1, 4, rangeName.End.Column].Merge = true;
			_wsCourseAsistencia.Cells[5, 1, 5, rangeName.End.Column].Merge = true;
			_wsCourseAsistencia.Cells[7, 1, 7, rangeName.End.Column].Merge = true;
			_wsCourseAsistencia.Cells[1, 1, 1, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseAsistencia.Cells[2, 1, 2, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseAsistencia.Cells[3, 1, 3, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseAsistencia.Cells[4, 1, 4, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseAsistencia.Cells[5, 1, 5, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseAsistencia.Cells[7, 1, 7, rangeName.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
			_wsCourseAsistencia.Cells[8, 3].Value = curso.nivel.descripcion;
			_wsCourseAsistencia.Cells[9, 3].Value = $"{curso.grado} {curso.paralelo}";
			_wsCourseAsistencia.Cells[8, labelColumn].Value = "DOCENTE";
			_wsCourseAsistencia.Cells[9, labelColumn].Value = string.Empty;
			_wsCourseAsistencia.Cells[8, labelColumn].Style.Font.Bold = true;
			_wsCourseAsistencia.Cells[9, labelColumn].Style.Font.Bold = true;
			_wsCourseAsistencia.Cells[8, labelColumn].Style.Font.Color.SetColor(0, 68, 114, 196);
			_wsCourseAsistencia.Cells[9, labelColumn].Style.Font.Color.SetColor(0, 68, 114, 196);
			_wsCourseAsistencia.Cells[8, labelColumn, 8, labelColumn + 6].Merge = true;
			_wsCourseAsistencia.Cells[9, labelColumn, 9, labelColumn + 6].Merge = true;
			_wsCourseAsistencia.Cells[8, labelColumn, 8, labelColumn + 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
			_wsCourseAsistencia.Cells[9, labelColumn, 9, labelColumn + 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
			_wsCourseAsistencia.Cells[8, labelColumn + 7].Value = profesor.nombre;
			_wsCourseAsistencia.Cells[9, labelColumn + 7].Value = string.Empty;
			// As on the grades sheet, DirectorName receives the teacher's name and DynamicCityDate
			// a place-and-date formula.
			var directorNameRange = _wsCourseAsistencia.Names["DirectorName"];
			_wsCourseAsistencia.Cells[directorNameRange.Start.Row, directorNameRange.Start.Column].Value = profesor.nombre;
			var cityDateRange = _wsCourseAsistencia.Names["DynamicCityDate"];
			_wsCourseAsistencia.Cells[cityDateRange.Start.Row, cityDateRange.Start.Column].Formula = $"\"{unidad.Lugar}, Fecha: \"&TEXT(NOW(),\"dd/mm/yyyy\")";
		}

		/// <summary>
		/// Puts the logo at the top left of the course's grades sheet.
		/// </summary>
		public void AddLogoCalificacion(MemoryStream ms)
		{
		    var image = System.Drawing.Image.FromStream(ms);
		    var picture = _wsCourseCalificacion.Drawings.AddPicture("logo", image);
		    image.Dispose();
		    // The size is 60 by 60 pixels, and row 0, column 0 with zero offsets anchors the
		    // picture at cell A1.
		    picture.SetSize(60, 60);
		    picture.SetPosition(0, 0, 0, 0);
		}

		/// <summary>
		/// Puts the logo at the top left of the course's attendance sheet.
		/// </summary>
		public void AddLogoAsistencia(MemoryStream ms)
		{
		    var image = System.Drawing.Image.FromStream(ms);
		    // Each sheet gets one drawing named logo, and its size and anchor match
		    // AddLogoCalificacion.
		    var picture = _wsCourseAsistencia.Drawings.AddPicture("logo", image);
		    image.Dispose();
		    picture.SetSize(60, 60);
		    picture.SetPosition(0, 0, 0, 0);
		}

		public void OpenFile()
		{
			// This opens the file with the program the system associates with .xlsx. Call it after
			// Save, which writes the workbook to this path.
			Process.Start(_fileDestination.FullName);
		}
		public void Save()
		{
			// Removing the two template sheets leaves the course copies, and selecting the first
			// remaining sheet makes it the active one on open. Call this only after the last
			// AddCourse, because AddCourse copies from these sheets.
			_excelPackage.Workbook.Worksheets.Delete("WS_ASISTENCIA");
			_excelPackage.Workbook.Worksheets.Delete("WS_CALIFICACION");
			_excelPackage.Workbook.Worksheets.First().Select();
			_excelPackage.Save();
		}
	}
}
