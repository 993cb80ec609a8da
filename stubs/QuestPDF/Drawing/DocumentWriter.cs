// Stands in for QuestPDF's layout engine and PDF output: turns the element tree into a MigraDoc document rendered by PDFsharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using PdfSharp.Drawing;
using QuestPDF.Infrastructure;
using MdColor = MigraDoc.DocumentObjectModel.Color;
using MdUnit = MigraDoc.DocumentObjectModel.Unit;
using QColor = QuestPDF.Infrastructure.Color;

namespace QuestPDF.Drawing
{
    internal static class DocumentWriter
    {
        private const string DefaultFontFamily = "Arial";
        private const float DefaultFontSize = 12f;

        /// <summary>Where the content goes, and the space and styles it inherits.</summary>
        private sealed class Context
        {
            internal float Width;
            internal float Indent;
            internal float RightIndent;
            internal float Scale = 1f;
            internal float? MaxHeight;
            internal float? FillHeight;
            internal HorizontalAlign Align = HorizontalAlign.Left;
            internal TextStyle Style = TextStyle.Default;

            internal Context Copy()
            {
                return (Context)MemberwiseClone();
            }

            /// <summary>The context of a table cell or row item of the given width.</summary>
            internal Context ForCell(float width)
            {
                var cell = Copy();
                cell.Width = width;
                cell.Indent = 0;
                cell.RightIndent = 0;
                cell.MaxHeight = null;
                cell.Align = HorizontalAlign.Left;
                return cell;
            }
        }

        /// <summary>The decorations of one container, gathered down to its content.</summary>
        private sealed class Box
        {
            internal float PaddingTop;
            internal float PaddingRight;
            internal float PaddingBottom;
            internal float PaddingLeft;
            internal float? BorderTop;
            internal float? BorderRight;
            internal float? BorderBottom;
            internal float? BorderLeft;
            internal QColor? BorderColor;
            internal QColor? Background;
            internal VerticalAlign? Vertical;
            internal float? Height;
            internal float Rotate;

            /// <summary>
            /// A turn counts only by side here. An angle within 45 degrees of 0 or 180 draws
            /// unrotated. Any other angle draws as a quarter turn: up when its remainder is
            /// negative, down otherwise. Only text is measured for its length. QuestPDF's Rotate
            /// draws any content at the exact angle given, so 180 turns it upside down and 30 tilts
            /// it.
            /// </summary>
            internal bool Rotated => Math.Abs(Math.IEEERemainder(Rotate, 180)) > 45;

            internal bool NeedsFrame => Background?.Alpha > 0 || Height.HasValue || Rotated
                || new[] { BorderTop, BorderRight, BorderBottom, BorderLeft }.Any(b => b > 0);
        }

        internal static void Write(IDocument document, string filePath)
        {
            // Laid out in full first, so a document that fails leaves no file behind.
            using (var pdf = new MemoryStream())
            {
                Write(document, pdf);
                File.WriteAllBytes(filePath, pdf.ToArray());
            }
        }

        internal static void Write(IDocument document, Stream output)
        {
            iText.StandIn.FontCatalog.Install();
            var model = new DocumentModel();
            document.Compose(model);
            if (model.Pages.Count == 0)
            {
                throw new InvalidOperationException("The document has no page to write.");
            }

            var md = NewDocument();
            foreach (var page in model.Pages)
            {
                AddSection(md, page);
            }

            var renderer = new PdfDocumentRenderer { Document = md };
            renderer.RenderDocument();

            var metadata = document.GetMetadata() ?? new DocumentMetadata();
            var info = renderer.PdfDocument.Info;
            info.Title = metadata.Title ?? string.Empty;
            info.Author = metadata.Author ?? string.Empty;
            info.Subject = metadata.Subject ?? string.Empty;
            info.Keywords = metadata.Keywords ?? string.Empty;
            info.Creator = metadata.Creator ?? string.Empty;
            info.Elements.SetString("/Producer", metadata.Producer ?? string.Empty);
            info.CreationDate = metadata.CreationDate.LocalDateTime;
            info.ModificationDate = metadata.ModifiedDate.LocalDateTime;
            renderer.PdfDocument.Save(output, false);
        }

