/*
 * Turns a non-empty sequence of rows into a FilteredTable over the first row's table, keeping each
 * row's index in order. Empty input throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Packages.Tables
{
    public static class IEnumerableExtensions
    {
        public static ITable ToDataTable(this IEnumerable<IRow> @this)
        {
            if (!@this.Any())
                throw new ArgumentException();
            return new FilteredTable(@this.First().GetTable(), @this.Select(i => i.GetRowIndex()).ToArray());
        }
    }
}
