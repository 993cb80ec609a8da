using System;

namespace JALVIVIK.Attribute
{
    /// <summary>
    /// The property that holds the key of the table row.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : System.Attribute
    {
    }
}
