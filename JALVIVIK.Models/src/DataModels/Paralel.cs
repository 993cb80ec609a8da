/*
 * Names one group and keeps an ordered list of EstudianteInscrito. The constructor starts the list
 * empty, and nothing here blocks duplicate entries.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.DataModels
{
    public class Paralel
    {
        private string nombre;
        private List<EstudianteInscrito> inscritos;

        public Paralel(string nombre)
        {
            this.Nombre = nombre;
            this.Inscritos = new List<EstudianteInscrito>();
        }

        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }

        public List<EstudianteInscrito> Inscritos
        {
            get { return inscritos; }
            set { inscritos = value; }
        }
    }
}
