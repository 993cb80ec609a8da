/*
 * Sealed subclasses of the JALVIVIK.Attribute attributes; each constructor passes its arguments
 * unchanged to the base, so these act just as the base types do.
 */
namespace CP.Attribute
{
    // The older name of the JALVIVIK.Attribute set, kept for the entity classes that still use it.

    public sealed class TableNameAttribute : JALVIVIK.Attribute.TableNameAttribute
    {
        /// <summary>
        /// Unlike the base, this has no parameterless form, so a table name must be given.
        /// </summary>
        public TableNameAttribute(string name)
            : base(name)
        {
        }
    }

    public sealed class TableColumnAttribute : JALVIVIK.Attribute.TableColumnAttribute
    {
        /// <summary>
        /// The base's parameterless constructor leaves Name null and Update true.
        /// </summary>
        public TableColumnAttribute()
        {
        }

        public TableColumnAttribute(string name)
            : base(name)
        {
        }
    }

    public sealed class ForeignKeyAttribute : JALVIVIK.Attribute.ForeignKeyAttribute
    {
        public ForeignKeyAttribute(string table, string columns, string key, string joinType, string alias)
            : base(table, columns, key, joinType, alias)
        {
        }
    }

    public sealed class PrimaryKeyAttribute : JALVIVIK.Attribute.PrimaryKeyAttribute
    {
    }
}
