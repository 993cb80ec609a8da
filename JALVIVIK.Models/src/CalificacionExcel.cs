/*
 * Produces a grade report workbook from the Boletin_de_calificaciones.notas.xlsx template in
 * AppData, saved to the file named by the caller, working only on its EVALUACIONES sheet. Unlike
 * the static drafts, each instance holds its own package. The layout is driven by named ranges in
 * the template: FillCriteria and AddPointExtra add columns, FillDataNotes adds and shades student
 * rows, and FillDataSchool sizes its header merges from the last column of the notes range. Save
 * removes those names before writing, so all filling must come before it, and Dispose releases the
 * package.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;



namespace JALVIVIK.Models
{
    public class CalificacionExcel : IDisposable
    {
        /// <summary>
        /// Template read from AppData, which the package starts from.
        /// </summary>
        private readonly FileInfo _workbook;
        /// <summary>
        /// Output file the package is saved to and that OpenFile launches.
        /// </summary>
        private readonly FileInfo _plantilla;
        private readonly ExcelPackage _package;
        private readonly ExcelWorksheet _worksheet;
        public CalificacionExcel(string file)
        {
            _workbook = new FileInfo(Paths.AppDataPath + "\\Boletin_de_calificaciones.notas.xlsx");
            _plantilla = UtilsFileInfo.GetFileInfo(file, true);
            _package = new ExcelPackage(_plantilla, _workbook);
            _worksheet = _package.Workbook.Worksheets["EVALUACIONES"];
        }
        
        /// <summary>
        /// For each key, looks up the sheet name of that key and fills the criteria in the columns
        /// just left of that range. The arithmetic assumes the template holds two criterion columns
        /// before each range and that the range moves with inserted or deleted columns.
        /// </summary>
        public void FillCriteria(Dictionary<string, List<Criterio>> criterios)
        {
            foreach (var c in criterios)
            {
                var namedrange = _worksheet.Names[c.Key];

                // Example with the range starting at S: four criteria insert two columns at S-1
                // copying its style, the range moves to S+2, and start = S+2-4 = S-2, so columns
                // S-2 to S+1 are filled. One criterion deletes S-1, the range moves to S-1, and
                // start = S-2.
                if (c.Value.Count >= 2)
                {
                    _worksheet.InsertColumn(namedrange.Start.Column - 1, c.Value.Count - 2,
                        namedrange.Start.Column - 1);
                }
                else if(c.Value.Count == 1)
                {
                    _worksheet.DeleteColumn(namedrange.Start.Column - 1);
                }

                var start = namedrange.Start.Column - c.Value.Count;
                foreach (var v in c.Value)
                {
                    // Each criterion column gets the same narrow width, and row 11 holds its
                    // description.
                    _worksheet.Column(start).Width = Util.GetTrueColumnWidth(2.71);
                    _worksheet.Cells[11, start].Value = v.Descripcion;
                    start++;
                }
            }
        }

        /// <summary>
        /// Inserts one column at the start of the notes range, styled like the column before it,
        /// and labels it "ACT.EXT." in row 11. If the range shifts right by one, begin is the
        /// range's former start, which is the new column.
        /// </summary>
        public void AddPointExtra()
        {
            var namedRange = _worksheet.Names[ConstantKeyNames.NameRangeNotas];
            _worksheet.InsertColumn(namedRange.Start.Column, 1, namedRange.Start.Column - 1);
            var begin = namedRange.Start.Column - 1;
            _worksheet.Column(begin).Width = Util.GetTrueColumnWidth(2.71);
            _worksheet.Cells[11, begin].Value = "ACT.EXT.";
            
        }


        /// <summary>
        /// Writes one table row per sheet row from row 12. The template has three student rows, so
        /// with 10 rows, 7 are inserted after row 13 copying its style, and data fills rows 12 to
        /// 21. An empty table writes nothing.
        /// </summary>
        public void FillDataNotes(DataTable data)
        {

            var namedRange = _worksheet.Names[ConstantKeyNames.NameRangeNotas];
            if (data.Rows.Count > 3)
                _worksheet.InsertRow(14, data.Rows.Count - 3, 13);
            int n = 1;
            for (int i = 0; i < data.Rows.Count; i++)
            {
                // Even indexes (sheet rows 12, 14, 16 and so on) get a solid light grey fill from
                // column 1 to the end of the notes range, giving alternating bands.
                if (i % 2 == 0)
                {
                    _worksheet.Cells[i + 12, 1, i + 12, namedRange.End.Column].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    _worksheet.Cells[i + 12, 1, i + 12, namedRange.End.Column].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }
                

                // The last three table columns are never written to the sheet. Table column j goes
                // to sheet column j+1.
                for (int j = 0; j < data.Columns.Count - 3; j++)
                {
                    if (j == 0)
                    {
                        // Column 1 gets a running number from 1 in place of the table's first
                        // column value.
                        _worksheet.Cells[i + 12, j + 1].Value = n++;
                    }
                    else
                    {
                        _worksheet.Cells[i + 12, j + 1].Value = data.Rows[i][j];
                    }

                }
                _worksheet.Row(i + 12).Height = 14;
            }

        }

        /// <summary>
        /// Fills the header around the notes range. Its end column decides how far the title rows
        /// are merged and where the area and teacher labels sit.
        /// </summary>
        public void FillDataSchool(Profesor profesor, UnidadEducativa unidad, Periodo periodo, CursoMateria cm)
        {
            var namedRange = _worksheet.Names[ConstantKeyNames.NameRangeNotas];

            #region telefono_direccion_colegio
            // Midpoint of the notes range: with an end column of 30, labels go in column 15 merged
            // to 18 and values in column 19.
            int last = namedRange.End.Column / 2;
            

            //LLENAMOS LA INFORMACION DEL COLEGIO
            _worksheet.Cells[2, 1].Value = "\"" + unidad.nombre + "\"";
            _worksheet.Cells[3, 1].Value = "SIE:" + unidad.sie;
            _worksheet.Cells[4, 1].Value = "DISTRITO:" + unidad.distrito;
            _worksheet.Cells[5, 1].Value = "GESTIÓN:" + DateTime.Now.Year;
            _worksheet.Cells[7, 1].Value = "EVALUACIONES DE " + AppData.PeriodosLiteral[periodo.id];
            // Rows 1 to 5 and 7 are merged from column 1 to the end of the notes range and
            // centred, so the titles follow the width after any added columns.
            _worksheet.Cells[1, 1, 1, namedRange.End.Column].Merge = true;
            _worksheet.Cells[2, 1, 2, namedRange.End.Column].Merge = true;
            _worksheet.Cells[3, 1, 3, namedRange.End.Column].Merge = true;
            _worksheet.Cells[4, 1, 4, namedRange.End.Column].Merge = true;
            _worksheet.Cells[5, 1, 5, namedRange.End.Column].Merge = true;
            _worksheet.Cells[7, 1, 7, namedRange.End.Column].Merge = true;
            _worksheet.Cells[1, 1, 1, namedRange.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            _worksheet.Cells[2, 1, 2, namedRange.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            _worksheet.Cells[3, 1, 3, namedRange.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            _worksheet.Cells[4, 1, 4, namedRange.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            _worksheet.Cells[5, 1, 5, namedRange.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            _worksheet.Cells[7, 1, 7, namedRange.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            #endregion


            #region cursos_materias_escuela
           
            _worksheet.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            _worksheet.Cells[9, 3].Value = cm.curso.grado + ". DE " + cm.curso.paralelo;
            _worksheet.Cells[8, last].Value = "ÁREA EDUCATIVA:";
            _worksheet.Cells[9, last].Value = "PROFESOR:";

            _worksheet.Cells[8, last].Style.Font.Bold = true;
            _worksheet.Cells[9, last].Style.Font.Bold = true;
            // The first argument of SetColor is alpha; the rest give the RGB colour of the labels.
            _worksheet.Cells[8, last].Style.Font.Color.SetColor(0, 68, 114, 196);
            _worksheet.Cells[9, last].Style.Font.Color.SetColor(0, 68, 114, 196);

            // Each label spans four columns and is right aligned, so it ends just before its value
            // in column last+4.
            _worksheet.Cells[8, last, 8, last + 3].Merge = true;
            _worksheet.Cells[9, last, 9, last + 3].Merge = true;
            _worksheet.Cells[8, last, 8, last + 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
            _worksheet.Cells[9, last, 9, last + 3].Style.HorizontalAlignment = ExcelHorizontalAlignment.Right;
            _worksheet.Cells[8, last + 4].Value = cm.materia.area;
            _worksheet.Cells[9, last + 4].Value = profesor.nombre; 
            #endregion
            #region Datos_profesor
            var profesorNombre = _worksheet.Names[ConstantKeyNames.NameProfesor];
            _worksheet.Cells[profesorNombre.Start.Row, profesorNombre.Start.Column].Value = profesor.nombre;

            var lugarFecha = _worksheet.Names[ConstantKeyNames.NamePlaceDate];
            // Writes a formula, not text: the place and "Fecha:" in quotes joined with
            // TEXT(TODAY(),"dd/MM/YY"), so Excel shows the date on which the sheet is calculated.
            _worksheet.Cells[lugarFecha.Start.Row, lugarFecha.Start.Column].Formula =
                "\"" + unidad.Lugar + ", Fecha:" + "\"" + "&TEXT(TODAY(),\"dd/MM/YY\")";
            #endregion
        }

      
        /// <summary>
        /// Puts the logo at the top left of the sheet.
        /// </summary>
        public void Logo2(MemoryStream ms)
        {
            var image = System.Drawing.Image.FromStream(ms);
            var picture = _worksheet.Drawings.AddPicture("logo", image);
            // The image is disposed as soon as it has been added to the sheet.
            image.Dispose();
            picture.SetSize(60, 60);
            picture.SetPosition(0, 0, 0, 0);
        }

        public void OpenFile()
        {
            Process.Start(_plantilla.FullName);
        }

        /// <summary>
        /// Removes the template's named ranges from the sheet. After this, the fill methods can no
        /// longer find their ranges.
        /// </summary>
        private void DeleteNamedRanges()
        {
            _worksheet.Names.Remove(ConstantKeyNames.NameRangeNoAprobado);
            _worksheet.Names.Remove(ConstantKeyNames.NameRangeQuimestre);
            _worksheet.Names.Remove(ConstantKeyNames.NameRangeNota);
            _worksheet.Names.Remove(ConstantKeyNames.NameRangeNumerical);
            _worksheet.Names.Remove(ConstantKeyNames.NameRangeNotas);
            _worksheet.Names.Remove(ConstantKeyNames.NameProfesor);
            _worksheet.Names.Remove(ConstantKeyNames.NamePlaceDate);
        }

        /// <summary>
        /// Names are removed before writing, so the saved file carries none of the template's named
        /// ranges.
        /// </summary>
        public void Save()
        {
            DeleteNamedRanges();
            _package.Save();
        }

        /// <summary>
        /// Releases the package; nothing further can be written after this.
        /// </summary>
        public void Dispose()
        {

            _package.Dispose();
        }
    }
}
