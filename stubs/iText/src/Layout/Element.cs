// Stand-in for iText's iText.Layout.Element: paragraphs, text runs, tables and cells, images and area breaks as the callers build them.
using System;
using System.Collections.Generic;
using iText.IO.Image;
using iText.Layout.Properties;
using iText.Layout.Renderer;
using iText.StandIn;

namespace iText.Layout.Element
{
    public interface IElement
    {
        IRenderer CreateRendererSubTree();
    }

    public interface IBlockElement : IElement
    {
    }

    public interface ILeafElement : IElement
    {
    }

    public abstract class AbstractElement<T> : ElementPropertyContainer<T>, IElement
        where T : AbstractElement<T>
    {
        public T AddStyle(Style style)
        {
            if (style == null) throw new ArgumentNullException(nameof(style));
            OwnStyles.Add(style);
            return (T)this;
        }

        /// <summary>A renderer that measures this element (see <see cref="IRenderer.Layout"/>).</summary>
        public IRenderer CreateRendererSubTree()
        {
            return new ElementRenderer(this);
        }
    }

    public abstract class BlockElement<T> : AbstractElement<T>
        where T : BlockElement<T>
    {
        public T SetPadding(float commonPadding)
        {
            return SetPaddings(commonPadding, commonPadding, commonPadding, commonPadding);
        }

        public T SetPaddings(float paddingTop, float paddingRight, float paddingBottom, float paddingLeft)
        {
            OwnProps.PaddingTop = paddingTop;
            OwnProps.PaddingRight = paddingRight;
            OwnProps.PaddingBottom = paddingBottom;
            OwnProps.PaddingLeft = paddingLeft;
            return (T)this;
        }

        public T SetPaddingTop(float value)
        {
            OwnProps.PaddingTop = value;
            return (T)this;
        }

        public T SetPaddingRight(float value)
        {
            OwnProps.PaddingRight = value;
            return (T)this;
        }

        public T SetPaddingBottom(float value)
        {
            OwnProps.PaddingBottom = value;
            return (T)this;
        }

        public T SetPaddingLeft(float value)
        {
            OwnProps.PaddingLeft = value;
            return (T)this;
        }

        public T SetMarginTop(float value)
        {
            OwnProps.MarginTop = value;
            return (T)this;
        }

        public T SetVerticalAlignment(VerticalAlignment? verticalAlignment)
        {
            OwnProps.VerticalAlignment = verticalAlignment;
            return (T)this;
        }

        public T SetWidth(UnitValue width)
        {
            OwnProps.Width = width;
            return (T)this;
        }

        public T SetWidth(float width)
        {
            OwnProps.Width = UnitValue.CreatePointValue(width);
            return (T)this;
        }

        /// <summary>The least height, in points.</summary>
        public T SetHeight(float height)
        {
            OwnProps.Height = height;
            return (T)this;
        }

        public T SetKeepTogether(bool keepTogether)
        {
            OwnProps.KeepTogether = keepTogether;
            return (T)this;
        }

        /// <summary>Turns the element counter-clockwise by the angle (a quarter turn is π/2).</summary>
        public T SetRotationAngle(double angleInRadians)
        {
            OwnProps.Rotation = angleInRadians;
            return (T)this;
        }
    }

    public class AreaBreak : AbstractElement<AreaBreak>
    {
        public AreaBreak()
        {
        }

        public AreaBreak(AreaBreakType? areaBreakType)
        {
        }
    }

    /// <summary>A run of text with its own font properties inside a paragraph.</summary>
    public class Text : AbstractElement<Text>, ILeafElement
    {
        internal string Content { get; }

        public Text(string text)
        {
            Content = text ?? string.Empty;
        }
    }

    public class Paragraph : BlockElement<Paragraph>, IBlockElement
    {
        /// <summary>Strings, <see cref="Text"/> runs and inline <see cref="Image"/>s in order.</summary>
        internal List<object> Children { get; } = new List<object>();

        public Paragraph()
        {
        }

        public Paragraph(string text)
        {
            if (text != null) Children.Add(text);
        }

        public Paragraph(Text text)
        {
            if (text != null) Children.Add(text);
        }

        public Paragraph Add(string text)
        {
            if (text != null) Children.Add(text);
            return this;
        }

        public Paragraph Add(ILeafElement element)
        {
            if (element != null) Children.Add(element);
            return this;
        }

        /// <summary>The distance from one baseline to the next, in points.</summary>
        public Paragraph SetFixedLeading(float leading)
        {
            OwnProps.Leading = leading;
            return this;
        }
    }

    public class Cell : BlockElement<Cell>
    {
        internal int RowSpan { get; }
        internal int ColSpan { get; }
        internal List<IElement> Children { get; } = new List<IElement>();

