/*
 * Pairs an integer score with an enabled flag; a new instance is disabled with a score of zero
 * until both are set.
 */
namespace JALVIVIK.Models.DataModels
{
    public class NotaMinima
    {
        private bool enabled;
        private int score;
        public NotaMinima() { }
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        public int Score
        {
            get { return score; }
            set { score = value; }
        }
    }
}
