/*
 * Reads per-column formatting flags and alignments stored in a DataColumn's ExtendedProperties,
 * giving a fixed default when a key is absent, and copies columns together with those properties.
 * Each public getter goes through GetExtendedProperty, which turns the stored value's text into
 * the requested bool or enum type.
 */
using System;
using System.Data;
using DataTable = System.Data.DataTable;


namespace JALVIVIK.Controllers
{
    public static class DataColumnExtensions
    {
        public static bool GetVisible(this DataColumn column)
        {
            return column.GetExtendedProperty("Visible", true);
        }

        public static bool GetDataBold(this DataColumn column)
        {
            return column.GetExtendedProperty("DataBold", false);
        }

        public static bool GetDataRotate(this DataColumn column)
        {
            return column.GetExtendedProperty("DataRotate", true);
        }
        /// <summary>
        /// Reads the same DataRotate key as GetDataRotate but defaults to false, so the two differ
        /// only for columns where the key was never set.
        /// </summary>
        public static bool GetDataRotate2(this DataColumn column)
        {
            return column.GetExtendedProperty("DataRotate", false);
        }

        public static bool GetDataBorderRight(this DataColumn column)
        {
            return column.GetExtendedProperty("DataBorderRight", false);
        }

        public static iText.Layout.Properties.TextAlignment GetDataTextAlignment(this DataColumn column)
        {
            return column.GetExtendedProperty("DataTextAlignment", iText.Layout.Properties.TextAlignment.LEFT);
        }

        public static iText.Layout.Properties.VerticalAlignment GetVerticalAlignment(this DataColumn column)
        {
            return column.GetExtendedProperty("VerticalAlignment", iText.Layout.Properties.VerticalAlignment.MIDDLE);
        }

        public static iText.Layout.Properties.HorizontalAlignment GetHorizontalAlignment(this DataColumn column)
        {
            return column.GetExtendedProperty("HorizontalAlignment", iText.Layout.Properties.HorizontalAlignment.CENTER);
        }


        /// <summary>
        /// Copies only caption, name, type, default value, read-only flag and extended properties;
        /// property values are assigned, so reference-type values end up shared by both columns.
        /// </summary>
        public static DataColumn Clone(this DataColumn column)
        {
            var columnCopy = new DataColumn();
            columnCopy.Caption = column.Caption;
            columnCopy.ColumnName = column.ColumnName;
            columnCopy.DataType = column.DataType;
            columnCopy.DefaultValue = column.DefaultValue;
            columnCopy.ReadOnly = column.ReadOnly;

            if (column.ExtendedProperties != null)
            {
                foreach (var key in column.ExtendedProperties.Keys)
                    columnCopy.ExtendedProperties[key] = column.ExtendedProperties[key];
            }          

            return columnCopy;
        }

        /// <summary>
        /// An absent key yields defaultValue. For enum T, default(T) still boxes as an Enum, so the
        /// text is parsed case-insensitively, e.g. "left" gives TextAlignment.LEFT. Other types go
        /// through Convert.ChangeType on the text, so a stored bool true becomes "True" and then
        /// true again; text that cannot be converted throws.
        /// </summary>
        internal static T GetExtendedProperty<T>(this DataColumn column, string propertyName, T defaultValue = default(T))
        {
            if (!column.ExtendedProperties.ContainsKey(propertyName))
                return defaultValue;

            if (defaultValue is Enum)
                return (T)Enum.Parse(typeof(T), column.ExtendedProperties[propertyName].ToString(), true);

            return (T)Convert.ChangeType(column.ExtendedProperties[propertyName].ToString(), typeof(T));
        }
    }
}
