using System;
using System.Data;
using JALVIVIK.Infrastructure.Enums;

namespace JALVIVIK.Models.DataModels
{
    /// <summary>
    /// Student record stored in LiteDB and loaded from database rows; ordering and equality both
    /// use only paterno, materno and nombres, so two students with the same full name compare equal
    /// even with different id or rude.
    /// </summary>
    public class Estudiante : IComparable, IEquatable<Estudiante>
    {
        /// <summary>
        /// Identificador unico asignado por la base de datos
        /// </summary>
        [LiteDB.BsonId]
        public string id { get; set; }
        /// <summary>
        /// Codigo rude del estudiante en minedu
        /// </summary>
        public string rude { get; set; }
        /// <summary>
        /// Carnet de identidad del estudiante
        /// </summary>
        public string ci { get; set; }
        /// <summary>
        /// Apellido paterno del estudiante
        /// </summary>
        public string paterno { get; set; }
        /// <summary>
        /// Apellido materno del estudiante
        /// </summary>
        public string materno { get; set; }
        /// <summary>
        /// Nombres del estudiante
        /// </summary>
        public string nombres { get; set; }
        /// <summary>
        /// Genero del estudiante
        /// </summary>
        public string genero { get; set; }
        /// <summary>
        /// Celular del estudiante
        /// </summary>
        public string celular { get; set; }
        /// <summary>
        /// Fecha de nacimiento del estudiante
        /// </summary>
        public string nacimiento { get; set; }
        /// <summary>
        /// Edad del estudiante
        /// </summary>
        [LiteDB.BsonIgnore]
        public string edad
        {
            // Computed on every read and never stored; returns null when the birth date is empty
            // or not in dd/MM/yyyy form.
            get
            {
                try
                {
                    if (String.IsNullOrEmpty(nacimiento))
                    {
                        return null;
                    }
                    var today = DateTime.Today;
                    // The format must match the one the DataRow conversion writes, otherwise
                    // parsing throws and the age comes back null.
                    var fecha_nacimiento = DateTime.ParseExact(nacimiento, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    var age = today.Year - fecha_nacimiento.Year;
                    // Subtract a year when this year's birthday has not arrived yet, e.g. born
                    // 15/08/2010 and today 01/03/2024 gives 14 - 1 = 13.
                    if (fecha_nacimiento.Date > today.AddYears(-age)) age--;
                    return age.ToString();  
                }
                catch (Exception)
                {
                    return null;
                }

            }
        }
        /// <summary>
        /// Nombres del apoderado del estudiante
        /// </summary>
        public string nombresApoderado { get; set; }
        /// <summary>
        /// Ocupacion del apoderado del estudiante
        /// </summary>
        public string ocupacionApoderado { get; set; }
        /// <summary>
        /// Celular del apoderado del estudiante
        /// </summary>
        public string celularApoderado { get; set; }
        /// <summary>
        /// Parentesco del apoderado del estudiante
        /// </summary>
        public string parentescoApoderado { get; set; }
        /// <summary>
        /// Direccion del apoderado del estudiante
        /// </summary>
        public string direccionApoderado { get; set; }
        /// <summary>
        /// Curso del estudiante definido por el codigo del curso
        /// </summary>	
        public int curso { get; set; }
        /// <summary>
        /// Estado del estudiante definido por el codigo del estado
        /// </summary>
        public StudentState estado { get; set; }
        /// <summary>
        /// Conversion implicita de un System.Data.DataRow en un Estudiante
        /// </summary>
        /// <param name="dataRow">DataRow con los datos del estudiante</param>
        public static implicit operator Estudiante(DataRow dataRow)
        {
            // A null row converts to a null student instead of throwing, so callers must check the
            // result.
            if (dataRow != null)
            {
                // curso is not read from the row and stays 0; a null estado column defaults to
                // Activo.
                return new Estudiante
                {
                    id = dataRow.Field<string>("IdEstudiante"),
                    rude = dataRow.Field<string>("Codigo"),
                    ci = dataRow.Field<string>("ci"),
                    paterno = dataRow.Field<string>("paterno"),
                    materno = dataRow.Field<string>("materno"),
                    nombres = dataRow.Field<string>("Nombres"),
                    genero = dataRow.Field<string>("genero"),
                    celular = dataRow.Field<string>("celular"),
                    nacimiento = ( dataRow.Field<DateTime?>("nacimiento") == null ? null : dataRow.Field<DateTime>("nacimiento").ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) ),
                    estado = ( dataRow.Field<string>("estado") == null ? StudentState.Activo : Enums.Enums.GetEnumValueFromDescription<StudentState>(dataRow.Field<string>("estado")) ),
                    nombresApoderado = dataRow.Field<string>("nombre_apoderado"),
                    ocupacionApoderado = dataRow.Field<string>("ocupacion_apoderado"),
                    celularApoderado = dataRow.Field<string>("celular_apoderado"),
                    parentescoApoderado = dataRow.Field<string>("parentesco_apoderado"),
                    direccionApoderado = dataRow.Field<string>("direccion_apoderado"),
                };
            }
            return null;
        }

        #region === INTERFACE ICOMPARABLE ===
        public int CompareTo(Object obj)
        {
            // Sort order is paterno, then materno, then nombres; null name fields sort first, and
            // an argument that is not an Estudiante throws.
            int res = string.Compare(this.paterno, (obj as Estudiante).paterno);
            if (res == 0)
                res = string.Compare(this.materno, (obj as Estudiante).materno);
            if (res == 0)
                res = string.Compare(this.nombres, (obj as Estudiante).nombres);
            return res;
        }
        #endregion

        #region === INTERFACE IEQUATABLE ===
        /// <summary>
        /// Same name fields as the override below, so both equality paths agree.
        /// </summary>
        public bool Equals(Estudiante other)
        {
            return other != null &&
                this.paterno == other.paterno &&
                this.materno == other.materno &&
                this.nombres == other.nombres;
        }
        #endregion

        #region === MISC ===
        public override string ToString()
        {
            // Students without a paternal surname print as "materno nombres" with no leading
            // space.
            if (string.IsNullOrEmpty(paterno))
                return materno + " " + nombres;
            return paterno + " " + materno + " " + nombres;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var other = obj as Estudiante;
            return other != null &&
                   paterno == other.paterno &&
                   materno == other.materno &&
                   nombres == other.nombres;
        }

        /// <summary>
        /// Combines the same three fields that Equals compares, keeping hashing consistent with
        /// equality; a null name field contributes zero.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 17;
            hashCode = hashCode * 23 + (paterno == null ? 0 : paterno.GetHashCode());
            hashCode = hashCode * 23 + (materno == null ? 0 : materno.GetHashCode());
            hashCode = hashCode * 23 + (nombres == null ? 0 : nombres.GetHashCode());
            return hashCode;
        }

        public static bool operator ==(Estudiante e1, Estudiante e2)
        {
            // Cast to object so the null checks do not call this operator again.
            if (((Object)e1) == null)
            {
                if (((Object)e2) == null)
                    return true;
                else
                    return false;
            }
            return e1.Equals(e2);
        }

        public static bool operator !=(Estudiante e1, Estudiante e2)
        {
            return !(e1 == e2);
        }
        #endregion
    }
}
