using System;

namespace JALVIVIK.Attribute
{
    /// <summary>
    /// The database table an entity class maps to; without a name, the table is named after the
    /// class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class TableNameAttribute : System.Attribute
    {
        public TableNameAttribute()
        {
        }

        public TableNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
