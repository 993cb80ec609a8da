/*
 * Turns a PivotTable into an HTML string. Run joins the header rows from makeHeader and the data
 * rows from makeBody, then wraps them with makeTable. The two header renders built in the
 * constructor drive everything: RowHeaderRender supplies the header rows across the top and the
 * leaf columns of each data row, and ColHeaderRender supplies one body row per leaf plus the
 * header cells at its left. MeasureArrangement decides whether measures repeat inside each column
 * leaf or get their own body rows, which changes the spans the helper methods compute. The
 * option's RenderMeasureCell produces every data cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using JALVIVIK.Models.ToPivotTable;
namespace JALVIVIK.Models.PivotTableRender
{
    public class PivotTableRender<T> {
        private PivotTable<T> ActiveTable;
        private PivotTableRenderOption<T> Option;
        private PivotTableHeaderRender<T> RowHeaderRender;
        private PivotTableHeaderRender<T> ColHeaderRender;

        internal PivotTableRender(PivotTable<T> table, PivotTableRenderOption<T> option) {
            setActiveTable(table);
            setOption(option);

            // The render named for rows wraps table.ColHeaders and the one named for columns wraps
            // table.RowHeaders, and every method below uses them in that pairing.
            setRowHeaderRender(new PivotTableHeaderRender<T>(HeaderType.Row, table.ColHeaders, option));
            setColHeaderRender(new PivotTableHeaderRender<T>(HeaderType.Column, table.RowHeaders, option));
        }

        private PivotTable<T> getTable() {
            return this.ActiveTable;
        }

        private void setActiveTable(PivotTable<T> table) {
            this.ActiveTable = table;
        }

        private PivotTableRenderOption<T> getOption() {
            return this.Option;
        }

        private void setOption(PivotTableRenderOption<T> option) {
            this.Option = option;
        }

        /// <summary>
        /// True when MeasureArrangement is Vertical; then each measure gets its own body row with a
        /// title cell, instead of repeating under every column leaf.
        /// </summary>
        private bool isHorizontalMeasure() {
            return (this.getOption().MeasureArrangement == MeasureArrangementType.Vertical);
        }

        /// <summary>
        /// Rows the top header takes: one per depth of the row render, plus one for the measure
        /// title row when measures sit side by side. For example, depth 2 with measures per column
        /// gives 3.
        /// </summary>
        private int rowHeaderSpan() {
            return this.getRowHeaderRender().MaxDepth + (this.isHorizontalMeasure() ? 0 : 1);
        }

        /// <summary>
        /// Columns the left header takes: one per depth of the column render, plus one for the
        /// measure title cell that starts each body row when isHorizontalMeasure is true. For
        /// example, depth 2 gives 3.
        /// </summary>
        private int colHeaderSpan() {
            return this.getColHeaderRender().MaxDepth + (this.isHorizontalMeasure() ? 1 : 0);
        }

        /// <summary>
        /// Multiplier for a top header cell's colspan: each column leaf holds every measure unless
        /// measures are on rows.
        /// </summary>
        private int measurePerRow() {
            return (!this.isHorizontalMeasure() ? this.getTable().Measures.Count() : 1);
        }

        private int measurePerCol() {
            return (this.isHorizontalMeasure() ? this.getTable().Measures.Count() : 1);
        }

        private PivotTableHeaderRender<T> getRowHeaderRender() {
            return this.RowHeaderRender;
        }

        private void setRowHeaderRender(PivotTableHeaderRender<T> render) {
            this.RowHeaderRender = render;
        }

        private PivotTableHeaderRender<T> getColHeaderRender() {
            return this.ColHeaderRender;
        }

        private void setColHeaderRender(PivotTableHeaderRender<T> render) {
            this.ColHeaderRender = render;
        }

        public string Run() {
            return makeTable(this.makeHeader() + this.makeBody());
        }

        private string makeTable(string body) {
           // The computed spans are written as attributes on an empty thead, while the header rows
           // themselves go into the tbody built by makeHeader.
           return @"<table class=""" + this.getOption().TableCssClass + @"""><colgroup class=""" + this.getOption().TableCssClass + @"""><col/></colgroup>" +
                String.Format("<thead columnspan=\"{0}\"", this.rowHeaderSpan()) +
                String.Format(" rowspan=\"{0}\"></thead>", this.colHeaderSpan()) +
                body +
            "</table>";
        }

        private string makeHeader() {


            int i = 0;
            StringBuilder tbody = new StringBuilder();

            StringBuilder tbodyTd;
            // When header titles are rendered, title cells take one row and one column of the
            // corner, so the corner spans shrink by one.
            int rowspan = this.rowHeaderSpan() - (this.getOption().RenderHeaderTitles ? 1 : 0);
            int colspan = this.colHeaderSpan() - (this.getOption().RenderHeaderTitles ? 1 : 0);
            
            // columnHeaders
            for (i = 0; i < this.getRowHeaderRender().MaxDepth; i++)
            {
                tbodyTd = new StringBuilder();
                // The corner cell appears only at the start of the first header row, and its spans
                // are carried in class names rather than span attributes.
                if (i == 0)
                {
                    tbodyTd.Append(String.Format(@"<th class=""total total_colspan_{0} total_rowspan_{1}""></th>", colspan, rowspan));
                }
                if (this.getOption().RenderHeaderTitles)
                {
                    tbodyTd.Append(String.Format(@"<th class=""column_title column_title_{0} colcount_{1}"">{2}</th>", i, colspan, WebUtility.HtmlEncode(this.getRowHeaderRender().HeaderTitle(i))));
                }
                foreach (PivotTableColumnRender<T> column in this.getRowHeaderRender()[i])
                {
                    // A column spans all its leaf columns times the measures under each. For
                    // example, 3 leaves with 2 measures side by side give colspan 6.
                    int colspanCount = column.Leaf.Count() * this.measurePerRow();
                    bool is_total = column is PivotTableTotalColumnRender<T>;
                    // A total column stretches down over the remaining header depth. For example,
                    // MaxDepth 3 and depth 1 give rowspan 2.
                    int rowspanCount = is_total ? this.getRowHeaderRender().MaxDepth - column.depth : 1;
                    string tdClass = String.Format("column column_{0} depth_{1}", column.CssClass, i) + (is_total ? " column_total" : string.Empty);
                    tbodyTd.Append(String.Format(@"<td class=""{0}"" colspan=""{1}"" rowspan=""{2}"">{3}</td>", WebUtility.HtmlEncode(tdClass), colspanCount, rowspanCount, WebUtility.HtmlEncode(column.Title)));
                }
                tbody.Append(String.Format(@"<tr class=""column_header"">{0}</tr>", tbodyTd));
            }
            
            
            // rowheader and measures
            if (!this.isHorizontalMeasure()) {
                // With measures side by side, one more header row lists the left-header titles and
                // then every measure title once per column leaf, in the same leaf-then-measure
                // order that makeBody uses for cells.
                StringBuilder tbody_thead_tr_measures = new StringBuilder();
                if (this.getOption().RenderHeaderTitles)
                {
                    for (i = 0; i < this.getColHeaderRender().MaxDepth; i++)
                    {
                        tbody_thead_tr_measures.Append(String.Format(@"<th class=""rowheader_title rowheader_title_{1} colcount_{0}"">{2}</th>", rowspan, i, WebUtility.HtmlEncode(this.getColHeaderRender().HeaderTitle(i))));
                    }
                }
                
                foreach (var header in this.getRowHeaderRender().Leaves) {
                    foreach (PivotMeasure<T> measure in this.getTable().Measures) {
                        tbody_thead_tr_measures.Append(this.makeMeasureTitle(measure));
                    }
                }
                tbody.Append(String.Format(@"<tr class=""column_header"">{0}</tr>", tbody_thead_tr_measures));
            }
            return @"<tbody>" + tbody.ToString() + @"</tbody>";
        }
        
        private string makeMeasureTitle(PivotMeasure<T> measure) {
            return @"<th class=""" + this.getOption().MeasureTitleCssClass + @""">" + WebUtility.HtmlEncode(measure.PropertyName) + @"</th>";
        }

        private string makeBody() {
            StringBuilder tr,tbody = new StringBuilder();


            foreach (PivotTableColumnRender<T> rows in this.getColHeaderRender().Leaves) {
                tr = new StringBuilder();
                IEnumerable<PivotTableColumnRender<T>> path = rows.Path;
                // path_first is the last node on the path that is not a first child, and header
                // cells are written from it onward. If every node is a first child, the whole path
                // is written. For example, path A, B, C where only B is not a first child writes B
                // and C.
                PivotTableColumnRender<T> path_first = path.LastOrDefault(row => row.IsFirstChild == false);
                bool headerwrite = path_first == null;
                tr.Append(@"<tr class=""row " + this.getOption().RowCssClass + @""">");
                foreach (PivotTableColumnRender<T> header in path)
                {
                    if (headerwrite || header == path_first)
                    {
                        headerwrite = true;
                        int colspanCount = header.Leaf.Count() * this.measurePerCol();
                        // Same rule as the top header: a total stretches over the remaining depth,
                        // recorded here only in the class name.
                        int rowspanCount = (header is PivotTableTotalColumnRender<T>) ? this.getColHeaderRender().MaxDepth - header.depth : 1;
                        tr.Append(String.Format(@"<th class=""rowheader {0} rowheader_{1} rowspan_{2} colspan_{3}"">{4}</th>", WebUtility.HtmlEncode(header.CssClass), header.depth, rowspanCount, colspanCount, WebUtility.HtmlEncode(header.Title)));
                    }
                }

                if (this.isHorizontalMeasure())
                {
                    foreach (PivotMeasure<T> measure in this.getTable().Measures)
                    {
                        tr.Append(this.makeMeasureTitle(measure));
                        
                        foreach (PivotTableColumnRender<T> columns in this.getRowHeaderRender().Leaves) {
                            tr.Append(this.getOption().RenderMeasureCell(this.getTable(), rows.Cell, columns.Cell, measure));
                        }
                        // Between measures a new row opening is appended, so the next measure
                        // begins its own row; the closing tag after the loop follows the last
                        // measure.
                        if (measure != this.getTable().Measures.Last())
                        {
                            tr.Append(@"<tr class=""row " + this.getOption().RowCssClass + @""">");
                        }
                    }

                }
                else
                {

                    foreach (PivotTableColumnRender<T> columns in this.getRowHeaderRender().Leaves)
                    {
                        // Cells go leaf by leaf, each leaf holding every measure in table order,
                        // which matches the measure titles from makeHeader.
                        foreach (PivotMeasure<T> measure in this.getTable().Measures)
                        {
                            tr.Append(this.getOption().RenderMeasureCell(this.getTable(), rows.Cell, columns.Cell, measure));
                        }
                    }
                }
                
                tr.Append("</tr>");
                tbody.Append(tr);

            }
            return tbody.ToString();
        }

    }
}
