/*
 * Represents one table row. When built, it creates one cell per existing column in column order,
 * so a cell's list position equals its column's Index.
 */
using System.Collections.Generic;

namespace JALVIVIK.Controllers.Tables
{
    public class SharpRow
    {
        private readonly SharpTable _table;
        private readonly List<SharpCell> _cells = new List<SharpCell>();
        private int _index;
        private float _height;

        public SharpRow(SharpTable table, bool isHeader = false)
        {
            _table = table;
            // The index is the current row count. It matches the row's list position only because
            // AddRow appends the row right after building it.
            Index = table.Rows.Count;
            for (var i = 0; i < table.Columns.Count; i++)
            {
                Cells.Add(new SharpCell(this, table.Columns[i]));
            }
        }

        public SharpTable Table => _table;

        public List<SharpCell> Cells => _cells;

        public int Index
        {
            get => _index;
            internal set => _index = value;
        }

        public float Height
        {
            get => _height;
            set => _height = value;
        }

        public SharpCell this[int columnIndex] => Cells[columnIndex];

        /// <summary>
        /// Uses the first column with exactly that name. If none matches, FindIndex gives -1 and
        /// the list lookup throws ArgumentOutOfRangeException.
        /// </summary>
        public SharpCell this[string columnHeader] => Cells[Table.Columns.FindIndex(i => i.Name == columnHeader)];
    }
}
