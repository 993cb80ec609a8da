/*
 * Holds one cell of a SharpTable's header section: its text, name, height, style and row and
 * column spans. Its style starts as a Clone of the table's default header style, and the table's
 * string indexer looks cells up by Name.
 */
namespace JALVIVIK.Controllers.Tables
{
    public class SharpHeaderCell
    {
        private readonly SharpTable _table;
        private string _value;
        /// <summary>
        /// Spans start at 1, meaning the cell covers only its own position.
        /// </summary>
        private uint _rowSpan = 1;
        private uint _colSpan = 1;
        private string _name;
        private float _height;
        private SharpCellStyle _style = new SharpCellStyle();

        public SharpHeaderCell(SharpTable table)
        {
            _table = table;
            Style = table.DefaultHeaderCellStyle.Clone();
        }

        /// <summary>
        /// Table that this cell belongs to.
        /// </summary>
        public SharpTable Table => _table;

        public uint RowSpan
        {
            get => _rowSpan;
            set
            {
                _rowSpan = value;
            }
        }

        /// <summary>
        /// Column span of this cell. Defaults to <c>1</c>.
        /// </summary>
        public uint ColSpan
        {
            get => _colSpan;
            set
            {
                _colSpan = value;
            }
        }

        /// <summary>
        /// When names repeat, the table's string indexer returns the earliest added cell; a null
        /// Name never matches.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
            }
        }

        public float Height
        {
            get => _height;
            set
            {
                _height = value;
            }
        }

        public SharpCellStyle Style
        {
            get => _style;
            set
            {
                // A null assignment falls back to a fresh default style, so Style is never null.
                _style = value ?? new SharpCellStyle();
            }
        }

        public string Value
        {
            get => _value;
            set
            {
                _value = value;
            }
        }
    }
}
