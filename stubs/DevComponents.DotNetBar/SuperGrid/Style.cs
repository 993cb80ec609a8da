// Stand-in for DotNetBar SuperGrid's visual styles (cell and header styles, backgrounds, borders).
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    /// <summary>Where content sits inside a cell.</summary>
    public enum Alignment
    {
        NotSet,
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        Near
    }

    /// <summary>A three-state boolean: NotSet leaves the inherited value.</summary>
    public enum Tbool
    {
        NotSet,
        True,
        False
    }

    /// <summary>Background of a cell or header: Color1 fills it (Color2 is the gradient end).</summary>
    public class Background
    {
        public Background()
        {
        }

        public Background(Color color1, Color color2)
        {
            Color1 = color1;
            Color2 = color2;
        }

        public Color Color1 { get; set; } = Color.Empty;

        public Color Color2 { get; set; } = Color.Empty;
    }

    /// <summary>Border widths of a cell.</summary>
    public class Thickness
    {
        public int Right { get; set; }
    }

    /// <summary>Look of a cell; unset values (Empty colour, null font, NotSet) fall back to the next level.</summary>
    public class CellVisualStyle
    {
        private Background background = new Background();

        public Alignment Alignment { get; set; }

        public Tbool AllowWrap { get; set; }

        public Background Background
        {
            get { return background; }
            set { background = value ?? new Background(); }
        }

        public Thickness BorderThickness { get; } = new Thickness();

        public Font Font { get; set; }

        public Color TextColor { get; set; } = Color.Empty;

        public Image Image { get; set; }

        /// <summary>Lays this style's set values over <paramref name="target"/>.</summary>
        internal void ApplyTo(ResolvedStyle target)
        {
            if (Alignment != Alignment.NotSet)
                target.Alignment = Alignment;
            if (AllowWrap != Tbool.NotSet)
                target.Wrap = AllowWrap == Tbool.True;
            if (!Background.Color1.IsEmpty && Background.Color1.A != 0)
                target.BackColor = Background.Color1;
            if (Font != null)
                target.Font = Font;
            if (!TextColor.IsEmpty)
                target.ForeColor = TextColor;
            if (Image != null)
                target.Image = Image;
            if (BorderThickness.Right > 0)
                target.RightBorder = BorderThickness.Right;
        }
    }

    /// <summary>The style set of a cell, row or column.</summary>
    public class CellVisualStyles
    {
        public CellVisualStyle Default { get; } = new CellVisualStyle();
    }

    /// <summary>Look of a column or group header.</summary>
    public class ColumnHeaderVisualStyle : CellVisualStyle
    {
    }

    /// <summary>The header style set: Default, and MouseOver while the pointer is over the header.</summary>
    public class ColumnHeaderVisualStyles
    {
        public ColumnHeaderVisualStyle Default { get; } = new ColumnHeaderVisualStyle();

        public ColumnHeaderVisualStyle MouseOver { get; } = new ColumnHeaderVisualStyle();
    }

    /// <summary>The style a cell is drawn with once column, row and cell styles are laid over each other.</summary>
    internal sealed class ResolvedStyle
    {
        public Alignment Alignment = Alignment.MiddleLeft;
        public bool Wrap;
        public Color BackColor = Color.Empty;
        public Font Font;
        public Color ForeColor = Color.Empty;
        public Image Image;
        public int RightBorder;

        public DataGridViewContentAlignment ContentAlignment
        {
            get
            {
                switch (Alignment)
                {
                    case Alignment.TopLeft: return DataGridViewContentAlignment.TopLeft;
                    case Alignment.TopCenter: return DataGridViewContentAlignment.TopCenter;
                    case Alignment.TopRight: return DataGridViewContentAlignment.TopRight;
                    case Alignment.MiddleCenter: return DataGridViewContentAlignment.MiddleCenter;
                    case Alignment.MiddleRight: return DataGridViewContentAlignment.MiddleRight;
                    default: return DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }

        public TextFormatFlags TextFlags
        {
            get
            {
                TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
                flags |= Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
                switch (Alignment)
                {
                    case Alignment.TopLeft: return flags | TextFormatFlags.Top | TextFormatFlags.Left;
                    case Alignment.TopCenter: return flags | TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;
                    case Alignment.TopRight: return flags | TextFormatFlags.Top | TextFormatFlags.Right;
                    case Alignment.MiddleCenter: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
                    case Alignment.MiddleRight: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
                    default: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
                }
            }
        }
    }
}
