/*
 * Renders a SharpTable as a QuestPDF table scaled by the table's own Scale. ComposeTable defines
 * the columns and header, then walks every row and, inside it, every column. It adds one styled
 * cell per row and column pair, so the cells fill the grid row by row.
 */
using JALVIVIK.Controllers.Tables;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace JALVIVIK.Controllers
{
    public partial class TableComponent : IComponent
    {
        private readonly SharpTable table;

        public TableComponent(SharpTable table)
        {
            this.table = table;
        }

        private SharpTable GetTable() { return table; }

        public void Compose(IContainer container)
        {
            container.Scale(GetTable().Scale).Table(ComposeTable);
        }

        private void ComposeTable(TableDescriptor descriptor)
        {
            descriptor.ColumnsDefinition(ComposeColumns);
            descriptor.Header(ComposeHeader);

            foreach (var row in GetTable().Rows)
            {
                // Rows with an even Index stay white and rows with an odd Index take
                // AlternateRowColor, so indices 0, 1 and 2 give white, alternate, white. The
                // banding follows Index, not the position in Rows.
                var backgroundColor = row.Index % 2 == 0
                    ? Colors.White
                    : Color.FromRGB(GetTable().AlternateRowColor.R, GetTable().AlternateRowColor.G,
                        GetTable().AlternateRowColor.B);

                foreach (var column in GetTable().Columns)
                {
                    var style = row[column.Index].Style;
                    descriptor.Cell()
                        .Element(cell => StyleCell(cell, style, backgroundColor))
                        .Text(text => ComposeCellText(text, row, column, style));
                }
            }
        }

        private void ComposeColumns(TableColumnsDefinitionDescriptor columns)
        {
            foreach (var column in GetTable().Columns)
            {
                // A zero Width gives a relative column of weight 1, which shares the space the
                // constant columns leave. With widths 0, 100 and 0, the middle column gets 100
                // points and the other two split the rest equally.
                if (column.Width == 0f)
                    columns.RelativeColumn(1f);
                else
                    columns.ConstantColumn(column.Width);
            }
        }

        private void ComposeHeader(TableCellDescriptor header)
        {
            foreach (var headerCell in GetTable().HeaderCells)
            {
                header.Cell().RowSpan(headerCell.RowSpan).ColumnSpan(headerCell.ColSpan)
                    .Element(cell => StyleHeaderCell(cell, headerCell))
                    .Text(text => ComposeHeaderText(text, headerCell));
            }
        }
    }
}
