/*
 * A predicate that decides whether a row is kept when a table is filtered.
 */
namespace JALVIVIK.Packages.Tables
{
    public interface IRowFilter
    {
        bool IsMatch(IRow row);
    }
}
