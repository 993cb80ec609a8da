/*
 * A criterion template tied to one Materia, with description, index and name.
 */
namespace JALVIVIK.Models.DataModels
{
    public class CriterioInicial
    {
        public string Descripcion { get; set; }
        public int Index { get; set; } = 0;
        public string Name { get; set; }
        public Materia Materia { get; set; }
    }
}
