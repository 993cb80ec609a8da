/*
 * Reads typed layout settings for PDF tables from a DataColumn's ExtendedProperties and copies
 * columns together with those settings. Each getter has its own default for a missing key.
 */
using JALVIVIK.Controllers.Tables;
using iText.Layout.Properties;
using System;
using System.Data;

namespace JALVIVIK.Controllers
{
    public static class DataColumnExtensions
    {
        /// <summary>
        /// A missing "Visible" key means visible, and a missing "DataRotate" key means rotated in
        /// GetDataRotate but not in GetDataRotate2.
        /// </summary>
        public static bool GetVisible(this DataColumn column) => column.GetExtendedProperty<bool>("Visible", fallback: true);

        public static bool GetDataBold(this DataColumn column) => column.GetExtendedProperty<bool>("DataBold");

        public static bool GetDataRotate(this DataColumn column) => column.GetExtendedProperty<bool>("DataRotate", fallback: true);

        public static bool GetDataRotate2(this DataColumn column) => column.GetExtendedProperty<bool>("DataRotate");

        public static bool GetDataBorderRight(this DataColumn column) => column.GetExtendedProperty<bool>("DataBorderRight");

        public static TextAlignment GetDataTextAlignment(this DataColumn column) => column.GetExtendedProperty<TextAlignment>("DataTextAlignment");

        public static VerticalAlignment GetVerticalAlignment(this DataColumn column) => column.GetExtendedProperty<VerticalAlignment>("VerticalAlignment", VerticalAlignment.MIDDLE);

        public static HorizontalAlignment GetHorizontalAlignment(this DataColumn column) => column.GetExtendedProperty<HorizontalAlignment>("HorizontalAlignment", HorizontalAlignment.CENTER);

        /// <summary>
        /// The clone is not attached to any table. Extended property values are copied as
        /// references, so mutable values stay shared with the source column.
        /// </summary>
        public static DataColumn Clone(this DataColumn column) {
            var clone = new DataColumn {
                Caption = column.Caption,
                ColumnName = column.ColumnName,
                DataType = column.DataType,
                DefaultValue = column.DefaultValue,
                ReadOnly = column.ReadOnly
            };

            if (column.ExtendedProperties != null) {
                foreach (var key in column.ExtendedProperties.Keys) {
                    clone.ExtendedProperties[key] = column.ExtendedProperties[key];
                }
            }

            return clone;
        }

        /// <summary>
        /// A missing key returns the fallback. Otherwise the stored value's string form is
        /// converted: enum types use a case-insensitive Enum.Parse, so "middle" yields MIDDLE, and
        /// other types use Convert.ChangeType, so "true" yields true. Because default(T) of an enum
        /// is still a boxed enum, enum detection works even without an explicit fallback.
        /// </summary>
        internal static T GetExtendedProperty<T>(this DataColumn column, string name, T fallback = default(T)) => column.ExtendedProperties.ContainsKey(name) ? !(fallback is Enum) ? (T)Convert.ChangeType(column.ExtendedProperties[name].ToString(), typeof(T)) : (T)Enum.Parse(typeof(T), column.ExtendedProperties[name].ToString(), true) : fallback;
    }
}
