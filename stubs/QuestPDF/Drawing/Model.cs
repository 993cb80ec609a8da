// Stands in for QuestPDF's element tree: what the fluent calls record, laid out later by DocumentWriter.
using System;
using System.Collections.Generic;
using QuestPDF.Elements.Table;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace QuestPDF.Drawing
{
    internal enum HorizontalAlign
    {
        Left,
        Center,
        Right
    }

    internal enum VerticalAlign
    {
        Top,
        Middle,
        Bottom
    }

    /// <summary>
    /// A container: empty, or holding one decoration (which holds the next container) or one
    /// content element. Table cells also carry their spans.
    /// </summary>
    internal sealed class Slot : ITableCellContainer
    {
        internal object Child { get; private set; }
        internal uint RowSpan { get; set; } = 1;
        internal uint ColumnSpan { get; set; } = 1;

        internal T Fill<T>(T child) where T : class
        {
            if (Child != null)
            {
                throw new InvalidOperationException("This container already holds a child; a container takes only one.");
            }

            Child = child;
            return child;
        }

        internal static Slot Of(IContainer container)
        {
            return container as Slot ?? throw new ArgumentException("The container was not made by this library.", nameof(container));
        }

        internal static IContainer Decorate(IContainer container, Action<Decoration> set)
        {
            var decoration = Of(container).Fill(new Decoration());
            set(decoration);
            return decoration.Inner;
        }
    }

    /// <summary>
    /// One decorator call (padding, border, background, alignment, height, scale, rotation or
    /// default text style); lengths in points.
    /// </summary>
    internal sealed class Decoration
    {
        internal Slot Inner { get; } = new Slot();
        internal float PaddingTop;
        internal float PaddingRight;
        internal float PaddingBottom;
        internal float PaddingLeft;
        internal float? BorderTop;
        internal float? BorderRight;
        internal float? BorderBottom;
        internal float? BorderLeft;
        internal Color? BorderColor;
        internal Color? Background;
        internal HorizontalAlign? Horizontal;
        internal VerticalAlign? Vertical;
        internal float? Height;
        internal float? Scale;
        internal float? Rotate;
        internal TextStyle Style;
    }

    internal sealed class TextSpan
    {
        internal string Text;
        internal bool EndsLine;
        internal TextStyle Style = TextStyle.Default;
    }

    internal sealed class TextBlock
    {
        internal List<TextSpan> Spans { get; } = new List<TextSpan>();
        internal HorizontalAlign? Alignment;
        internal TextStyle Style = TextStyle.Default;
    }

    internal sealed class ImageBlock
    {
        internal byte[] Data;
        internal bool FitHeight;
    }

    internal sealed class ColumnBlock
    {
        internal float Spacing;
        internal List<Slot> Items { get; } = new List<Slot>();
    }

    /// <summary>A width: a constant in points, or a relative share of what the constants leave.</summary>
    internal struct Track
    {
        internal bool Relative;
        internal float Size;
    }

    internal sealed class RowBlock
    {
        internal List<KeyValuePair<Track, Slot>> Items { get; } = new List<KeyValuePair<Track, Slot>>();
    }

    internal sealed class TableBlock
    {
        internal List<Track> Columns { get; } = new List<Track>();
        internal List<Slot> HeaderCells { get; } = new List<Slot>();
        internal List<Slot> Cells { get; } = new List<Slot>();
    }

    internal sealed class PageModel
    {
        /// <summary>A4 unless the page sets a size.</summary>
        internal PageSize Size = new PageSize(21f, 29.7f, Unit.Centimetre);
        internal float MarginTop;
        internal float MarginRight;
        internal float MarginBottom;
        internal float MarginLeft;
        internal Slot Header { get; } = new Slot();
        internal Slot Content { get; } = new Slot();
        internal Slot Footer { get; } = new Slot();
    }

    internal sealed class DocumentModel : IDocumentContainer
    {
        internal List<PageModel> Pages { get; } = new List<PageModel>();
    }
}
