using System.Collections.Generic;

namespace JALVIVIK.Controllers
{
    /// <summary>A table style which can be applied to a "TableComponent".</summary>
    public class TableStyle
    {
        private string name;
        /// <summary>
        /// Keyed by column index; this class does not check whether the keys match columns that
        /// exist.
        /// </summary>
        private readonly Dictionary<int, ColumnStyle> columnStyles = new Dictionary<int, ColumnStyle>();
        private CellStyle defaultHeaderStyle;
        private BorderStyle tableBorder;
        /// <summary>
        /// Only holds the conditional styles; nothing in this class checks or applies them.
        /// </summary>
        private readonly List<ConditionalStyle> conditionalStyles = new List<ConditionalStyle>();

        /// <summary>Gets or sets the style name.</summary>
        /// <value>The styles name.</value>
        public string Name
        {
            get => name;
            set => name = value;
        }

        /// <summary>Gets or sets the styling for all header cells.</summary>
        public CellStyle DefaultHeaderStyle
        {
            get => defaultHeaderStyle;
            set => defaultHeaderStyle = value;
        }

        /// <summary>Gets the cell styles for specific columns.</summary>
        public Dictionary<int, ColumnStyle> ColumnStyles => columnStyles;

        /// <summary>Gets or sets the border styling of the table.</summary>
        public BorderStyle TableBorder
        {
            get => tableBorder;
            set => tableBorder = value;
        }

        /// <summary>Gets the conditional cell styling.</summary>
        public List<ConditionalStyle> ConditionalStyles => conditionalStyles;
    }
}
