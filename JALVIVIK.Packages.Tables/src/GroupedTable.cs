/*
 * Represents groups of a parent table's rows, with one row per group and only the grouping fields
 * as columns. Each m_rows entry lists the parent row indices of one group. A group's column values
 * are read from its first member. GetGroupedRows wraps a group's index list in a FilteredTable, so
 * its members can be enumerated, filtered or grouped further.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Packages.Tables
{
    public class GroupedTable : IGroupedTable
    {
        ITable m_parentDataTable = null;
        int[][] m_rows = null;
        String[] m_groupingFields = null;
        Dictionary<String, int> m_columnIndices = null;

        protected GroupedTable(){}
        public GroupedTable(ITable parentDataTable, int[][] rowIndices, String[] groupingFields)
        {
            m_parentDataTable = parentDataTable;
            m_rows = rowIndices;
            m_groupingFields = groupingFields;
            // A column's index is its position in groupingFields. A duplicate name makes
            // ToDictionary throw ArgumentException.
            m_columnIndices = groupingFields.Select((name, i) => new { name, i }).
                ToDictionary(item => item.name, item => item.i);
        }

        public virtual int GetColumnCount()
        {
            return m_groupingFields.Length;
        }

        public virtual int GetColumnIndex(String columnName)
        {
            // Unlike Table, this lookup is case-sensitive, and an unknown name throws
            // KeyNotFoundException.
            return m_columnIndices[columnName];
        }

        public virtual object GetValue(int rowIndex, int columnIndex)
        {
            // Maps the grouping field to the parent's column and reads it from the group's first
            // member. For example, group {3, 9} takes its value from parent row 3. An empty group
            // throws IndexOutOfRangeException.
            var i = m_parentDataTable.GetColumnIndex(m_groupingFields[columnIndex]);
            return m_parentDataTable.GetValue(m_rows[rowIndex][0], i);
        }

        public virtual IEnumerator<IRow> GetEnumerator()
        {
            for (var i = 0; i < m_rows.Length; i++)
            { 
                yield return new GroupedRow(this, i);
            }
        }

        #region IGroupedTable members

        public ITable GetGroupedRows(int rowIndex)
        {
            return new FilteredTable(m_parentDataTable, m_rows[rowIndex]);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public IRow GetRow(int rowIndex)
        {
            return new GroupedRow(this, rowIndex);
        }

        public IGroupedTable GroupBy(string[] columnNames)
        {
            return TableHelper.Group(this, columnNames);
        }

        public ITable FilterBy(IRowFilter[] filters, bool matchAll)
        {
            return TableHelper.Filter(this, filters, matchAll);

        }
        #endregion IGroupedTable members

    }
}
