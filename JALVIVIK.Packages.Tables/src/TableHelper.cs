/*
 * Builds grouped and filtered views of a table as arrays of row indexes into the parent, which
 * GroupedTable and FilteredTable wrap. Both methods enumerate the parent once and count positions
 * themselves, so each index is the row's place in enumeration order. Grouping keys rows on a
 * combined hash of the selected values together with a value-by-value comparison.
 */
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Packages.Tables
{
    public static class TableHelper
    {
        /// <summary>
        /// Puts rows whose selected column values are equal into one group.
        /// Each group holds row indexes in the order the rows were enumerated.
        /// </summary>
        public static GroupedTable Group(ITable parentDataTable, string[] columnNames)
        {
            // Column names are resolved to indexes once, up front; each value's position in the
            // key follows the order of columnNames.
            var columnIndexes = columnNames.Select(parentDataTable.GetColumnIndex).ToArray();
            Dictionary<GroupKey, List<int>> results = new Dictionary<GroupKey, List<int>>();
            int idx = 0;
            int keyCode;
            foreach (var row in parentDataTable)
            {
                keyCode = 0;
                var values = new object[columnIndexes.Length];
                int k = 0;
                foreach (int ci in columnIndexes)
                { 
                    var value = row.GetValue(ci);
                    values[k++] = value;
                    // Combines per-value hashes as code*31+hash, with null counting as 0;
                    // unchecked lets the sum wrap instead of throwing on overflow. For int values
                    // 1 and 2 (hashes 1 and 2): 0*31+1=1, then 1*31+2=33.
                    keyCode = unchecked(keyCode * 31 + (value == null ? 0 : value.GetHashCode()));
                }
                List<int> rowIndexes = null;
                var groupKey = new GroupKey(keyCode, values);
                if (!results.TryGetValue(groupKey, out rowIndexes))
                {
                    rowIndexes = new List<int>();
                    results.Add(groupKey, rowIndexes);
                }
                rowIndexes.Add(idx);
                idx++;
            }

            // Within each group the indexes are ascending, because rows were added in enumeration
            // order.
            var groupedData = results.Select(kvp => kvp.Value.ToArray()).ToArray();
            return new GroupedTable(parentDataTable, groupedData, columnNames);
        }

        public static FilteredTable Filter(ITable parentDataTable, IRowFilter[] filters, bool matchAll)
        {
            var filteredIndexes = new List<int>();
            int i = 0;
            foreach (var row in parentDataTable)
            {
                if (IsMatch(filters, matchAll, filteredIndexes, i, row))
                    filteredIndexes.Add(i);

                i++;
            }
            return new FilteredTable(parentDataTable, filteredIndexes.ToArray());
        }

        /// <summary>
        /// With matchAll, returns false at the first failing filter; otherwise returns true at the
        /// first passing one, or false if none pass. An empty filter array returns true either way.
        /// </summary>
        private static bool IsMatch(IRowFilter[] filters, bool matchAll, List<int> filteredIndexes, int i, IRow row)
        {
            bool isMatch = true;
            foreach (var filter in filters)
            {
                if (filter.IsMatch(row))
                {
                    if (!matchAll) //Match Any and we have a match
                        return true;
                }
                else
                {
                    if (matchAll) //We need all to match and we have our first mismatch
                        return false;

                    isMatch = false; //We need any to match but we don't have a match yet
                }
            }
            return isMatch;
        }

        private sealed class GroupKey
        {
            private readonly int code;
            private readonly object[] values;

            public GroupKey(int code, object[] values)
            {
                this.code = code;
                this.values = values;
            }

            public override int GetHashCode()
            {
                return code;
            }

            public override bool Equals(object obj)
            {
                var other = obj as GroupKey;
                // SequenceEqual checks values pairwise with their own Equals, so rows share a
                // group only when every selected value matches, not merely the hash.
                return other != null && other.code == code && values.SequenceEqual(other.values);
            }
        }


    }
}
