/*
 * Describes one header cell for the spreadsheet header: its text, top-left position and spans,
 * with the merge flag and end coordinates derived from them.
 */
using JALVIVIK.Controllers.Tables;
using iText.Kernel.Pdf.Canvas.Draw;

namespace JALVIVIK.Controllers.Tables
{
    public class HeaderCell
    {
        private string _text;
        private int _row, _col;
        private int _rowSpan = 1, _colSpan = 1;
        private CellStyle _style;

        public HeaderCell() {}

        public string Text { get => _text; set => _text = value; }
        public int Row { get => _row; set => _row = value; }
        public int Column { get => _col; set => _col = value; }
        public int RowSpan { get => _rowSpan; set => _rowSpan = value; }
        public int ColSpan { get => _colSpan; set => _colSpan = value; }
        public CellStyle Style { get => _style; set => _style = value; }

        /// <summary>
        /// Spans default to 1, so a plain cell is unmerged; with Row 2 and RowSpan 3, EndRow is 2 +
        /// 3 - 1 = 4.
        /// </summary>
        public bool IsMerged => RowSpan > 1 || ColSpan > 1;
        public int EndRow => Row + RowSpan - 1;
        public int EndColumn => Column + ColSpan - 1;
    }
}