        public Cell()
            : this(1, 1)
        {
        }

        public Cell(int rowspan, int colspan)
        {
            RowSpan = Math.Max(1, rowspan);
            ColSpan = Math.Max(1, colspan);
        }

        public Cell Add(IBlockElement element)
        {
            if (element != null) Children.Add(element);
            return this;
        }

        public Cell Add(Image element)
        {
            if (element != null) Children.Add(element);
            return this;
        }
    }

    /// <summary>
    /// A table whose cells fill the columns left to right, row by row, each taking the next slot a
    /// row span above hasn't taken. Header cells form rows repeated on each page.
    /// </summary>
    public class Table : BlockElement<Table>, IBlockElement
    {
        internal float[] ColumnWeights { get; }
        internal bool PercentColumns { get; }
        internal bool UsesAllWidth { get; private set; }
        internal List<Cell> HeaderCells { get; } = new List<Cell>();
        internal List<Cell> BodyCells { get; } = new List<Cell>();

        public Table(UnitValue[] columnWidths)
        {
            if (columnWidths == null || columnWidths.Length == 0) throw new ArgumentException("A table needs at least one column.", nameof(columnWidths));
            ColumnWeights = new float[columnWidths.Length];
            for (int i = 0; i < columnWidths.Length; i++) ColumnWeights[i] = columnWidths[i].Value;
            PercentColumns = columnWidths[0].IsPercent;
        }

        /// <summary>Column widths in points.</summary>
        public Table(float[] pointColumnWidths)
        {
            if (pointColumnWidths == null || pointColumnWidths.Length == 0) throw new ArgumentException("A table needs at least one column.", nameof(pointColumnWidths));
            ColumnWeights = (float[])pointColumnWidths.Clone();
        }

        public Table AddCell(Cell cell)
        {
            BodyCells.Add(cell ?? throw new ArgumentNullException(nameof(cell)));
            return this;
        }

        public Table AddHeaderCell(Cell headerCell)
        {
            HeaderCells.Add(headerCell ?? throw new ArgumentNullException(nameof(headerCell)));
            return this;
        }

        /// <summary>The column widths given are kept (this stand-in never sizes columns by their content).</summary>
        public Table SetFixedLayout()
        {
            return this;
        }

        /// <summary>The header shows on every page of the table, the first included (skipping it there is not supported).</summary>
        public Table SetSkipFirstHeader(bool skipFirstHeader)
        {
            if (skipFirstHeader) throw new NotSupportedException("The header is repeated on every page of the table.");
            return this;
        }

        public Table UseAllAvailableWidth()
        {
            UsesAllWidth = true;
            return this;
        }
    }

    public class Image : AbstractElement<Image>, ILeafElement
    {
        internal ImageData Data { get; }
        internal float? FitWidth { get; private set; }
        internal float? FitHeight { get; private set; }
        internal float? AbsoluteWidth { get; private set; }
        internal float? AbsoluteHeight { get; private set; }
        internal float? FixedLeft { get; private set; }
        internal float? FixedBottom { get; private set; }

        public Image(ImageData img)
        {
            Data = img ?? throw new ArgumentNullException(nameof(img));
        }

        /// <summary>Scales the image, keeping its proportions, to the largest size that fits the box.</summary>
        public Image ScaleToFit(float fitWidth, float fitHeight)
        {
            FitWidth = fitWidth;
            FitHeight = fitHeight;
            AbsoluteWidth = null;
            AbsoluteHeight = null;
            return this;
        }

        public Image ScaleAbsolute(float fitWidth, float fitHeight)
        {
            AbsoluteWidth = fitWidth;
            AbsoluteHeight = fitHeight;
            FitWidth = null;
            FitHeight = null;
            return this;
        }

        /// <summary>Puts the image's lower left corner at this point of the page (points from the lower left).</summary>
        public Image SetFixedPosition(float left, float bottom)
        {
            FixedLeft = left;
            FixedBottom = bottom;
            return this;
        }

        /// <summary>The size drawn, in points: the scale set, else one point a pixel, no wider than <paramref name="available"/>.</summary>
        internal void GetSize(double available, out double width, out double height)
        {
            double w = Math.Max(1, Data.PixelWidth);
            double h = Math.Max(1, Data.PixelHeight);
            if (AbsoluteWidth.HasValue)
            {
                width = AbsoluteWidth.Value;
                height = AbsoluteHeight.Value;
                return;
            }
            if (FitWidth.HasValue)
            {
                double scale = Math.Min(FitWidth.Value / w, FitHeight.Value / h);
                w *= scale;
                h *= scale;
            }
            if (available > 0 && w > available)
            {
                h *= available / w;
                w = available;
            }
            width = w;
            height = h;
        }
    }
}
