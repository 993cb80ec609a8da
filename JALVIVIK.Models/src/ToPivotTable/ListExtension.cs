using System.Collections.Generic;

namespace JALVIVIK.Models.ToPivotTable
{
    public static class ListExtension
    {
        /// <summary>
        /// Groups the provided flat/oredred list into a flattened pivot table list
        /// </summary>
        /// <typeparam name="T">The type of the list items</typeparam>
        /// <param name="source">The original (flat) list</param>
        /// <param name="rowHeaders">The headers to be used for the rows; orders the list</param>
        /// <param name="colHeaders">The headers to be used for the columns; orders the list</param>
        /// <param name="measures">The measures to be applied in the pivot</param>
        /// <returns>A Pivot Table object with a list of rows containing an array of cell objects, each one representing a different projected column</returns>
        public static PivotTable<T> ToPivotTable<T>
            (
                this IEnumerable<T> source,
                IList<PivotColumn<T>> rowHeaders, IList<PivotColumn<T>> colHeaders,
                IList<PivotMeasure<T>> measures
            )
        {
            // Only forwards to the PivotTable constructor. Grouping, ordering and measure
            // evaluation all happen there, and the arguments reach it unchanged.
            return new PivotTable<T>(source, rowHeaders, colHeaders, measures);
        }
    }
}