        private static Document NewDocument()
        {
            var md = new Document();
            var normal = md.Styles[StyleNames.Normal];
            normal.Font.Name = DefaultFontFamily;
            normal.Font.Size = DefaultFontSize;
            normal.ParagraphFormat.SpaceBefore = 0;
            normal.ParagraphFormat.SpaceAfter = 0;
            return md;
        }

        /// <summary>
        /// One section per page template. The header starts at the top margin and the footer ends
        /// at the bottom margin; the body runs between them, so its margins take in their heights.
        /// </summary>
        private static void AddSection(Document md, PageModel page)
        {
            var width = page.Size.Width - page.MarginLeft - page.MarginRight;
            var headerHeight = Measure(page.Header, width);
            var footerHeight = Measure(page.Footer, width);
            if (headerHeight + footerHeight >= page.Size.Height - page.MarginTop - page.MarginBottom)
            {
                throw new InvalidOperationException("The page header and footer leave no room for the content.");
            }

            var section = md.AddSection();
            var setup = section.PageSetup;
            setup.Orientation = Orientation.Portrait;
            setup.PageWidth = MdUnit.FromPoint(page.Size.Width);
            setup.PageHeight = MdUnit.FromPoint(page.Size.Height);
            setup.LeftMargin = MdUnit.FromPoint(page.MarginLeft);
            setup.RightMargin = MdUnit.FromPoint(page.MarginRight);
            setup.HeaderDistance = MdUnit.FromPoint(page.MarginTop);
            setup.TopMargin = MdUnit.FromPoint(page.MarginTop + headerHeight);
            setup.FooterDistance = MdUnit.FromPoint(page.MarginBottom);
            setup.BottomMargin = MdUnit.FromPoint(page.MarginBottom + footerHeight);

            RenderSlot(page.Header, section.Headers.Primary.Elements, new Context { Width = width }, null);
            var bodyHeight = page.Size.Height - page.MarginTop - page.MarginBottom - headerHeight - footerHeight;
            RenderSlot(page.Content, section.Elements, new Context { Width = width, FillHeight = bodyHeight - 1f }, null);
            RenderSlot(page.Footer, section.Footers.Primary.Elements, new Context { Width = width }, null);
        }

        /// <summary>
        /// The height the container's content takes at that width, laid out alone on a tall page.
        /// </summary>
        private static float Measure(Slot slot, float width)
        {
            if (slot.Child == null)
            {
                return 0f;
            }

            var md = NewDocument();
            var section = md.AddSection();
            var setup = section.PageSetup;
            setup.PageWidth = MdUnit.FromPoint(width);
            setup.PageHeight = MdUnit.FromPoint(14000);
            setup.LeftMargin = setup.RightMargin = setup.TopMargin = setup.BottomMargin = 0;
            RenderSlot(slot, section.Elements, new Context { Width = width }, null);
            var renderer = new DocumentRenderer(md);
            renderer.PrepareDocument();
            var infos = renderer.GetRenderInfoFromPage(1) ?? new RenderInfo[0];
            return infos.Select(i => (float)(i.LayoutInfo.ContentArea.Y.Point + i.LayoutInfo.ContentArea.Height.Point))
                .DefaultIfEmpty(0f).Max();
        }

