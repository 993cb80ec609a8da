/*
 * Stores a whole table as one flat, row-major object array plus a case-insensitive map from column
 * name to position. Cell (r, c) lives at r * columnCount + c. Enumeration walks the array one
 * row-width at a time and hands out Rows bound to this table. Grouping and filtering are delegated
 * to TableHelper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Packages.Tables
{
    public class Table : ITable
    {
        Object[] m_values = null;
        Dictionary<String, int> m_columnIndices = null;
        protected Table(){}
        public Table(String[] columnNames, Object[] values)
        {
            m_values = values; 
            // Column order follows columnNames. Names that differ only by case count as duplicates
            // and make ToDictionary throw.
            m_columnIndices = columnNames.Select((name, i) => new { name, i }).
                ToDictionary(item => item.name, item => item.i, StringComparer.CurrentCultureIgnoreCase);
        }
        public object[] Values
        {
            get
            {
                return m_values;
            }
        }
        public virtual int GetColumnIndex(String columnName)
        {
            return m_columnIndices[columnName];
        }

        public virtual int GetColumnCount()
        {
            return m_columnIndices.Keys.Count;
        }

        public virtual object GetValue(int rowIndex, int columnIndex)
        {
            // Example: with 3 columns, row 2 column 1 is element 2 * 3 + 1 = 7.
            var i = rowIndex * m_columnIndices.Keys.Count + columnIndex;
            return m_values[i];
        }

        public virtual IGroupedTable GroupBy(string[] columnNames)
        {
            return TableHelper.Group(this, columnNames);
        }

        public virtual ITable FilterBy(IRowFilter[] filters, bool matchAll)
        {
            return TableHelper.Filter(this, filters, matchAll);
        }

        public IRow GetRow(int rowIndex)
        {
            return new Row(this, rowIndex);
        }

        public virtual IEnumerator<IRow> GetEnumerator()
        {
            var columnCount = GetColumnCount();
            for (var i = 0; i < m_values.Length; i = i + columnCount)
            {        
                // Dividing the element offset by the column count gives the row number. For
                // example, offset 6 with 3 columns is row 2.
                yield return new Row(this, i / columnCount);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
