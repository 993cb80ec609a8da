/*
 * A check-box column whose header carries a check box of its own: ticking the header ticks every
 * row of the column, and clearing it clears them.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace JALVIVIK.Packages
{
    public class DataGridViewSelectAllColumn : DataGridViewCheckBoxColumn
    {
        public DataGridViewSelectAllColumn()
        {
            HeaderCell = new DataGridViewSelectAllColumnHeaderCell();
        }
    }

    public class DataGridViewSelectAllColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        private const int BoxSize = 13;
        private bool selected;

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue,
                errorText, cellStyle, advancedBorderStyle, paintParts);
            CheckBoxRenderer.DrawCheckBox(graphics, BoxLocation(cellBounds),
                selected ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            Rectangle bounds = DataGridView.GetCellDisplayRectangle(ColumnIndex, -1, false);
            Point box = BoxLocation(new Rectangle(0, 0, bounds.Width, bounds.Height));
            if (new Rectangle(box, new Size(BoxSize, BoxSize)).Contains(e.Location))
            {
                selected = !selected;
                DataGridView.EndEdit();
                foreach (DataGridViewRow row in DataGridView.Rows)
                {
                    row.Cells[ColumnIndex].Value = selected;
                }
                DataGridView.InvalidateCell(this);
            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// The box sits at the right edge of the header, after its text, centred in its height.
        /// </summary>
        private static Point BoxLocation(Rectangle cellBounds)
        {
            return new Point(cellBounds.Right - BoxSize - 4, cellBounds.Y + (cellBounds.Height - BoxSize) / 2);
        }
    }
}
