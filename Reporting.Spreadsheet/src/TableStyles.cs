/*
 * Predefined cell styles for headers, data, numbers and totals. Each property builds a new
 * CellStyle on every read, so a caller can change the returned style without affecting other
 * users. Properties left unset keep CellStyle's own defaults.
 */
namespace Reporting.Spreadsheet
{
    public static class TableStyles
    {
        /// <summary>
        /// Bold and centred, with a thin border on all four sides in the same dark colour as the
        /// text. HeaderCell and ColumnDefinition use it when no style is given.
        /// </summary>
        public static CellStyle Header => new CellStyle
        {
            FontWeight = FontWeight.Bold,
            BackgroundColor = "#ECEEF2",
            ForegroundColor = "#22272B",
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            BorderTop = BorderStyle.Thin,
            BorderBottom = BorderStyle.Thin,
            BorderLeft = BorderStyle.Thin,
            BorderRight = BorderStyle.Thin,
            BorderColor = "#22272B"
        };

        /// <summary>
        /// Sets only a double right border, so ApplyStyle writes CellStyle's default style on the
        /// other three sides.
        /// </summary>
        public static CellStyle HeaderWithRightBorder => new CellStyle
        {
            FontWeight = FontWeight.Bold,
            BackgroundColor = "#ecf3f5",
            ForegroundColor = "#001E28",
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            BorderRight = BorderStyle.Double,
            BorderColor = "#22272B"
        };

        public static CellStyle HeaderLeftAligned => new CellStyle
        {
            FontWeight = FontWeight.Bold,
            BackgroundColor = "#ecf3f5",
            ForegroundColor = "#001E28",
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Center
        };

        /// <summary>
        /// Sets no colours, so font, fill text and border colour come from CellStyle's defaults.
        /// </summary>
        public static CellStyle SubHeader => new CellStyle
        {
            FontWeight = FontWeight.Bold,
            BackgroundColor = "#E8F1F4",
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            BorderBottom = BorderStyle.Thin,
            BorderRight = BorderStyle.Double,
        };



        public static CellStyle DataCell => new CellStyle
        {
            BorderBottom = BorderStyle.Thin,
            BorderLeft = BorderStyle.Thin,
            BorderRight = BorderStyle.Thin,
            BorderTop = BorderStyle.Thin,
        };

        /// <summary>
        /// Right-aligned with a double right border; the top border is left at the CellStyle
        /// default.
        /// </summary>
        public static CellStyle NumericCell => new CellStyle
        {
            HorizontalAlignment = HorizontalAlignment.Right,
            BorderBottom = BorderStyle.Thin,
            BorderLeft = BorderStyle.Thin,
            BorderRight = BorderStyle.Double,
        };

        /// <summary>
        /// A medium line above and a double line below; no side borders are set.
        /// </summary>
        public static CellStyle TotalRow => new CellStyle
        {
            FontWeight = FontWeight.Bold,
            BackgroundColor = "#E8F1F4",
            BorderTop = BorderStyle.Medium,
            BorderBottom = BorderStyle.Double,
        };
    }

}
