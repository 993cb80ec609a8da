/*
 * Carries the data for a PDF made of several charts: page settings, two logos, school and teacher
 * header texts, a footer, a place-and-date line and a list of CuadroModel tables. Callers fill it
 * and a renderer reads it. LugarFecha is the only member with logic, and it builds its text when
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using JALVIVIK.Models.Models;

namespace JALVIVIK.Controllers.Models
{
    public class PdfsModel
    {
        private PageSettings _pageSettings;
        private MemoryStream m_logo1;
        private MemoryStream m_logo2;
        private string m_distrito;
        private string m_nombreUE;
        private string m_codSie;
        private string m_titulo;
        private string m_profesor;
        private string m_idc;
        /// <summary>
        /// The footer defaults to the OptPiePagina option captured at construction.
        /// </summary>
        private string m_piePagina = Properties.Options.OptPiePagina;
        private string m_lugarFecha = string.Empty;
        private string _strLugarFecha = string.Empty;
        private List<CuadroModel> m_cuadros;

        public PdfsModel()
        {
            // The list starts empty so callers can add charts to it directly; assigning Cuadros
            // replaces it with whatever list is given, including null.
            m_cuadros = new List<CuadroModel>();
        }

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
            get { return m_piePagina; }
            set { m_piePagina = value; }
        }

        public string LugarFecha
        {
            get { return m_lugarFecha; }
            set
            {
                _strLugarFecha = value;
                // This builds the same line as in PdfReportData: the given place, a comma, then
                // the current date in Spanish long format, all uppercased and fixed at assignment
                // time. The getter returns this composed string, not the raw place.
                m_lugarFecha = (_strLugarFecha + ", " + DateTime.Now.ToString(@"dddd, dd \de MMMM \de yyyy", new CultureInfo(@"es-ES"))).ToUpper();
            }
        }

        /// <summary>
        /// Lista de Cuadros o Tablas
        /// </summary>
        public List<CuadroModel> Cuadros
        {
            get { return m_cuadros; }
            set { m_cuadros = value; }
        }
    }
}
