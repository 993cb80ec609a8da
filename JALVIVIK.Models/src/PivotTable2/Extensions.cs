/*
 * Pivots a flat sequence: items are grouped by row key, then by column key, and each cell's items
 * are reduced by the aggregate function.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Models.PivotTable2
{
    using Models = global::JALVIVIK.Models;
    public static class Extensions
    {
        public static PivotTable<TRow, TColumn, TValue> ToPivot<TItem, TRow, TColumn, TValue>(
           this IEnumerable<TItem> source,
            Func<TItem, TRow> rowSelector,
            Func<TItem, TColumn> colSelector,
            Func<IEnumerable<TItem>, TValue> aggregateFunc
           )
           where TRow : IComparable, IEquatable<TRow>
           where TColumn : IComparable, IEquatable<TColumn>
        {
            // Only row and column pairs found in the source get a cell, so the table can be
            // sparse.
            var dic = source.GroupBy(rowSelector)
               .ToDictionary(row => row.Key, row => row.GroupBy(colSelector).ToDictionary(col => col.Key, col => aggregateFunc(col)));
            return Models.PivotTable2.PivotTable.Create(dic);
        }
    }

}
