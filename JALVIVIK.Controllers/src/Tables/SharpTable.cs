/*
 * Owns a report table's columns, rows and header cells, plus the default styles they start from.
 * The Add methods build each item with the table and then append it, so each item's Index matches
 * its list position. Columns must come before rows, because a row only gets cells for columns that
 * already exist. IsPositionSpanned and ColumnsWithoutWidth are queries over the built layout.
 */
using JALVIVIK.Controllers.Tables;
using JALVIVIK.Models.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using HorizontalAlignment = JALVIVIK.Models.Models.Tables.HorizontalAlignment;

namespace JALVIVIK.Controllers.Tables
{
    public class SharpTable
    {
        private readonly List<SharpColumn> _columns = new List<SharpColumn>();
        private readonly List<SharpRow> _rows = new List<SharpRow>();
        private readonly List<SharpHeaderCell> _headerCells = new List<SharpHeaderCell>();
        /// <summary>
        /// Header cells clone this style when created, so later edits to DefaultHeaderCellStyle
        /// only affect header cells made afterwards.
        /// </summary>
        private SharpCellStyle _headerCellStyle = new SharpCellStyle
        {
            Alignment = HorizontalAlignment.Centre,
            BackgroundColor = Color.White,
            IsBold = true,
            IsItalic = false,
            RotateLeft = false,
        };
        private SharpCellStyle _cellStyle = new SharpCellStyle
        {
            BackgroundColor = Color.White,
            IsBold = false,
            IsItalic = false,
            RotateLeft = false,
        };
        private float _scale = 1f;
        private CColor _alternateRowColor = new CColor(238, 238, 238);


        public List<SharpColumn> Columns => _columns;
        public List<SharpRow> Rows => _rows;
        public List<SharpHeaderCell> HeaderCells => _headerCells;
        public SharpCellStyle DefaultHeaderCellStyle => _headerCellStyle;
        public SharpCellStyle DefaultCellStyle => _cellStyle;
        public float Scale { get => _scale; set => _scale = value; }
        public CColor AlternateRowColor { get => _alternateRowColor; set => _alternateRowColor = value; }

        public SharpRow AddRow()
        {
            var row = new SharpRow(this);

            Rows.Add(row);

            return row;
        }

        public SharpColumn AddColumn(string header, Type dataType = null)
        {
            var column = new SharpColumn(this, header, dataType ?? typeof(string));

            Columns.Add(column);

            return column;
        }

        public SharpHeaderCell AddHeaderCell()
        {
            var headerCell = new SharpHeaderCell(this);

            HeaderCells.Add(headerCell);

            return headerCell;
        }

        public SharpCell this[int rowIndex, int columnIndex]
        {
            get => Rows[rowIndex].Cells[columnIndex];
            set => Rows[rowIndex].Cells[columnIndex] = value;
        }

        /// <summary>
        /// Indexes header cells by their place in HeaderCells, not by column, since one header cell
        /// can span several columns.
        /// </summary>
        public SharpHeaderCell this[int columnIndex] => HeaderCells[columnIndex];

        public SharpHeaderCell this[string name] => HeaderCells.FirstOrDefault(i => i.Name == name);

        public IEnumerable<SharpCell> GetVisibleCells() => Rows.SelectMany(i => i.Cells);

        /// <summary>
        /// Scans every cell whose row or column span exceeds one. It returns true when the position
        /// lies inside that span but is not the cell's own top-left position. Example: a cell at
        /// row 1, column 2 with RowSpan 2 and ColSpan 3 covers rows 1 to 2 and columns 2 to 4. So
        /// (2, 3) gives true and (1, 2) gives false.
        /// </summary>
        public bool IsPositionSpanned(int rowIndex, int columnIndex)
        {
            foreach (var row in Rows)
            {
                foreach (var cell in row.Cells)
                {
                    if (cell.RowSpan <= 1 && cell.ColSpan <= 1)
                        continue;

                    if (rowIndex >= cell.Row.Index
                        && rowIndex < cell.Row.Index + cell.RowSpan
                        && columnIndex >= cell.Column.Index
                        && columnIndex < cell.Column.Index + cell.ColSpan)
                    {
                        if (!(rowIndex == cell.Row.Index && columnIndex == cell.Column.Index))
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Shares the width left over after set widths equally among columns whose width is zero or
        /// less. Example: a page of 500 with widths 100, 0 and 0 gives (500 - 100) / 2 = 200. If
        /// every column has a width, the divisor is zero and float division gives infinity or NaN
        /// instead of throwing.
        /// </summary>
        public float ColumnsWithoutWidth(float availablePageWidth)
        {
            var widthSum = Columns.Sum(i => i.Width);
            var numColumns = Columns.Count(i => i.Width <= 0);
            var widthForOtherCells = (availablePageWidth - widthSum) / numColumns;

            return widthForOtherCells;
        }
    }
}
