/*
 * The common shape of a table cell: a value, a style, and row and column spans; HeaderCell
 * implements it.
 */
namespace Reporting.Spreadsheet
{
    public interface ITableCell
    {
        object Value { get; set; }
        CellStyle Style { get; set; }
        int RowSpan { get; set; }
        int ColSpan { get; set; }
    }
}
