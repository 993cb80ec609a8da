/*
 * Carries one student's name parts and four integer averages, plus a Promedios dictionary keyed by
 * string. Every property only reads and writes its field. NombreCompleto is not split into the
 * separate name parts here, and nothing ties Promedios to the four individual averages.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.DataModels{
    public class ExpoferiaDatos
    {
        private string id;
        private string nombreCompleto;
        private string paterno;
        private string materno;
        private string nombres;
        private int promSer;
        private int promSaber;
        private int promHacer;
        private int promDecidir;
        /// <summary>
        /// Promedios starts null because the constructor does not create it, so a caller must
        /// assign a dictionary before adding entries.
        /// </summary>
        private Dictionary<string, int> promedios;
        /// <summary>
        /// A new instance has every integer average at zero and every string null.
        /// </summary>
        public ExpoferiaDatos() { }
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public string NombreCompleto
        {
            get { return nombreCompleto; }
            set { nombreCompleto = value; }
        }
        public string Paterno
        {
            get { return paterno; }
            set { paterno = value; }
        }
        public string Materno
        {
            get { return materno; }
            set { materno = value; }
        }
        public string Nombres
        {
            get { return nombres; }
            set { nombres = value; }
        }
        public int PromedioSer
        {
            get { return promSer; }
            set { promSer = value; }
        }
        public int PromedioSaber
        {
            get { return promSaber; }
            set { promSaber = value; }
        }
        public int PromedioHacer
        {
            get { return promHacer; }
            set { promHacer = value; }
        }
        public int PromedioDecidir
        {
            get { return promDecidir; }
            set { promDecidir = value; }
        }
        public Dictionary<string, int> Promedios
        {
            get { return promedios; }
            set { promedios = value; }
        }
    }
}
