/*
 * Plain data holder for one column in a batch column change: the DataColumn, its position, its
 * name, and its text before and after. Nothing checks that the fields agree, and unset fields stay
 * null or 0.
 */
using System.Data;

namespace JALVIVIK.Presentation.UnreAction
{
    public class ColumnChange
    {
        private DataColumn column;
        private int index;
        private string name;
        private string oldText;
        private string newText;

        public ColumnChange()
        {
        }

        public DataColumn Column
        {
            get { return column; }
            set { column = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string OldText
        {
            get { return oldText; }
            set { oldText = value; }
        }

        public string NewText
        {
            get { return newText; }
            set { newText = value; }
        }
    }
}
