/*
 * Marks a header node as a total by replacing its title with TotalTitle and appending the total
 * classes; PivotTableRender detects it by type for its rowspan.
 */
using JALVIVIK.Models.ToPivotTable;
namespace JALVIVIK.Models.PivotTableRender
{
    public class PivotTableTotalColumnRender<T> : PivotTableColumnRender<T>
    {
        public PivotTableTotalColumnRender(PivotHeaderCell<T> current, PivotTableRenderOption<T> option, PivotAxisRenderOption headerOption, PivotTableColumnRender<T> parent = null)
            : base(current, option, headerOption, parent)
        {
            this.Title = headerOption.TotalTitle;
            this.CssClass = this.CssClass + " total " + headerOption.TotalCssClass;
        }
    }
}
