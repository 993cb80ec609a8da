using System;

namespace JALVIVIK.Attribute
{
    /// <summary>
    /// A property that holds the key of a row of another table: the columns of that table
    /// ("Name,Code as OtherCode") are read with a join of the given type ("left join") on its key
    /// column, the table taking the alias given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyAttribute : System.Attribute
    {
        public ForeignKeyAttribute(string table, string columns, string key, string joinType, string alias)
        {
            Table = table;
            Columns = columns;
            Key = key;
            JoinType = joinType;
            Alias = alias;
        }

        public string Table { get; }

        public string Columns { get; }

        public string Key { get; }

        public string JoinType { get; }

        public string Alias { get; }
    }
}
