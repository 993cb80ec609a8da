/*
 * Describes a table as columns, header rows whose cells can span rows or columns or hold child
 * cells, and data or total rows, assembles it through a fluent builder, and writes it into a
 * ClosedXML worksheet. TableBuilder fills a Table, and ClosedXmlTableRenderer.Render then writes
 * it out in order: the title, the header cells laid out on a grid with their spans merged, the
 * fixed widths, the data rows with a style chosen per cell, and an auto-fit of the remaining
 * columns. SaveFileXlsx wraps that in a new workbook and saves it. Styles are plain CellStyle
 * objects that are combined with Merge and turned into ClosedXML settings by ApplyStyle. Every
 * TableStyles property builds a fresh instance on each read, so changing one result never alters
 * another.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Reporting.Spreadsheet
{
    public class Cell : ITableCell
    {
        public object Value { get; set; }
        public CellStyle Style { get; set; }
        /// <summary>
        /// Gets or sets the number of rows this cell should span
        /// </summary>
        public int RowSpan { get; set; } = 1;
        /// <summary>
        /// Gets or sets the number of columns this cell should span
        /// </summary>
        public int ColSpan { get; set; } = 1;

        /// <summary>
        /// A null style becomes a plain CellStyle with the class defaults, not the header look that
        /// HeaderCell gets.
        /// </summary>
        public Cell(object value, CellStyle style = null)
        {
            Value = value;
            Style = style ?? new CellStyle();
        }
    }

    /// <summary>
    /// Holds formatting as plain values, with colors as HTML-style hex strings that ApplyStyle
    /// parses with XLColor.FromHtml. The default values below also serve as the "not set" markers
    /// that Merge checks for.
    /// </summary>
    public class CellStyle
    {
        // Font properties
        public string FontName { get; set; } = "Calibri";
        /// <summary>
        /// Merge treats 11 as unset, so an override can change the size to anything except 11.
        /// </summary>
        public int FontSize { get; set; } = 11;
        /// <summary>
        /// Normal, like Left, Middle and None below, is the value Merge reads as "keep the base
        /// value".
        /// </summary>
        public FontWeight FontWeight { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }

        // Colors
        public string ForegroundColor { get; set; } = "#000000";
        public string BackgroundColor { get; set; } = "#FFFFFF";

        // Alignment
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Middle;

        // Borders - separate for each side
        public BorderStyle BorderTop { get; set; }
        public BorderStyle BorderBottom { get; set; }
        public BorderStyle BorderLeft { get; set; }
        public BorderStyle BorderRight { get; set; }
        public string BorderColor { get; set; } = "#000000";

        /// <summary>
        /// Returns a new style and leaves both inputs unchanged. Enum and size fields take the
        /// override only when it differs from the type default (Normal, 11, Left, Middle, None).
        /// Strings take the override unless it is null. Italic and Underline always come from the
        /// override. A new CellStyle starts with a non-null FontName and non-null colors, so those
        /// always replace the base: Header.Merge(new CellStyle { HorizontalAlignment = Center })
        /// keeps Bold and the borders but ends with a white background and black text.
        /// </summary>
        public CellStyle Merge(CellStyle overrides)
        {
            // With a null override this same instance comes back, so mutating the result also
            // mutates the receiver.
            if (overrides == null) return this;

            return new CellStyle
            {
                FontName = overrides.FontName ?? FontName,
                FontSize = overrides.FontSize != 11 ? overrides.FontSize : FontSize,
                FontWeight = overrides.FontWeight != FontWeight.Normal ? overrides.FontWeight : FontWeight,
                Italic = overrides.Italic,
                Underline = overrides.Underline,
                ForegroundColor = overrides.ForegroundColor ?? ForegroundColor,
                BackgroundColor = overrides.BackgroundColor ?? BackgroundColor,
                HorizontalAlignment = overrides.HorizontalAlignment != HorizontalAlignment.Left ?
                    overrides.HorizontalAlignment : HorizontalAlignment,
                VerticalAlignment = overrides.VerticalAlignment != VerticalAlignment.Middle ?
                    overrides.VerticalAlignment : VerticalAlignment,
                BorderTop = overrides.BorderTop != BorderStyle.None ? overrides.BorderTop : BorderTop,
                BorderBottom = overrides.BorderBottom != BorderStyle.None ? overrides.BorderBottom : BorderBottom,
                BorderLeft = overrides.BorderLeft != BorderStyle.None ? overrides.BorderLeft : BorderLeft,
                BorderRight = overrides.BorderRight != BorderStyle.None ? overrides.BorderRight : BorderRight,
                BorderColor = overrides.BorderColor ?? BorderColor,
            };
        }
    }

    /// <summary>
    /// Only Bold turns on a bold font in ApplyStyle.
    /// </summary>
    public enum FontWeight
    {
        Normal,
        Bold
    }

    /// <summary>
    /// ToXLHorizontal maps anything other than Center or Right to Left.
    /// </summary>
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Middle maps to ClosedXML's vertical Center.
    /// </summary>
    public enum VerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }

    /// <summary>
    /// ToXLBorder maps each value other than None to the ClosedXML border of the same name.
    /// </summary>
    public enum BorderStyle
    {
        None,
        Thin,
        Medium,
        Thick,
        Double
    }

    public class ClosedXmlTableRenderer
    {
        private Dictionary<CellStyle, IXLStyle> _styleCache = new Dictionary<CellStyle, IXLStyle>();

        /// <summary>
        /// Lays out, from startRow downward, an optional title row plus one blank row, then the
        /// header grid, then one row per TableRow; startRow and startCol are 1-based, as ClosedXML
        /// worksheet indexes are. Widths are set before the data is written, and auto-fit runs last
        /// so it measures the written values.
        /// </summary>
        public void Render(Table table, IXLWorksheet worksheet, int startRow = 1, int startCol = 1)
        {
            int currentRow = startRow;

            // Render title if present
            if (!string.IsNullOrEmpty(table.Title))
            {
                // The title uses a fixed bold 16-point font and bypasses CellStyle.
                IXLCell titleCell = worksheet.Cell(currentRow, startCol);
                titleCell.Value = table.Title;
                titleCell.Style.Font.Bold = true;
                titleCell.Style.Font.FontSize = 16;

                // Merge title across all columns
                int columnsCount = table.Columns.Count > 0
                    ? table.Columns.Count
                    : (table.Rows.FirstOrDefault()?.Data.Count ?? 5);
                // Falls back to the first data row's length, or to 5 columns when the table has
                // neither columns nor rows. With 3 columns at startCol 2 the merge covers columns
                // 2 to 4.
                worksheet.Range(currentRow, startCol, currentRow, startCol + columnsCount - 1).Merge();

                // Skips the title row and one blank row before the headers.
                currentRow += 2;
            }

            // The grid holds header cells by row and column, with null wherever nothing starts;
            // its height decides how many sheet rows the header block takes.
            var headerMatrix = BuildHeaderMatrix(table);

            // Render headers using the matrix
            for (int row = 0; row < headerMatrix.GetLength(0); row++)
            {
                // Grid columns map one-to-one to sheet columns, so null slots still advance
                // currentCol.
                int currentCol = startCol;
                for (int col = 0; col < headerMatrix.GetLength(1); col++)
                {
                    var headerCell = headerMatrix[row, col];

                    if (headerCell != null)
                    {
                        var excelCell = worksheet.Cell(currentRow + row, currentCol);
                        // Header values are always written as text through ToString, unlike data
                        // values.
                        excelCell.Value = headerCell.Value?.ToString() ?? "";

                        // HeaderCell's constructor already supplies TableStyles.Header, so this
                        // fallback applies only when Style was set to null afterwards.
                        var cellStyle = headerCell.Style ?? TableStyles.Header;
                        ApplyStyle(excelCell, cellStyle);

                        // Merge cells for spanning
                        if (headerCell.ColSpan > 1 || headerCell.RowSpan > 1)
                        {
                            // A cell with ColSpan 2 at sheet row 3, column 1 merges row 3, columns
                            // 1 to 2; only the starting cell receives the value and style.
                            worksheet.Range(
                                currentRow + row,
                                currentCol,
                                currentRow + row + headerCell.RowSpan - 1,
                                currentCol + headerCell.ColSpan - 1
                            ).Merge();
                        }
                    }
                    currentCol++;
                }
            }

            // The grid height is HeaderRows.Count + 1, so a single flat header row advances two
            // rows and leaves the second one empty.
            currentRow += headerMatrix.GetLength(0);

            // Set column widths
            for (int i = 0; i < table.Columns.Count; i++)
            {
                // Widths of zero or below, such as the -1 default, leave the column to the
                // auto-fit pass.
                if (table.Columns[i].Width > 0)
                {
                    worksheet.Column(startCol + i).Width = table.Columns[i].Width;
                }
            }

            // Render data rows
            foreach (var row in table.Rows)
            {
                int currentCol = startCol;
                // Values beyond Columns.Count are still written; they fall through to the default
                // styles.
                for (int i = 0; i < row.Data.Count; i++)
                {
                    var excelCell = worksheet.Cell(currentRow, currentCol+i);
                    SetCellValue(excelCell, row.Data[i]);

                    // A row style wins for every cell of the row. Otherwise the column's DataStyle
                    // is used, merged over TotalRow for total rows, and the defaults apply only
                    // past the defined columns or when DataStyle is null. For a default column a
                    // total cell comes out bold with a medium top border, but with a white
                    // background and a thin bottom border, because DataStyle's non-null background
                    // and Thin bottom override TotalRow's values.
                    var cellStyle = row.RowStyle;
                    if (cellStyle == null && i < table.Columns.Count)
                    {
                        cellStyle = row.IsTotalRow
                        ? TableStyles.TotalRow.Merge(table.Columns[i].DataStyle)
                        : table.Columns[i].DataStyle;
                    }
                    if (cellStyle == null)
                    {
                        cellStyle = row.IsTotalRow
                        ? TableStyles.TotalRow
                        : TableStyles.DataCell;
                    }

                    ApplyStyle(excelCell, cellStyle);
                }
                currentRow++;
            }

            // Auto-fit columns without a fixed width
            for (int colIndex = 0; colIndex < (table.Columns.Count > 0 ? table.Columns.Count : 10); colIndex++)
            {
                // With no column definitions the first 10 sheet columns from startCol are
                // auto-fitted; otherwise only the defined columns without a positive width are.
                if (table.Columns.Count <= colIndex || table.Columns[colIndex].Width <= 0)
                {
                    worksheet.Column(startCol + colIndex).AdjustToContents();
                }
            }
        }

        /// <summary>
        /// Builds a grid of header rows by header columns, one extra row deep so that children of
        /// the last header row have a row to land on. Each cell sits at its starting row and column
        /// and is left null under the span it covers; the grid positions come from ColSpan sums,
        /// skipping the columns that a RowSpan from a row above covers. A two-level header with
        /// "Q1" (two children) and "Q2" (two children) yields a 3 by 4 grid with the parents at
        /// columns 0 and 2.
        /// </summary>
        private HeaderCell[,] BuildHeaderMatrix(Table table)
        {
            // An empty grid makes Render write no header rows.
            if (table.HeaderRows.Count == 0)
                return new HeaderCell[0, 0];

            // listado para hacer las cabldes dentro de la matriz
            var headerCells = new List<object[]>();

            // primero, calcula las dimensiones de la matriz
            int maxWidth = 0;

            // Keys are "row,col" strings for slots that a RowSpan from an earlier header reserves,
            // and cells of later levels skip past them. A cell at level 0, column 1 with RowSpan 2
            // and ColSpan 2 reserves "1,1" and "1,2".
            var occupied = new HashSet<string>();
            for (int level=0; level < table.HeaderRows.Count; level++)
            {
                int currentCol = 0;
                foreach (var header in table.HeaderRows[level])
                {
                    while (occupied.Contains(level + "," + currentCol))
                        currentCol++;
                    for (int r = 1; r < header.RowSpan; r++)
                        for (int c = 0; c < header.ColSpan; c++)
                            occupied.Add((level + r) + "," + (currentCol + c));
                    // Each entry is { cell, row, column }. Placement waits until after the scan
                    // because the width is only known once all levels are seen.
                    headerCells.Add(new object[] { header, level, currentCol});
                    // Children go one row below the parent, starting at its column and shifted by
                    // the ColSpans before them. Only direct children are placed, and they are
                    // neither added to occupied nor counted in maxWidth. They must fit inside the
                    // parent's ColSpan, or the later matrix write goes out of range.
                    if (header.Children.Count > 0)
                    {
                        int childCol = currentCol;
                        foreach (var child in header.Children)
                        {
                            headerCells.Add(new object[] { child, level+1, childCol });
                            childCol += child.ColSpan;
                        }
                    }
                    currentCol += header.ColSpan;
                    // maxWidth ends as the furthest column reached by any level's top-level cells,
                    // counting columns skipped for reserved slots.
                    maxWidth = Math.Max(maxWidth, currentCol);
                }
            }

            // One header row holding Q1 and Q2, each with two one-column children, gives a 2 by 4
            // grid: Q1 at column 0, Q2 at column 2, and the four children in row 1.
            int maxDepth = table.HeaderRows.Count + 1;
            // Crea la matriz vacía
            var matrix = new HeaderCell[maxDepth, maxWidth];

            // Coloca cada cabezal en la matriz
            foreach(var hData in headerCells)
            {
                HeaderCell cell = (HeaderCell)hData[0];
                int row = (int)hData[1]; 
                int col = (int)hData[2];
                // When two entries share a slot, the one added later overwrites the earlier one,
                // for instance a level-1 header landing where a level-0 child was placed.
                matrix[row, col] = cell;
            }

            return matrix;
        }

        /// <summary>
        /// Puts a header at the first empty slot at or to the right of col in the given row. It
        /// then places the children one row lower, recursively, stepping by each child's total leaf
        /// span rather than its ColSpan. Running past the matrix width or depth throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void PlaceHeaderInMatrix(HeaderCell[,] matrix, HeaderCell header, int row, int col)
        {
            // Busca el próximo espacio disponible en la columna
            while (matrix[row, col] != null)
                col++;

            matrix[row, col] = header;

            // Coloca los hijos debajo
            if (header.Children.Count > 0)
            {
                int childCol = col;
                foreach (var child in header.Children)
                {
                    PlaceHeaderInMatrix(matrix, child, row + 1, childCol);
                    childCol += child.CalculateTotalColSpan();
                }
            }
        }

        /// <summary>
        /// A leaf counts 1 and a parent counts 1 plus its deepest child, so Q1 with two leaf
        /// children gives 2.
        /// </summary>
        private int GetDepth(HeaderCell header)
        {
            if (header.Children.Count == 0) return 1;
            return 1 + header.Children.Max(c => GetDepth(c));
        }

        /// <summary>
        /// Writes every CellStyle property onto the cell, so a later call fully replaces an earlier
        /// one instead of layering on it; combining styles has to happen beforehand with Merge. A
        /// null style leaves the cell's current formatting.
        /// </summary>
        private void ApplyStyle(IXLCell excelCell, CellStyle style)
        {
            if (style == null) return;

            excelCell.Style.Font.FontName = style.FontName;
            excelCell.Style.Font.FontSize = style.FontSize;
            excelCell.Style.Font.Bold = style.FontWeight == FontWeight.Bold;
            excelCell.Style.Font.Italic = style.Italic;
            excelCell.Style.Font.Underline = style.Underline ?
                XLFontUnderlineValues.Single : XLFontUnderlineValues.None;
            excelCell.Style.Font.FontColor = XLColor.FromHtml(style.ForegroundColor);
            excelCell.Style.Fill.BackgroundColor = XLColor.FromHtml(style.BackgroundColor);

            excelCell.Style.Alignment.Horizontal = ToXLHorizontal(style.HorizontalAlignment);
            excelCell.Style.Alignment.Vertical = ToXLVertical(style.VerticalAlignment);

            // Apply individual borders
            excelCell.Style.Border.TopBorder = ToXLBorder(style.BorderTop);
            excelCell.Style.Border.BottomBorder = ToXLBorder(style.BorderBottom);
            excelCell.Style.Border.LeftBorder = ToXLBorder(style.BorderLeft);
            excelCell.Style.Border.RightBorder = ToXLBorder(style.BorderRight);
            // One BorderColor serves all four sides, including sides whose border is None.
            excelCell.Style.Border.TopBorderColor = XLColor.FromHtml(style.BorderColor);
            excelCell.Style.Border.BottomBorderColor = XLColor.FromHtml(style.BorderColor);
            excelCell.Style.Border.LeftBorderColor = XLColor.FromHtml(style.BorderColor);
            excelCell.Style.Border.RightBorderColor = XLColor.FromHtml(style.BorderColor);
        }

        /// <summary>
        /// Keeps dates and booleans typed, and turns each built-in numeric type into a double so
        /// the sheet stores a number; long, ulong and decimal values beyond double precision get
        /// rounded. Anything else, including enums and chars, becomes its ToString text, and null
        /// becomes an empty string.
        /// </summary>
        private static void SetCellValue(IXLCell excelCell, object value)
        {
            if (value is DateTime)
                excelCell.Value = (DateTime)value;
            else if (value is bool)
                excelCell.Value = (bool)value;
            else if (value is byte || value is sbyte || value is short || value is ushort || value is int
                || value is uint || value is long || value is ulong || value is float || value is double
                || value is decimal)
                excelCell.Value = Convert.ToDouble(value);
            else
                excelCell.Value = value?.ToString() ?? "";
        }

        /// <summary>
        /// Any value other than Center or Right, including out-of-range casts, maps to Left.
        /// </summary>
        private static XLAlignmentHorizontalValues ToXLHorizontal(HorizontalAlignment alignment)
        {
            switch (alignment)
            {
                case HorizontalAlignment.Center: return XLAlignmentHorizontalValues.Center;
                case HorizontalAlignment.Right: return XLAlignmentHorizontalValues.Right;
                default: return XLAlignmentHorizontalValues.Left;
            }
        }

        /// <summary>
        /// Anything other than Top or Bottom, including Middle, maps to Center.
        /// </summary>
        private static XLAlignmentVerticalValues ToXLVertical(VerticalAlignment alignment)
        {
            switch (alignment)
            {
                case VerticalAlignment.Top: return XLAlignmentVerticalValues.Top;
                case VerticalAlignment.Bottom: return XLAlignmentVerticalValues.Bottom;
                default: return XLAlignmentVerticalValues.Center;
            }
        }

        /// <summary>
        /// Unlisted values, including None, give no border.
        /// </summary>
        private static XLBorderStyleValues ToXLBorder(BorderStyle border)
        {
            switch (border)
            {
                case BorderStyle.Thin: return XLBorderStyleValues.Thin;
                case BorderStyle.Medium: return XLBorderStyleValues.Medium;
                case BorderStyle.Thick: return XLBorderStyleValues.Thick;
                case BorderStyle.Double: return XLBorderStyleValues.Double;
                default: return XLBorderStyleValues.None;
            }
        }
    }

    /// <summary>
    /// Render reads Width and DataStyle; a column's index in Table.Columns ties it to the value at
    /// the same position in each row's Data.
    /// </summary>
    public class ColumnDefinition
    {
        public string Name { get; set; }
        public CellStyle HeaderStyle { get; set; }
        public CellStyle DataStyle { get; set; }
        private HorizontalAlignment _dataAlignment = HorizontalAlignment.Left;
        /// <summary>
        /// The setter copies the value into DataStyle when one exists, so assigning a new DataStyle
        /// afterwards drops the earlier alignment unless it is set again.
        /// </summary>
        public HorizontalAlignment DataAlignment
        {
            get { return _dataAlignment; }
            set
            {
                _dataAlignment = value;
                if (DataStyle != null) DataStyle.HorizontalAlignment = value;
            }
        }
        public double Width { get; set; } = -1; // -1 means auto-fit

        // Propiedades para estilos de columna
        public HorizontalAlignment HeaderAlignment { get; set; } = HorizontalAlignment.Center;

        /// <summary>
        /// Property initializers run before this body, so HeaderAlignment is Center and
        /// DataAlignment is Left here. Under Merge's rules, HeaderStyle keeps Header's bold font
        /// and borders with centered text, but gets a white background and black text. DataStyle
        /// ends with the same values as DataCell.
        /// </summary>
        public ColumnDefinition(string name)
        {
            Name = name;
            // Aplica el alineamiento a los estilos por defecto
            HeaderStyle = TableStyles.Header.Merge(new CellStyle { HorizontalAlignment = this.HeaderAlignment });
            DataStyle = TableStyles.DataCell.Merge(new CellStyle { HorizontalAlignment = this.DataAlignment });
        }
    }
    /// <summary>
    /// A HeaderCell created without a style gets its own fresh copy of TableStyles.Header.
    /// BuildHeaderMatrix places Children one level deep, while CalculateTotalColSpan walks them to
    /// any depth.
    /// </summary>
    public class HeaderCell : ITableCell
    {
        public object Value { get; set; }
        public CellStyle Style { get; set; }
        public int RowSpan { get; set; } = 1;
        public int ColSpan { get; set; } = 1;
        public int Level { get; set; } = 0;
        public List<HeaderCell> Children { get; set; } = new List<HeaderCell>();
        public ColumnDefinition AssociatedColumn { get; set; }

        public HeaderCell(object value, CellStyle style = null)
        {
            Value = value;
            Style = style ?? TableStyles.Header;
        }

        /// <summary>
        /// A leaf returns its own ColSpan, while a parent ignores its own ColSpan and sums its
        /// children's spans recursively, so children spanning 1 and 2 give 3.
        /// </summary>
        public int CalculateTotalColSpan()
        {
            if (Children.Count == 0)
                return ColSpan;

            return Children.Sum(c => c.CalculateTotalColSpan());
        }
    }

    public static class SaveFileXlsx
    {
        /// <summary>
        /// Renders the table at A1 of a single sheet with a fixed name in a new workbook and writes
        /// it to pathFile. The using block disposes the workbook, even when rendering or saving
        /// throws.
        /// </summary>
        public static void Save(Table table, string pathFile)
        {
            using (var workbook = new XLWorkbook())
            {
                var worksheet = workbook.Worksheets.Add("Ventas 2024");
                var renderer = new ClosedXmlTableRenderer();

                renderer.Render(table, worksheet, 1, 1);

                workbook.SaveAs(pathFile);
            }
        }
    }

    /// <summary>
    /// HeaderRows holds one list per header level; each TableRow's Data lines up by index with
    /// Columns.
    /// </summary>
    public class Table
    {
        public string Title { get; set; }
        public List<List<HeaderCell>> HeaderRows { get; set; } = new List<List<HeaderCell>>();
        public List<ColumnDefinition> Columns { get; set; } = new List<ColumnDefinition>();
        public List<TableRow> Rows { get; set; } = new List<TableRow>();
        public CellStyle DefaultStyle { get; set; } = new CellStyle();
    }

    /// <summary>
    /// Each method mutates one Table and returns the builder, so calls chain. Header cells belong
    /// between BeginHeaderRow and EndHeaderRow: _currentHeaderRow is null before the first
    /// BeginHeaderRow, so adding a cell then throws NullReferenceException.
    /// </summary>
    public class TableBuilder
    {
        private Table _table;
        private List<HeaderCell> _currentHeaderRow;
        /// <summary>
        /// Counts finished header rows and is stamped onto new cells as Level.
        /// </summary>
        private int _currentHeaderLevel;

        public TableBuilder()
        {
            _table = new Table();
            _currentHeaderLevel = 0;
        }

        // Definición rápida de columnas
        public TableBuilder DefineColumns(params string[] columnNames)
        {
            foreach (var name in columnNames)
            {
                // Each name gets a ColumnDefinition with the default styles and auto width.
                _table.Columns.Add(new ColumnDefinition(name));
            }
            return this;
        }

        // Definición rápida de columnas con anchos
        public TableBuilder DefineColumn(ColumnDefinition column)
        {
            // Adds the caller's own instance, so any width or styles set on it are kept.
            _table.Columns.Add(column);
            return this;
        }

        // Métodos para construir encabezados
        public TableBuilder BeginHeaderRow()
        {
            // EndHeaderRow stores this list by reference, so calling EndHeaderRow twice without a
            // new BeginHeaderRow adds the same list twice.
            _currentHeaderRow = new List<HeaderCell>();
            return this;
        }

        public TableBuilder AddHeaderCell(object value, CellStyle style = null, int colSpan = 1, int rowSpan = 1)
        {
            // With no style, the cell gets TableStyles.Header from HeaderCell's constructor.
            var headerCell = new HeaderCell(value, style)
            {
                ColSpan = colSpan,
                RowSpan = rowSpan,
                Level = _currentHeaderLevel
            };
            _currentHeaderRow.Add(headerCell);
            return this;
        }

        public TableBuilder AddHeaderCell(object value, Action<HeaderCell> config)
        {
            var headerCell = new HeaderCell(value);
            // The callback may change any property, including Style, the spans and Level; Level is
            // not set here and stays 0 unless the callback sets it. A null config throws
            // NullReferenceException.
            config(headerCell);
            _currentHeaderRow.Add(headerCell);
            return this;
        }

        // Método para construir cabezales con hijos directamente
        public TableBuilder AddHeaderCellWithChildren(object value, params HeaderCell[] children)
        {
            // The parent's ColSpan becomes the sum of its children's leaf spans, so
            // BuildHeaderMatrix's grid is wide enough for them; children of 1 and 2 columns make
            // the parent 3 wide.
            var parent = new HeaderCell(value);
            parent.Children.AddRange(children);

            // Establece los niveles de los hijos
            foreach (var child in children)
            {
                child.Level = _currentHeaderLevel + 1;
            }

            // Calcula colspan total
            parent.ColSpan = parent.CalculateTotalColSpan();

            _currentHeaderRow.Add(parent);
            return this;
        }

        public TableBuilder EndHeaderRow()
        {
            // The list is not cleared, so cells added after this without a new BeginHeaderRow
            // still land in the stored row.
            _table.HeaderRows.Add(_currentHeaderRow);
            _currentHeaderLevel++;
            return this;
        }

        // Métodos para datos
        public TableBuilder AddDataRow(params object[] data)
        {
            // Values are kept as given and typed only when SetCellValue writes them.
            var row = new TableRow(data);
            _table.Rows.Add(row);
            return this;
        }

        public TableBuilder AddTotalRow(params object[] data)
        {
            // Render merges each column's DataStyle over TotalRow for these rows, or uses TotalRow
            // alone past the defined columns.
            var row = new TableRow(data)
            {
                IsTotalRow = true
            };
            _table.Rows.Add(row);
            return this;
        }

        public TableBuilder AddDataRow(CellStyle rowStyle, params object[] data)
        {
            // The row style replaces both the column styles and the defaults for every cell in
            // this row.
            var row = new TableRow(data) { RowStyle = rowStyle };
            _table.Rows.Add(row);
            return this;
        }

        public Table Build()
        {
            // Returns the builder's own Table, so later builder calls keep changing it.
            return _table;
        }
    }

    public class TableRow
    {
        public List<object> Data { get; set; } = new List<object>();
        public CellStyle RowStyle { get; set; }
        public bool IsTotalRow { get; set; }

        /// <summary>
        /// Copies the params array into a new list; passing a null array makes ToList throw
        /// ArgumentNullException.
        /// </summary>
        public TableRow(params object[] data)
        {
            Data = data.ToList();
        }
    }

    /// <summary>
    /// Each property uses =&gt;, so every read returns a new CellStyle; callers can mutate a result
    /// freely, and two reads never compare equal by reference.
    /// </summary>
    public static class TableStyles
    {
        public static CellStyle Header => new CellStyle
        {
            FontWeight = FontWeight.Bold,
            BackgroundColor = "#4472C4",
            ForegroundColor = "#FFFFFF",
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Middle,
            BorderTop = BorderStyle.Thin,
            BorderBottom = BorderStyle.Medium,
            BorderLeft = BorderStyle.Thin,
            BorderRight = BorderStyle.Thin,
            BorderColor = "#000000"
        };

        /// <summary>
        /// Unlike Header, sets only a double right border, and the other sides stay None.
        /// </summary>
        public static CellStyle HeaderWithRightBorder => new CellStyle
        {
            FontWeight = FontWeight.Bold,
            BackgroundColor = "#4472C4",
            ForegroundColor = "#FFFFFF",
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Middle,
            BorderRight = BorderStyle.Double,
            BorderColor = "#000000"
        };

        /// <summary>
        /// Sets no borders at all.
        /// </summary>
        public static CellStyle HeaderLeftAligned => new CellStyle
        {
            FontWeight = FontWeight.Bold,
            BackgroundColor = "#4472C4",
            ForegroundColor = "#FFFFFF",
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Middle
        };

        /// <summary>
        /// The text color stays the default black.
        /// </summary>
        public static CellStyle SubHeader => new CellStyle
        {
            FontWeight = FontWeight.Bold,
            BackgroundColor = "#D9E1F2",
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Middle,
            BorderBottom = BorderStyle.Thin,
            BorderRight = BorderStyle.Double // Doble barrera
        };

        /// <summary>
        /// Applied to data cells past the defined columns, and the base of each ColumnDefinition's
        /// DataStyle.
        /// </summary>
        public static CellStyle DataCell => new CellStyle
        {
            BorderBottom = BorderStyle.Thin,
            BorderLeft = BorderStyle.Thin,
            BorderRight = BorderStyle.Thin,
            BorderTop = BorderStyle.None // Sin borde arriba para encabezados mergeados
        };

        public static CellStyle NumericCell => new CellStyle
        {
            HorizontalAlignment = HorizontalAlignment.Right,
            BorderBottom = BorderStyle.Thin,
            BorderLeft = BorderStyle.Thin,
            BorderRight = BorderStyle.Double // Doble barrera en celdas numéricas
        };

        /// <summary>
        /// Used alone past the defined columns, or as the base under a column's DataStyle in total
        /// rows.
        /// </summary>
        public static CellStyle TotalRow => new CellStyle
        {
            FontWeight = FontWeight.Bold,
            BackgroundColor = "#F2F2F2",
            BorderTop = BorderStyle.Medium,
            BorderBottom = BorderStyle.Double
        };
    }

    /// <summary>
    /// Implemented by Cell and HeaderCell; Render works on HeaderCell directly.
    /// </summary>
    public interface ITableCell
    {
        object Value { get; set; }
        CellStyle Style { get; set; }
        int RowSpan { get; set; }
        int ColSpan { get; set; }
    }
}
