// Stand-in for DotNetBar SuperGrid's option enums and small option holders (filters, selection settings).
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ActiveRowIndicatorStyle
    {
        None,
        Both,
        Column,
        Highlight,
        TriangleRight
    }

    public enum CellMergeMode
    {
        None,
        AlwaysMerged
    }

    /// <summary>What a click on a column header does: Select and SelectColumn select the column's cells.</summary>
    public enum ColumnHeaderClickBehavior
    {
        None,
        Select,
        SelectColumn
    }

    public enum ColumnSortMode
    {
        None,
        Single
    }

    public enum FilterMatchType
    {
        ANDed,
        RegularExpressions,
        Wildcards
    }

    public enum ProcessChildRelations
    {
        FilterCompatibility
    }

    public enum RelativeRow
    {
        None,
        FirstVisibleRow
    }

    public enum RelativeSelection
    {
        None,
        FirstRow
    }

    public enum RowFocusMode
    {
        AlwaysVisible,
        Cell,
        CellsOnly,
        FullRow,
        RowOnly,
        RowSelect,
        ShowFocus
    }

    public enum RowHighlightType
    {
        None,
        PartialRow,
        PrimaryColumnOnly
    }

    public enum RowWhitespaceClickBehavior
    {
        ClearSelection,
        DeselectAllRows,
        ExtendSelection
    }

    public enum SelectedElementType
    {
        Cell,
        SelectedCells,
        SelectedColumns
    }

    /// <summary>Direction of a sort; None leaves the column unsorted.</summary>
    public enum SortDirection
    {
        None,
        Ascending
    }

    [System.Flags]
    public enum SortLevel
    {
        Root = 1,
        Expanded = 2,
        All = 4,
        DirectAsc = 8
    }

    /// <summary>Colours of the filter expression editor.</summary>
    public class FilterExprColors
    {
        public Color SysFunction { get; set; }
    }

    /// <summary>What a click on a column's cells selects.</summary>
    public class SelectedElements
    {
        public SelectedElementType ElementType { get; set; }
    }
}
