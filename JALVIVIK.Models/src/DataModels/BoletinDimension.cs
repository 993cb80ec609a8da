/*
 * Holds one student's grade row: three name parts and five integer grades. The implicit conversion
 * lets a DataRow whose columns are named by the DBHoja constants be assigned directly to this
 * type.
 */
using JALVIVIK.Infrastructure;
using System.Data;

namespace JALVIVIK.Models.DataModels
{
    public class BoletinDimension
    {
        string paterno;
        string materno;
        string nombres;
        int ser;
        int saber;
        int hacer;
        int autoevaluacion;
        int promedio;

        public string Paterno { get => paterno; set => paterno = value; }
        public string Materno { get => materno; set => materno = value; }
        public string Nombres { get => nombres; set => nombres = value; }
        public int Ser { get => ser; set => ser = value; }
        public int Saber { get => saber; set => saber = value; }
        public int Hacer { get => hacer; set => hacer = value; }
        public int Autoevaluacion { get => autoevaluacion; set => autoevaluacion = value; }
        public int Promedio { get => promedio; set => promedio = value; }

        /// <summary>
        /// A null row gives null. The Field&lt;int&gt; reads throw an InvalidCastException when a
        /// grade column holds DBNull, while the string fields simply become null.
        /// </summary>
        public static implicit operator BoletinDimension(DataRow dataRow)
        {
            if (dataRow != null)
            {
                return new BoletinDimension
                {
                    Paterno = dataRow.Field<string>(DBHoja.Paterno),
                    Materno = dataRow.Field<string>(DBHoja.Materno),
                    Nombres = dataRow.Field<string>(DBHoja.Nombres),
                    Ser = dataRow.Field<int>(DBHoja.Ser),
                    Saber = dataRow.Field<int>(DBHoja.Saber),
                    Hacer = dataRow.Field<int>(DBHoja.Hacer),
                    Autoevaluacion = dataRow.Field<int>(DBHoja.Autoevaluacion),
                    Promedio = dataRow.Field<int>(DBHoja.Promedio)
                };          
            }
            return null;
        }
    }
}
