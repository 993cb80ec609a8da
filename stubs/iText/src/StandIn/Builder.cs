// Stand-in helper for iText's layout: turns paragraphs, tables, cells and images into MigraDoc objects.
using System;
using System.Collections.Generic;
using System.Linq;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using PdfSharp.Drawing;
using MD = MigraDoc.DocumentObjectModel;
using MDS = MigraDoc.DocumentObjectModel.Shapes;
using MDT = MigraDoc.DocumentObjectModel.Tables;

namespace iText.StandIn
{
    /// <summary>Room a cell keeps free around its content, in points.</summary>
    internal struct Pad
    {
        public double Top;
        public double Right;
        public double Bottom;
        public double Left;
    }

    internal static class Builder
    {
        /// <summary>The height a page of MigraDoc may have; used where only a first page is measured.</summary>
        internal const double TallPage = 14000;

        private const float DefaultCellPadding = 2;
        private static readonly Border DefaultCellBorder = new SolidBorder(0.5f);

        internal static MD.Document NewDocument()
        {
            FontCatalog.Install();
            var document = new MD.Document();
            var normal = document.Styles[MD.StyleNames.Normal];
            var style = TextStyle.Default();
            normal.Font.Name = style.Font.Family;
            normal.Font.Size = style.Size;
            normal.ParagraphFormat.SpaceBefore = 0;
            normal.ParagraphFormat.SpaceAfter = 0;
            return document;
        }

        internal static MD.Section AddSection(MD.Document document, double width, double height, double top, double right, double bottom, double left)
        {
            var section = document.AddSection();
            var setup = section.PageSetup;
            setup.Orientation = MD.Orientation.Portrait;
            setup.PageWidth = MD.Unit.FromPoint(width);
            setup.PageHeight = MD.Unit.FromPoint(height);
            setup.TopMargin = MD.Unit.FromPoint(top);
            setup.RightMargin = MD.Unit.FromPoint(right);
            setup.BottomMargin = MD.Unit.FromPoint(bottom);
            setup.LeftMargin = MD.Unit.FromPoint(left);
            setup.HeaderDistance = 0;
            setup.FooterDistance = 0;
            return section;
        }

        /// <summary>Adds a block element (paragraph, table or image) to a MigraDoc container.</summary>
        internal static void AddBlock(MD.DocumentElements target, IElement element, double available, TextStyle inherited, Pad pad, bool inCell)
        {
            switch (element)
            {
                case Paragraph paragraph:
                    AddParagraph(target, paragraph, available, inherited, pad, inCell);
                    break;
                case Table table:
                    AddTable(target, table, available, inherited, pad, inCell);
                    break;
                case Image image:
                    AddImageBlock(target, image, available, inherited, pad);
                    break;
                case AreaBreak _:
                    break;
                default:
                    throw new NotSupportedException("This element can't be laid out here: " + element.GetType().Name);
            }
        }

        /// <summary>An image at a fixed place of the page, over or under the flow.</summary>
        internal static void AddFixedImage(MD.Section section, Image image, double pageHeight)
        {
            image.GetSize(0, out double width, out double height);
            var shape = section.AddImage(Source(image));
            shape.LockAspectRatio = false;
            shape.Width = MD.Unit.FromPoint(width);
            shape.Height = MD.Unit.FromPoint(height);
            shape.RelativeHorizontal = MDS.RelativeHorizontal.Page;
            shape.RelativeVertical = MDS.RelativeVertical.Page;
            shape.Left = MD.Unit.FromPoint(image.FixedLeft.Value);
            shape.Top = MD.Unit.FromPoint(pageHeight - image.FixedBottom.Value - height);
            shape.WrapFormat.Style = MDS.WrapStyle.Through;
        }

