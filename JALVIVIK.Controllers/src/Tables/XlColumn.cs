/*
 * One column of an XlTable: the name cells are looked up by, the caption written in the sheet's
 * header, the type its values must have, how many sheet columns it spans and the group (Category)
 * it belongs to.
 */
using System;

namespace JALVIVIK.Controllers.Tables
{
    public class XlColumn
    {
        private readonly XlTable _table;
        private string _name;
        private string _caption;
        private Type _dataType;
        private int _index;
        private int _colSpan = 1;
        private string _category;

        public XlColumn(XlTable table, string name, Type dataType)
        {
            _table = table;
            _name = name;
            _caption = name;
            _dataType = dataType;
            _index = table.Columns.Count;
        }

        public XlTable Table => _table;

        public string Name { get => _name; set => _name = value; }

        public string Caption { get => _caption; set => _caption = value; }

        public Type DataType { get => _dataType; set => _dataType = value; }

        public int Index => _index;

        public int ColSpan { get => _colSpan; set => _colSpan = value; }

        public string Category { get => _category; set => _category = value; }
    }
}
