/*
 * Fills a term report sheet with school, course and teacher data, one row per student with three
 * grades, plus conditional formats that color the grades. The constructor opens a package built
 * from the "FormatoBoletin.xlsx" template, set to save to the chosen file, and binds the
 * "BoletinTrimestre" sheet. LlenarDatos fills the header, LlenarEstudiantes the student rows and
 * the default grade rules, and CondicionalNotaMinima adds one high-priority rule for a chosen
 * column. The total passed to CondicionalNotaMinima must equal the student count so its range
 * covers the same rows. Save writes the file, OpenFile launches it and Dispose releases the
 * package.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using JALVIVIK.Infrastructure;
using System.IO;
using OfficeOpenXml.Style;
using System.Windows.Forms;
using OfficeOpenXml.Table;
using System.Drawing;
using OfficeOpenXml.ConditionalFormatting.Contracts;

namespace JALVIVIK.Models
{
    public class BoletinExcel : IDisposable
    {
        private string path;
        private FileInfo misDocumentosFileInfo;
        private FileInfo fileInfoDestino;
        private ExcelPackage excelPackageDestino;
        private ExcelWorksheet worksheetDestino;

        public BoletinExcel(string file)
        {
            path = Path.GetDirectoryName(Application.ExecutablePath);
            misDocumentosFileInfo = new FileInfo(Paths.AppDataPath + @"\FormatoBoletin.xlsx");
            fileInfoDestino = UtilsFileInfo.GetFileInfo(file, true);
            // Destination first, template second: the package starts as a copy of the template and
            // saves to the destination.
            excelPackageDestino = new ExcelPackage(fileInfoDestino, misDocumentosFileInfo);
            worksheetDestino = excelPackageDestino.Workbook.Worksheets["BoletinTrimestre"];
        }

        public void LlenarDatos(Profesor profesor, UnidadEducativa unidad, CursoMateria cm)
        {
            worksheetDestino.Cells[2, 1].Value = "\""+unidad.nombre+"\"";            
            worksheetDestino.Cells[3, 1].Value = "SIE: " + unidad.sie;
            worksheetDestino.Cells[4, 1].Value = "DISTRITO: " + unidad.distrito;
            worksheetDestino.Cells[5, 1].Value = "Sistema de Administración Escolar " + DateTime.Now.Year;
            worksheetDestino.Cells[8, 3].Value = cm.curso.nivel.descripcion;
            worksheetDestino.Cells[9, 3].Value = cm.curso.grado + " \"" + cm.curso.paralelo + "\"";
            worksheetDestino.Cells[10, 3].Value = profesor.nombre;
            worksheetDestino.Cells[8, 6].Value = cm.materia.campo;
            worksheetDestino.Cells[9, 6].Value = cm.materia.area;
            worksheetDestino.Cells[10, 6].Value = profesor.ci;

            // Abbreviations starting with "TO " are kept whole. In any other, every "T1 " and "T2
            // " is removed, so "T1 MAT" shows as "MAT".
            if (cm.materia.abreviatura.StartsWith("TO "))
            {
                worksheetDestino.Cells[10, 9].Value = cm.materia.abreviatura;
            }
            else
            {
                worksheetDestino.Cells[10, 9].Value = cm.materia.abreviatura.Replace("T1 ", "").Replace("T2 ", "");
            }
        }

        public void LlenarEstudiantes(IList<Boletin> estudiantes, string lugar)
        {
            // The template holds two student rows from row 14, so only the rest are inserted,
            // styled after row 14, when there are more than two students.
            if (estudiantes.Count > 2)
                worksheetDestino.InsertRow(15, estudiantes.Count - 2, 14);
            int i;
            for (i = 0; i < estudiantes.Count; i++)
            {
                // An entry without a student leaves its row blank, but numbering follows list
                // position, so after a blank third row the next student is numbered 4.
                if (estudiantes[i].Estudiante != null)
                {
                    worksheetDestino.Cells[i + 14, 1].Value = i + 1;
                    worksheetDestino.Cells[i + 14, 2].Value = estudiantes[i].Estudiante.paterno;
                    worksheetDestino.Cells[i + 14, 3].Value = estudiantes[i].Estudiante.materno;
                    worksheetDestino.Cells[i + 14, 4].Value = estudiantes[i].Estudiante.nombres;
                    worksheetDestino.Cells[i + 14, 5].Value = estudiantes[i].Nota1;
                    worksheetDestino.Cells[i + 14, 6].Value = estudiantes[i].Nota2;
                    worksheetDestino.Cells[i + 14, 7].Value = estudiantes[i].Nota3;
                    worksheetDestino.Row(i + 14).Height = 14;
                }             
            }
            // The place line goes into column F of the row just below the last student row, row 19
            // for 5 students.
            worksheetDestino.Cells[14 + estudiantes.Count, 6].Value = lugar+" (A la fecha de llenado en el sistema)";
            // Each rule below covers the first-grade column E from row 14 to the last student row,
            // E14:E18 for 5 students.
            ExcelAddress addressMax = new ExcelAddress("E14:E" + ((estudiantes.Count - 1) + 14));
            var condition = worksheetDestino.ConditionalFormatting.AddBetween(addressMax);           
            condition.Formula = "51";
            condition.Formula2 = "100";
            condition.Style.Font.Color.Color = Color.Red;
            condition.Style.Font.Underline = ExcelUnderLineType.Single;
            condition.Style.Font.Bold = true;
            ExcelAddress addressMin = new ExcelAddress("E14:E"+((estudiantes.Count - 1) + 14));
            var condition2 = worksheetDestino.ConditionalFormatting.AddEqual(addressMin);
            condition2.Formula = "0";
            condition2.Style.Font.Color.Color = Color.Green;
            ExcelAddress addressMin2 = new ExcelAddress("E14:E" + ((estudiantes.Count - 1) + 14));
            var condition3 = worksheetDestino.ConditionalFormatting.AddEqual(addressMin2);
            condition3.Formula = "50";
            condition3.Style.Font.Color.Color = Color.Red;
            ExcelAddress addressNoPuede = new ExcelAddress("E14:E" + ((estudiantes.Count - 1) + 14));
            var conditionNoPuede = worksheetDestino.ConditionalFormatting.AddEqual(addressNoPuede);
            conditionNoPuede.Formula = "N=P";
            conditionNoPuede.Style.Font.Color.Color = Color.White;
            ExcelAddress addressNoSelecciona = new ExcelAddress("E14:E" + ((estudiantes.Count - 1) + 14));
            var conditionNoSelecciona = worksheetDestino.ConditionalFormatting.AddBetween(addressNoSelecciona);
            conditionNoSelecciona.Formula = "51";
            conditionNoSelecciona.Formula2 = "100";
            conditionNoSelecciona.Style.Font.Color.Color = Color.Red;
            conditionNoSelecciona.Style.Font.Underline = ExcelUnderLineType.Single;
            conditionNoSelecciona.Style.Font.Bold = true;
        }

        /// <summary>
        /// Marks in dark blue with a double underline the cells of one grade column that equal
        /// nota. Periodo 1 picks column E, 2 picks F and any other value G. The range runs from row
        /// 14 for total rows, so total 30 with periodo 2 gives F14:F43.
        /// </summary>
        public void CondicionalNotaMinima(int total, int nota, int periodo)
        {
            String direccionColumna;
            if (periodo.Equals(1))
            {
                direccionColumna = ("E14:E" + ((total - 1) + 14));
            }
            else if (periodo.Equals(2))
            {
                direccionColumna = ("F14:F" + ((total - 1) + 14));
            }
            else
                direccionColumna = ("G14:G" + ((total - 1) + 14));

            ExcelAddress addressNum = new ExcelAddress(direccionColumna);
            var conditionNum = worksheetDestino.ConditionalFormatting.AddEqual(addressNum);
            conditionNum.Formula = nota.ToString();
            conditionNum.Style.Font.Color.Color = Color.DarkBlue;
            conditionNum.Style.Font.Underline = ExcelUnderLineType.Double;
            // Priority 1 is the highest precedence an Excel conditional rule can have.
            conditionNum.Priority = 1;
        }

        public void Logo2(MemoryStream ms)
        {
            Image image = Image.FromStream(ms);
            ExcelPicture objPicture = worksheetDestino.Drawings.AddPicture("logo", image);
            image.Dispose();
            objPicture.SetSize(60, 60);
            // Zero-based position: the first row and the ninth column (column I), with no pixel
            // offset.
            objPicture.SetPosition(0, 0, 8, 0);
        }

        public void OpenFile()
        {
            // Launches the file with its associated program; call it after Save so it holds the
            // filled sheet.
            System.Diagnostics.Process.Start(fileInfoDestino.FullName);
        }

        public void Save()
        {
            excelPackageDestino.Save();
        }

        public void Dispose() {
            // Releases the package; changes not yet saved are dropped.
            excelPackageDestino.Dispose();
        }
    }
}
