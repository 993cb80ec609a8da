/*
 * Holds a single string, Valor, which is set after construction.
 */
namespace JALVIVIK.Presentation.Views
{
    public class ItemLista
    {
        
        public ItemLista()
        {
            
        }

        public string Valor { get; set; }
    }
}
