/*
 * Holds a single string, Item, so a grid can bind a list of strings row by row.
 */
namespace JALVIVIK.Presentation.Views
{
    public class ItemLista
    {
        
        public ItemLista()
        {
            
        }

        public ItemLista(string item)
        {
            Item = item;
        }

        public string Item { get; set; }
    }
}
