/*
 * Wraps a Subjects value and a CursoMateria value with three flags that start false. ToString
 * returns Text for display in list controls.
 */
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Models
{
    public class ItemSubject
    {
        public ItemSubject() { }

        public Subjects Subjec;
        public CursoMateria CursoMateria;
        public bool Asignado = false;
        public bool ItemChecked = false;
        public bool AreaTecnica = false;
        public string Text;

        public override string ToString()
        {
            return Text;
        }
    }
}
