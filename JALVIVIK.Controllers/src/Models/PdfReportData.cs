/*
 * Plain data holder for one printed PDF grade or attendance report, carrying logos, school and
 * course header fields, a data table and an attendance chart. Every property reads and writes its
 * backing field directly, except LugarFecha, whose setter builds the full place-and-date line. The
 * footer text and the attendance chart start with default values, and every other member stays
 * null until it is assigned.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Models;
using System;
using System.Globalization;
using System.IO;

namespace JALVIVIK.Controllers.Models
{
    public class PdfReportData
    {
        private PageSettings _page;
        private MemoryStream _logo1;
        private MemoryStream _logo2;
        private string _distrito;
        private string _unidadEducativa;
        private string _codigoSie;
        private string _titulo;
        private string _nivel;
        private string _campo;
        private string _area;
        private string _grado;
        private string _profesor;
        private string _idc;
        /// <summary>
        /// Default footer text, used for every report unless PiePagina is assigned.
        /// </summary>
        private string _piePagina = "100 Unidad Educativa \"Los Alamos\"";
        private string _lugarFecha = string.Empty;
        private string _L_lugarFecha = string.Empty;
        private Tables.SharpTable _tableDatos;
        /// <summary>
        /// Created up front, so CuadroAsistencia is never null unless a caller assigns null.
        /// </summary>
        private CuadroAsistencia _cuadroAsistencia = new CuadroAsistencia();

        public PdfReportData()
        {
        }

        public PageSettings Page { get => _page; set => _page = value; }
        public MemoryStream Logo1 { get => _logo1; set => _logo1 = value; }
        public MemoryStream Logo2 { get => _logo2; set => _logo2 = value; }
        public string Distrito { get => _distrito; set => _distrito = value; }
        public string UnidadEducativa { get => _unidadEducativa; set => _unidadEducativa = value; }
        public string CodigoSie { get => _codigoSie; set => _codigoSie = value; }
        public string Titulo { get => _titulo; set => _titulo = value; }
        public string Nivel { get => _nivel; set => _nivel = value; }
        public string Campo { get => _campo; set => _campo = value; }
        public string Area { get => _area; set => _area = value; }
        public string Grado { get => _grado; set => _grado = value; }
        public string Profesor { get => _profesor; set => _profesor = value; }
        public string Idc { get => _idc; set => _idc = value; }
        public string PiePagina { get => _piePagina; set => _piePagina = value; }
        /// <summary>
        /// The getter never returns the raw input. Setting it stores the input, then the fixed
        /// place text, then today's date as d/M/yyyy (no leading zeros, four-digit year), all
        /// uppercased. The date is taken when the value is set, not when it is read. A null input
        /// still yields the place and date, since string concatenation treats null as empty.
        /// </summary>
        public string LugarFecha { get => _lugarFecha; set { _L_lugarFecha = value; _lugarFecha = (_L_lugarFecha + ", Villa Ejemplo - Region Ejemplo - Pais Ejemplo, " + DateTime.Now.ToString("d/M/yyyy", new CultureInfo("es-ES"))).ToUpper(); } }
        public Tables.SharpTable TableDatos { get => _tableDatos; set => _tableDatos = value; }
        public CuadroAsistencia CuadroAsistencia { get => _cuadroAsistencia; set => _cuadroAsistencia = value; }
    }
}
