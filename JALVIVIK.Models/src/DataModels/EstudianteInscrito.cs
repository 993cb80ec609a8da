/*
 * Holds one enrolled student's data as plain strings, and NombreCompleto is the only setter that
 * does work: assigning it splits the full name into paterno, materno and nombres. The other
 * properties only store and return their backing fields. Paterno, Materno and Nombres can still be
 * set directly afterwards, so whichever assignment comes last decides their values.
 */
using System;
using System.Linq;

namespace JALVIVIK.Models.DataModels
{
    public class EstudianteInscrito
    {
        private string nombreCompleto;
        private string paterno;
        private string materno;
        private string nombres;
        private string numero;
        private string codigoRude;
        private string carnet;
        private string genero;
        private string fechaNacimiento;
        private string pais;
        private string departamento;
        private string provincia;
        private string localidad;
        private string matricula;

        public EstudianteInscrito() { }
        /// <summary>
        /// No is backed by the numero field and stays a plain string; it is never parsed as a
        /// number.
        /// </summary>
        public string No
        {
            get { return numero; }
            set { numero = value; }
        }
        public string CodigoRude
        {
            get { return codigoRude; }
            set { codigoRude = value; }
        }
        public string Carnet
        {
            get { return carnet; }
            set { carnet = value; }
        }
        public string NombreCompleto
        {
            get { return nombreCompleto; }
            set
            {
                nombreCompleto = value;
                // A null separator array splits on any whitespace, and RemoveEmptyEntries drops
                // the empty pieces that repeated spaces or tabs would otherwise leave.
                var names = nombreCompleto.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                // With three or more words, the first two are taken as surnames and every
                // remaining word goes into nombres.
                if (names.Count() >= 3)
                {
                    paterno = names[0];
                    materno = names[1];
                    // For "Quispe  Mamani Juan Carlos", names holds four entries, so entries 2 and
                    // 3 are joined with single spaces into "Juan Carlos" and the original spacing
                    // is lost.
                    nombres = string.Join(" ", names, 2, names.Count()-2);
                }
                else
                {
                    // With two words, paterno keeps its previous value; one word or an empty
                    // string leaves the missing parts null, and a null value throws at Split.
                    materno = names.ElementAtOrDefault(0);
                    nombres = names.ElementAtOrDefault(1);
                }
            }
        }
        /// <summary>
        /// Assigning NombreCompleto sets these three too.
        /// </summary>
        public string Paterno { get { return paterno; } set { paterno = value; } }
        public string Materno { get { return materno; } set { materno = value; } }
        public string Nombres { get { return nombres; } set { nombres = value; } }
        public string Genero
        {
            get { return genero; }
            set { genero = value; }
        }
        public string FechaNacimiento
        {
            get { return fechaNacimiento; }
            set { fechaNacimiento = value; }
        }
        public string Pais
        {
            get { return pais; }
            set { pais = value; }
        }
        public string Departamento
        {
            get { return departamento; }
            set { departamento = value; }
        }
        public string Provincia
        {
            get { return provincia; }
            set { provincia = value; }
        }
        public string Localidad
        {
            get { return localidad; }
            set { localidad = value; }
        }
        public string Matricula
        {
            get { return matricula; }
            set { matricula = value; }
        }
    }
}
