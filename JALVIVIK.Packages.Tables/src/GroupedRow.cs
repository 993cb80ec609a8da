/*
 * A row of a grouped table whose GetGroupedRows asks its table, by this row's index, for the
 * parent rows in its group.
 */
namespace JALVIVIK.Packages.Tables
{
    public class GroupedRow : Row, IGroupedRow
    {
        private GroupedRow(){}
        public GroupedRow(IGroupedTable table, int rowIndex) :
            base(table, rowIndex)
        { }
        #region IGroupedRow members
        public ITable GetGroupedRows()
        {
            return (GetTable() as IGroupedTable).GetGroupedRows(GetRowIndex());
        }
        #endregion IGroupedRow members 
    }
}
