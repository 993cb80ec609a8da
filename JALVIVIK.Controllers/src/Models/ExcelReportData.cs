/*
 * Gathers everything one Excel report needs into a single object. It holds two logo images as
 * MemoryStreams and header strings such as school, SIE code, district office, title, level, area,
 * teacher, grade, Idc and Lugar. It also holds the main XlTable, the worksheet name and a list of
 * float arrays. Every property is a plain get/set over a private field with no validation, so any
 * value left unset is null. The streams are stored by reference, so their position and lifetime
 * stay with whoever assigns them.
 */
using JALVIVIK.Controllers.Tables;
using System.Collections.Generic;
using System.IO;
namespace JALVIVIK.Controllers.Models
{
    public class ExcelReportData
    {
        private MemoryStream _logo1;
        private MemoryStream _logo2;
        private string _unidadEducativa;
        private string _codigoSie;
        private string _direccionDistrital;
        private string _tituloReporte;
        private string _nivel;
        private string _area;
        private string _profesor;
        private string _grado;
        private string _idc;

        private string _lugar;
        private XlTable _table;
        /// <summary>
        /// Backs NameSheet; callers reach the worksheet name only through that property.
        /// </summary>
        private string _ns;
        private List<float[]> _tableStatistical;

        public MemoryStream Logo1
        {
            get { return _logo1; }
            set { _logo1 = value; }
        }
        public MemoryStream Logo2
        {
            get { return _logo2; }
            set { _logo2 = value; }
        }
        public string UnidadEducativa
        {
            get { return _unidadEducativa; }
            set { _unidadEducativa = value; }
        }

        public string CodigoSie
        {
            get { return _codigoSie; }
            set { _codigoSie = value; }
        }
        public string DireccionDistrital
        {
            get { return _direccionDistrital; }
            set { _direccionDistrital = value; }
        }
        public string TituloReporte
        {
            get { return _tituloReporte; }
            set { _tituloReporte = value; }
        }
        public string Nivel
        {
            get { return _nivel; }
            set { _nivel = value; }
        }
        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }
        public string Profesor
        {
            get { return _profesor; }
            set { _profesor = value; }
        }
        public string Grado
        {
            get { return _grado; }
            set { _grado = value; }
        }
        public string Idc
        {
            get { return _idc; }
            set { _idc = value; }
        }

        public string Lugar
        {
            get { return _lugar; }
            set { _lugar = value; }
        }
        public XlTable Table
        {
            get { return _table; }
            set { _table = value; }
        }
        public string NameSheet
        {
            get { return _ns; }
            set { _ns = value; }
        }
        /// <summary>
        /// Each array in the list is independent, and nothing here requires the arrays to share a
        /// length or the list to be non-empty.
        /// </summary>
        public List<float[]> TableStatistical
        {
            get { return _tableStatistical; }
            set { _tableStatistical = value; }
        }
    }
}