        /// <summary>
        /// Renders a container. In a table cell the decorations go on the cell; elsewhere borders,
        /// background, height and rotation need a one-cell table around the content, while padding
        /// becomes indents and spacing.
        /// </summary>
        private static void RenderSlot(Slot slot, DocumentElements target, Context parent, Cell cell)
        {
            var context = parent.Copy();
            var box = new Box();
            var content = Unwrap(slot, context, box);
            var fillHeight = context.FillHeight;
            context.FillHeight = null;

            if (cell == null && box.NeedsFrame)
            {
                var frame = AddTable(target, context.Indent, context.Width);
                var row = frame.AddRow();
                if (fillHeight.HasValue && !box.Height.HasValue)
                {
                    // A framed page body (background, border) fills the space between header and footer.
                    row.Height = MdUnit.FromPoint(fillHeight.Value);
                    row.HeightRule = RowHeightRule.AtLeast;
                }

                context.Indent = 0;
                context.RightIndent = 0;
                cell = row.Cells[0];
                target = cell.Elements;
            }

            if (cell != null)
            {
                ApplyBox(cell, box);
            }

            context.Indent += box.PaddingLeft;
            context.RightIndent += box.PaddingRight;
            context.Width = Math.Max(1f, context.Width - box.PaddingLeft - box.PaddingRight);
            if (box.Height.HasValue)
            {
                context.MaxHeight = Math.Max(1f, box.Height.Value - box.PaddingTop - box.PaddingBottom);
            }

            AddSpace(target, box.PaddingTop);
            if (box.Rotated && content != null)
            {
                RenderRotated(content, target, context, box);
            }
            else
            {
                RenderContent(content, target, context);
            }

            AddSpace(target, box.PaddingBottom);
        }

        /// <summary>
        /// Nested decorations fold into one box. Paddings add up. The innermost set border widths,
        /// border color and vertical alignment win, and the outermost background wins. In QuestPDF
        /// each Background and Border wraps its own child and draws on its own, so two backgrounds
        /// or two borders with padding between them both show, while here only one of each does.
        /// </summary>
        private static object Unwrap(Slot slot, Context context, Box box)
        {
            var node = slot.Child;
            while (node is Decoration d)
            {
                var scale = context.Scale;
                box.PaddingTop += d.PaddingTop * scale;
                box.PaddingRight += d.PaddingRight * scale;
                box.PaddingBottom += d.PaddingBottom * scale;
                box.PaddingLeft += d.PaddingLeft * scale;
                box.BorderTop = d.BorderTop * scale ?? box.BorderTop;
                box.BorderRight = d.BorderRight * scale ?? box.BorderRight;
                box.BorderBottom = d.BorderBottom * scale ?? box.BorderBottom;
                box.BorderLeft = d.BorderLeft * scale ?? box.BorderLeft;
                box.BorderColor = d.BorderColor ?? box.BorderColor;
                box.Background = box.Background ?? d.Background;
                box.Vertical = d.Vertical ?? box.Vertical;
                if (d.Height.HasValue)
                {
                    box.Height = Math.Min(box.Height ?? float.MaxValue, d.Height.Value * scale);
                }

                box.Rotate += d.Rotate ?? 0;
                context.Align = d.Horizontal ?? context.Align;
                context.Scale *= d.Scale ?? 1f;
                if (d.Style != null)
                {
                    context.Style = context.Style.Merge(d.Style);
                }

                node = d.Inner.Child;
            }

            return node;
        }

        private static void ApplyBox(Cell cell, Box box)
        {
            var color = box.BorderColor ?? QColor.FromRGB(0, 0, 0);
            ApplyBorder(cell.Borders.Top, box.BorderTop, color);
            ApplyBorder(cell.Borders.Right, box.BorderRight, color);
            ApplyBorder(cell.Borders.Bottom, box.BorderBottom, color);
            ApplyBorder(cell.Borders.Left, box.BorderLeft, color);
            if (box.Background.HasValue && box.Background.Value.Alpha > 0)
            {
                cell.Shading.Color = ToMigraDoc(box.Background.Value);
            }

            if (box.Vertical.HasValue)
            {
                cell.VerticalAlignment = box.Vertical == VerticalAlign.Middle ? VerticalAlignment.Center
                    : box.Vertical == VerticalAlign.Bottom ? VerticalAlignment.Bottom : VerticalAlignment.Top;
            }

            if (box.Height.HasValue && cell.Row.Height.Point < box.Height.Value)
            {
                cell.Row.Height = MdUnit.FromPoint(box.Height.Value);
                cell.Row.HeightRule = RowHeightRule.AtLeast;
            }
        }