        private static void AddParagraph(MD.DocumentElements target, Paragraph paragraph, double available, TextStyle inherited, Pad pad, bool inCell)
        {
            var style = inherited.With(paragraph);
            var align = style.Align.HasValue ? FromText(style.Align.Value) : FromBlockAlign(paragraph.GetValue(p => p.HorizontalAlignment));
            double padTop = paragraph.GetValue(p => p.PaddingTop) ?? 0;
            double padRight = paragraph.GetValue(p => p.PaddingRight) ?? 0;
            double padBottom = paragraph.GetValue(p => p.PaddingBottom) ?? 0;
            double padLeft = paragraph.GetValue(p => p.PaddingLeft) ?? 0;
            double marginTop = paragraph.GetValue(p => p.MarginTop) ?? 0;
            float? leading = paragraph.GetValue(p => p.Leading);
            double? rotation = paragraph.GetValue(p => p.Rotation);

            // iText turns a paragraph by any angle in radians. Here only angles whose sine is
            // beyond 0.5 either way, roughly 30° to 150° or 210° to 330°, become a text frame
            // turned a full quarter. For example, 60° is drawn as 90°. A smaller angle such as 20°
            // (0.349 rad, sine about 0.34) leaves the paragraph laid out unturned.
            if (rotation.HasValue && Math.Abs(Math.Sin(rotation.Value)) > 0.5)
            {
                AddRotatedParagraph(target, paragraph, style, align, leading, rotation.Value, inherited.BlockAlign, available, pad, inCell);
                return;
            }

            var result = target.AddParagraph();
            var format = result.Format;
            ApplyFormat(format, style, align, leading);
            double left = pad.Left + padLeft;
            double right = pad.Right + padRight;
            var width = paragraph.Get(p => p.Width);
            if (width != null)
            {
                double wanted = width.IsPercent ? available * width.Value / 100 : width.Value;
                double extra = available - pad.Left - pad.Right - wanted;
                if (extra > 0)
                {
                    var block = paragraph.GetValue(p => p.HorizontalAlignment);
                    if (block == HorizontalAlignment.CENTER)
                    {
                        left += extra / 2;
                        right += extra / 2;
                    }
                    else if (block == HorizontalAlignment.RIGHT)
                    {
                        left += extra;
                    }
                    else
                    {
                        right += extra;
                    }
                }
            }
            format.LeftIndent = MD.Unit.FromPoint(left);
            format.RightIndent = MD.Unit.FromPoint(right);
            format.SpaceBefore = MD.Unit.FromPoint(pad.Top + marginTop + padTop);
            format.SpaceAfter = MD.Unit.FromPoint(pad.Bottom + padBottom);
            FillText(result, paragraph, style, Math.Max(1, available - left - right));
        }

        /// <summary>
        /// A paragraph turned a quarter: a text frame whose text runs upward (counter-clockwise
        /// angle) or downward. Its length is the paragraph's width when set, else the text's.
        /// </summary>
        private static void AddRotatedParagraph(MD.DocumentElements target, Paragraph paragraph, TextStyle style, MD.ParagraphAlignment align,
            float? leading, double rotation, HorizontalAlignment? cellAlign, double available, Pad pad, bool inCell)
        {
            string text = PlainText(paragraph);
            string[] lines = text.Split('\n');
            double lineHeight = leading ?? style.Size * 1.2;
            double across = lineHeight * lines.Length + 2;
            double along;
            var width = paragraph.Get(p => p.Width);
            if (width != null && !width.IsPercent && width.Value > 0)
            {
                along = width.Value;
            }
            else
            {
                along = lines.Max(l => TextWidth(l, style)) + 4;
            }

            // In a cell the frame takes the cell's width; the text's lines start at the frame's left
            // edge (its top once turned), so a space before them places the text across the cell.
            double frameWidth = across;
            double spaceBefore = 0;
            if (inCell)
            {
                double room = Math.Max(across, available - 0.5);
                var block = paragraph.GetValue(p => p.HorizontalAlignment) ?? cellAlign ?? HorizontalAlignment.CENTER;
                double free = Math.Max(0, room - pad.Left - pad.Right - across);
                spaceBefore = pad.Left + (block == HorizontalAlignment.LEFT ? 0 : block == HorizontalAlignment.RIGHT ? free : free / 2);
                frameWidth = room;
            }
            var frame = target.AddTextFrame();
            frame.Orientation = Math.Sin(rotation) > 0 ? MDS.TextOrientation.Upward : MDS.TextOrientation.Downward;
            frame.MarginLeft = 0;
            frame.MarginRight = 0;
            frame.MarginTop = 0;
            frame.MarginBottom = 0;
            frame.Width = MD.Unit.FromPoint(frameWidth);
            frame.Height = MD.Unit.FromPoint(along);
            if (inCell)
            {
                frame.WrapFormat.DistanceTop = MD.Unit.FromPoint(pad.Top);
                frame.WrapFormat.DistanceBottom = MD.Unit.FromPoint(pad.Bottom);
            }
            var result = frame.AddParagraph();
            ApplyFormat(result.Format, style, align, leading);
            result.Format.SpaceBefore = MD.Unit.FromPoint(spaceBefore);
            FillText(result, paragraph, style, along);
        }

