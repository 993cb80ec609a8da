/*
 * Fills an attendance register workbook built from an Excel template and writes it to a chosen
 * file. The constructor opens a package whose content comes from the template and whose save
 * target is the destination, then binds the "RAE" sheet. Every fill method writes into that one
 * sheet, placing values on fixed rows or on named ranges the template defines. Fill methods must
 * run before Save, because Save deletes those named ranges before writing. OpenFile shows the
 * result only after Save, and Dispose releases the package without saving it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using JALVIVIK.Models.DataModels;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using OfficeOpenXml.Style;
using System.Security.Permissions;
using System.Security.Cryptography;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Wraps one EPPlus package and its attendance sheet; one instance yields one output file.
    /// </summary>
    class AsistenciaExcel : IDisposable
    {
        /// <summary>
        /// Template workbook in the application data folder; only read, never written.
        /// </summary>
        private readonly FileInfo misDocumentosFileInfo;
        /// <summary>
        /// Destination file: the package saves here, and OpenFile launches it.
        /// </summary>
        private readonly FileInfo fileInfoDestino;
        private readonly ExcelPackage excelPackageDestino;
        /// <summary>
        /// All fill methods read and write only this sheet.
        /// </summary>
        private readonly ExcelWorksheet worksheetDestino;

        public AsistenciaExcel(string fileDestination)
        {
            misDocumentosFileInfo = new FileInfo(Paths.AppDataPath + @"\\FormatoAsistencia.xlsx");
            fileInfoDestino = UtilsFileInfo.GetFileInfo(fileDestination, true);
            // Destination first, template second: the new package starts with the template's
            // content but saves to the destination.
            excelPackageDestino = new ExcelPackage(fileInfoDestino, misDocumentosFileInfo);
            worksheetDestino = excelPackageDestino.Workbook.Worksheets["RAE"];
        }

        /// <summary>
        /// Writes one column per date, with the month in row 11 and the day in row 12 from column 3
        /// rightwards. It then merges the month cells of row 11 so each month shows once above its
        /// days.
        /// </summary>
        public void FillAttendance(List<FechaAsistencia> dates)
        {
            int columna = 3;
            // The template already holds date columns from column 3 on, so only the extra ones are
            // inserted, copying the style of column 4. For example, 20 dates insert 17 columns;
            // three dates or fewer insert none.
            if (dates.Count > columna)
                worksheetDestino.InsertColumn(4, dates.Count - columna, 4);
            foreach (var item in dates)
            {
                // Every date column, including the inserted ones, gets the width
                // Util.GetTrueColumnWidth returns for 1.
                worksheetDestino.Column(columna).Width = Util.GetTrueColumnWidth(1);
                worksheetDestino.Cells[11, columna].Value = item.Mes;
                worksheetDestino.Cells[12, columna].Value = item.Dia;
                columna++;
            }
            // GroupBy keeps months in order of first appearance and counts all dates of a month,
            // even non-adjacent ones, so the merges below line up with the headers only when each
            // month's dates are contiguous in the list.
            var diasPorMes = dates.GroupBy(cell => cell.Mes).Select(group => group.Count()).ToArray();
            // Starting at 2 makes the first merge begin at column 3, the first date column. With 3
            // dates in one month then 2 in the next, the first pass merges columns 3 to 5 and
            // moves the cursor to 5; the second merges 6 to 7.
            columna = 2;
            foreach (var item in diasPorMes)
            {
                // A month with a single date gives a one-cell range.
                worksheetDestino.Cells[11, columna + 1, 11, item + columna].Merge = true;
                worksheetDestino.Cells[11, columna + 1, 11, item + columna].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                columna = item + columna;
            }
        }

        /// <summary>
        /// Writes each table row to sheet rows from 13 down, shading alternate rows and numbering
        /// them from 1.
        /// </summary>
        public void FillData(DataTable dataTable)
        {
            // Only the last column of the "message" range is used here, as the right edge of the
            // shaded band.
            ExcelNamedRange excelBaseAddress = worksheetDestino.Names["message"];
            // The template holds three data rows from row 13, so only the rest are inserted at row
            // 15, styled after row 14, when there are more than three.
            if (dataTable.Rows.Count > 3)
                worksheetDestino.InsertRow(15, dataTable.Rows.Count - 3, 14);

            int cont = 1;
            for (int row = 0; row < dataTable.Rows.Count; row++)
            {
                // Even indexes (the 1st, 3rd, 5th data rows) get a solid light gray fill from
                // column 1 to that edge; the others keep the template style.
                if (row % 2 == 0)
                {
                    worksheetDestino.Cells[row + 13, 1, row + 13, excelBaseAddress.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheetDestino.Cells[row + 13, 1, row + 13, excelBaseAddress.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                // The last four table columns are never written, so a table with 10 columns fills
                // sheet columns 1 to 6. With four columns or fewer no value is written, though
                // each row is still shaded and sized.
                for (int col = 0; col < dataTable.Columns.Count - 4; col++)
                {
                    if (col == 0)
                    {
                        // Table column 0 is replaced by a running number equal to row + 1, so the
                        // sheet shows 1, 2, 3 whatever the table holds there.
                        worksheetDestino.Cells[row + 13, col + 1].Value = cont++;
                    }
                    else
                    {
                        // Table column col lands in sheet column col + 1, keeping the table's
                        // order.
                        worksheetDestino.Cells[row + 13, col + 1].Value = dataTable.Rows[row][col];
                    }
                }
                // Every data row gets height 14, the template rows included.
                worksheetDestino.Row(row + 13).Height = 14;
            }
        }

        /// <summary>
        /// Writes a three-row summary block from the top-left cell of the "AS" range: totals, then
        /// averages, then percentages.
        /// </summary>
        public void FillCuadroAttendance(CuadroAsistencia cuadroAsistencia)
        {
            ExcelNamedRange excelBaseAddress = worksheetDestino.Names["AS"];
            int columnInitial = excelBaseAddress.Start.Column;//Asignar la Columna Excel
            int rowInitial = excelBaseAddress.Start.Row;      //Asignar la Fila inicio excel
            // Each row keeps the same order (attendance, absence, leave, lateness, days worked),
            // so each column of the block holds one measure across its three rows.
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.SumAsistencia;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.SumFalta;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.SumLicencia;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.SumAtraso;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.SumDiasTrabajado;

            // Resetting the column and advancing the row before each line keeps the block at five
            // columns by three rows from the anchor.
            columnInitial = excelBaseAddress.Start.Column;
            rowInitial++;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.PromAsistencia;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.PromFalta;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.PromLicencia;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.PromAtraso;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.PromDiasTrabajado;

            columnInitial = excelBaseAddress.Start.Column;
            rowInitial++;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.PercentageAsistencia;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.PercentageFalta;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.PercentageLicencia;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.PercentageAtraso;
            worksheetDestino.Cells[rowInitial, columnInitial++].Value = cuadroAsistencia.PercentageDiasTrabajado;
        }

        /// <summary>
        /// Writes the school header for a per-period register.
        /// </summary>
        public void FillDataSchool(Profesor profesor, UnidadEducativa unidadEducativa, Periodo periodo, CursoMateria cursoMateria)
        {
            String message = "Sistema de Administración Escolar";
            ExcelNamedRange excelBaseAddress = worksheetDestino.Names["message"];
            // Despite its name this is a column index: half the last column of "message", rounded
            // down, so an end column of 21 gives column 10.
            int rowCell = excelBaseAddress.End.Column / 2;
            worksheetDestino.Cells[2, 1].Value = "\"" + unidadEducativa.nombre + "\"";
            worksheetDestino.Cells[3, 1].Value = "SIE: " + unidadEducativa.sie;
            worksheetDestino.Cells[4, 1].Value = "DISTRITO: " + unidadEducativa.distrito;
            worksheetDestino.Cells[5, 1].Value = message + " " + DateTime.Now.Year;
            // The period label is looked up by the period id in AppData.PeriodosLiteral.
            worksheetDestino.Cells[7, 1].Value = "PERIODO DE FORMULARIO: " + AppData.PeriodosLiteral[periodo.id];

            // Rows 1 to 5 and row 7 are merged across the full "message" width and centered; row 1
            // receives no value here.
            worksheetDestino.Cells[1, 1, 1, excelBaseAddress.End.Column].Merge = true;
            worksheetDestino.Cells[2, 1, 2, excelBaseAddress.End.Column].Merge = true;
            worksheetDestino.Cells[3, 1, 3, excelBaseAddress.End.Column].Merge = true;
            worksheetDestino.Cells[4, 1, 4, excelBaseAddress.End.Column].Merge = true;
            worksheetDestino.Cells[5, 1, 5, excelBaseAddress.End.Column].Merge = true;
            worksheetDestino.Cells[7, 1, 7, excelBaseAddress.End.Column].Merge = true;

            worksheetDestino.Cells[1, 1, 1, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheetDestino.Cells[2, 1, 2, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheetDestino.Cells[3, 1, 3, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheetDestino.Cells[4, 1, 4, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheetDestino.Cells[5, 1, 5, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheetDestino.Cells[7, 1, 7, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

            // Level, and grade with parallel, go to column C of rows 8 and 9.
            worksheetDestino.Cells[8, 3].Value = cursoMateria.curso.nivel.descripcion;
            worksheetDestino.Cells[9, 3].Value = cursoMateria.curso.grado + " \"" + cursoMateria.curso.paralelo + "\"";
            // The labels go in rows 8 and 9 at the middle column, in bold blue. They are merged
            // over seven columns and right-aligned so they end beside their values at column
            // rowCell + 7. With rowCell 10 they span columns 10 to 16, and the values go to 17.
            worksheetDestino.Cells[8, rowCell].Value = "MATERIA / DIRECTOR DE CURSO";
            worksheetDestino.Cells[9, rowCell].Value = "DOCENTE / TUTOR DE CURSO";
            worksheetDestino.Cells[8, rowCell].Style.Font.Bold = true;
            worksheetDestino.Cells[9, rowCell].Style.Font.Bold = true;

            worksheetDestino.Cells[8, rowCell].Style.Font.Color.SetColor(0, 68, 114, 196);
            worksheetDestino.Cells[9, rowCell].Style.Font.Color.SetColor(0, 68, 114, 196);

            worksheetDestino.Cells[8, rowCell, 8, rowCell + 6].Merge = true;
            worksheetDestino.Cells[9, rowCell, 9, rowCell + 6].Merge = true;

            worksheetDestino.Cells[8, rowCell, 8, rowCell + 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
            worksheetDestino.Cells[9, rowCell, 9, rowCell + 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;

            worksheetDestino.Cells[8, rowCell + 7].Value = cursoMateria.materia.area;
            worksheetDestino.Cells[9, rowCell + 7].Value = profesor.nombre;

            // The teacher name is also written to the first cell of the "DR" range.
            ExcelNamedRange nameRangeProfesor = worksheetDestino.Names["DR"];
            worksheetDestino.Cells[nameRangeProfesor.Start.Row, nameRangeProfesor.Start.Column].Value = profesor.nombre;

            ExcelNamedRange nameRangeLugar = worksheetDestino.Names["Lugar"];
            // A formula rather than plain text is stored: it joins the school's place with a fixed
            // note that the date is that of filling in the system.
            worksheetDestino.Cells[nameRangeLugar.Start.Row, nameRangeLugar.Start.Column].Formula = @"=CONCATENATE(""" + unidadEducativa.Lugar + @""",""(A la fecha de llenado en el sistema)"")";
        }

        /// <summary>
        /// Header for the monthly register. Compared with the per-period version, there is no
        /// subject line; the month description is the period.
        /// </summary>
        public void FillDataSchool(Profesor profesor, UnidadEducativa unidadEducativa, Mes mes, Curso curso)
        {
            String message = "Sistema de Administración Escolar";
            ExcelNamedRange excelBaseAddress = worksheetDestino.Names["message"];
            int rowCell = excelBaseAddress.End.Column / 2;
            worksheetDestino.Cells[2, 1].Value = "\"" + unidadEducativa.nombre + "\"";
            worksheetDestino.Cells[3, 1].Value = "SIE: " + unidadEducativa.sie;
            worksheetDestino.Cells[4, 1].Value = "DISTRITO: " + unidadEducativa.distrito;
            worksheetDestino.Cells[5, 1].Value = message + " " + DateTime.Now.Year;
            worksheetDestino.Cells[7, 1].Value = "PERIODO DE FORMULARIO: " + mes.Descripcion;

            worksheetDestino.Cells[1, 1, 1, excelBaseAddress.End.Column].Merge = true;
            worksheetDestino.Cells[2, 1, 2, excelBaseAddress.End.Column].Merge = true;
            worksheetDestino.Cells[3, 1, 3, excelBaseAddress.End.Column].Merge = true;
            worksheetDestino.Cells[4, 1, 4, excelBaseAddress.End.Column].Merge = true;
            worksheetDestino.Cells[5, 1, 5, excelBaseAddress.End.Column].Merge = true;
            worksheetDestino.Cells[7, 1, 7, excelBaseAddress.End.Column].Merge = true;

            worksheetDestino.Cells[1, 1, 1, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheetDestino.Cells[2, 1, 2, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheetDestino.Cells[3, 1, 3, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheetDestino.Cells[4, 1, 4, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheetDestino.Cells[5, 1, 5, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheetDestino.Cells[7, 1, 7, excelBaseAddress.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

            worksheetDestino.Cells[8, 3].Value = curso.nivel.descripcion;
            worksheetDestino.Cells[9, 3].Value = curso.grado + " \"" + curso.paralelo + "\"";
            // Only row 9 gets a label and value; row 8 beside the course level keeps whatever the
            // template holds.
            worksheetDestino.Cells[9, rowCell].Value = "DOCENTE / TUTOR DE CURSO";
            worksheetDestino.Cells[9, rowCell].Style.Font.Bold = true;
            worksheetDestino.Cells[9, rowCell].Style.Font.Color.SetColor(0, 68, 114, 196);
            worksheetDestino.Cells[9, rowCell, 9, rowCell + 6].Merge = true;
            worksheetDestino.Cells[9, rowCell, 9, rowCell + 6].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
            worksheetDestino.Cells[9, rowCell + 7].Value = profesor.nombre;

            ExcelNamedRange nameRangeProfesor = worksheetDestino.Names["DR"];
            worksheetDestino.Cells[nameRangeProfesor.Start.Row, nameRangeProfesor.Start.Column].Value = profesor.nombre;

            ExcelNamedRange nameRangeLugar = worksheetDestino.Names["Lugar"];
            worksheetDestino.Cells[nameRangeLugar.Start.Row, nameRangeLugar.Start.Column].Formula = @"=CONCATENATE(""" + unidadEducativa.Lugar + @""",""(A la fecha de llenado en el sistema)"")";
        }

        /// <summary>
        /// Puts the logo at the top left of the sheet.
        /// </summary>
        public void Logo2(MemoryStream ms)
        {
            // FromStream reads from the stream's current position and throws if the data is not a
            // readable image.
            var image = System.Drawing.Image.FromStream(ms);
            var picture = worksheetDestino.Drawings.AddPicture("logo", image);
            image.Dispose();
            // 60 by 60 pixels, anchored with no offset at the first row and column (SetPosition is
            // zero-based).
            picture.SetSize(60, 60);
            picture.SetPosition(0, 0, 0, 0);
        }

        public void OpenFile()
        {
            // Launches the file with the program the system associates with it; call it after Save
            // so the opened file holds the filled sheet.
            System.Diagnostics.Process.Start(fileInfoDestino.FullName);
        }

        /// <summary>
        /// Deletes the anchor names the fill methods look up, so they do not remain in the
        /// delivered workbook.
        /// </summary>
        private void RemoveHidden()
        {
            worksheetDestino.Names.Remove("message");
            worksheetDestino.Names.Remove("AS");
            worksheetDestino.Names.Remove("DR");
            worksheetDestino.Names.Remove("Lugar");
        }

        public void Save()
        {
            // The names are removed first, so any fill method called after Save can no longer find
            // its anchors.
            RemoveHidden();
            excelPackageDestino.Save();
        }

        public void Dispose()
        {
            // Releases the package; changes not yet saved are dropped.
            excelPackageDestino.Dispose();
        }
    }
}
