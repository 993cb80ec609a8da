/*
 * Builds a filled copy of the primary-level Excel template, borradorprimaria.xlsx from AppData,
 * saved as a timestamped file in the temp folder. It follows the same static flow as the initial
 * draft: InitializeExcel first, then the fill and logo methods on the LISTA and EVALUACIONES
 * sheets, then Save and OpenFile. It differs in layout: the LISTA title depends on whether the
 * course subject is technical, the subject area replaces the teacher's CI, and on EVALUACIONES the
 * student rows start one row higher.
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
    public class BorradorPrimariaExcel
    {
        static string path;
        static FileInfo existingFile;
        public static FileInfo newFile;
        public static ExcelPackage package;
        public static ExcelWorksheet worksheetAsistencia;
        public static ExcelWorksheet worksheetCalificacion;


        public static void InitializeExcel()
        {

            path = Path.GetDirectoryName(Application.ExecutablePath);
            existingFile = new FileInfo(Paths.AppDataPath + "\\borradorprimaria.xlsx");
            newFile = new FileInfo(Path.Combine(Path.GetTempPath(), String.Format(("BorradorPrimaria_{0}.xlsx"), DateTime.Now.ToString("yyyyMMddHHmmss"))));
            // Disposes any earlier package before replacing the shared static fields.
            if (package != null) package.Dispose();
            package = new ExcelPackage(newFile, existingFile);
            worksheetAsistencia = package.Workbook.Worksheets["LISTA"];
            worksheetCalificacion = package.Workbook.Worksheets["EVALUACIONES"];
        }


        /// <summary>
        /// Header rows 2 to 5 match on both sheets. Column 24 on LISTA and column 15 on
        /// EVALUACIONES hold the subject area (row 8) and the teacher's name (row 9).
        /// </summary>
        public static void LlenarDatos(Profesor profesor, UnidadEducativa unidad, CursoMateria cm, int periodo)
        {
            //LLENAMOS LA INFORMACION DEL COLEGIO
            worksheetAsistencia.Cells[2, 1].Value = "\"" + unidad.nombre + "\"";
            worksheetAsistencia.Cells[3, 1].Value = "SIE:" + unidad.sie;
            worksheetAsistencia.Cells[4, 1].Value = "DISTRITO:" + unidad.distrito;
            worksheetAsistencia.Cells[5, 1].Value = "GESTIÓN:" + DateTime.Now.Year;

            ////Llenamos algunas celdas con los datos necesarios
            if (cm.AreaTecnica)
            {
                // For a technical area, LISTA gets an evaluation title for the period, and an
                // unknown period leaves the period text empty.
                worksheetAsistencia.Cells[7, 1].Value = "REGISTRO DE EVALUACIONES DE " + GetPeriodo(periodo) + ":";
            }
            else
            {
                worksheetAsistencia.Cells[7, 1].Value = "LISTA INICIAL DE ESTUDIANTES";
            }
             
            worksheetAsistencia.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            worksheetAsistencia.Cells[9, 3].Value = cm.curso.grado + ". de " + cm.curso.paralelo;
            worksheetAsistencia.Cells[8, 24].Value = cm.materia.area;
            worksheetAsistencia.Cells[9, 24].Value = profesor.nombre;

            
            worksheetCalificacion.Cells[2, 1].Value = "\"" + unidad.nombre + "\"";
            worksheetCalificacion.Cells[3, 1].Value = "SIE:" + unidad.sie;
            worksheetCalificacion.Cells[4, 1].Value = "DISTRITO:" + unidad.distrito;
            worksheetCalificacion.Cells[5, 1].Value = "GESTIÓN:" + DateTime.Now.Year;

            worksheetCalificacion.Cells[7, 1].Value = "EVALUACIONES DE " + GetPeriodo(periodo) + ":";
            worksheetCalificacion.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            worksheetCalificacion.Cells[9, 3].Value = cm.curso.grado + ". de " + cm.curso.paralelo;
            worksheetCalificacion.Cells[8, 15].Value = cm.materia.area;
            worksheetCalificacion.Cells[9, 15].Value = profesor.nombre;
        }

        /// <summary>
        /// Returns the title for periods 1 to 3 and an empty string otherwise.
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
        /// An empty list changes nothing. LISTA holds students from row 14 and EVALUACIONES from
        /// row 13, each template having two student rows.
        /// </summary>
        public static void LlenarEstudiantes(IList<Estudiante> estudiantes)
        {
            if (estudiantes.Count > 0)
            {
                
                // Each sheet gets Count minus 2 rows after its first student row, copying that
                // row's style. With 30 students, LISTA spans rows 14 to 43 and EVALUACIONES rows
                // 13 to 42.
                if (estudiantes.Count > 2)
                    worksheetAsistencia.InsertRow(15, estudiantes.Count - 2, 14);
                if (estudiantes.Count > 2)
                    worksheetCalificacion.InsertRow(14, estudiantes.Count - 2, 13);

                for (int i = 0; i < estudiantes.Count; i++)
                {
                    worksheetAsistencia.Cells[i + 14, 1].Value = i + 1;
                    worksheetAsistencia.Cells[i + 14, 2].Value = estudiantes[i].ToString();
                    worksheetAsistencia.Row(i + 14).Height = 14;

                    // Same running number and name as on LISTA, offset one row up; both sheets use
                    // row height 14.
                    worksheetCalificacion.Cells[i + 13, 1].Value = i + 1;
                    worksheetCalificacion.Cells[i + 13, 2].Value = estudiantes[i].ToString();
                    worksheetCalificacion.Row(i + 13).Height = 14;
                }
            }

           
            

        }
        /// <summary>
        /// Adds an 80 by 80 pixel image to LISTA at the top row, zero-based column 49.
        /// </summary>
        public static void Logo2(System.IO.MemoryStream ms)
        {
           
            System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
            var picture = worksheetAsistencia.Drawings.AddPicture("logo_alvalin", image);
            image.Dispose();
            picture.SetSize(80, 80);
            picture.SetPosition(0, 0, 49, 0);


        }

        /// <summary>
        /// Adds a 70 by 70 pixel image to EVALUACIONES at the top row, zero-based column 18, with
        /// no pixel offset.
        /// </summary>
        public static void Logo1(System.IO.MemoryStream ms)
        {

            System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
            var picture = worksheetCalificacion.Drawings.AddPicture("logo_alvalin", image);
            image.Dispose();
            picture.SetSize(70, 70);
            picture.SetPosition(0, 0, 18, 0);
        }

        /// <summary>
        /// Launches the temp file written by Save with its associated program.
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
