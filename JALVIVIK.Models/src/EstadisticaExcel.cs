/*
 * Fills an Excel statistics report from a template using EPPlus. The constructor reads the
 * template from the app-data folder, aims the package at a new file in the temp folder and picks
 * the "Estadistica final" sheet. LlenarDatos writes the heading, LlenarEstadistica the counts, and
 * Logo2 an optional picture. Save writes the file, OpenFile passes its path to Process.Start, and
 * Dispose releases the package, so Save must run before OpenFile.
 */
namespace JALVIVIK.Models
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using DataModels;
    using OfficeOpenXml;
    using System.Drawing;
    using OfficeOpenXml.Drawing;
    using Models;

    public class EstadisticaExcel: IDisposable
    {
        string appFolder;
        FileInfo templateFile;
        FileInfo destinationFile;

        ExcelPackage pck;
        ExcelWorksheet ws;

        public EstadisticaExcel()
        {
            appFolder = Path.GetDirectoryName(Application.ExecutablePath);

            templateFile = new FileInfo(Paths.AppDataPath + @"\formato_estadistica.xlsx");
            // The name carries the current date and time to the second, so reports made in
            // different seconds get different files; nothing here deletes them.
            destinationFile = new FileInfo(Path.Combine(Path.GetTempPath(), string.Format("CP_estadistica_{0}.xlsx", DateTime.Now.ToString("yyyyMMdd_HHmmss"))));

            // EPPlus reads templateFile and saves into destinationFile, leaving the template
            // itself unchanged.
            pck = new ExcelPackage(destinationFile, templateFile);
            ws = pck.Workbook.Worksheets["Estadistica final"];
        }

        public void LlenarDatos(Profesor profesor, UnidadEducativa unidad, CursoMateria cm, int periodo)
        {
            ws.Cells[2, 1].Value = "\"" + unidad.nombre + "\"";
            ws.Cells[3, 1].Value = "CODIGO SIE: " + unidad.sie;
            ws.Cells[4, 1].Value = "DISTRITO : " + unidad.distrito;
            // The year comes from the clock, not from the periodo argument.
            ws.Cells[5, 1].Value = "GESTION: " + DateTime.Now.Year;

            // With periodo 2, for example, this reads "... de SEGUNDO Trimestre ..."; the quoted
            // first-term label is fixed text.
            ws.Cells[7, 1].Value = "Proceso \"PRIMER TRIMESTRE\" de " + MetodoPeriodo(periodo) + " Trimestre" + " estadística de de: ";
            ws.Cells[8, 4].Value = cm.curso.nivel.abreviatura;
            ws.Cells[9, 4].Value = cm.curso.grado + "\" " + cm.curso.paralelo;
            ws.Cells[10, 4].Value = profesor.nombre;

            ws.Cells[8, 8].Value = cm.materia.campo;
            ws.Cells[9, 8].Value = cm.materia.area;
            ws.Cells[10, 8].Value = profesor.ci;
        }

        /// <summary>
        /// Any value other than 1, 2 or 3, including 0 or a negative number, yields CUARTO.
        /// </summary>
        string MetodoPeriodo(int a)
        {
            switch (a)
            {
                case 1:
                    return "PRIMER";
                case 2:
                    return "SEGUNDO";
                case 3:
                    return "TERCER";
                default:
                    return "CUARTO";
            }
        }

        public void LlenarEstadistica(EstadisticaDatos datos)
        {
            // These addresses follow the template's layout; moving cells in
            // formato_estadistica.xlsx means changing them here.
            ws.Cells["E3"].Value = datos.TotalInscritos;
            ws.Cells["E4"].Value = datos.TotalFemeninos;
            ws.Cells["E5"].Value = datos.TotalMasculinos;

            ws.Cells["E6"].Value = datos.Traslado;
            ws.Cells["E7"].Value = datos.Abandono;
            ws.Cells["E8"].Value = datos.NoIncorporados;

            ws.Cells["I3"].Value = datos.Aprobados;
            ws.Cells["I4"].Value = datos.Reprobados;

            ws.Cells["I5"].Value = datos.EnDesarrollo;

            ws.Cells["J5"].Value = datos.DesarrolloAceptable;
            ws.Cells["J6"].Value = datos.DesarrolloOptimo;
            ws.Cells["J7"].Value = datos.DesarrolloPleno;
        }

        public void Logo2(MemoryStream ms)
        {
            Image image = Image.FromStream(ms);
            ExcelPicture pic = ws.Drawings.AddPicture("logo", image);
            image.Dispose();
            pic.SetSize(60, 60);
            // EPPlus counts rows and columns from zero here, so the picture sits in the top row
            // and tenth column (J), shifted 40 pixels right, at 60 by 60 pixels.
            pic.SetPosition(0, 0, 9, 40);
        }        

        public void OpenFile()
        {
            Process.Start(destinationFile.FullName);
        }

        public void Save()
        {
            pck.Save();
        }

        public void Dispose()
        {
            this.pck.Dispose();
        }
    }
}