        private static void ApplyFormat(MD.ParagraphFormat format, TextStyle style, MD.ParagraphAlignment align, float? leading)
        {
            format.Alignment = align;
            ApplyFont(format.Font, style);
            if (leading.HasValue && leading.Value > 0)
            {
                format.LineSpacingRule = MD.LineSpacingRule.Exactly;
                format.LineSpacing = MD.Unit.FromPoint(leading.Value);
            }
        }

        private static void ApplyFont(MD.Font font, TextStyle style)
        {
            font.Name = style.Font.Family;
            font.Size = MD.Unit.FromPoint(style.Size);
            font.Bold = style.Bold || style.Font.Bold;
            font.Italic = style.Font.Italic;
            font.Color = ToColor(style.Color);
        }

        private static void FillText(MD.Paragraph result, Paragraph paragraph, TextStyle style, double available)
        {
            foreach (var child in paragraph.Children)
            {
                switch (child)
                {
                    case string s:
                        AddLines(result.AddFormattedText(), s);
                        break;
                    case Text run:
                        var runStyle = style.With(run);
                        var formatted = result.AddFormattedText();
                        ApplyFont(formatted.Font, runStyle);
                        AddLines(formatted, run.Content);
                        break;
                    case Image image:
                        AddInlineImage(result, image, available);
                        break;
                }
            }
        }

        private static void AddLines(MD.FormattedText target, string text)
        {
            var lines = (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) target.AddLineBreak();
                if (lines[i].Length > 0) target.AddText(lines[i]);
            }
        }

        private static string PlainText(Paragraph paragraph)
        {
            var parts = paragraph.Children.Select(c => c is string s ? s : (c as Text)?.Content ?? string.Empty);
            return string.Concat(parts).Replace("\r\n", "\n").Replace('\r', '\n');
        }

