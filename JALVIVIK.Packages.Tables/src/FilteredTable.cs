/*
 * Presents a subset of a parent table's rows, in a given order, as a table of its own. Row index i
 * here maps to parent row m_rows[i], while column names, counts and values come straight from the
 * parent. Rows it hands out are bound to this view, so filtering or grouping it again works on the
 * subset rather than on the whole parent.
 */
using System.Collections;
using System.Collections.Generic;

namespace JALVIVIK.Packages.Tables
{
    public class FilteredTable : ITable
    {
        ITable m_parentDataTable = null;
        /// <summary>
        /// Indices into the parent table. They are not deduplicated or checked against the parent's
        /// row count.
        /// </summary>
        int[] m_rows = null;
        protected FilteredTable(){}
        public FilteredTable(ITable parentDataTable, int[] rowIndices)
        {
            m_parentDataTable = parentDataTable;
            m_rows = rowIndices; 
        }

        public ITable FilterBy(IRowFilter[] filters, bool matchAll)
        {
            return TableHelper.Filter(this, filters, matchAll);
        }

        public virtual int GetColumnCount()
        {
            return m_parentDataTable.GetColumnCount();
        }

        public virtual int GetColumnIndex(string columnName)
        {
            return m_parentDataTable.GetColumnIndex(columnName);
        }

        public virtual IEnumerator<IRow> GetEnumerator()
        {
            for (var i = 0; i < m_rows.Length; i++)
            {
                yield return new Row(this, i);
            }
        }
        public IRow GetRow(int rowIndex)
        {
            return new Row(this, rowIndex);
        }

        public virtual object GetValue(int rowIndex, int columnIndex)
        {
            // Example: with m_rows = {4, 7}, row 1 of this view reads parent row 7.
            return m_parentDataTable.GetValue(m_rows[rowIndex], columnIndex);
        }

        public IGroupedTable GroupBy(string[] columnNames)
        {
            return TableHelper.Group(this, columnNames);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
