/*
 * Pairs any attached object with the text that ToString returns for display.
 */
namespace JALVIVIK.Models.DataModels
{
    public class CheckListBoxItem
    {
        public object Tag;
        public string Text;

        public override string ToString()
        {
            return Text;
        }
    }
}
