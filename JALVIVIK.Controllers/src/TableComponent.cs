/*
 * Renders a SharpTable through QuestPDF. Compose scales the container by the table's Scale, then
 * ComposeTable defines the columns from their widths and emits the header cells. It then writes
 * body cells row by row, reading every row by each column's Index in the order the columns are
 * listed.
 */
using JALVIVIK.Controllers.Tables;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
    public class TableComponent : IComponent
    {
        private readonly SharpTable table;

        public TableComponent(SharpTable table)
        {
            this.table = table;
        }

        public void Compose(IContainer container)
        {
            container.Scale(table.Scale).Table(ComposeTable);
        }

        private void ComposeTable(TableDescriptor table)
        {
            table.ColumnsDefinition(ColumnsDefinition);
            table.Header(Header);

            foreach (var dataRow in this.table.Rows)
            {
                // Rows with an even Index stay white and odd ones use AlternateRowColor, e.g.
                // Index 0 is white, 1 shaded and 2 white; shading follows the row's own Index, not
                // its position in the list, and each color component is cast to byte.
                var color = dataRow.Index % 2 == 0 ? Colors.White : Color.FromRGB(
                    (byte)this.table.AlternateRowColor.R,
                    (byte)this.table.AlternateRowColor.G,
                    (byte)this.table.AlternateRowColor.B);

                foreach (var column in this.table.Columns)
                {
                    // The cell's own style supplies padding, text alignment and font size, color
                    // and family, while the background comes from the row.
                    var style = dataRow[column.Index].Style;
                    table
                        .Cell()
                        .Element(container =>
                            container
                                .Border(0.5f)
                                .Padding(style.Padding.ToSpacing())
                                .AlignLeft()
                                .AlignMiddle()
                                .Background(color)
                        )
                        .Text(text =>
                        {
                            text.HandleAlignment(style.Alignment);
                            // The cast to int truncates the font size, so a size of 8.5 renders as
                            // 8.
                            text.Span(dataRow[column.Index].Value.ToString())
                                .FontSize((int)style.FontSize)
                                .FontColor(style.FontColor.ToHex())
                                .FontFamily(style.FontFamily);
                        });
                }
            }
        }

        private void ColumnsDefinition(TableColumnsDefinitionDescriptor columns)
        {
            foreach (var column in this.table.Columns)
            {
                // A Width of zero means no fixed width: such columns share the remaining space
                // equally as relative columns, while any other value is a constant width in
                // points.
                if (column.Width != 0) columns.ConstantColumn(column.Width);
                else columns.RelativeColumn();
            }
        }

        private void Header(TableCellDescriptor cells)
        {
            foreach (var headerCell in this.table.HeaderCells)
            {
                // Header cells are placed in list order with their own row and column spans.
                // Background, right border and rotation come from each cell's style, RotateLeft
                // turns the content by -90 degrees and every header cell is 20 high. Font size,
                // color and family come from the table's default header style.
                cells
                    .Cell()
                    .RowSpan(headerCell.RowSpan)
                    .ColumnSpan(headerCell.ColSpan)
                    .Element(container =>
                        container
                            .Background(headerCell.Style.BackgroundColor.ToHex())
                            .BorderRight(headerCell.Style.BorderWidth.Right)
                            .AlignCenter()
                            .AlignMiddle()
                            .Rotate(headerCell.Style.RotateLeft ? -90 : 0)
                            .Height(20)
                    )
                    .Text(text => text
                        .Span(headerCell.Value)
                        .FontSize(this.table.DefaultHeaderCellStyle.FontSize)
                        .FontColor(this.table.DefaultHeaderCellStyle.FontColor.ToHex())
                        .FontFamily(this.table.DefaultHeaderCellStyle.FontFamily)
                        .Bold());
            }
        }
    }
}
