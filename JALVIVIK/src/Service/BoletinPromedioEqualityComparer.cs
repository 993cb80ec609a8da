/*
 * Treats two BoletinDimension rows as one student when their Paterno, Materno and Nombres strings
 * all match, so hash sets, dictionaries and Distinct can merge report-card rows by name.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
namespace JALVIVIK.Presentation.Service
{
    public class BoletinPromedioEqualityComparer : IEqualityComparer<BoletinDimension>
    {
        /// <summary>
        /// The match is exact and case-sensitive, because string == compares character by
        /// character.
        /// </summary>
        public bool Equals(BoletinDimension x, BoletinDimension y)
        {
            // Comprueba si objetos son nulos
            if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
            {
                return true;
            }

            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return false;
            }

            // Compara las propiedades
            return x.Paterno == y.Paterno && x.Materno == y.Materno && x.Nombres == y.Nombres;
        }

        /// <summary>
        /// Rows that Equals accepts build the same hyphen-joined string and so get the same hash;
        /// null gives 0.
        /// </summary>
        public int GetHashCode(BoletinDimension obj)
        {
            // Asegúrate de que el objeto no sea nulo antes de intentar acceder a sus propiedades
            if (ReferenceEquals(obj, null))
            {
                return 0;
            }

            // Combina los códigos hash de las propiedades relevantes
            return (obj.Paterno + "-" + obj.Materno + "-" + obj.Nombres).GetHashCode();
        }
    }
}
