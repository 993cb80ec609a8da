/*
 * Carries one shared header (logos, school codes, teacher, footer and place-and-date line) plus a
 * list of CuadroModel entries, so several charts can be printed under a single header. It uses the
 * same property pattern as PdfReportData: direct backing fields everywhere except the LugarFecha
 * setter.
 */
using JALVIVIK.Models.Models;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace JALVIVIK.Controllers.Models
{
    public class PdfsModel
    {
        public PdfsModel()
        {
            // Cuadros starts as an empty list, so callers can Add to it without a null check;
            // assigning null through the setter removes that guarantee.
            Cuadros = new List<CuadroModel>();
        }
        private PageSettings _page;
        private MemoryStream _logo1;
        private MemoryStream _logo2;
        private string _distrito;
        private string _unidadEducativa;
        private string _codigoSie;
        private string _titulo;
        private string _profesor;
        private string _idc;
        private string _piePagina = "100 Unidad Educativa \"Los Alamos\"";
        private string _L_lugarFecha = string.Empty;
        private string _lugarFecha = string.Empty;
        private List<CuadroModel> _cuadros;

        public PageSettings Page { get => _page; set => _page = value; }
        public MemoryStream Logo1 { get => _logo1; set => _logo1 = value; }
        public MemoryStream Logo2 { get => _logo2; set => _logo2 = value; }
        public string Distrito { get => _distrito; set => _distrito = value; }
        public string UnidadEducativa { get => _unidadEducativa; set => _unidadEducativa = value; }
        public string CodigoSie { get => _codigoSie; set => _codigoSie = value; }
        public string Titulo { get => _titulo; set => _titulo = value; }
        public string Profesor { get => _profesor; set => _profesor = value; }
        public string Idc { get => _idc; set => _idc = value; }
        public string PiePagina { get => _piePagina; set => _piePagina = value; }
        /// <summary>
        /// Built the same way as PdfReportData.LugarFecha: the input, the fixed place text and the
        /// current d/M/yyyy date, uppercased and computed once at assignment.
        /// </summary>
        public string LugarFecha { get => _lugarFecha; set { _L_lugarFecha = value; _lugarFecha = (_L_lugarFecha + ", Villa Ejemplo - Region Ejemplo - Pais Ejemplo, " + System.DateTime.Now.ToString("d/M/yyyy", new CultureInfo("es-ES"))).ToUpper(); } }
        public List<CuadroModel> Cuadros { get => _cuadros; set => _cuadros = value; }
    }
}
