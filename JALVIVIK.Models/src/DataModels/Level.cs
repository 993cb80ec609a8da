/*
 * Names one level and maps string keys to Shift objects. The constructor sets the name and an
 * empty Turnos dictionary, which stays non-null unless it is reassigned.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.DataModels
{
    public class Level
    {
        private string nombre;
        private Dictionary<string, Shift> turnos;
        public Level(string nombre)
        {
            this.Nombre = nombre;
            this.Turnos = new Dictionary<string, Shift>();
        }
        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }
        public Dictionary<string, Shift> Turnos
        {
            get { return turnos; }
            set { turnos = value; }
        }
    }
}