        internal static double TextWidth(string text, TextStyle style)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            FontCatalog.Install();
            var fontStyle = XFontStyleEx.Regular;
            if (style.Bold || style.Font.Bold) fontStyle |= XFontStyleEx.Bold;
            if (style.Font.Italic) fontStyle |= XFontStyleEx.Italic;
            var font = new XFont(style.Font.Family, Math.Max(1, style.Size), fontStyle);
            using (var gfx = XGraphics.CreateMeasureContext(new XSize(10000, 1000), XGraphicsUnit.Point, XPageDirection.Downwards))
            {
                return gfx.MeasureString(text, font).Width;
            }
        }

        private static void AddImageBlock(MD.DocumentElements target, Image image, double available, TextStyle inherited, Pad pad)
        {
            var holder = target.AddParagraph();
            var align = image.GetValue(p => p.HorizontalAlignment) ?? inherited.BlockAlign;
            holder.Format.Alignment = align.HasValue ? FromBlockAlign(align) : (inherited.Align.HasValue ? FromText(inherited.Align.Value) : MD.ParagraphAlignment.Left);
            holder.Format.LeftIndent = MD.Unit.FromPoint(pad.Left);
            holder.Format.RightIndent = MD.Unit.FromPoint(pad.Right);
            holder.Format.SpaceBefore = MD.Unit.FromPoint(pad.Top);
            holder.Format.SpaceAfter = MD.Unit.FromPoint(pad.Bottom);
            holder.Format.LineSpacingRule = MD.LineSpacingRule.Single;
            AddInlineImage(holder, image, Math.Max(1, available - pad.Left - pad.Right));
        }

        private static void AddInlineImage(MD.Paragraph target, Image image, double available)
        {
            image.GetSize(available, out double width, out double height);
            var shape = target.AddImage(Source(image));
            shape.LockAspectRatio = false;
            shape.Width = MD.Unit.FromPoint(width);
            shape.Height = MD.Unit.FromPoint(height);
        }

        private static string Source(Image image)
        {
            byte[] bytes = image.Data.Bytes;
            float? opacity = image.GetValue(p => p.Opacity);
            if (opacity.HasValue && opacity.Value < 1)
            {
                bytes = ImageTools.WithOpacity(bytes, Math.Max(0, opacity.Value));
            }
            return "base64:" + Convert.ToBase64String(bytes);
        }

        private static void AddTable(MD.DocumentElements target, Table table, double available, TextStyle inherited, Pad pad, bool inCell)
        {
            double room = Math.Max(1, available - pad.Left - pad.Right);
            double[] columns = ColumnWidths(table, room);
            double total = columns.Sum();
            var block = table.GetValue(p => p.HorizontalAlignment) ?? (inCell ? inherited.BlockAlign : null);
            var relative = table.Get(p => p.RelativePosition);
            // In iText, a relative position shifts the element without moving what is laid out
            // around it. Here a positive top offset becomes added space before the table, which
            // pushes the following content down. A negative top offset is dropped. Outside a cell,
            // the left offset becomes a row indent. The right and bottom offsets are not used.
            double before = (table.GetValue(p => p.MarginTop) ?? 0) + (relative != null && relative[1] > 0 ? relative[1] : 0);

            if (!inCell)
            {
                if (before > 0) AddSpacer(target, before);
                var built = BuildTable(table, columns, inherited);
                built.Rows.LeftIndent = MD.Unit.FromPoint(relative != null ? relative[0] : 0);
                if (block.HasValue) built.Rows.Alignment = FromRowAlign(block.Value);
                target.Add(built);
                return;
            }

            // MigraDoc cells hold no tables: a table inside a cell goes into a text frame of its own height.
            var measureDocument = NewDocument();
            var measureSection = AddSection(measureDocument, total, TallPage, 0, 0, 0, 0);
            measureSection.Add(BuildTable(table, columns, inherited));
            double height = Measure.ContentHeight(measureDocument);

            // MigraDoc does not split a text frame across pages. So, unlike iText, where a nested
            // table can break over a page, the inner table here stays whole at its measured
            // height.
            var frame = target.AddTextFrame();
            frame.MarginLeft = 0;
            frame.MarginRight = 0;
            frame.MarginTop = 0;
            frame.MarginBottom = 0;
            frame.Width = MD.Unit.FromPoint(total);
            frame.Height = MD.Unit.FromPoint(height);
            double offset = pad.Left;
            if (block == HorizontalAlignment.CENTER) offset += Math.Max(0, (room - total) / 2);
            else if (block == HorizontalAlignment.RIGHT) offset += Math.Max(0, room - total);
            frame.Left = MD.Unit.FromPoint(offset);
            frame.WrapFormat.DistanceTop = MD.Unit.FromPoint(pad.Top + before);
            frame.WrapFormat.DistanceBottom = MD.Unit.FromPoint(pad.Bottom);
            frame.Add(BuildTable(table, columns, inherited));
        }

        private static void AddSpacer(MD.DocumentElements target, double height)
        {
            var spacer = target.AddParagraph();
            spacer.Format.Font.Size = 1;
            spacer.Format.LineSpacingRule = MD.LineSpacingRule.Exactly;
            spacer.Format.LineSpacing = MD.Unit.FromPoint(height);
        }

        /// <summary>
        /// Column widths in points: the table's width when set (points or percent of the room),
        /// else all the room for percent columns or "use all available width", else the point
        /// widths given, shrunk to the room when wider.
        /// </summary>
        private static double[] ColumnWidths(Table table, double room)
        {
            var weights = table.ColumnWeights.Select(w => Math.Max(0.0, w)).ToArray();
            double sum = weights.Sum();
            if (sum <= 0)
            {
                weights = weights.Select(_ => 1.0).ToArray();
                sum = weights.Length;
            }
            double total;
            var width = table.Get(p => p.Width);
            if (width != null) total = width.IsPercent ? room * width.Value / 100 : width.Value;
            else if (table.PercentColumns || table.UsesAllWidth) total = room;
            else total = Math.Min(sum, room);
            if (total <= 0) total = room;
            return weights.Select(w => w * total / sum).ToArray();
        }

        private sealed class Placed
        {
            public Cell Cell;
            public int Row;
            public int Column;
            public int RowSpan;
            public int ColSpan;
        }

        /// <summary>
        /// Puts each cell into the next free slot, left to right and row by row. The rows are those
        /// a cell starts in; a row span reaching past them ends with the last one.
        /// </summary>
        private static List<Placed> Place(List<Cell> cells, int columns, out int rows)
        {
            var taken = new HashSet<long>();
            var placed = new List<Placed>();
            int row = 0;
            int column = 0;
            rows = 0;
            foreach (var cell in cells)
            {
                while (true)
                {
                    if (column >= columns)
                    {
                        row++;
                        column = 0;
                    }
                    if (taken.Contains(((long)row << 20) | (uint)column)) column++;
                    else break;
                }
                int colSpan = Math.Min(cell.ColSpan, columns - column);
                int rowSpan = cell.RowSpan;
                for (int r = row; r < row + rowSpan; r++)
                {
                    for (int c = column; c < column + colSpan; c++)
                    {
                        taken.Add(((long)r << 20) | (uint)c);
                    }
                }
                placed.Add(new Placed { Cell = cell, Row = row, Column = column, RowSpan = rowSpan, ColSpan = colSpan });
                rows = Math.Max(rows, row + 1);
                column += colSpan;
            }
            return placed;
        }

        private static MDT.Table BuildTable(Table table, double[] columns, TextStyle inherited)
        {
            var tableStyle = inherited.With(table);
            var result = new MDT.Table();
            result.TopPadding = 0;
            result.BottomPadding = 0;
            result.LeftPadding = 0;
            result.RightPadding = 0;
            foreach (var width in columns)
            {
                result.AddColumn(MD.Unit.FromPoint(width));
            }

            var header = Place(table.HeaderCells, columns.Length, out int headerRows);
            var body = Place(table.BodyCells, columns.Length, out int bodyRows);
            int totalRows = headerRows + bodyRows;
            for (int i = 0; i < totalRows; i++)
            {
                var row = result.AddRow();
                if (i < headerRows) row.HeadingFormat = true;
            }

            var outer = new[]
            {
                table.Get(p => p.BorderTop), table.Get(p => p.BorderRight), table.Get(p => p.BorderBottom), table.Get(p => p.BorderLeft),
            };
            foreach (var item in header)
            {
                FillCell(result, item, item.Row, headerRows, columns, tableStyle, outer, totalRows);
            }
            foreach (var item in body)
            {
                FillCell(result, item, headerRows + item.Row, totalRows, columns, tableStyle, outer, totalRows);
            }

            float? height = table.GetValue(p => p.Height);
            if (height.HasValue && totalRows > 0)
            {
                result.Rows.HeightRule = MDT.RowHeightRule.AtLeast;
                result.Rows.Height = MD.Unit.FromPoint(height.Value / totalRows);
            }
            if (table.GetValue(p => p.KeepTogether) == true && totalRows > 1)
            {
                result.Rows[0].KeepWith = totalRows - 1;
            }
            return result;
        }

        private static void FillCell(MDT.Table result, Placed item, int row, int rowLimit, double[] columns, TextStyle tableStyle, Border[] outer, int totalRows)
        {
            var cell = item.Cell;
            int rowSpan = Math.Min(item.RowSpan, rowLimit - row);
            var target = result.Rows[row].Cells[item.Column];
            if (item.ColSpan > 1) target.MergeRight = item.ColSpan - 1;
            if (rowSpan > 1) target.MergeDown = rowSpan - 1;

            int lastColumn = item.Column + item.ColSpan - 1;
            int lastRow = row + rowSpan - 1;
            SetBorder(target.Borders.Top, Side(cell.Get(p => p.BorderTop), row == 0 ? outer[0] : null));
            SetBorder(target.Borders.Right, Side(cell.Get(p => p.BorderRight), lastColumn == columns.Length - 1 ? outer[1] : null));
            SetBorder(target.Borders.Bottom, Side(cell.Get(p => p.BorderBottom), lastRow == totalRows - 1 ? outer[2] : null));
            SetBorder(target.Borders.Left, Side(cell.Get(p => p.BorderLeft), item.Column == 0 ? outer[3] : null));

            if (cell.TryGetBackground(out var background) && background != null)
            {
                target.Shading.Color = ToColor(background);
            }
            var vertical = cell.GetValue(p => p.VerticalAlignment);
            if (vertical.HasValue)
            {
                target.VerticalAlignment = vertical == VerticalAlignment.MIDDLE ? MDT.VerticalAlignment.Center
                    : vertical == VerticalAlignment.BOTTOM ? MDT.VerticalAlignment.Bottom : MDT.VerticalAlignment.Top;
            }

            var style = tableStyle.With(cell);
            style.BlockAlign = cell.GetValue(p => p.HorizontalAlignment);
            double width = 0;
            for (int c = item.Column; c <= lastColumn; c++) width += columns[c];
            var pad = new Pad
            {
                Top = cell.GetValue(p => p.PaddingTop) ?? DefaultCellPadding,
                Right = cell.GetValue(p => p.PaddingRight) ?? DefaultCellPadding,
                Bottom = cell.GetValue(p => p.PaddingBottom) ?? DefaultCellPadding,
                Left = cell.GetValue(p => p.PaddingLeft) ?? DefaultCellPadding,
            };
            for (int i = 0; i < cell.Children.Count; i++)
            {
                var childPad = new Pad
                {
                    Left = pad.Left,
                    Right = pad.Right,
                    Top = i == 0 ? pad.Top : 0,
                    Bottom = i == cell.Children.Count - 1 ? pad.Bottom : 0,
                };
                AddBlock(target.Elements, cell.Children[i], width, style, childPad, true);
            }
        }

        /// <summary>The cell's own side, else the default thin line; on the table's edge the table's border when it is wider.</summary>
        private static Border Side(Border own, Border tableEdge)
        {
            var side = own ?? DefaultCellBorder;
            if (tableEdge != null && tableEdge.Width > side.Width) side = tableEdge;
            return side;
        }

        private static void SetBorder(MD.Border target, Border source)
        {
            if (source == null || source.Width <= 0)
            {
                target.Visible = false;
                return;
            }
            target.Visible = true;
            target.Style = MD.BorderStyle.Single;
            target.Width = MD.Unit.FromPoint(source.Width);
            target.Color = ToColor(source.Color);
        }

        private static MD.Color ToColor(iText.Kernel.Colors.Color color)
        {
            if (color == null) return MD.Colors.Black;
            return new MD.Color((byte)color.R, (byte)color.G, (byte)color.B);
        }

        private static MD.ParagraphAlignment FromText(TextAlignment align)
        {
            switch (align)
            {
                case TextAlignment.CENTER: return MD.ParagraphAlignment.Center;
                case TextAlignment.RIGHT: return MD.ParagraphAlignment.Right;
                case TextAlignment.JUSTIFIED: return MD.ParagraphAlignment.Justify;
                default: return MD.ParagraphAlignment.Left;
            }
        }

        private static MD.ParagraphAlignment FromBlockAlign(HorizontalAlignment? align)
        {
            switch (align)
            {
                case HorizontalAlignment.CENTER: return MD.ParagraphAlignment.Center;
                case HorizontalAlignment.RIGHT: return MD.ParagraphAlignment.Right;
                default: return MD.ParagraphAlignment.Left;
            }
        }

        private static MDT.RowAlignment FromRowAlign(HorizontalAlignment align)
        {
            switch (align)
            {
                case HorizontalAlignment.CENTER: return MDT.RowAlignment.Center;
                case HorizontalAlignment.RIGHT: return MDT.RowAlignment.Right;
                default: return MDT.RowAlignment.Left;
            }
        }
    }
}