        private static void ApplyBorder(Border border, float? width, QColor color)
        {
            if (!width.HasValue)
            {
                return;
            }

            if (width.Value <= 0)
            {
                border.Visible = false;
                return;
            }

            border.Width = MdUnit.FromPoint(width.Value);
            border.Color = ToMigraDoc(color);
        }

        private static void RenderContent(object content, DocumentElements target, Context context)
        {
            switch (content)
            {
                case TextBlock text:
                    AddText(text, target, context);
                    break;
                case ImageBlock image:
                    AddImage(image, target, context);
                    break;
                case ColumnBlock column:
                    for (var i = 0; i < column.Items.Count; i++)
                    {
                        if (i > 0)
                        {
                            AddSpace(target, column.Spacing * context.Scale);
                        }

                        RenderSlot(column.Items[i], target, context, null);
                    }

                    break;
                case RowBlock row:
                    AddRow(row, target, context);
                    break;
                case TableBlock table:
                    AddTable(table, target, context);
                    break;
            }
        }

        private static void AddText(TextBlock block, DocumentElements target, Context context)
        {
            var style = context.Style.Merge(block.Style);
            var paragraph = target.AddParagraph();
            var format = paragraph.Format;
            ApplyFont(format.Font, style, context.Scale);
            format.Alignment = ToMigraDoc(block.Alignment ?? context.Align);
            format.LeftIndent = MdUnit.FromPoint(context.Indent);
            format.RightIndent = MdUnit.FromPoint(context.RightIndent);
            if (style.LineHeight.HasValue && style.LineHeight.Value > 0)
            {
                format.LineSpacingRule = LineSpacingRule.Multiple;
                format.LineSpacing = style.LineHeight.Value;
            }

            foreach (var span in block.Spans)
            {
                var spanStyle = style.Merge(span.Style);
                var lines = span.Text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                for (var i = 0; i < lines.Length; i++)
                {
                    if (i > 0)
                    {
                        paragraph.AddLineBreak();
                    }

                    if (lines[i].Length > 0)
                    {
                        ApplyFont(paragraph.AddFormattedText(lines[i]).Font, spanStyle, context.Scale);
                    }
                }

                if (span.EndsLine)
                {
                    paragraph.AddLineBreak();
                }
            }
        }

        /// <summary>
        /// Fits the image to the container's width, or with FitHeight to its height, keeping its
        /// proportions and never going past either limit.
        /// </summary>
        private static void AddImage(ImageBlock block, DocumentElements target, Context context)
        {
            double pixelWidth, pixelHeight;
            try
            {
                using (var stream = new MemoryStream(block.Data))
                using (var image = XImage.FromStream(stream))
                {
                    pixelWidth = image.PixelWidth;
                    pixelHeight = image.PixelHeight;
                }
            }
            catch (Exception ex) when (!(ex is OutOfMemoryException))
            {
                throw new ArgumentException("The image data could not be read as a PNG, JPEG or BMP image.", ex);
            }

            var aspect = pixelWidth / Math.Max(1, pixelHeight);
            double width, height;
            if (block.FitHeight && context.MaxHeight.HasValue)
            {
                height = context.MaxHeight.Value;
                width = height * aspect;
            }
            else
            {
                width = context.Width;
                height = width / aspect;
            }

            if (width > context.Width)
            {
                width = context.Width;
                height = width / aspect;
            }

            if (context.MaxHeight.HasValue && height > context.MaxHeight.Value)
            {
                height = context.MaxHeight.Value;
                width = height * aspect;
            }

            var paragraph = target.AddParagraph();
            paragraph.Format.Alignment = ToMigraDoc(context.Align);
            paragraph.Format.LeftIndent = MdUnit.FromPoint(context.Indent);
            paragraph.Format.RightIndent = MdUnit.FromPoint(context.RightIndent);
            paragraph.Format.Font.Size = 1;
            var picture = paragraph.AddImage("base64:" + Convert.ToBase64String(block.Data));
            picture.Width = MdUnit.FromPoint(width);
            picture.Height = MdUnit.FromPoint(height);
        }

