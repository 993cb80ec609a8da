/*
 * Names one grade and maps string keys to Paralel objects. The constructor creates an empty
 * dictionary, so Paralelos is non-null unless a caller replaces it with null.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.DataModels
{
    public class Grade
    {
        private string nombre;
        private Dictionary<string, Paralel> paralelos;
        public Grade(string nombre)
        {
            this.Nombre = nombre;
            this.Paralelos = new Dictionary<string, Paralel>();
        }
        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }
        public Dictionary<string, Paralel> Paralelos
        {
            get { return paralelos; }
            set { paralelos = value; }
        }
    }
}
