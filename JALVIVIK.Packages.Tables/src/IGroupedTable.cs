/*
 * A table that yields, for each row index, that group's rows as a table.
 */
namespace JALVIVIK.Packages.Tables
{
    public interface IGroupedTable : ITable
    {
        ITable GetGroupedRows(int rowIndex);
    }
}
