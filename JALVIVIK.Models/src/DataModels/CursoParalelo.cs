/*
 * Marks which of the seven parallels, A through G, apply to one grade and level, one flag each.
 */
namespace JALVIVIK.Models.DataModels
{
    public class CursoParalelo
    {
        public bool ParaleloA { get; set; }
        public bool ParaleloB { get; set; }
        public bool ParaleloC { get; set; }
        public bool ParaleloD { get; set; }
        public bool ParaleloE { get; set; }
        public bool ParaleloF { get; set; }
        public bool ParaleloG { get; set; }
        public string Grado { get; set; }
        public Levels Nivel { get; set; }
    }
}
