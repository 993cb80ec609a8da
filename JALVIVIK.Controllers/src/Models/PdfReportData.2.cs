/*
 * Holds the values that one PDF report is drawn from: page settings, two logo images, school and
 * class header texts, a footer, a place-and-date line, a data table and an attendance chart.
 * Callers set the properties and a report builder reads them back. Only LugarFecha does any work
 * on assignment: it composes its text at the moment it is set.
 */
using System;
using System.Globalization;
using System.IO;
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Models;

namespace JALVIVIK.Controllers.Models
{
    public class PdfReportData
    {
        private PageSettings _pageSettings;
        /// <summary>
        /// The logo streams are kept as the same objects the caller passes in, and nothing here
        /// rewinds or disposes them.
        /// </summary>
        private MemoryStream m_logo1;
        private MemoryStream m_logo2;
        private string m_distrito;
        private string m_nombreUE;
        private string m_codSie;
        private string m_titulo;
        private string m_nivel;
        private string m_campo;
        private string m_area;
        private string m_grado;
        private string m_profesor;
        private string m_idc;
        /// <summary>
        /// The footer starts from the OptPiePagina option, read when the instance is built, so
        /// reports show that text unless PiePagina is reassigned.
        /// </summary>
        private string _piePagina = Properties.Options.OptPiePagina;
        private string m_lugarFecha = string.Empty;
        private string _strLugarFecha = string.Empty;
        private SharpTable m_tableDatos;
        /// <summary>
        /// The chart starts as an empty object rather than null, unlike TableDatos, which stays
        /// null until it is assigned.
        /// </summary>
        private CuadroAsistencia m_cuadro = new CuadroAsistencia();

        public PageSettings Page
        {
            get
            {
                return _pageSettings;
            }
            set
            {
                _pageSettings = value;
            }
        }

        public MemoryStream Logo1
        {
            get
            {
                return m_logo1;
            }
            set
            {
                m_logo1 = value;
            }
        }

        public MemoryStream Logo2
        {
            get
            {
                return m_logo2;
            }
            set
            {
                m_logo2 = value;
            }
        }

        public string Distrito
        {
            get { return m_distrito; }
            set { m_distrito = value; }
        }

        public string UnidadEducativa
        {
            get { return m_nombreUE; }
            set { m_nombreUE = value; }
        }

        public string CodigoSie
        {
            get { return m_codSie; }
            set { m_codSie = value; }
        }

        public string Titulo
        {
            get { return m_titulo; }
            set { m_titulo = value; }
        }

        public string Nivel
        {
            get { return m_nivel; }
            set { m_nivel = value; }
        }

        public string Campo
        {
            get { return m_campo; }
            set { m_campo = value; }
        }

        public string Area
        {
            get { return m_area; }
            set { m_area = value; }
        }

        public string Grado
        {
            get { return m_grado; }
            set { m_grado = value; }
        }

        public string Profesor
        {
            get { return m_profesor; }
            set { m_profesor = value; }
        }

        public string Idc
        {
            get { return m_idc; }
            set { m_idc = value; }
        }

        public string PiePagina
        {
            get { return _piePagina; }
            set { _piePagina = value; }
        }

        /// <summary>
        /// The getter returns the composed line, not the raw place passed to the setter.
        /// </summary>
        public string LugarFecha
        {
            get { return m_lugarFecha; }
            set
            {
                _strLugarFecha = value;
                // Appends the current date in Spanish long form and uppercases the whole line;
                // each escaped d makes "de" literal. For a place X the result is X, a comma, then
                // the weekday, the two-digit day, DE, the month name, DE and the four-digit year,
                // all in capitals. The date is fixed when the property is set, not when it is
                // read.
                m_lugarFecha = (_strLugarFecha + ", " + DateTime.Now.ToString(@"dddd, dd \de MMMM \de yyyy", new CultureInfo(@"es-ES"))).ToUpper();
            }
        }

        public SharpTable TableDatos
        {
            get
            {
                return m_tableDatos;
            }
            set
            {
                m_tableDatos = value;
            }
        }

        public CuadroAsistencia CuadroAsistencia
        {
            get { return m_cuadro; }
            set { m_cuadro = value; }
        }
    }
}
