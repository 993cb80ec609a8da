/*
 * Builds a filled copy of an Excel template for an initial student list. InitializeExcel opens the
 * borradorinicial.xlsx template from the AppData folder as a new package aimed at a timestamped
 * file in the temp folder, and keeps its LISTA and EVALUACIONES sheets in static fields.
 * LlenarDatos writes school, course and teacher headers to both sheets, LlenarEstudiantes adds and
 * numbers student rows, and Logo1 and Logo2 place images. All state is static and shared, so
 * InitializeExcel must run before the others; Save then writes the temp file and OpenFile opens
 * it.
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
    public class BorradorInicialExcel
    {
        static string path;
        static FileInfo existingFile;
        /// <summary>
        /// Output target in the temp folder: Save writes the package here and OpenFile launches
        /// this same path.
        /// </summary>
        public static FileInfo newFile;
        public static ExcelPackage package;
        public static ExcelWorksheet worksheetAsistencia;
        public static ExcelWorksheet worksheetCalificacion;

        public static void InitializeExcel()
        {

            path = Path.GetDirectoryName(Application.ExecutablePath);
            existingFile = new FileInfo(Paths.AppDataPath + "\\borradorinicial.xlsx");
            string dirPath = Path.GetTempPath();
            var date = DateTime.Now;
            // The stamp has second precision (yyyyMMddHHmmss), so initializations in different
            // seconds get separate files.
            newFile = new FileInfo(Path.Combine(dirPath, String.Format(("BorradorInicial_{0}.xlsx"), date.ToString("yyyyMMddHHmmss"))));
            // Only one package is held at a time, so any earlier one is disposed before the static
            // fields are replaced.
            if (package != null) package.Dispose();
            package = new ExcelPackage(newFile, existingFile);
            worksheetAsistencia = package.Workbook.Worksheets["LISTA"];
            worksheetCalificacion = package.Workbook.Worksheets["EVALUACIONES"];
        }


        /// <summary>
        /// Writes the same header block (rows 2 to 5, column 1) to both sheets, with the year taken
        /// from the clock. The teacher's name and CI go to column 24 on LISTA but column 15 on
        /// EVALUACIONES, matching the two layouts.
        /// </summary>
        public static void LlenarDatos(Profesor profesor, UnidadEducativa unidad, CursoMateria cm, int periodo)
        {
            //LLENAMOS LA INFORMACION DEL COLEGIO
            worksheetAsistencia.Cells[2, 1].Value = "\"" + unidad.nombre + "\"";
            worksheetAsistencia.Cells[3, 1].Value = "SIE:" + unidad.sie;
            worksheetAsistencia.Cells[4, 1].Value = "DISTRITO:" + unidad.distrito;
            worksheetAsistencia.Cells[5, 1].Value = "GESTIÓN:" + DateTime.Now.Year;

            ////Llenamos algunas celdas con los datos necesarios
            worksheetAsistencia.Cells[7, 1].Value = "LISTA INICIAL DE ESTUDIANTES";
            worksheetAsistencia.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            // For example, grado 3 and paralelo A give "3. de A".
            worksheetAsistencia.Cells[9, 3].Value = cm.curso.grado + ". de " + cm.curso.paralelo;
            worksheetAsistencia.Cells[8, 24].Value = profesor.nombre;
            worksheetAsistencia.Cells[9, 24].Value = profesor.ci;

            worksheetCalificacion.Cells[2, 1].Value = "\"" + unidad.nombre + "\"";
            worksheetCalificacion.Cells[3, 1].Value = "SIE:" + unidad.sie;
            worksheetCalificacion.Cells[4, 1].Value = "DISTRITO:" + unidad.distrito;
            worksheetCalificacion.Cells[5, 1].Value = "GESTIÓN:" + DateTime.Now.Year;
            // A period outside 1 to 3 yields "EVALUACIONES DE :".
            worksheetCalificacion.Cells[7, 1].Value = "EVALUACIONES DE " + GetPeriodo(periodo) + ":";
            worksheetCalificacion.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            worksheetCalificacion.Cells[9, 3].Value = cm.curso.grado + ". de " + cm.curso.paralelo;
            worksheetCalificacion.Cells[8, 15].Value = profesor.nombre;
            worksheetCalificacion.Cells[9, 15].Value = profesor.ci;
        }


        /// <summary>
        /// Maps period 1, 2 or 3 to its Spanish title; any other number gives an empty string.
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

        /// <summary>
        /// An empty list changes nothing. Both sheets list students from row 14 in the same order.
        /// </summary>
        public static void LlenarEstudiantes(IList<Estudiante> estudiantes)
        {
            if (estudiantes.Count > 0)
            {
               
                // The template already holds two student rows from 14, so only Count - 2 are
                // inserted, copying the style of row 14. With 30 students, 28 rows go in after row
                // 14, spanning rows 14 to 43; one student inserts none.
                if (estudiantes.Count > 2)
                {
                    worksheetAsistencia.InsertRow(15, estudiantes.Count - 2, 14);
                    worksheetCalificacion.InsertRow(15, estudiantes.Count - 2, 14);
                }

                for (int i = 0; i < estudiantes.Count; i++)
                {
                    // Column 1 holds the running number starting at 1, column 2 the student's
                    // ToString text; rows are 14 high on LISTA and 35 on EVALUACIONES.
                    worksheetAsistencia.Cells[i + 14, 1].Value = i + 1;
                    worksheetAsistencia.Cells[i + 14, 2].Value = estudiantes[i].ToString();
                    worksheetAsistencia.Row(i + 14).Height = 14;

                    worksheetCalificacion.Cells[i + 14, 1].Value = i + 1;
                    worksheetCalificacion.Cells[i + 14, 2].Value = estudiantes[i].ToString();

                    worksheetCalificacion.Row(i + 14).Height = 35;
                }
                
            }
        }
        /// <summary>
        /// Puts an 80 by 80 pixel image at the top row, zero-based column 49, of LISTA. Logo1 uses
        /// the same picture name on the other sheet.
        /// </summary>
        public static void Logo2(System.IO.MemoryStream ms)
        {

            System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
            var picture = worksheetAsistencia.Drawings.AddPicture("logo_alvalin", image);
            // The image is disposed as soon as it has been added to the sheet.
            image.Dispose();
            picture.SetSize(80, 80);
            picture.SetPosition(0, 0, 49, 0);


        }

        /// <summary>
        /// Puts a 70 by 70 pixel image on EVALUACIONES at the top row, zero-based column 15,
        /// shifted 100 pixels right.
        /// </summary>
        public static void Logo1(System.IO.MemoryStream ms)
        {

            System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
            var picture = worksheetCalificacion.Drawings.AddPicture("logo_alvalin", image);
            image.Dispose();
            picture.SetSize(70, 70);
            picture.SetPosition(0, 0, 15, 100);
        }

        /// <summary>
        /// Opens newFile with the program the shell associates with it, so Save should come first.
        /// </summary>
        public static void OpenFile()
        {
            Process.Start(newFile.FullName);
        }

        public static void Save()
        {
            package.Save();

        }
    }
}
