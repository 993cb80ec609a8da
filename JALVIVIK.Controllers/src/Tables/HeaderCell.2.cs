namespace JALVIVIK.Controllers.Tables
{
    /// <summary>
    /// A header cell placed by 1-based row and column, which may cover a merged block of RowSpan by
    /// ColSpan cells.
    /// </summary>
    public class HeaderCell
    {
        private string _text;
        private int _row;
        private int _column;
        /// <summary>
        /// Spans start at 1, meaning the cell takes a single cell and is not merged. Values below 1
        /// would make EndRow or EndColumn come before Row or Column.
        /// </summary>
        private int _rowSpan = 1;
        private int _colSpan = 1;
        private CellStyle _style;

        // Базовый конструктор
        public HeaderCell() { }


        /// <summary>
        /// Текст заголовка
        /// </summary>
        public string Text { get => _text; set => _text = value; }

        /// <summary>
        /// Номер строки (начинается с 1)
        /// </summary>
        public int Row { get => _row; set => _row = value; }

        /// <summary>
        /// Номер колонки (начинается с 1)
        /// </summary>
        public int Column { get => _column; set => _column = value; }

        /// <summary>
        /// Высота объединения (сколько строк занимает)
        /// </summary>
        public int RowSpan { get => _rowSpan; set => _rowSpan = value; }

        /// <summary>
        /// Ширина объединения (сколько колонок занимает)
        /// </summary>
        public int ColSpan { get => _colSpan; set => _colSpan = value; }

        /// <summary>
        /// Оформление ячейки (может быть null для стандартного)
        /// </summary>
        public CellStyle Style { get => _style; set => _style = value; }

        /// <summary>
        /// Является ли ячейка объединённой
        /// </summary>
        public bool IsMerged =>
            RowSpan > 1 ||
            ColSpan > 1;

        /// <summary>
        /// Номер последней строки в объединении
        /// </summary>
        public int EndRow => Row + RowSpan - 1;

        /// <summary>
        /// Номер последней колонки в объединении
        /// </summary>
        public int EndColumn => Column + ColSpan - 1;
    }
}
