/*
 * Pairs a category with display text.
 */
namespace JALVIVIK.Models.DataModels
{
    public class ListBoxItem
    {
        string category;
        string text;
        public ListBoxItem() { }
        public string Category
        {
            get { return this.category; }
            set { this.category = value; }
        }
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }
        /// <summary>
        /// Code that shows the item through ToString sees only Text, never the category, and gets
        /// null while Text is unset.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
