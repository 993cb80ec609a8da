/*
 * Builds a student registration workbook from an Excel template by keeping one open package and
 * one worksheet in static fields that all the methods share. InitializeExcel must run first: it
 * disposes any earlier package, copies the template into a new timestamped file in the temp folder
 * and selects the "Hoja Auxiliar" sheet. LlenarDatos, LlenarEstudiantes and Logo1 then write into
 * that sheet. Save writes the package to disk, and OpenFile launches the saved file.
 */
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Models
{
    public class FiliacionExcel
    {
        /// <summary>
        /// Set to the executable's folder on each InitializeExcel call; no method shown here reads
        /// it.
        /// </summary>
        private static string directory;
        private static FileInfo filePlantilla;
        /// <summary>
        /// Target file of the current package; OpenFile needs it to point at a file Save has
        /// already written.
        /// </summary>
        public static FileInfo newFile;
        public static ExcelPackage package;
        public static ExcelWorksheet worksheet1;

        public FiliacionExcel()
        {

        }

        public static void InitializeExcel()
        {
            // Each call replaces all the static state, so anything written to the previous
            // worksheet is lost unless Save ran before.
            directory = Path.GetDirectoryName(Application.ExecutablePath);
            filePlantilla = new FileInfo(Paths.AppDataPath + @"/Templates/Plantilla.xlsx");
            string sPath = Path.GetTempPath();
            DateTime timestamp = DateTime.Now;
            // The name carries the time down to ten-thousandths of a second, for example "FICHAS
            // 20240101-0930151234.xlsx", so repeated exports get distinct files.
            string pathNewExcel = Path.Combine(sPath, String.Format("FICHAS {0}.xlsx", timestamp.ToString("yyyyMMdd-HHmmssffff")));
            newFile = new FileInfo(pathNewExcel);
            // Frees the previous package before the static field is reassigned.
            if (package != null) package.Dispose();
            package = new ExcelPackage(newFile, filePlantilla);
            worksheet1 = package.Workbook.Worksheets["Hoja Auxiliar"];
        }

        public static void LlenarDatos(Profesor profesor, UnidadEducativa unidad, Curso curso)
        {
            worksheet1.Cells[2, 1].Value = String.Concat(new string[] { "" + unidad.nombre + "" });
            worksheet1.Cells[3, 1].Value = "SIE:" + unidad.sie;
            worksheet1.Cells[4, 1].Value = "DISTRITO EDUCATIVO: " + unidad.distrito;
            worksheet1.Cells[5, 1].Value = "CICLO ESCOLAR " + DateTime.Now.Year;
            worksheet1.Cells[7, 5].Value = curso.nivel.descripcion;
            worksheet1.Cells[8, 5].Value = curso.grado + " " +curso.paralelo;
            worksheet1.Cells[7, 13].Value = profesor.nombre;
            worksheet1.Cells[8, 13].Value = profesor.ci;
        }

        public static void LlenarEstudiantes(IList<Estudiante> estudiantes)
        {
            if (estudiantes.Count > 0)
            {
                if (estudiantes.Count > 2)
                    worksheet1.InsertRow(13, estudiantes.Count - 2, 12);
                for (int x = 0; x < estudiantes.Count; x++)
                {
                    // Column 1 holds a 1-based sequence number. Columns 12 to 14 are left
                    // untouched.
                    worksheet1.Cells[x + 12, 1].Value = x + 1;
                    worksheet1.Cells[x + 12, 2].Value = estudiantes[x].rude;
                    worksheet1.Cells[x + 12, 3].Value = estudiantes[x].ci;
                    worksheet1.Cells[x + 12, 4].Value = estudiantes[x].paterno;
                    worksheet1.Cells[x + 12, 5].Value = estudiantes[x].materno;
                    worksheet1.Cells[x + 12, 6].Value = estudiantes[x].nombres;
                    worksheet1.Cells[x + 12, 7].Value = estudiantes[x].genero;
                    worksheet1.Cells[x + 12, 8].Value = estudiantes[x].celular;
                    worksheet1.Cells[x + 12, 9].Value = estudiantes[x].nacimiento;
                    worksheet1.Cells[x + 12, 10].Value = estudiantes[x].edad;
                    worksheet1.Cells[x + 12, 11].Value = estudiantes[x].nombresApoderado;
                    worksheet1.Cells[x + 12, 15].Value = estudiantes[x].ocupacionApoderado;
                    worksheet1.Cells[x + 12, 16].Value = estudiantes[x].celularApoderado;
                    worksheet1.Cells[x + 12, 17].Value = estudiantes[x].parentescoApoderado;
                    worksheet1.Cells[x + 12, 18].Value = estudiantes[x].direccionApoderado;

                    worksheet1.Row(x + 12).Height = 18;
                }
            }
        }

        public static void Logo1(MemoryStream ms)
        {
            System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
            var logo = worksheet1.Drawings.AddPicture("logo", image);
            // The image can be disposed here because AddPicture has already received it.
            image.Dispose();
            // With two arguments EPPlus takes this as width and height in pixels.
            logo.SetSize(70, 70);
            //Left y Top de imagen
            logo.SetPosition(0, 0, 17, 130);
        }

        public static void OpenFile()
        {
            // Starts the file with the shell's default handler for .xlsx, so Save must have run
            // first or the file may not exist.
            System.Diagnostics.Process.Start(newFile.FullName);
        }

        public static void Save()
        {
            package.Save();
        }



    }
}
