/*
 * Holds one cell of the table's header band: its text, name, height, style, and row and column
 * spans, each span starting at one.
 */
using JALVIVIK.Controllers.Tables;

namespace JALVIVIK.Controllers.Tables
{
    public class SharpHeaderCell
    {
        private readonly SharpTable _table;
        private uint _rowSpan = 1;
        private uint _columnSpan = 1;
        private string _value;
        private string _name;
        private float _height;
        private SharpCellStyle _style = new SharpCellStyle();

        public SharpHeaderCell(SharpTable table)
        {
            _table = table;
            // Cloning gives each header cell its own style, so changing it leaves
            // DefaultHeaderCellStyle and the other header cells untouched. It also replaces the
            // style the field was initialised with.
            Style = table.DefaultHeaderCellStyle.Clone();
        }

        public SharpTable Table => _table;

        /// <summary>
        /// Count of the spanned rows.
        /// </summary>
        public uint RowSpan
        {
            get => _rowSpan;
            set => _rowSpan = value;
        }

        /// <summary>
        /// Count of the spanned columns.
        /// </summary>
        public uint ColSpan
        {
            get => _columnSpan;
            set => _columnSpan = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public float Height
        {
            get => _height;
            set => _height = value;
        }

        public SharpCellStyle Style
        {
            get => _style;
            // Null is swapped for a fresh style, so readers of Style never get null.
            set => _style = value ?? new SharpCellStyle();
        }

        public string Value
        {
            get => _value;
            set => _value = value;
        }
    }
}
