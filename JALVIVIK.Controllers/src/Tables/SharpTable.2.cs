using JALVIVIK.Models.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace JALVIVIK.Controllers.Tables
{
    public class SharpTable
    {
        private SharpCellStyle _defaultHeaderCellStyle = new SharpCellStyle
        {
            Alignment = "center",
            BackgroundColor = Color.White,
            IsBold = true,
            IsItalic = false,
            RotateLeft = false
        };

        private SharpCellStyle _defaultCellStyle = new SharpCellStyle
        {
            BackgroundColor = Color.White,
            IsBold = false,
            IsItalic = false,
            RotateLeft = false
        };

        private readonly List<SharpColumn> _columns = new List<SharpColumn>();
        private readonly List<SharpRow> _rows = new List<SharpRow>();
        private readonly List<SharpHeaderCell> _headerCells = new List<SharpHeaderCell>();
        private float _scale = 1f;

        private CColor _alternateRowColor = new CColor(238, 238, 238);

        public List<SharpColumn> Columns => _columns;

        public List<SharpRow> Rows => _rows;

        public List<SharpHeaderCell> HeaderCells => _headerCells;

        public SharpCellStyle DefaultHeaderCellStyle => _defaultHeaderCellStyle;

        public SharpCellStyle DefaultCellStyle => _defaultCellStyle;

        public float Scale
        {
            get => _scale;
            set
            {
                _scale = value;
            }
        }

        public CColor AlternateRowColor
        {
            get => _alternateRowColor;
            set
            {
                _alternateRowColor = value;
            }
        }

        public SharpRow AddRow()
        {
            var row = new SharpRow(this);
            Rows.Add(row);
            return row;
        }

        /// <summary>
        /// Adds a column having the specified header and data type. 
        /// <see cref="string"/> is used as the data type if none is specified.
        /// </summary>
        public SharpColumn AddColumn(string header, Type dataType = null)
        {
            var column = new SharpColumn(this, header, dataType ?? typeof(string));
            Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Adds a new <see cref="SharpHeaderCell"/> that can be used as a cell in the header section of 
        /// this table.
        /// </summary>
        public SharpHeaderCell AddHeaderCell()
        {
            var headerCell = new SharpHeaderCell(this);
            HeaderCells.Add(headerCell);
            return headerCell;
        }

        /// <summary>
        /// Gets or sets the cell from data row that's in the specified row and column, regardless of spans.
        /// </summary>
        public SharpCell this[int rowIndex, int columnIndex]
        {
            get => Rows[rowIndex].Cells[columnIndex];
            set => Rows[rowIndex].Cells[columnIndex] = value;
        }

        /// <summary>
        /// Gets the header cell in the specified cell index.
        /// </summary>
        public SharpHeaderCell this[int columnIndex] => HeaderCells[columnIndex];

        /// <summary>
        /// Name is compared with Equals on the argument, so a null name throws; returns null when
        /// no header cell matches.
        /// </summary>
        public SharpHeaderCell this[string name] => HeaderCells.FirstOrDefault(i => name.Equals(i.Name));

        /// <summary>
        /// Gets the cells of all data rows of this table.
        /// </summary>
        public IEnumerable<SharpCell> GetVisibleCells()
        {
            return Rows.SelectMany(i => i.Cells);
        }

        /// <summary>
        /// Returns true only when the position lies inside another cell's span; the top-left cell
        /// of a span returns false. Every cell is scanned on each call.
        /// </summary>
        public bool IsPositionSpanned(int rowIndex, int columnIndex)
        {
            SharpCell cell = null;
            foreach (var row in Rows)
            {
                foreach (var c in row.Cells)
                {
                    // Cells that span nothing cannot cover another position.
                    if (c.RowSpan <= 1 && c.ColSpan <= 1)
                        continue;

                    cell = c;
                    if (rowIndex >= cell.Row.Index && rowIndex < cell.Row.Index + cell.RowSpan
                        && columnIndex >= cell.Column.Index && columnIndex < cell.Column.Index + cell.ColSpan)
                    {
                        // For a cell at row 2, column 1 with RowSpan 2 and ColSpan 3, positions
                        // from (2,1) to (3,3) are covered, and all but (2,1) return true.
                        if (rowIndex != cell.Row.Index || columnIndex != cell.Column.Index)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the width that each column without a width gets, after
        /// subtracting the widths of the columns that have widths from the
        /// available page width.
        /// </summary>
        public float ColumnsWithoutWidth(float availablePageWidth)
        {
            // Columns without a width count as zero, and negative widths also lower the sum.
            float usedPageWidth = Columns.Sum(i => i.Width);
            float remainingPageWidth = availablePageWidth - usedPageWidth;
            // If every column has a width, this count is zero and the division gives infinity or
            // NaN rather than throwing.
            int remainingColumns = Columns.Count(i => i.Width <= 0);

            // Example: a page 500 wide with widths 100 and 150 and two unset columns gives (500 -
            // 250) / 2 = 125.
            return remainingPageWidth / remainingColumns;
        }
    }
}
