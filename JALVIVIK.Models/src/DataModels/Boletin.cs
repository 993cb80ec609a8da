/*
 * Report-card row holding three term marks, their average and a student state. Observacion derives
 * the remark text from these, and an implicit conversion builds a Boletin from a DataRow.
 */
#region Usings

using System;
using JALVIVIK.Infrastructure.Enums;
using LiteDB;
using System.Data;

#endregion

namespace JALVIVIK.Models.DataModels
{
    public class Boletin
    {
        public Estudiante Estudiante { get; set; }

        public string NombreCompleto { get; set; }

        public double Nota1 { get; set; }

        public double Nota2 { get; set; }

        public double Nota3 { get; set; }

        public double Promedio { get; set; }

        public StudentState Estado { get; set; }

        public string Observacion
        {
            get
            {
                // For Aprobado or Reprobado, the marks are checked in order: all zero gives empty,
                // and first or second positive with the third zero gives pending. All three
                // positive gives failed if Promedio is at most 50, else passed; for example, 60,
                // 45 and 40 with Promedio 48 give failed. Any other mix, such as only the third
                // mark positive, gives empty.
                if (Estado.Equals(StudentState.Aprobado) || Estado.Equals(StudentState.Reprobado))
                {
                    if (Nota1.Equals(0) && Nota2.Equals(0) && Nota3.Equals(0))
                        return string.Empty;
                    if ((Nota1 > 0 || Nota2 > 0) && Nota3.Equals(0))
                        return Literals.EstudiantePendiente;
                    if ((Nota1 > 0 && Nota2 > 0 && Nota3 > 0) && Promedio <= 50)
                        return Literals.EstudianteReprobado;
                    if ((Nota1 > 0 && Nota2 > 0 && Nota3 > 0))
                        return Literals.EstudianteAprobado;

                    return string.Empty;
                }
                if (Estado.Equals(StudentState.VigenciaEscolar))
                {
                    return Literals.EstudianteVigenciaEscolar;
                }
                if (Estado.Equals(StudentState.Retiro))
                {
                    return Literals.EstudianteRetiro;
                }
                if (Estado.Equals(StudentState.PendienteRR))
                {
                    return Literals.EstudiantePendienteRR;
                }
                
                return string.Empty;
            }
        }

        /// <summary>
        /// A null row gives null. The four mark columns are read as int, so a DBNull in any of them
        /// throws, and Estudiante and NombreCompleto stay null.
        /// </summary>
        public static implicit operator Boletin(DataRow dataRow)
        {
            if (dataRow == null) return null;
            return new Boletin
            {
                Estudiante = null,
                NombreCompleto = null,
                Nota1 = dataRow.Field<int>(Literals.ColumnPrimero),
                Nota2 = dataRow.Field<int>(Literals.ColumnSegundo),
                Nota3 = dataRow.Field<int>(Literals.ColumnTercero),
                Promedio = dataRow.Field<int>(Literals.ColumnPromedio)
            };
        }
    }
}
