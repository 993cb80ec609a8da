/*
 * Describes one column of a SharpTable with its name, data type, width and position; Cells uses
 * the position to pick that column's cell out of every row.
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
        /// <summary>
        /// Zero or less means unsized; ColumnsWithoutWidth shares the leftover page width among
        /// such columns.
        /// </summary>
        private float _width;
        private int _index;

        public SharpColumn(SharpTable table, string name, Type dataType)
        {
            _table = table;
            Name = name;
            DataType = dataType;
            // The count is read before AddColumn appends the column, so the first column gets 0
            // and each later one gets its list slot.
            Index = table.Columns.Count;
        }

        public SharpTable Table => _table;

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
            }
        }

        public Type DataType
        {
            get => _dataType;
            set
            {
                _dataType = value;
            }
        }

        public float Width
        {
            get => _width;
            set
            {
                _width = value;
            }
        }

        public int Index
        {
            get => _index;
            internal set
            {
                _index = value;
            }
        }

        public IEnumerable<SharpCell> Cells => Table.Rows.Select(i => i.Cells[Index]);
    }
}
