/*
 * Fills a report worksheet taken from a template with a course header and one row per student,
 * then writes it to disk. The constructor opens the package and selects the sheet named by
 * Prueba.Dimension. LlenarDatos, LlenarEstudiantes and Logo2 all write into that one shared
 * worksheet field. LlenarDatos must run before LlenarEstudiantes, because the latter inserts rows
 * and shifts the template's fixed addresses. Save must run before OpenFile so the file on disk
 * holds the result, and Dispose releases the package at the end.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static JALVIVIK.Infrastructure.AppConstants;

namespace JALVIVIK.Models
{
    public class BoletinDimensionExcel : IDisposable
    {
        string appDataPath;
        FileInfo templateFileInfo;
        FileInfo fileInfo;

        ExcelPackage excelPackage;
        ExcelWorksheet worksheet;

        public BoletinDimensionExcel(string file)
        {
            appDataPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            // The workbook content comes from this template under the application data path, while
            // fileInfo is the target that Save writes to.
            templateFileInfo = new FileInfo(Paths.AppDataPath + Template.Pruebas);

            fileInfo = UtilsFileInfo.GetFileInfo(file, true);

            // Usar archivo del usuario o plantilla como fallback
            excelPackage = new ExcelPackage(fileInfo, templateFileInfo);
            // Every fill method writes to this sheet, so the template must contain a sheet with
            // the name held in Prueba.Dimension.
            worksheet = excelPackage.Workbook.Worksheets[Prueba.Dimension];
        }

        public void LlenarDatos(DataModels.Profesor profesor, DataModels.UnidadEducativa unidad, CursoMateria cm, string periodo)
        {
            // Llenar datos básicos del encabezado
            worksheet.Cells[2, 1].Value = "\"" + unidad.nombre + "\"";
            worksheet.Cells[3, 1].Value = "SIE: " + unidad.sie;
            worksheet.Cells[4, 1].Value = "DISTRITO: " + unidad.distrito;
            // Gestión is the calendar year at the moment of filling; it is not taken from any
            // parameter.
            worksheet.Cells[5, 1].Value = "GESTION: " + DateTime.Now.Year;

            // Datos del periodo y información académica
            worksheet.Cells[7, 1].Value = "INFORME DE EVALUACION DE " + periodo;
            worksheet.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            worksheet.Cells[9, 3].Value = $"{cm.curso.grado}-{cm.curso.paralelo}";
            worksheet.Cells[10, 3].Value = profesor.nombre;
            worksheet.Cells[8, 6].Value = cm.materia.campo;
            worksheet.Cells[9, 6].Value = cm.materia.area;
            worksheet.Cells[10, 6].Value = profesor.ci;

            // VALORES subjects get a fixed caption. Other subjects show their abbreviation with
            // every "Única" and "Unica" removed, so "MATEMATICA Única" becomes "MATEMATICA " and
            // keeps the trailing space. Both tests are case-sensitive.
            if (cm.materia.abreviatura.StartsWith("VALORES"))
            {
                worksheet.Cells[10, 9].Value = "FORMACION COMUNAL";
            }
            else
            {
                worksheet.Cells[10, 9].Value = cm.materia.abreviatura.Replace("Única", string.Empty).Replace("Unica", string.Empty);
            }

            // Row 19 is a template address. LlenarEstudiantes inserts rows at 15, so this cell
            // matches the template only if this method runs first; calling it afterwards writes
            // into a shifted row.
            worksheet.Cells[19, 2].Value = profesor.nombre;
        }

        /// <summary>
        /// The sheet is laid out for three student rows starting at row 13, and extra rows are
        /// inserted to fit the list.
        /// </summary>
        public void LlenarEstudiantes(IList<BoletinDimension> estudiantes, string lugar)
        {
            // Rows are inserted at 15 and styled like row 14. For example, 5 students insert 2
            // rows, fill rows 13 to 17 and put lugar in I18. With 3 or fewer students nothing is
            // inserted, and an empty list puts lugar in I13.
            if (estudiantes.Count > 3)
            {
                worksheet.InsertRow(15, estudiantes.Count - 3, 14);
            }

            for (int i = 0; i < estudiantes.Count; i++)
            {
                // Configurar colores alternados para las filas
                if (i % 2 != 0)
                {
                    worksheet.Cells[i + 13, 1, i + 13, 9].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[i + 13, 1, i + 13, 9].Style.Fill.BackgroundColor.SetColor(0, 217, 217, 217);
                }

                // Llenar datos del estudiante
                worksheet.Cells[i + 13, 1].Value = i + 1;
                worksheet.Cells[i + 13, 2].Value = estudiantes[i].Paterno;
                worksheet.Cells[i + 13, 3].Value = estudiantes[i].Materno;
                worksheet.Cells[i + 13, 4].Value = estudiantes[i].Nombres;
                worksheet.Cells[i + 13, 5].Value = estudiantes[i].Ser;
                worksheet.Cells[i + 13, 6].Value = estudiantes[i].Saber;
                worksheet.Cells[i + 13, 7].Value = estudiantes[i].Hacer;
                worksheet.Cells[i + 13, 8].Value = estudiantes[i].Autoevaluacion;
                worksheet.Cells[i + 13, 9].Value = estudiantes[i].Promedio;

                worksheet.Row(i + 13).Height = 14;

                // Configurar formato condicional
                int last = estudiantes.Count - 1 + 13;
                var address = new ExcelAddress($"E13:H{last}");
                var condition = worksheet.ConditionalFormatting.AddBetween(address);
                condition.Formula = "0.001";
                condition.Formula2 = "50.9";
                condition.Style.Font.Color.Color = Color.Red;
                condition.Style.Font.Underline = ExcelUnderLineType.Single;
                condition.Style.Font.Bold = true;
            }

            worksheet.Cells[13 + estudiantes.Count, 9].Value = lugar;
        }

        /// <summary>
        /// Loads an image from the stream and places it as a 60 by 60 pixel drawing at the top-left
        /// of zero-based column 8, which is column I. The stream must be readable from its current
        /// position.
        /// </summary>
        public void Logo2(MemoryStream ms)
        {
            // The Image is disposed once the drawing has been added.
            using (Image locallogo = Image.FromStream(ms))
            {
                var logoImage = worksheet.Drawings.AddPicture("logo", locallogo);
                
                logoImage.SetSize(60, 60);
                
                logoImage.SetPosition(0, 0, 8, 0);
            }
        }

        /// <summary>
        /// Opens the written file with its associated program, so Save must have run first.
        /// </summary>
        public void OpenFile()
        {
            System.Diagnostics.Process.Start(fileInfo.FullName);
        }

        /// <summary>
        /// Writes the package to the target file given to the constructor. Changes made after
        /// Dispose are not saved.
        /// </summary>
        public void Save()
        {
            excelPackage.Save();
        }

        public void Dispose()
        {
            excelPackage.Dispose();
        }
    }
}
