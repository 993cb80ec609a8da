// Stands in for QuestPDF's layout fluent API: Column, Row, Table (with header, spans), Component, Element.
using System;
using System.Collections.Generic;
using QuestPDF.Drawing;
using QuestPDF.Elements.Table;
using QuestPDF.Infrastructure;

namespace QuestPDF.Fluent
{
    public class ColumnDescriptor
    {
        private readonly ColumnBlock _column;

        internal ColumnDescriptor(ColumnBlock column)
        {
            _column = column;
        }

        /// <summary>The gap between consecutive items.</summary>
        public void Spacing(float value, Unit unit = Unit.Point)
        {
            _column.Spacing = UnitConversion.ToPoints(value, unit);
        }

        public IContainer Item()
        {
            var item = new Slot();
            _column.Items.Add(item);
            return item;
        }
    }

    public static class ColumnExtensions
    {
        /// <summary>Stacks the items top to bottom; the column may break across pages between items.</summary>
        public static void Column(this IContainer element, Action<ColumnDescriptor> handler)
        {
            handler(new ColumnDescriptor(Slot.Of(element).Fill(new ColumnBlock())));
        }
    }

    public class RowDescriptor
    {
        private readonly RowBlock _row;

        internal RowDescriptor(RowBlock row)
        {
            _row = row;
        }

        /// <summary>Takes a share, by this weight, of the width the constant items leave.</summary>
        public IContainer RelativeItem(float size = 1)
        {
            return Add(new Track { Relative = true, Size = size });
        }

        public IContainer ConstantItem(float size, Unit unit = Unit.Point)
        {
            return Add(new Track { Size = UnitConversion.ToPoints(size, unit) });
        }

        private IContainer Add(Track track)
        {
            var item = new Slot();
            _row.Items.Add(new KeyValuePair<Track, Slot>(track, item));
            return item;
        }
    }

    public static class RowExtensions
    {
        /// <summary>Places the items side by side, left to right.</summary>
        public static void Row(this IContainer element, Action<RowDescriptor> handler)
        {
            handler(new RowDescriptor(Slot.Of(element).Fill(new RowBlock())));
        }
    }

    public class TableColumnsDefinitionDescriptor
    {
        private readonly TableBlock _table;

        internal TableColumnsDefinitionDescriptor(TableBlock table)
        {
            _table = table;
        }

        public void ConstantColumn(float width, Unit unit = Unit.Point)
        {
            _table.Columns.Add(new Track { Size = UnitConversion.ToPoints(width, unit) });
        }

        public void RelativeColumn(float width = 1)
        {
            _table.Columns.Add(new Track { Relative = true, Size = width });
        }
    }

    public class TableCellDescriptor
    {
        private readonly List<Slot> _cells;

        internal TableCellDescriptor(List<Slot> cells)
        {
            _cells = cells;
        }

        public ITableCellContainer Cell()
        {
            var cell = new Slot();
            _cells.Add(cell);
            return cell;
        }
    }

    public class TableDescriptor
    {
        private readonly TableBlock _table;

        internal TableDescriptor(TableBlock table)
        {
            _table = table;
        }

        public void ColumnsDefinition(Action<TableColumnsDefinitionDescriptor> handler)
        {
            handler(new TableColumnsDefinitionDescriptor(_table));
        }

        /// <summary>Header rows, repeated at the top of the table on every page it spans.</summary>
        public void Header(Action<TableCellDescriptor> handler)
        {
            handler(new TableCellDescriptor(_table.HeaderCells));
        }

        /// <summary>
        /// The next cell: cells fill the grid left to right and wrap to the next row, skipping
        /// places taken by the spans of earlier cells.
        /// </summary>
        public ITableCellContainer Cell()
        {
            var cell = new Slot();
            _table.Cells.Add(cell);
            return cell;
        }
    }

    public static class TableExtensions
    {
        public static void Table(this IContainer element, Action<TableDescriptor> handler)
        {
            handler(new TableDescriptor(Slot.Of(element).Fill(new TableBlock())));
        }
    }

    public static class TableCellExtensions
    {
        public static ITableCellContainer RowSpan(this ITableCellContainer tableCellContainer, uint value)
        {
            Slot.Of(tableCellContainer).RowSpan = value;
            return tableCellContainer;
        }

        public static ITableCellContainer ColumnSpan(this ITableCellContainer tableCellContainer, uint value)
        {
            Slot.Of(tableCellContainer).ColumnSpan = value;
            return tableCellContainer;
        }
    }

    public static class ComponentExtensions
    {
        /// <summary>Lets the component compose its content into this container.</summary>
        public static void Component<T>(this IContainer element, T component) where T : IComponent
        {
            component.Compose(element);
        }
    }

    public static class ElementExtensions
    {
        public static void Element(this IContainer parent, Action<IContainer> handler)
        {
            handler(parent);
        }

        public static IContainer Element(this IContainer parent, Func<IContainer, IContainer> handler)
        {
            return handler(parent);
        }

        public static IContainer Background(this IContainer element, Color color)
        {
            return Slot.Decorate(element, d => d.Background = color);
        }

        /// <summary>The style that text inside this container starts from.</summary>
        public static IContainer DefaultTextStyle(this IContainer element, TextStyle textStyle)
        {
            return Slot.Decorate(element, d => d.Style = textStyle ?? TextStyle.Default);
        }

        public static IContainer DefaultTextStyle(this IContainer element, Func<TextStyle, TextStyle> handler)
        {
            return DefaultTextStyle(element, handler(TextStyle.Default));
        }
    }
}
