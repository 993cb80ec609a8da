/*
 * A row that also exposes the table of rows grouped under it.
 */
namespace JALVIVIK.Packages.Tables
{
    public interface IGroupedRow : IRow
    {
        ITable GetGroupedRows();
    }
}
