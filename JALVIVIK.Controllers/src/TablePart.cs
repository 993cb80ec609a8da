/*
 * Builds an iText Table for a SharpTable, sized to the page's printable width. Compose computes
 * the column widths, adds the header cells and then the body cells, and returns the table to the
 * caller. The document is read only for its margins. The color field carries each row's background
 * from Compose into AddCell, so AddCell relies on Compose having set it first.
 */
using JALVIVIK.Controllers.Tables;
using iText.IO.Font.Constants;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using System;

namespace JALVIVIK.Controllers;

public class TablePart
{
    private readonly PdfDocument pdfDocument;
    private readonly Document document;
    private readonly Color gray = new DeviceRgb(238, 238, 238);
    /// <summary>
    /// Background of the row currently being written: set per row in Compose and read by AddCell.
    /// </summary>
    private Color color;
    private readonly PdfFont fontRegular;
    private readonly PdfFont fontRegularBold;
    private readonly PdfFont fontCellDefaultRegular;
    private readonly PdfFont fontCellDefaultRegularBold;
    private readonly float fontCellSize;
    private readonly float fontHeaderCellSize;
    private readonly SharpTable table;

    public TablePart(SharpTable table, PdfDocument pdfDocument, Document document)
    {
        this.table = table;
        this.pdfDocument = pdfDocument;
        this.document = document;

        fontRegular = PdfFontFactory.CreateRegisteredFont(this.table.DefaultHeaderCellStyle.FontFamily, string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
        fontRegularBold = PdfFontFactory.CreateRegisteredFont(this.table.DefaultHeaderCellStyle.FontFamily, string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);
        fontCellDefaultRegular = PdfFontFactory.CreateRegisteredFont(this.table.DefaultCellStyle.FontFamily, string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.NORMAL);
        fontCellDefaultRegularBold = PdfFontFactory.CreateRegisteredFont(this.table.DefaultCellStyle.FontFamily, string.Empty, PdfFontFactory.EmbeddingStrategy.PREFER_EMBEDDED, FontStyles.BOLD);
        fontHeaderCellSize = table.DefaultHeaderCellStyle.FontSize;
        fontCellSize = table.DefaultCellStyle.FontSize;
    }

    public iText.Layout.Element.Table Compose()
    {
        // Printable width is the default page width minus both margins, e.g. a 595-point page with
        // 36-point margins gives 523.
        var maxWidth = pdfDocument.GetDefaultPageSize().GetWidth() - document.GetLeftMargin() - document.GetRightMargin();

        // The returned value becomes the width of every column whose Width is zero, while the
        // other columns keep their own Width.
        var columnsWithoutWidth = table.ColumnsWithoutWidth(maxWidth);
        var columnWidths = new float[table.Columns.Count];

        var index = 0;
        foreach (var column in table.Columns)
        {
            if (column.Width == 0)
            {
                columnWidths[index] = columnsWithoutWidth;
            }
            else
            {
                columnWidths[index] = column.Width;
            }
            index++;
        }
        var gridTable = new iText.Layout.Element.Table(columnWidths);
        gridTable.SetWidth(UnitValue.CreatePointValue(maxWidth));
        // Fixed layout makes iText use the given column widths instead of measuring the cell
        // content.
        gridTable.SetFixedLayout();
        // The header is drawn on the first page as well, not only on pages where the table
        // continues.
        gridTable.SetSkipFirstHeader(false);
        gridTable.SetBorder(new SolidBorder(0.5f));

        foreach (var headerCell in table.HeaderCells)
        {
            // iText fills header cells left to right and wraps by column count, so the spans in
            // this list must tile the header rows without gaps.
            AddHeaderCell(gridTable, headerCell.Value, (int)headerCell.ColSpan, (int)headerCell.RowSpan, headerCell.Style.IsBold, GetTextAlignment(headerCell.Style.Alignment), headerCell.Style.RotateLeft, headerCell.Height, headerCell.Style.BorderWidth.Right);
        }

        foreach (var dataRow in table.Rows)
        {
            if (dataRow.Index % 2 == 0)
            {
                color = new DeviceRgb(255, 255, 255);
            }
            else
            {
                color = new DeviceRgb(table.AlternateRowColor.R, table.AlternateRowColor.G, table.AlternateRowColor.B);
            }

            foreach (var column in table.Columns)
            {
                var style = dataRow[column.Index].Style;
                // Only font color, padding, alignment, boldness and right border come from the
                // cell style; font family and size come from the table's default cell style.
                AddCell(gridTable, dataRow[column.Index].Value.ToString(), new DeviceRgb(style.FontColor.R, style.FontColor.G, style.FontColor.B), style.Padding, GetTextAlignment(style.Alignment), style.IsBold, style.BorderWidth.Right);
            }
        }
        return gridTable;
    }

    /// <summary>
    /// Every header cell gets a gray background, centered vertical alignment, a 7-point fixed
    /// leading and the default header font size.
    /// </summary>
    private void AddHeaderCell(iText.Layout.Element.Table table, string content, int colSpan, int rowSpan, bool isBold, TextAlignment alignment, bool rotateLeft, float height, float right)
    {
        var paragraph = new Paragraph(content)
            .SetTextAlignment(alignment)
            .SetHorizontalAlignment(iText.Layout.Properties.HorizontalAlignment.CENTER)
            .SetFixedLeading(7f)
            .SetFont(fontRegular)
            .SetFontSize(fontHeaderCellSize);

        if (isBold)
        {
            paragraph.SetFont(fontRegularBold);
        }

        var cell = new Cell(rowSpan, colSpan)
            .Add(paragraph)
            .SetBackgroundColor(gray)
            .SetVerticalAlignment(VerticalAlignment.MIDDLE)
            .SetHorizontalAlignment(HorizontalAlignment.CENTER);

        // Rotated text turns a quarter turn counter-clockwise (π/2) and is left-aligned so it
        // starts at the bottom, where the cell content is anchored.
        if (rotateLeft)
        {
            paragraph
                .SetRotationAngle(Math.PI / 2)
                .SetTextAlignment(TextAlignment.LEFT);

            cell
                .SetVerticalAlignment(iText.Layout.Properties.VerticalAlignment.BOTTOM)
                .SetHorizontalAlignment(iText.Layout.Properties.HorizontalAlignment.CENTER);
        }

        // The height is applied as the paragraph width; after rotation that width runs vertically.
        if (height != 0)
        {
            paragraph.SetWidth(height);
        }

        // A right border width of zero keeps the cell's default border on that side.
        if (right != 0)
        {
            cell.SetBorderRight(new SolidBorder(right));
        }

        table.AddHeaderCell(cell);
    }

    private void AddCell(iText.Layout.Element.Table table, string content, Color color, SharpPadding padding, TextAlignment alignment, bool isBold, float right)
    {
        var paragraph = new Paragraph(content)
           .SetTextAlignment(alignment)
           .SetFixedLeading(7f)
           .SetFont(fontCellDefaultRegular)
           .SetFontSize(fontCellSize)
           .SetFontColor(color);

        if (isBold)
        {
            paragraph.SetFont(fontCellDefaultRegularBold);
        }

        // Padding values are cast to int, so 2.7 becomes 2 points.
        var cell = new iText.Layout.Element.Cell()
            .Add(paragraph)
            .SetBackgroundColor(this.color)
            .SetPaddingTop((float)(int)padding.Top)
            .SetPaddingRight((float)(int)padding.Right)
            .SetPaddingBottom((float)(int)padding.Bottom)
            .SetPaddingLeft((float)(int)padding.Left);

        if (right != 0)
        {
            cell.SetBorderRight(new SolidBorder(right));
        }

        table.AddCell(cell);
    }

    /// <summary>
    /// Maps the style's alignment names to iText alignments; any other string, including null,
    /// falls back to LEFT.
    /// </summary>
    private TextAlignment GetTextAlignment(string alignment)
    {
        if (alignment == "AlignLeft")
        {
            return TextAlignment.LEFT;
        }
        if (alignment == "AlignCenter")
        {
            return TextAlignment.CENTER;
        }
        if (alignment == "AlignRight")
        {
            return TextAlignment.RIGHT;
        }

        return TextAlignment.LEFT;
    }
}
