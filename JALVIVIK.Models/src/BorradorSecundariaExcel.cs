/*
 * Builds a secondary-level draft workbook by copying a template into a timestamped temp file and
 * filling its roll sheet and grading sheet. InitializeExcel opens the template into a package and
 * keeps both sheets in static fields. Header data and student rows are then written into those
 * sheets, logos are added, Save writes the package, and OpenFile launches the saved file. Because
 * the state is static, only one draft is held at a time, and a new InitializeExcel call discards
 * the previous one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;


namespace JALVIVIK.Models
{
    /// <summary>
    /// Secondary-level variant; its roll sheet is wider, so the area and teacher go in column 37.
    /// </summary>
    public class BorradorSecundariaExcel
    {
        static string path;
        static FileInfo existingFile;
        public static FileInfo newFile;
        public static ExcelPackage package;
        public static ExcelWorksheet worksheetAsistencia;
        public static ExcelWorksheet worksheetCalificacion;


        /// <summary>
        /// All members share static state set here; this must be called first.
        /// </summary>
        public static void InitializeExcel()
        {

            path = Path.GetDirectoryName(Application.ExecutablePath);
            existingFile = new FileInfo(Paths.AppDataPath + "\\borradorsecundaria.xlsx");
            string dirPath = Path.GetTempPath();
            var date = DateTime.Now;
            // The name uses the time to the second, so two drafts started within the same second
            // share one temp file.
            newFile = new FileInfo(Path.Combine(dirPath, String.Format(("BorradorSecundaria_{0}.xlsx"), date.ToString("yyyyMMddHHmmss"))));
            // The earlier package is disposed before it is replaced; the sheet fields are
            // overwritten just below, so no reference to the old package remains.
            if (package != null) package.Dispose();
            package = new ExcelPackage(newFile, existingFile);
            // The template must contain sheets named LISTA and EVALUACIONES; otherwise these
            // fields are null and every fill method throws.
            worksheetAsistencia = package.Workbook.Worksheets["LISTA"];
            worksheetCalificacion = package.Workbook.Worksheets["EVALUACIONES"];
        }


        /// <summary>
        /// Needs InitializeExcel first; cm must carry curso, nivel and materia, or a null reference
        /// is thrown. Both sheets get the same school block in rows 2 to 5.
        /// </summary>
        public static void LlenarDatos(Profesor profesor, UnidadEducativa unidad, CursoMateria cm, int periodo)
        {
            //LLENAMOS LA INFORMACION DEL COLEGIO
            worksheetAsistencia.Cells[2, 1].Value = "\"" + unidad.nombre + "\"";
            worksheetAsistencia.Cells[3, 1].Value = "SIE:" + unidad.sie;
            worksheetAsistencia.Cells[4, 1].Value = "DISTRITO:" + unidad.distrito;
            // The year comes from the clock at fill time, not from the period passed in.
            worksheetAsistencia.Cells[5, 1].Value = "GESTIÓN:" + DateTime.Now.Year;

            ////Llenamos algunas celdas con los datos necesarios
            worksheetAsistencia.Cells[7, 1].Value = "REGISTRO DE EVALUACIONES DE " + GetPeriodo(periodo) + ":";
            
            worksheetAsistencia.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            // Grado 3 with paralelo A gives "3. de A".
            worksheetAsistencia.Cells[9, 3].Value = cm.curso.grado + ". de " + cm.curso.paralelo;
            worksheetAsistencia.Cells[8, 37].Value = cm.materia.area;
            worksheetAsistencia.Cells[9, 37].Value = profesor.nombre;

            
            worksheetCalificacion.Cells[2, 1].Value = "\"" + unidad.nombre + "\"";
            worksheetCalificacion.Cells[3, 1].Value = "SIE:" + unidad.sie;
            worksheetCalificacion.Cells[4, 1].Value = "DISTRITO:" + unidad.distrito;
            worksheetCalificacion.Cells[5, 1].Value = "GESTIÓN:" + DateTime.Now.Year;

            worksheetCalificacion.Cells[7, 1].Value = "EVALUACIONES DE " + GetPeriodo(periodo) + ":";
            worksheetCalificacion.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            worksheetCalificacion.Cells[9, 3].Value = cm.curso.grado + ". de " + cm.curso.paralelo;
            // The grading sheet is narrower, so area and teacher sit in column 15 there, not 37.
            worksheetCalificacion.Cells[8, 15].Value = cm.materia.area;
            worksheetCalificacion.Cells[9, 15].Value = profesor.nombre;
        }

        /// <summary>
        /// Any id but 1–3 maps to an empty period name.
        /// </summary>
        private static string GetPeriodo(int id)
        {
            switch (id)
            {
                case 1:
                    return "EL PRIMER PERIODO";
                case 2:
                    return "EL SEGUNDO PERIODO";
                case 3:
                    return "EL TERCER PERIODO";
                default:
                    return "";

            }
        }

        public static void LlenarEstudiantes(IList<Estudiante> estudiantes)
        {
            // No rows are inserted or written for an empty list.
            if (estudiantes.Count > 0)
            {
                // Roll data start at row 14 and grading data at 13; each sheet keeps two template
                // rows, so Count - 2 are added.
                if (estudiantes.Count > 2)
                {
                    // Rows are inserted before the loop so that every written row carries the
                    // template style. With 30 students, 28 rows are added to each sheet: roll rows
                    // then span 14 to 43 and grading rows 13 to 42.
                    worksheetAsistencia.InsertRow(15, estudiantes.Count - 2, 14);
                    worksheetCalificacion.InsertRow(14, estudiantes.Count - 2, 13);
                }

                for (int i = 0; i < estudiantes.Count; i++)
                {
                    // For i = 0, the first student goes to roll row 14 and grading row 13,
                    // numbered 1.
                    worksheetAsistencia.Cells[i + 14, 1].Value = i + 1;
                    worksheetAsistencia.Cells[i + 14, 2].Value = estudiantes[i].ToString();
                    // The height is set on every row, inserted or not, so template rows and copied
                    // rows match.
                    worksheetAsistencia.Row(i + 14).Height = 14;

                    worksheetCalificacion.Cells[i + 13, 1].Value = i + 1;
                    worksheetCalificacion.Cells[i + 13, 2].Value = estudiantes[i].ToString();
                    worksheetCalificacion.Row(i + 13).Height = 14;
                }
            }

        }
        /// <summary>
        /// Roll-sheet logo at column index 49.
        /// </summary>
        public static void Logo2(System.IO.MemoryStream ms)
        {

            System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
            // Both logo methods use this picture name on their own sheet; calling Logo2 twice
            // would add the name twice on the roll sheet.
            var picture = worksheetAsistencia.Drawings.AddPicture("logo_alvalin", image);
            image.Dispose();
            picture.SetSize(80, 80);
            // The offsets are in pixels and the row and column are zero-based, so the 80-pixel
            // logo sits in the top row.
            picture.SetPosition(0, 0, 49, 0);


        }

        /// <summary>
        /// Grading-sheet logo at column index 18.
        /// </summary>
        public static void Logo1(System.IO.MemoryStream ms)
        {

            System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
            var picture = worksheetCalificacion.Drawings.AddPicture("logo_alvalin", image);
            image.Dispose();
            picture.SetSize(70, 70);
            picture.SetPosition(0, 0, 18, 0);
        }

        public static void OpenFile()
        {
            // Save must run first, since the temp file exists only after the package is written.
            Process.Start(newFile.FullName);
        }

        /// <summary>
        /// Writes to the temp path fixed in InitializeExcel; fills made after Save reach disk only
        /// on another Save.
        /// </summary>
        public static void Save()
        {
            package.Save();

        }
    }
}
