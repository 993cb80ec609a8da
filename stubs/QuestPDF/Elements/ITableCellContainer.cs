// Stands in for QuestPDF.Elements.Table.ITableCellContainer: a table cell's container, which also carries its spans.
using QuestPDF.Infrastructure;

namespace QuestPDF.Elements.Table
{
    public interface ITableCellContainer : IContainer
    {
    }
}