        private static void AddRow(RowBlock row, DocumentElements target, Context context)
        {
            if (row.Items.Count == 0)
            {
                return;
            }

            var widths = Distribute(row.Items.Select(i => i.Key).ToList(), context);
            var table = AddTable(target, context.Indent, widths);
            var tableRow = table.AddRow();
            for (var i = 0; i < row.Items.Count; i++)
            {
                RenderSlot(row.Items[i].Value, tableRow.Cells[i].Elements, context.ForCell(widths[i]), tableRow.Cells[i]);
            }
        }

        private static void AddTable(TableBlock block, DocumentElements target, Context context)
        {
            if (block.Columns.Count == 0)
            {
                if (block.Cells.Count > 0 || block.HeaderCells.Count > 0)
                {
                    throw new InvalidOperationException("The table has cells but defines no columns (ColumnsDefinition is empty).");
                }

                return;
            }

            var widths = Distribute(block.Columns, context);
            var table = AddTable(target, context.Indent, widths);
            if (widths.Sum() < context.Width - 0.5f && context.Align != HorizontalAlign.Left)
            {
                table.Rows.LeftIndent = 0;
                table.Rows.Alignment = context.Align == HorizontalAlign.Right ? RowAlignment.Right : RowAlignment.Center;
            }

            PlaceCells(table, block.HeaderCells, true, widths, context);
            PlaceCells(table, block.Cells, false, widths, context);
        }

        /// <summary>
        /// Puts each cell at the next place, left to right and then down, where its spans fit
        /// beside the places the spans of earlier cells hold.
        /// </summary>
        private static void PlaceCells(Table table, List<Slot> cells, bool heading, float[] widths, Context context)
        {
            var columns = widths.Length;
            var firstRow = table.Rows.Count;
            var taken = new HashSet<long>();
            int row = 0, column = 0;
            foreach (var cell in cells)
            {
                var columnSpan = (int)Math.Max(1u, cell.ColumnSpan);
                var rowSpan = (int)Math.Max(1u, cell.RowSpan);
                if (columnSpan > columns)
                {
                    throw new InvalidOperationException($"A cell spans {columnSpan} columns but the table has {columns}.");
                }

                while (true)
                {
                    if (column + columnSpan > columns)
                    {
                        row++;
                        column = 0;
                        continue;
                    }

                    var free = true;
                    for (var r = row; r < row + rowSpan && free; r++)
                    {
                        for (var c = column; c < column + columnSpan && free; c++)
                        {
                            free = !taken.Contains(((long)r << 32) | (uint)c);
                        }
                    }

                    if (free)
                    {
                        break;
                    }

                    column++;
                }

                for (var r = row; r < row + rowSpan; r++)
                {
                    for (var c = column; c < column + columnSpan; c++)
                    {
                        taken.Add(((long)r << 32) | (uint)c);
                    }
                }

                while (table.Rows.Count < firstRow + row + rowSpan)
                {
                    table.AddRow().HeadingFormat = heading;
                }

                var target = table.Rows[firstRow + row].Cells[column];
                target.MergeRight = columnSpan - 1;
                target.MergeDown = rowSpan - 1;
                var width = widths.Skip(column).Take(columnSpan).Sum();
                RenderSlot(cell, target.Elements, context.ForCell(width), target);
                column += columnSpan;
            }
        }

        /// <summary>
        /// Text turned a quarter: a text frame whose lines run up (or down) the cell, as long as
        /// the height given to it or as the longest line.
        /// </summary>
        private static void RenderRotated(object content, DocumentElements target, Context context, Box box)
        {
            var upward = Math.IEEERemainder(box.Rotate, 360) < 0;
            var length = context.MaxHeight ?? 0f;
            if (content is TextBlock text)
            {
                length = Math.Max(length, MeasureLongestLine(text, context) + 2f);
            }

            var frame = target.AddTextFrame();
            frame.Orientation = upward ? TextOrientation.Upward : TextOrientation.Downward;
            frame.Width = MdUnit.FromPoint(context.Width);
            frame.Height = MdUnit.FromPoint(Math.Max(1f, length));
            frame.Left = ShapePosition.Center;
            var inner = context.Copy();
            inner.Width = Math.Max(1f, length);
            inner.Indent = 0;
            inner.RightIndent = 0;
            inner.MaxHeight = null;
            RenderContent(content, frame.Elements, inner);
        }

