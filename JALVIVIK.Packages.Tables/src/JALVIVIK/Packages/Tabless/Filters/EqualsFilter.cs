/*
 * A row filter that keeps rows whose named field, as text, equals a given string, ignoring case
 * under the current culture; a null field matches only a null value.
 */
using System;

namespace JALVIVIK.Packages.Tabless.Filters
{
    public class EqualsFilter : JALVIVIK.Packages.Tables.IRowFilter
    {
        private string _fieldName;
        private string _value;

        public EqualsFilter(string fieldName, string value)
        {
            _fieldName = fieldName;
            _value = value;
        }
        public bool IsMatch(JALVIVIK.Packages.Tables.IRow row)
        {
            var fieldValue = row.GetValue(_fieldName);
            if (fieldValue == null && _value == null)
                return true;
            else if (fieldValue == null)
                return false;

            return fieldValue.ToString().Equals(_value, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
