// Stand-in for DotNetBar SuperGrid's data binding: reads a DataTable, DataView, BindingSource or list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>The list behind a bound panel, its property names and item values.</summary>
    internal sealed class DataBinder
    {
        private readonly IBindingList bindingList;

        public DataBinder(object dataSource)
        {
            List = ListBindingHelper.GetList(dataSource) as IList ?? new ArrayList();
            bindingList = List as IBindingList;
            if (bindingList != null)
                bindingList.ListChanged += OnListChanged;
        }

        public event ListChangedEventHandler ListChanged;

        public IList List { get; }

        /// <summary>The item properties in data order (a table's columns by ordinal); a table's child relations are no columns.</summary>
        public List<string> Names
        {
            get
            {
                return ListBindingHelper.GetListItemProperties(List).Cast<PropertyDescriptor>()
                    .Where(p => !typeof(IBindingList).IsAssignableFrom(p.PropertyType)).Select(p => p.Name).ToList();
            }
        }

        public Type GetPropertyType(string name)
        {
            return ListBindingHelper.GetListItemProperties(List).Find(name, false)?.PropertyType;
        }

        public object GetValue(object item, string name)
        {
            if (item is DataRowView view)
            {
                DataRow row = view.Row;
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
                    return null;
                int index = row.Table.Columns.IndexOf(name);
                return index < 0 ? null : row[index];
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(name, false);
            return property?.GetValue(item);
        }

        /// <summary>Stores a value, turning text into the property's type (a FormatException when it does not parse).</summary>
        public void SetValue(object item, string name, object value)
        {
            if (item is DataRowView view)
            {
                DataRow row = view.Row;
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
                    return;
                DataColumn column = row.Table.Columns[name];
                if (column != null)
                    row[column] = Convert(value, column.DataType) ?? DBNull.Value;
                return;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(name, false);
            if (property != null && !property.IsReadOnly)
                property.SetValue(item, Convert(value, property.PropertyType));
        }

        public void Detach()
        {
            if (bindingList != null)
                bindingList.ListChanged -= OnListChanged;
        }

        private static object Convert(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string text && type != typeof(string) && type != typeof(object))
            {
                if (string.IsNullOrWhiteSpace(text))
                    return DBNull.Value;
                return System.Convert.ChangeType(text.Trim(), type, CultureInfo.CurrentCulture);
            }
            return value;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            ListChanged?.Invoke(this, e);
        }
    }
}
