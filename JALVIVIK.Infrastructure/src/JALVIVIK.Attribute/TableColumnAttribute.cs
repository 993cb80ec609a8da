using System;

namespace JALVIVIK.Attribute
{
    /// <summary>
    /// The table column a property maps to; without a name, the column is named after the
    /// property. Update says whether the column is written when a row is updated; IdentityInsert,
    /// whether a value is written into it on insert even though the database numbers it itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class TableColumnAttribute : System.Attribute
    {
        public TableColumnAttribute()
            : this(null)
        {
        }

        public TableColumnAttribute(string name)
            : this(name, true)
        {
        }

        public TableColumnAttribute(string name, bool update)
        {
            Name = name;
            Update = update;
        }

        public string Name { get; }

        public bool Update { get; }

        public bool IdentityInsert { get; set; }
    }
}
