/*
 * Read access to one row's cells by column index or name, with nullable Guid and decimal accessors
 * and links back to its table and row position.
 */
using System;

namespace JALVIVIK.Packages.Tables
{
    public interface IRow
    {
        ITable GetTable();
        int GetRowIndex();
        object this[int index] { get; }
        object this[string columnName] { get; }
        object GetValue(int index);
        object GetValue(string columnName);
        Guid? GetGuid(int index);
        Guid? GetGuid(string columnName);
        decimal? GetDecimal(int index);
        decimal? GetDecimal(string columnName);
    }
}
