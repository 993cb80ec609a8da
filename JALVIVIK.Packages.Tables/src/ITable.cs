/*
 * An enumerable set of rows addressed by row and column index, with lookup of columns by name and
 * grouping and filtering that return new tables.
 */
using System.Collections.Generic;

namespace JALVIVIK.Packages.Tables
{
    public interface ITable : IEnumerable<IRow>, System.Collections.IEnumerable
    {
        int GetColumnIndex(string columnName);
        int GetColumnCount();
        object GetValue(int rowIndex, int columnIndex);
        IGroupedTable GroupBy(string[] columnNames);
        ITable FilterBy(IRowFilter[] filters, bool matchAll);
        IRow GetRow(int rowIndex);
    }
}
