/*
 * Mutable container for the inputs of an Excel report: two logo streams, header strings (school,
 * SIE code, district office, title, level, area, teacher, grade, place), an XlTable, a sheet name
 * and a list of float arrays. Every property passes straight through to its field without
 * validation or copying, and anything never assigned stays null.
 */
using JALVIVIK.Controllers.Tables;
using System.Collections.Generic;
using System.IO;


namespace JALVIVIK.Controllers.Models
{
    public class ExcelReportData
    {
        /// <summary>
        /// The streams are returned as the same objects, so a reader that advances one changes its
        /// position for every other holder.
        /// </summary>
        private MemoryStream logo1;
        private MemoryStream logo2;
        private string unidadEducativa;
        private string codigoSie;
        private string direccionDistrital;
        private string tituloReporte;
        private string nivel;
        private string area;
        private string profesor;
        private string grado;
        private string idc;
        private string lugar;
        private XlTable table;
        private string nameSheet;
        /// <summary>
        /// Each entry is its own float array, and nothing here requires the arrays to share a
        /// length.
        /// </summary>
        private List<float[]> tableStatistical;
        public MemoryStream Logo1 { get => logo1; set => logo1 = value; }
        public MemoryStream Logo2 { get => logo2; set => logo2 = value; }
        public string UnidadEducativa { get => unidadEducativa; set => unidadEducativa = value; }
        public string CodigoSie { get => codigoSie; set => codigoSie = value; }
        public string DireccionDistrital { get => direccionDistrital; set => direccionDistrital = value; }
        public string TituloReporte { get => tituloReporte; set => tituloReporte = value; }
        public string Nivel { get => nivel; set => nivel = value; }
        public string Area { get => area; set => area = value; }
        public string Profesor { get => profesor; set => profesor = value; }
        public string Grado { get => grado; set => grado = value; }
        public string Idc { get => idc; set => idc = value; }
        public string Lugar { get => lugar; set => lugar = value; }
        public XlTable Table { get => table; set => table = value; }
        public string NameSheet { get => nameSheet; set => nameSheet = value; }
        public List<float[]> TableStatistical { get => tableStatistical; set => tableStatistical = value; }
    }
}