        private static float MeasureLongestLine(TextBlock block, Context context)
        {
            var style = context.Style.Merge(block.Style);
            var measure = XGraphics.CreateMeasureContext(new XSize(10000, 10000), XGraphicsUnit.Point, XPageDirection.Downwards);
            double longest = 0, line = 0;
            foreach (var span in block.Spans)
            {
                var spanStyle = style.Merge(span.Style);
                var font = new XFont(FamilyOf(spanStyle), (spanStyle.Size ?? DefaultFontSize) * context.Scale,
                    spanStyle.IsBold == true ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                var pieces = span.Text.Split('\n');
                for (var i = 0; i < pieces.Length; i++)
                {
                    if (i > 0)
                    {
                        line = 0;
                    }

                    line += measure.MeasureString(pieces[i], font).Width;
                    longest = Math.Max(longest, line);
                }

                if (span.EndsLine)
                {
                    line = 0;
                }
            }

            return (float)longest;
        }

        /// <summary>Constant widths as given (scaled); relative ones share what is left by weight.</summary>
        private static float[] Distribute(IList<Track> tracks, Context context)
        {
            var constant = tracks.Where(t => !t.Relative).Sum(t => t.Size * context.Scale);
            var weights = tracks.Where(t => t.Relative).Sum(t => t.Size);
            var left = Math.Max(0f, context.Width - constant);
            return tracks
                .Select(t => Math.Max(1f, t.Relative ? (weights > 0 ? left * t.Size / weights : 0f) : t.Size * context.Scale))
                .ToArray();
        }

        private static Table AddTable(DocumentElements target, float indent, params float[] widths)
        {
            var table = target.AddTable();
            table.LeftPadding = 0;
            table.RightPadding = 0;
            table.TopPadding = 0;
            table.BottomPadding = 0;
            table.Rows.LeftIndent = MdUnit.FromPoint(indent);
            foreach (var width in widths)
            {
                table.AddColumn(MdUnit.FromPoint(width));
            }

            return table;
        }

        /// <summary>An empty paragraph exactly that high.</summary>
        private static void AddSpace(DocumentElements target, float height)
        {
            if (height <= 0)
            {
                return;
            }

            var format = target.AddParagraph().Format;
            format.Font.Size = MdUnit.FromPoint(Math.Min(height, 1f));
            format.LineSpacingRule = LineSpacingRule.Exactly;
            format.LineSpacing = MdUnit.FromPoint(height);
        }

        private static void ApplyFont(Font font, TextStyle style, float scale)
        {
            font.Name = FamilyOf(style);
            font.Size = MdUnit.FromPoint((style.Size ?? DefaultFontSize) * scale);
            font.Bold = style.IsBold ?? false;
            if (style.Color.HasValue)
            {
                font.Color = ToMigraDoc(style.Color.Value);
            }
        }

        private static string FamilyOf(TextStyle style)
        {
            return style.FontFamilies?.FirstOrDefault(f => !string.IsNullOrWhiteSpace(f)) ?? DefaultFontFamily;
        }

        private static ParagraphAlignment ToMigraDoc(HorizontalAlign align)
        {
            return align == HorizontalAlign.Center ? ParagraphAlignment.Center
                : align == HorizontalAlign.Right ? ParagraphAlignment.Right : ParagraphAlignment.Left;
        }

        private static MdColor ToMigraDoc(QColor color)
        {
            return MdColor.FromArgb(color.Alpha, color.Red, color.Green, color.Blue);
        }
    }
}
