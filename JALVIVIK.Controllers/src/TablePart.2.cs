using Drawing = System.Drawing;
using iText.Kernel.Pdf;
using iText.Layout.Properties;
using iText.Layout.Borders;
using iText.IO.Font.Constants;
using iText.Kernel.Font;
using iText.Kernel.Colors;
using iText.Layout.Element;
using System.Linq;
using JALVIVIK.Controllers.Tables;

namespace JALVIVIK.Controllers
{
    /// <summary>Creates the content of a table for a PDF export with iText.</summary>
    public class TablePart
    {
        private readonly Color headerBackgroundColor = new DeviceRgb(238, 238, 238);
        private readonly PdfDocument pdfDocument;
        private readonly iText.Layout.Document document;
        private Color rowBackgroundColor;
        private readonly PdfFont boldHeaderFont;
        private readonly PdfFont headerFont;
        private readonly PdfFont boldCellFont;
        private readonly PdfFont cellFont;
        private readonly float headerFontSize;
        private readonly float cellFontSize;
        private readonly SharpTable sharpTable;

        /// <summary>Ctor.</summary>
        /// <param Name="table">The table model.</param>
        /// <param Name="pdfDocument">The created PDF document reference.</param>
        /// <param Name="document">The created docuemnt reference.</param>
        public TablePart(SharpTable table, PdfDocument pdfDocument, iText.Layout.Document document)
        {
            sharpTable = table;
            this.pdfDocument = pdfDocument;
            this.document = document;

            // Four fonts are made once per table (header and cell, regular and bold) and reused
            // for every cell, not created per cell.
            headerFont = PdfFontFactory.CreateRegisteredFont(GetTable().DefaultHeaderCellStyle.FontFamily, "",
                PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, false);
            boldHeaderFont = PdfFontFactory.CreateRegisteredFont(GetTable().DefaultHeaderCellStyle.FontFamily, "",
                PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD, true);
            cellFont = PdfFontFactory.CreateRegisteredFont(GetTable().DefaultCellStyle.FontFamily, "",
                PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, false);
            boldCellFont = PdfFontFactory.CreateRegisteredFont(GetTable().DefaultCellStyle.FontFamily, "",
                PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD, true);

            headerFontSize = table.DefaultHeaderCellStyle.FontSize;
            cellFontSize = table.DefaultCellStyle.FontSize;
        }

        private SharpTable GetTable() => sharpTable;

        /// <summary>Converts the given "SharpTable" object to "iText.Layout.Element.Table".</summary>
        /// <returns>The converted object.</returns>
        public iText.Layout.Element.Table Compose()
        {
            // Usable width is the default page width minus the document's left and right margins;
            // e.g. 595 - 36 - 36 = 523 points.
            var width = (pdfDocument.GetDefaultPageSize().GetWidth() - document.GetLeftMargin()) - document.GetRightMargin();
            // The shared width given to every column whose own width is zero.
            var defaultColumnWidth = GetTable().ColumnsWithoutWidth(width);
            var columnWidths = new float[GetTable().Columns.Count];
            var index = 0;
            SharpCellStyle cellStyle;

            foreach (var column in GetTable().Columns)
            {
                // A zero width takes the shared default; any other value is used as an absolute
                // width.
                if (column.Width == 0.0)
                    columnWidths[index] = defaultColumnWidth;
                else
                    columnWidths[index] = column.Width;
                ++index;
            }

            var table = new iText.Layout.Element.Table(columnWidths);
            // Fixed layout with an explicit total width makes iText use the given column widths
            // instead of sizing columns from their content.
            table.SetWidth(UnitValue.CreatePointValue(width));
            table.SetFixedLayout();
            // The header is drawn on the first page as well as on the pages where it repeats.
            table.SetSkipFirstHeader(false);
            table.SetBorder(new SolidBorder(0.5f));

            // Header cells are added before any body cell, since iText places cells in the order
            // they are added.
            foreach (var headerCell in GetTable().HeaderCells)
                AddHeaderCell(table, headerCell.Value, (int) headerCell.ColSpan, (int) headerCell.RowSpan,
                    headerCell.Style.IsBold, GetAlignment(headerCell.Style.Alignment), headerCell.Style.RotateLeft, headerCell.Height,
                    headerCell.Style.BorderWidth.Right);
            foreach (var row in GetTable().Rows)
            {
                // Even row indexes are white and odd ones use the alternate colour; the colour is
                // kept in a field that AddCell reads, so it must be set before the row's cells are
                // added.
                if (row.Index % 2 == 0)
                    rowBackgroundColor = new DeviceRgb(Drawing.Color.White.R, Drawing.Color.White.G, Drawing.Color.White.B);
                else
                    rowBackgroundColor = new DeviceRgb(GetTable().AlternateRowColor.R, GetTable().AlternateRowColor.G,
                        GetTable().AlternateRowColor.B);
                foreach (var column in GetTable().Columns)
                {
                    cellStyle = row[column.Index].Style;
                    // Every row needs a value for every column index; cells fill the grid left to
                    // right, so a missing one would shift the rest.
                    AddCell(table, row[column.Index].Value.ToString(),
                        new DeviceRgb(cellStyle.FontColor.R, cellStyle.FontColor.G, cellStyle.FontColor.B),
                        cellStyle.Padding, GetAlignment(cellStyle.Alignment), cellStyle.IsBold,
                        cellStyle.BorderWidth.Right);
                }
            }

            return table;
        }

