/*
 * Plain holder that links a DataColumn with an integer index and an object array of values.
 * Nothing checks that Values fits the column's type or that Index is in range.
 */
using System;
using System.Data;

namespace JALVIVIK.Presentation.Models
{
    public class ColumnValue
    {
        public ColumnValue() { }

        private DataColumn _Column;
        private int _Index;
        private Object[] _Values;

        public DataColumn Column
        {
            get { return _Column; }
            set { _Column = value; }
        }

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        public Object[] Values
        {
            get { return _Values; }
            set { _Values = value; }
        }
    }
}
