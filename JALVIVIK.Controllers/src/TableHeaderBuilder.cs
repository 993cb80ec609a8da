/*
 * Builds a TableHeader by placing cells at a row/column cursor that starts at 1,1. AddGroupHeader
 * and AddSubHeader put a cell at the cursor and advance the column past it. NewRow moves down one
 * row and sets the column to the first one not covered by a cell spanning from above. Build
 * returns the same TableHeader instance the builder keeps filling.
 */
using JALVIVIK.Controllers.Tables;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Controllers;

public class TableHeaderBuilder
{
    private readonly TableHeader tableHeader = new();
    private int row = 1;
    private int column = 1;

    /// <summary>
    /// Zero keeps the 1-based default, so a caller cannot start the cursor at row or column 0.
    /// </summary>
    public TableHeaderBuilder(int row = 0, int column = 0)
    {
        if (row != 0)
        {
            this.row = row;
        }
        if (column != 0)
        {
            this.column = column;
        }
    }

    public TableHeaderBuilder AddGroupHeader(string text, int colSpan, int rowSpan, string? style = null)
    {
        var headerCell = new HeaderCell
        {
            Text = text,
            Row = row,
            Column = column,
            ColSpan = colSpan,
            RowSpan = rowSpan
        };

        tableHeader.AddCell(headerCell);
        column += colSpan;
        return this;
    }

    /// <summary>
    /// A subheader takes exactly one column and is given no spans.
    /// </summary>
    public TableHeaderBuilder AddSubHeader(string text, string? style = null)
    {
        tableHeader.AddCell(new HeaderCell
        {
            Text = text,
            Row = row,
            Column = column
        });
        column++;
        return this;
    }

    public TableHeaderBuilder NewRow()
    {
        row++;
        column = GetLastColumn();
        return this;
    }

    /// <summary>
    /// Collects cells that begin on or above the current row and whose RowSpan reaches into it,
    /// marks Column through EndColumn of each as taken, and returns the lowest free column.
    /// Example: a row-1 cell with RowSpan 2 covering columns 1 to 2 is kept on row 2 (1 + 2 &gt;
    /// 2), so the cursor moves to column 3.
    /// </summary>
    private int GetLastColumn()
    {
        List<HeaderCell> headerCellsWithChildren = new();
        foreach (var headerCell in tableHeader.Cells)
        {
            if (headerCell.Row > row) continue;
            if (headerCell.Row + headerCell.RowSpan > row)
            {
                headerCellsWithChildren.Add(headerCell);
            }
        }

        // With no cell spanning into this row, the cursor restarts at column 1.
        if (!headerCellsWithChildren.Any()) return 1;
        HashSet<int> lastColumnList = new();
        foreach (var headerCell in headerCellsWithChildren)
        {
            for (var i = headerCell.Column; i <= headerCell.EndColumn; i++)
            {
                lastColumnList.Add(i);
            }
        }

        var newColumn = 1;
        while (lastColumnList.Contains(newColumn))
        {
            newColumn++;
        }

        return newColumn;
    }

    public TableHeaderBuilder ResetColumn(int column)
    {
        this.column = column;
        return this;
    }

    /// <summary>
    /// Moves the cursor forward without adding cells, leaving those header positions empty.
    /// </summary>
    public TableHeaderBuilder SkipColumns(int count)
    {
        column += count;
        return this;
    }

    public TableHeader Build()
    {
        return tableHeader;
    }
}
