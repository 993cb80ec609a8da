/*
 * Checks three small helpers: export of a built table to an xlsx sheet, filtering and grouping of
 * a table by column name, and inclusive day and month ranges.
 */
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using JALVIVIK.Infrastructure;
using JALVIVIK.Packages.Tables;
using JALVIVIK.Packages.Tabless.Filters;
using Reporting.Spreadsheet;
using Xunit;

namespace JALVIVIK.Tests
{
    public class SmallPartsTests
    {
        [Fact]
        public void SpreadsheetTableIsSavedWithHeaderAndRows()
        {
            // Rows go to the sheet in build order: header in row 1, data in row 2 and total in row
            // 3, which the cell checks below rely on.
            var table = new TableBuilder()
                .DefineColumns("Nombre", "Nota")
                .BeginHeaderRow().AddHeaderCell("Nombre").AddHeaderCell("Nota").EndHeaderRow()
                .AddDataRow("Ana", 85)
                .AddTotalRow("Total", 85)
                .Build();
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            SaveFileXlsx.Save(table, path);
            using (var book = new XLWorkbook(path))
            {
                // The sheet is looked up by the name that SaveFileXlsx gives it.
                var sheet = book.Worksheet("Rapport");
                var texts = sheet.CellsUsed().Select(c => c.GetString()).ToList();
                Assert.Contains("Nombre", texts);
                Assert.Contains("Ana", texts);
                Assert.Contains("85", texts);
                Assert.Contains("Total", texts);
                // The total row keeps its bold under the column's style; the grade stays a number.
                Assert.True(sheet.Cell(3, 1).Style.Font.Bold);
                Assert.Equal(XLDataType.Number, sheet.Cell(2, 2).DataType);
            }
            File.Delete(path);
        }

        [Fact]
        public void ScrapedTableFiltersAndGroupsByColumnName()
        {
            var table = new JALVIVIK.Packages.Tables.Table(new[] { "CI", "Curso" },
                new object[] { "1", "A", "2", "B", "3", "a", "4", null });
            // The lower-case column name and the "a" cell both match, so column lookup and value
            // matching both ignore case here; the true flag requires every filter to match.
            var filtered = table.FilterBy(new IRowFilter[] { new EqualsFilter("curso", "A") }, true);
            Assert.Equal(new object[] { "1", "3" }, filtered.Select(r => r.GetValue("CI")).ToArray());
            // With false, a row passes if any filter matches, and a null filter value matches the
            // null cell.
            var any = table.FilterBy(new IRowFilter[] { new EqualsFilter("Curso", "B"), new EqualsFilter("Curso", null) }, false);
            Assert.Equal(new object[] { "2", "4" }, any.Select(r => r.GetValue("CI")).ToArray());
            var groups = table.GroupBy(new[] { "Curso" });
            // Four groups means "A" and "a" stay apart, unlike in the filter above, and the null
            // cell forms its own group.
            Assert.Equal(4, groups.Count());
            // (0, 31) and (1, 0) give the same combined hash, yet are two groups.
            var pairs = new JALVIVIK.Packages.Tables.Table(new[] { "A", "B" }, new object[] { 0, 31, 1, 0 });
            Assert.Equal(2, pairs.GroupBy(new[] { "A", "B" }).Count());
        }

        [Fact]
        public void DateRangesIncludeBothEnds()
        {
            // The start's time of day is dropped: a range that runs from mid-morning to midnight
            // across a month boundary still yields four whole days, the last day included.
            var days = new DateTime(2026, 2, 27, 10, 0, 0).Range(new DateTime(2026, 3, 2)).ToList();
            Assert.Equal(4, days.Count);
            Assert.Equal(new DateTime(2026, 3, 2), days.Last());
            // Starting on a month's 31st still yields the next month, which is shorter, and then
            // the end month, so the steps follow months and skip no month.
            var months = new DateTime(2026, 1, 31).RangeMonthly(new DateTime(2026, 3, 1)).ToList();
            Assert.Equal(new[] { 1, 2, 3 }, months.Select(m => m.Month).ToArray());
        }
    }
}
