/*
 * Points at one row of an ITable by index and reads its cells through that table, either by
 * position or by name, which the table first resolves to a position. The typed getters convert the
 * raw cell: null stays null, and a value already of the target type is unboxed. Anything else is
 * parsed from its ToString text.
 */
using System;

namespace JALVIVIK.Packages.Tables
{
    public class Row : IRow
    {
        ITable m_table = null;
        int m_rowIndex = -1; 
        protected Row(){}
        public Row(ITable table, int rowIndex)
        {
            m_table = table;
            m_rowIndex = rowIndex;
        }
        public object this[string columnName]
        {
            get { return GetValue(columnName); }
        }
        
        public object this[int index]
        {
            get { return GetValue(index); }
        }
        
        public int GetRowIndex()
        {
            return m_rowIndex;
        }

        public ITable GetTable()
        {
            return m_table;
        }

        public object GetValue(int index)
        {
            return m_table.GetValue(m_rowIndex, index);
        }

        public object GetValue(String columnName)
        {
            var i = m_table.GetColumnIndex(columnName);
            return GetValue(i);
        }

        public Guid? GetGuid(int index)
        {
            var o = GetValue(index);
            return Convert2Guid(o);
        }
        public Guid? GetGuid(String columnName)
        {
            var o = GetValue(columnName);
            return Convert2Guid(o);
        }
        public decimal? GetDecimal(int index)
        {
            return Convert2Decimal(GetValue(index));
        }
        public decimal? GetDecimal(String columnName)
        {
            return Convert2Decimal(GetValue(columnName));
        }
        private Guid? Convert2Guid(object o)
        {
            if (o == null)
                return null;
            if (o is Guid)
                return (Guid)o;
            // Text in a standard GUID format parses. Any other text throws FormatException.
            return Guid.Parse(o.ToString());
        }
        private decimal? Convert2Decimal(object o)
        {
            if (o == null)
                return null;
            if (o is decimal)
                return (decimal)o;
            // decimal.Parse uses the current culture, so "1,5" may read differently by locale. For
            // example, an int 7 becomes 7m through its text "7".
            return decimal.Parse(o.ToString());
        }

    }
}
