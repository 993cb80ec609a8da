/*
 * Fills an EPPlus copy of a class summary template. The constructor picks the template by course
 * level, grade and the especial flag, sets the column used for teacher data and opens the package
 * bound to the output path. LlenarDatos writes the header, and LlenarMaterias writes subject areas
 * across row 10 from column 3. LlenarEstudiantes then writes students from row 12, with their
 * values in those same columns. The package, worksheet and output file are static, so all
 * instances share them and each constructor call repoints them.
 */
#region Usings

using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.Enums;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace JALVIVIK.Models
{
    public class CentralizadorExcel : IDisposable
    {
        #region Attribute

        private static string exeDir;
        private static FileInfo file;

        #endregion

        #region Main Attributes

        public static FileInfo newFile;
        public static ExcelPackage package;
        public static ExcelWorksheet worksheet1;
        private readonly CursoMateria _cm;
        private readonly bool _especial;
        /// <summary>
        /// This is the column number that LlenarDatos writes the teacher name (row 8) and ci (row
        /// 9) into; the constructor sets it to match the chosen template.
        /// </summary>
        private int fila;

        #endregion

        #region Constructors

        public CentralizadorExcel(CursoMateria cm, bool especial, string file)
        {
            exeDir = Path.GetDirectoryName(Application.ExecutablePath);
            _cm = cm;
            _especial = especial;

            // The template and the column for teacher name and ID (fila) depend on the level, the
            // grade and the especial flag.
            if (cm.curso.nivel.abreviatura.Equals(Literals.LiteralSecundaria) ||
                cm.curso.nivel.abreviatura.Equals(Literals.LiteralMedia))
            {
                // varios
                CentralizadorExcel.file = new FileInfo(Paths.AppDataPath +
                                                       $@"{Literals.ArchivoCentralizadorNotasMasUnAnio}");
                fila = 9;
            }
            else
            {
                // Preschool first and second year get their own template whatever the especial
                // flag is.
                if (cm.curso.grado.Equals(Literals.PreschoolFirstYear) ||
                    cm.curso.grado.Equals(Literals.PreschoolSecondYear))
                {
                    // preescolar
                    CentralizadorExcel.file = new FileInfo(Paths.AppDataPath +
                                                           $@"{Literals.ArchivoCentralizadorPreescolar}");
                    fila = 10;
                }
                else
                {
                    // With especial set, first and second year use a special template with that
                    // column at 11; otherwise the standard template with 10.
                    if (_especial)
                    {
                        if (cm.curso.grado.Equals(Literals.OneYear) || cm.curso.grado.Equals(Literals.TwoYear))
                        {
                            CentralizadorExcel.file = new FileInfo(Paths.AppDataPath +
                                                                   $@"{Literals.ArchivoCentralizadorPrimerYSegundoEspecial}");
                            fila = 11;
                        }
                        else
                        {
                            CentralizadorExcel.file = new FileInfo(Paths.AppDataPath + $@"{Literals.ArchivoCentralizador}");
                            fila = 10;
                        }
                    }
                    else
                    {
                        CentralizadorExcel.file = new FileInfo(Paths.AppDataPath + $@"{Literals.ArchivoCentralizador}");
                        fila = 10;
                    }
                }
            }

            // Here file is the string parameter, which hides the static field of the same name;
            // that is why the template is written as CentralizadorExcel.file.
            newFile = UtilsFileInfo.GetFileInfo(file);

            package = new ExcelPackage(newFile, CentralizadorExcel.file);
            worksheet1 = package.Workbook.Worksheets[Literals.HojaCentralizador];
        }

        #endregion

        #region Functions

        public void LlenarDatos(Profesor profesor, UnidadEducativa unidad)
        {
            worksheet1.Cells[2, 1].Value = $"{"\"" + unidad.nombre + "\""}";
            worksheet1.Cells[3, 1].Value = $"{"Cod.SIE: " + unidad.sie}";
            worksheet1.Cells[4, 1].Value = $"{"Distrito: " + unidad.distrito}";
            worksheet1.Cells[5, 1].Value = $"{"Gestión: " + DateTime.Now.Year}";
            worksheet1.Cells[8, 3].Value = _cm.curso.nivel.descripcion;
            worksheet1.Cells[8, fila].Value = profesor.nombre;
            worksheet1.Cells[9, 3].Value = _cm.curso.grado;
            worksheet1.Cells[9, fila].Value = profesor.ci;
        }


        public void LlenarMaterias(IList<Materia> materias)
        {
            int columna = 3;
            foreach (Materia materia in materias)
            {
                worksheet1.Cells[10, columna].Value = materia.area;
                columna++;
            }
        }

        public void LlenarEstudiantes(IList<Centralizador> estudiantes)
        {
            // The template has two student rows; Count minus 2 rows are inserted with row 12's
            // style, only when there are more than two students.
            if (estudiantes.Count > 2)
                worksheet1.InsertRow(13, estudiantes.Count - 2, 12);

            for (int i = 0; i < estudiantes.Count; i++)
            {
                worksheet1.Cells[i + 12, 1].Value = i + 1;
                worksheet1.Cells[i + 12, 2].Value = estudiantes[i].Estudiante.ToString();
                // Column 1 holds the 1-based position and column 2 the student's ToString text,
                // while Datos[k] goes to column 3+k, under the k-th subject in row 10. A null
                // Estudiante or Datos throws.
                for (int i2 = 0; i2 < estudiantes[i].Datos.Count; i2++)
                {
                    worksheet1.Cells[i + 12, i2 + 3].Value = estudiantes[i].Datos[i2];
                }
            }
        }

        public void Logo2(MemoryStream ms)
        {
            var image = System.Drawing.Image.FromStream(ms);

            // create the picture object
            ExcelPicture pic = worksheet1.Drawings.AddPicture(Literals.LogoCompleto, image);

            // set th size of the picture.
            pic.SetSize(100, 100);

            // set the position
            pic.From.ColumnOff = Pixel(3);
            pic.From.RowOff = Pixel(3);
            // SetPosition runs last, so it sets the anchor to row 0, column 11 (zero-based) with
            // no offset, replacing the offsets assigned just above.
            pic.SetPosition(0, 0, 11, 0);

            image.Dispose();
        }

        /// <summary>
        /// Converts pixels to EMUs, the unit EPPlus drawing offsets use, at 9525 per pixel; for
        /// example, 3 gives 28575.
        /// </summary>
        private int Pixel(int columnWidthChars)
        {
            return columnWidthChars * 9525;
        }

        /// <summary>
        /// Launches the output through its associated program; Save writes the file, so it must run
        /// first.
        /// </summary>
        public void OpenFile()
        {
            Process.Start(newFile.FullName);
        }

        /// <summary>
        /// Unlike the grade-sheet writer, this Save removes no named ranges before writing.
        /// </summary>
        public void Save()
        {
            package.Save();
        }

        public void Dispose()
        {
            package.Dispose();
        }

        #endregion
    }
}
