/*
 * Fills a copy of an Excel grade-sheet template with EPPlus. The constructor binds the template to
 * the output file and selects one worksheet, and every other method writes to that worksheet.
 * FillCriteria resizes each criterion column block, FillDataNotes writes numbered data rows from
 * row 13, FillDataSchool writes and merges the header area, and Logo2 adds the image. The Fill
 * methods look up worksheet-level named ranges, but Save deletes those names before writing, so
 * all filling must come before Save; OpenFile then launches the written file.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using OfficeOpenXml.Style;

#endregion

namespace JALVIVIK.Models
{
    public class CalificacionInicialExcel : IDisposable
    {
        private readonly FileInfo fileTemplate;
        private readonly FileInfo resultFile;
        private readonly ExcelPackage Package;
        private readonly ExcelWorksheet worksheet;

        public CalificacionInicialExcel(string file)
        {
            fileTemplate = new FileInfo(Paths.AppDataPath + $@"{Literals.ArchivoCalificacionInicialFormato}");
            resultFile = UtilsFileInfo.GetFileInfo(file);
            // EPPlus loads the template into memory with resultFile as the save target, and
            // nothing is written to disk until Save.
            Package = new ExcelPackage(resultFile, fileTemplate);
            worksheet = Package.Workbook.Worksheets[Literals.HojaCalificacionInicial];
        }

        /// <summary>
        /// The block in the sheet is sized for three criteria. Three or more criteria insert Count
        /// minus 3 columns styled like the column left of the range, two criteria delete one
        /// column, one criterion deletes two, and an empty list changes and writes nothing.
        /// </summary>
        public void FillCriteria(Dictionary<string, List<Criterio>> criterios)
        {
            foreach (var criterio in criterios)
            {
                // Each dictionary key must name a range in the sheet; a missing key leaves criterioRange
                // null and the next line throws.
                var criterioRange = worksheet.Names[criterio.Key];
                // insertar columnas entre rango
                if (criterio.Value.Count >= 3)
                    worksheet.InsertColumn(criterioRange.Start.Column - 1, criterio.Value.Count - 3, criterioRange.Start.Column - 1);
                else if (criterio.Value.Count == 2)
                    worksheet.DeleteColumn(criterioRange.Start.Column - 1);
                else if (criterio.Value.Count == 1)
                {
                    // Both deletes use the same index, and the first one shifts the next column
                    // into that index, so two neighbouring columns go.
                    worksheet.DeleteColumn(criterioRange.Start.Column - 1);
                    worksheet.DeleteColumn(criterioRange.Start.Column - 1);
                }


                // llenar celdas con criterios
                var column = criterioRange.Start.Column - criterio.Value.Count + 1;

                // Writing starts Count minus 1 columns left of the range's start column, as read
                // after the resize, so the last criterion lands in that start column. For example,
                // four criteria with start column 10 fill row 12 in columns 7 to 10, each column
                // given the same width.
                foreach (var c in criterio.Value)
                {
                    worksheet.Column(column).Width = Util.GetTrueColumnWidth(2.71);
                    worksheet.Cells[12, column].Value = c.Descripcion;
                    column++;
                }
            }
        }

        /// <summary>
        /// Table row i goes to sheet row 13+i. Even i (sheet rows 13, 15, ...) are shaded grey from
        /// column 1 to the notes range's end column.
        /// </summary>
        public void FillDataNotes(DataTable data)
        {
            ExcelNamedRange rangoNotas = worksheet.Names[Literals.RangoNotas];

            // The template has three data rows, so Count minus 3 rows are inserted with row 14's
            // style when there are more than three.
            if (data.Rows.Count > 3)
                worksheet.InsertRow(15, data.Rows.Count - 3, 14);
            var number = 1;

            for (int i = 0; i < data.Rows.Count; i++)
            {
                if (i % 2 == 0)
                {
                    worksheet.Cells[i + 13, 1, i + 13, rangoNotas.End.Column]
                        .Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[i + 13, 1, i + 13, rangoNotas.End.Column]
                        .Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }


                // Only sheet columns 1 to Count minus 4 are written, and column 1 gets the running
                // number instead of the table's first column. For example, 9 table columns fill
                // sheet columns 1 to 5 from table columns 1 to 4, while four or fewer columns
                // write nothing.
                for (var ii = 0; ii < data.Columns.Count - 4; ii++)
                {
                    if (ii == 0)
                        worksheet.Cells[i + 13, ii + 1].Value = number++;
                    else
                        worksheet.Cells[i + 13, ii + 1].Value = data.Rows[i][ii];
                }
                worksheet.Row(i + 13).Height= 35;
            }
        }

        public void FillDataSchool(Profesor profesor, UnidadEducativa unidad, Periodo periodo, CursoMateria cm)
        {
            ExcelNamedRange rango = worksheet.Names[Literals.RangoNotas];
            // tamano puts the teacher block at the right edge. With end column 20, tamano is 15,
            // the label merges columns 15 to 18 and the name goes in column 19.
            var tamano = rango.End.Column - 5;

            #region Cabecera

            worksheet.Cells[2, 1].Value = $"{"\"" + unidad.nombre + "\""}";
            worksheet.Cells[3, 1].Value = $"{"Cod.SIE: " + unidad.sie}";
            worksheet.Cells[4, 1].Value = $"{"Distrito: " + unidad.distrito}";
            worksheet.Cells[5, 1].Value = $"{"Gestión: " + DateTime.Now.Year}";
            worksheet.Cells[7, 1].Value = $"Parcial: {AppData.PeriodosLiteral[periodo.id]}";

            #endregion

            #region Encabezados

            // Header rows 1 to 5 and 7 are merged and centred from column 1 to the notes range's
            // end column, so their text spans the sheet's width.
            worksheet.Cells[1, 1, 1, rango.End.Column].Merge = true;
            worksheet.Cells[2, 1, 2, rango.End.Column].Merge = true;
            worksheet.Cells[3, 1, 3, rango.End.Column].Merge = true;
            worksheet.Cells[4, 1, 4, rango.End.Column].Merge = true;
            worksheet.Cells[5, 1, 5, rango.End.Column].Merge = true;
            worksheet.Cells[7, 1, 7, rango.End.Column].Merge = true;

            worksheet.Cells[1, 1, 1, rango.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheet.Cells[2, 1, 2, rango.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheet.Cells[3, 1, 3, rango.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheet.Cells[4, 1, 4, rango.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheet.Cells[5, 1, 5, rango.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheet.Cells[7, 1, 7, rango.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

            worksheet.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            worksheet.Cells[9, 3].Value = cm.curso.grado + @" - PARALELO  ""  " + cm.curso.paralelo + @"""";

            worksheet.Cells[9, tamano].Value = "PROFESOR (A):";
            worksheet.Cells[9, tamano].Style.Font.Bold = true;
            worksheet.Cells[9, tamano].Style.Font.Color.SetColor(0, 68, 114, 196);
            worksheet.Cells[9, tamano, 9, tamano + 3].Merge = true;
            worksheet.Cells[9, tamano, 9, tamano + 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
            worksheet.Cells[9, tamano + 4].Value = profesor.nombre;

            // The teacher name is also written to the top-left cell of this named range, so it
            // appears in two places.
            ExcelNamedRange rangoProfesor = worksheet.Names[Literals.NombreProfesor];
            worksheet.Cells[rangoProfesor.Start.Row, rangoProfesor.Start.Column].Value = profesor.nombre;
            ExcelNamedRange rangoUnidad = worksheet.Names[Literals.UnidadEducativa];

            // The school name is written directly into the named cell.
            worksheet.Cells[rangoUnidad.Start.Row, rangoUnidad.Start.Column].Value = unidad.nombre;

            #endregion
        }


        /// <summary>
        /// Puts the logo at the top left of the sheet.
        /// </summary>
        public void Logo2(MemoryStream ms)
        {
            var image = System.Drawing.Image.FromStream(ms);
            var picture = worksheet.Drawings.AddPicture("logo", image);
            image.Dispose();
            // The image is no longer needed once added, so it is disposed before sizing. The
            // picture is 60 by 60 pixels, anchored at row 0, column 0 with no offset.
            picture.SetSize(60, 60);
            picture.SetPosition(0, 0, 0, 0);
        }

        /// <summary>
        /// Launches the output file through its associated program; Save writes that file, so call
        /// Save first.
        /// </summary>
        public void OpenFile()
        {
            Process.Start(resultFile.FullName);
        }

        /// <summary>
        /// Drops the seven named ranges so the saved workbook carries none of them; after this, the
        /// Fill methods can no longer find their ranges.
        /// </summary>
        private void Clear()
        {
            worksheet.Names.Remove(Literals.CiudadUnidad);
            worksheet.Names.Remove(Literals.NombreUnidad);
            worksheet.Names.Remove(Literals.SieUnidad);
            worksheet.Names.Remove(Literals.DistritoUnidad);
            worksheet.Names.Remove(Literals.RangoNotas);
            worksheet.Names.Remove(Literals.NombreProfesor);
            worksheet.Names.Remove(Literals.UnidadEducativa);
        }

        public void Save()
        {
            Clear();
            Package.Save();
        }

        public void Dispose()
        {
            Package.Dispose();
        }
    }
}
