using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;

namespace JALVIVIK.Core.SuperGrid
{
    /// <summary>
    /// Counting helpers for the rows of the attendance grid.
    /// </summary>
    internal static class GridRowExtensions
    {
        /// <summary>
        /// How many of the row's cell texts chosen by the caller equal the value.
        /// </summary>
        public static int CountColumnsWithValue(this GridRow row, string value, IEnumerable<string> cells)
        {
            return cells.Count(c => c == value);
        }
    }
}
