/*
 * Fluent QuestPDF helpers that style table cells and convert values for them. Header and body cell
 * styles set borders, padding and alignment, other helpers add an optional fixed height or a bold
 * or coloured default text style, and two converters turn a System.Drawing colour into hex and a
 * four-sided padding into a single number. Each styling method returns a container, so calls can
 * be chained. Order within a chain matters because each QuestPDF call wraps everything added after
 * it, so the background and borders sit outside the padding and alignment.
 */
using JALVIVIK.Controllers.Tables;
using QuestPDF.Fluent;
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Properties;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using PColor = QuestPDF.Infrastructure.Color;

namespace JALVIVIK.Controllers
{
    public static class DocumentExtensions
    {
        /// <summary>
        /// A height of zero means no fixed height, so the container is returned unchanged and the
        /// content sizes itself. Any other value is passed to Height.
        /// </summary>
        public static IContainer HandleHeight(this IContainer container, float height)
        {
            if (height == 0)
            {
                return container;
            }

            return container.Height(height);
        }

        /// <summary>
        /// Both variants use the grey background and a 0.4 border on the top, left and bottom. The
        /// right border width comes from the caller. In the rotated variant, the bottom and centre
        /// alignment is applied before RotateLeft, so the rotated text sits at the bottom centre of
        /// the cell and reads upward. That variant pads only vertically.
        /// </summary>
        public static IContainer HeaderCellStyle(this IContainer container, bool rotate, float borderRight)
        {
            if (rotate)
            {
                return container
                    .Background(Colors.Grey.Lighten3)
                    .BorderColor(Colors.Black)
                    .BorderRight(borderRight)
                    .BorderTop(.4f)
                    .BorderLeft(.4f)
                    .BorderBottom(.4f)
                    .PaddingTop(2)
                    .PaddingBottom(2)
                    .PaddingLeft(0)
                    .PaddingRight(0)
                    .AlignBottom()
                    .AlignCenter()
                    .RotateLeft();
            }

            return container
                .Background(Colors.Grey.Lighten3)
                .BorderColor(Colors.Black)
                .BorderRight(borderRight)
                .BorderTop(.4f)
                .BorderLeft(.4f)
                .BorderBottom(.4f)
                .Padding(2)
                .AlignMiddle();
        }

        /// <summary>
        /// Body cells take the background from the caller, and the right border and all four
        /// paddings from the style. The left, top and bottom borders are fixed at 0.4.
        /// </summary>
        public static IContainer CellStyle(this IContainer container, int i, SharpCellStyle style, PColor backgroundColor)
        {
            return container
                .Background(backgroundColor)
                .BorderLeft(.4f)
                .BorderRight(style.BorderWidth.Right)
                .BorderTop(.4f)
                .BorderBottom(.4f)
                .BorderColor(Colors.Black)
                .PaddingTop(style.Padding.Top)
                .PaddingBottom(style.Padding.Bottom)
                .PaddingLeft(style.Padding.Left)
                .PaddingRight(style.Padding.Right)
                .AlignMiddle();
        }

        /// <summary>
        /// When bold is false, the container is returned as it is, so any inherited text style
        /// still applies.
        /// </summary>
        public static IContainer HandleBold(this IContainer container, bool bold)
        {
            if (bold)
            {
                return container.DefaultTextStyle(TextStyle.Default.Bold());
            }
            else
            {
                return container;
            }
        }

        public static IContainer HandleFontColor(this IContainer container, PColor color)
        {
            // Sets only the font colour on the default text style of everything inside.
            return container.DefaultTextStyle(TextStyle.Default.FontColor(color));
        }

        /// <summary>
        /// The colour as "#RRGGBB", the form QuestPDF takes colours in.
        /// </summary>
        public static string ToHex(this System.Drawing.Color color)
        {
            // Alpha is dropped, and X2 pads each channel to two hex digits. For example, R=255,
            // G=128, B=0 gives "#FF8000".
            return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        /// <summary>
        /// One padding for all four sides: the mean of the four.
        /// </summary>
        public static float ToSpacing(this SharpPadding padding)
        {
            // Dividing by 4f keeps the fraction. For example, top 2, right 4, bottom 2 and left 1
            // give 9 / 4 = 2.25.
            return (padding.Top + padding.Right + padding.Bottom + padding.Left) / 4f;
        }

        public static void HandleAlignment(this TextDescriptor text, string alignment)
        {
            // The match is exact and case-sensitive. Only "RIGHT" right-aligns. "JUSTIFY", "LEFT",
            // null and any other text all left-align.
            switch (alignment)
            {
                case "JUSTIFY":
                    text.AlignLeft();
                    return;
                case "RIGHT":
                    text.AlignRight();
                    return;
                case "LEFT":
                    text.AlignLeft();
                    return;
                default:
                    text.AlignLeft();
                    return;
            }
        }

        /// <summary>
        /// Style for body cells: a 0.2 border on all sides, padding of 2, content aligned right and
        /// vertically centred, and Arial 8 as the default text.
        /// </summary>
        public static IContainer DefaultCellStyle(this IContainer container)
        {
            return container
                .Border(.2f)
                .BorderColor(Colors.Black)
                .PaddingVertical(2)
                .PaddingHorizontal(2)
                .AlignRight()
                .AlignMiddle()
                .DefaultTextStyle(TextStyle.Default.FontFamily("Arial").FontSize(8));
        }

        /// <summary>
        /// Style for header cells: the same border, padding and font as the body cells, plus a grey
        /// background and horizontal centring.
        /// </summary>
        public static IContainer DefaultHeaderCellStyle(this IContainer container)
        {
            return container
                .Background(Colors.Grey.Lighten3)
                .Border(.2f)
                .BorderColor(Colors.Black)
                .PaddingVertical(2)
                .PaddingHorizontal(2)
                .AlignCenter()
                .AlignMiddle()
                .DefaultTextStyle(TextStyle.Default.FontFamily("Arial").FontSize(8));
        }
    }
}
