/*
 * Holds layout settings for a table header cell: column span, row span, width and a right-border
 * flag.
 */
namespace JALVIVIK.Models.DataModels
{
    public class HeaderTable
    {
        private int colspan;
        private int rowspan;
        private int width;
        private bool borderRight;

        /// <summary>
        /// A new instance has both spans and the width at zero and BorderRight false, so callers
        /// must set the spans explicitly.
        /// </summary>
        public HeaderTable() { }
        public int ColSpan
        {
            get { return colspan; }
            set { colspan = value; }
        }
        public int RowSpan
        {
            get { return rowspan; }
            set { rowspan = value; }
        }
        public int Width
        {
            get { return width; }
            set { width = value; }
        }
        public bool BorderRight
        {
            get { return borderRight; }
            set { borderRight = value; }
        }
    }
}
