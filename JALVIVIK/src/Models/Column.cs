/*
 * Holds a column's display text, its name and a visibility flag, with no checks on any of them.
 * ToString returns Text, so a list control shows Text, and an unset Text yields null.
 */
namespace JALVIVIK.Presentation.Models
{
    class Column
    {
        public Column() { }

        private string _Text;
        private string _Name;
        private bool _Visible;

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
