using System.Collections.Generic;

namespace JALVIVIK.Controllers.Tables
{
    public class SharpRow
    {
        private readonly SharpTable _table;
        private readonly List<SharpCell> _cells = new List<SharpCell>();
        private int _index;
        private float _height;

        /// <summary>
        /// Create a SharpRow with the specified table that the row, belongs to.
        /// </summary>
        /// <param name="table">The table that this row belongs to.</param>
        /// <param name="isHeader">Indicates whether this will be the header row of the table.</param>
        public SharpRow(SharpTable table, bool isHeader = false)
        {
            _table = table;
            // Index is the table's current row count, so the row must be added to Table.Rows
            // before the next row is created.
            Index = table.Rows.Count;

            // Cells are created only for columns that exist now; columns added later get no cell
            // in this row, and indexing by their Index throws.
            for (int i = 0; i < table.Columns.Count; i++)
                Cells.Add(new SharpCell(this, table.Columns[i]));
        }

        /// <summary>
        /// Table that this row belongs to.
        /// </summary>
        public SharpTable Table => _table;

        public List<SharpCell> Cells => _cells;

        public int Index
        {
            get => _index;
            internal set
            {
                _index = value;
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

        /// <summary>
        /// Returns the cell in the specified column.
        /// </summary>
        public SharpCell this[int columnIndex] => Cells[columnIndex];

        /// <summary>
        /// Returns the cell that's under a column with the specified header.
        /// </summary>
        public SharpCell this[string columnHeader] => Cells[Table.Columns.FindIndex(i => i.Name == columnHeader)];
    }
}
