/*
 * Maps string keys to Level objects, starting from an empty dictionary; each Level in turn maps
 * keys to Shift objects.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.DataModels
{
    public class InstitucionEducativa
    {
        Dictionary<string, Level> levels;
        public InstitucionEducativa()
        {
            Niveles = new Dictionary<string, Level>();
        }
        public Dictionary<string, Level> Niveles
        {
            get { return levels; }
            set { levels = value; }
        }
    }
}
