/*
 * Reads the tables of a PDF file with Tabula over PdfPig: ruled tables first, and where a page has
 * none, the table areas its text layout shows. Each table comes back with the text lines printed
 * above it on its page (below any table before it), which name what the table lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tabula;
using Tabula.Detectors;
using Tabula.Extractors;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace JALVIVIK.Packages.Camelot.TableExtraction
{
    /// <summary>
    /// One table read from a page: its cells' text, row by row, and the lines above it.
    /// </summary>
    public class TableResult
    {
        public int PageNumber { get; set; }
        public IList<string> Heading { get; set; }
        public IList<IList<string>> Rows { get; set; }
    }

    public class PdfTableExtractionService
    {
        /// <summary>
        /// The tables of every page, in page order and from top to bottom on each page.
        /// </summary>
        public IList<TableResult> ExtractTables(string path)
        {
            var results = new List<TableResult>();
            using (PdfDocument document = PdfDocument.Open(path, new ParsingOptions { ClipPaths = true }))
            {
                for (int number = 1; number <= document.NumberOfPages; number++)
                {
                    PageArea page = ObjectExtractor.Extract(document, number);
                    List<Table> tables = new SpreadsheetExtractionAlgorithm().Extract(page)
                        .Where(t => t.RowCount > 1).ToList();
                    if (tables.Count == 0)
                        tables = ExtractStream(page);
                    // Tabula measures up from the foot of the page: a higher table has a larger top.
                    tables = tables.OrderByDescending(t => Math.Max(t.Top, t.Bottom)).ToList();
                    IReadOnlyList<Word> words = page.PdfPage.GetWords().ToList();
                    double above = double.MaxValue;
                    foreach (Table table in tables)
                    {
                        double top = Math.Max(table.Top, table.Bottom);
                        results.Add(new TableResult
                        {
                            PageNumber = number,
                            Heading = Lines(words.Where(w => w.BoundingBox.Bottom >= top - 1 && w.BoundingBox.Top < above)),
                            Rows = table.Rows.Select(r => (IList<string>)r.Select(c => Clean(c.GetText())).ToList()).ToList()
                        });
                        above = Math.Min(table.Top, table.Bottom);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Tables without ruling lines: each area the text layout marks as a table, or the whole
        /// page when it marks none.
        /// </summary>
        private static List<Table> ExtractStream(PageArea page)
        {
            var algorithm = new BasicExtractionAlgorithm();
            var regions = new SimpleNurminenDetectionAlgorithm().Detect(page);
            if (regions.Count == 0)
                return algorithm.Extract(page).Where(t => t.RowCount > 1).ToList();
            return regions.SelectMany(r => algorithm.Extract(page.GetArea(r.BoundingBox))).Where(t => t.RowCount > 1).ToList();
        }

        /// <summary>
        /// Words joined into lines by their height on the page, top line first.
        /// </summary>
        private static IList<string> Lines(IEnumerable<Word> words)
        {
            return words.GroupBy(w => Math.Round(w.BoundingBox.Bottom))
                .OrderByDescending(g => g.Key)
                .Select(g => string.Join(" ", g.OrderBy(w => w.BoundingBox.Left).Select(w => w.Text)))
                .ToList();
        }

        private static string Clean(string text)
        {
            return string.Join(" ", (text ?? string.Empty).Split(new[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
