/*
 * Describes one SharpTable column: its name, value type, width and position. Index is the table's
 * column count at construction. It therefore matches the column's place in Columns only if the
 * column is appended right after it is built, as AddColumn does.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace JALVIVIK.Controllers.Tables
{
    public class SharpColumn
    {
        private readonly SharpTable _table;
        private string _name;
        private Type _dataType;
        private float _width;
        private int _index;

        public SharpColumn(SharpTable table, string name, Type dataType)
        {
            _table = table;
            Name = name;
            DataType = dataType;
            Index = table.Columns.Count;
        }

        public SharpTable Table => _table;

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public Type DataType
        {
            get => _dataType;
            set => _dataType = value;
        }

        public float Width
        {
            get => _width;
            set => _width = value;
        }

        public int Index
        {
            get => _index;
            internal set => _index = value;
        }

        /// <summary>
        /// Takes the cell at Index from each row. A row built before this column existed has no
        /// cell there, and the lookup throws.
        /// </summary>
        public IEnumerable<SharpCell> Cells => Table.Rows.Select(i => i.Cells[Index]);
    }
}