        /// <summary>Adds a header cell to the table.</summary>
        /// <param Name="aisTable">The table.</param>
        /// <param Name="aisText">The cell header value.</param>
        /// <param Name="aisColspan">The number of spanning columns.</param>
        /// <param Name="aisRowpan">The number of spanning rows.</param>
        /// <param Name="aisBold">The cell header value should be bold font. True or false.</param>
        /// <param Name="aisTextAlignment">The text alignment.</param>
        /// <param Name="aisVertical">The text should be displayed vertically. True or false.</param>
        /// <param Name="aisHeight">The height of the header cell. Should only be set if text is displayed vertically.</param>
        /// <param Name="aisBorderRight">The border width of the right side of the cell.</param>
        private void AddHeaderCell(iText.Layout.Element.Table aisTable, string aisText, int aisColspan, int aisRowpan, bool aisBold,
            TextAlignment aisTextAlignment, bool aisVertical, float aisHeight, float aisBorderRight)
        {
            // A fixed leading of 7 points keeps header rows compact whatever the font size.
            var paragraph = new Paragraph(aisText).SetTextAlignment(new TextAlignment?(aisTextAlignment))
                .SetHorizontalAlignment(new HorizontalAlignment?(HorizontalAlignment.CENTER)).SetFixedLeading(7f)
                .SetFont(headerFont).SetFontSize(headerFontSize);

            if (aisBold)
                paragraph.SetFont(boldHeaderFont);

            // Cell takes rows first, then columns, the reverse of the parameter order of this
            // method.
            var cell = new Cell(aisRowpan, aisColspan).Add(paragraph).SetBackgroundColor(headerBackgroundColor)
                .SetVerticalAlignment(new VerticalAlignment?(VerticalAlignment.MIDDLE))
                .SetHorizontalAlignment(new HorizontalAlignment?(HorizontalAlignment.CENTER));

            if (aisVertical)
            {
                // π/2 radians is 90 degrees, turning the text to read upward from bottom to top;
                // it is aligned to the cell's bottom.
                paragraph.SetRotationAngle(1.5707963267948966).SetTextAlignment(new TextAlignment?(TextAlignment.LEFT));
                cell.SetVerticalAlignment(new VerticalAlignment?(VerticalAlignment.BOTTOM))
                    .SetHorizontalAlignment(new HorizontalAlignment?(HorizontalAlignment.CENTER));
            }

            // For rotated text the paragraph's width becomes its visible height, so this sets how
            // tall the vertical label may run.
            if (aisHeight != 0.0)
                paragraph.SetWidth(aisHeight);
            // A zero width keeps the table's default border on that side.
            if (aisBorderRight != 0.0)
                cell.SetBorderRight(new SolidBorder(aisBorderRight));

            aisTable.AddHeaderCell(cell);
        }

        /// <summary>Adds a cell to the table.</summary>
        /// <param Name="aisTable">The table.</param>
        /// <param Name="aisText">The cell value.</param>
        /// <param Name="aisClr">The cell font color.</param>
        /// <param Name="aisPadding">The cell padding.</param>
        /// <param Name="aisTextAlignment">The text alignment.</param>
        /// <param Name="aisBold">The cell value should be bold font. True or false.</param>
        /// <param Name="aisBorderRight">The border width of the right side of the cell.</param>
        private void AddCell(iText.Layout.Element.Table aisTable, string aisText, Color aisClr, SharpPadding aisPadding,
            TextAlignment aisTextAlignment, bool aisBold, float aisBorderRight)
        {
            var paragraph = new Paragraph(aisText).SetTextAlignment(new TextAlignment?(aisTextAlignment))
                .SetFixedLeading(7f)
                .SetFont(cellFont).SetFontSize(cellFontSize).SetFontColor(aisClr);

            if (aisBold)
                paragraph.SetFont(boldCellFont);

            // Uses the row colour set by Compose for the row currently being added.
            var cell = new Cell().Add(paragraph).SetBackgroundColor(rowBackgroundColor)
                .SetPaddingTop(aisPadding.Top).SetPaddingRight(aisPadding.Right)
                .SetPaddingBottom(aisPadding.Bottom).SetPaddingLeft(aisPadding.Left);

            if (aisBorderRight != 0.0)
                cell.SetBorderRight(new SolidBorder(aisBorderRight));

            aisTable.AddCell(cell);
        }

        /// <summary>Gets the TextAlignment value from a alignment string.</summary>
        /// <param Name="aisAligment">The alignment string.</param>
        /// <returns>Gets the TextAlignment.</returns>
        private TextAlignment GetAlignment(string aisAligment)
        {
            // Matching is case-sensitive; any other value, null included, falls back to left
            // alignment.
            switch (aisAligment)
            {
                case "LEFT":
                    return TextAlignment.LEFT;
                case "CENTER":
                    return TextAlignment.CENTER;
                case "RIGHT":
                    return TextAlignment.RIGHT;
                default:
                    return TextAlignment.LEFT;
            }
        }
    }
}
