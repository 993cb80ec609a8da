/*
 * Writes a table to an .xlsx file by rendering it onto a single worksheet named "Rapport" in a new
 * workbook, which is disposed after it is saved.
 */
using ClosedXML.Excel;

namespace Reporting.Spreadsheet
{

    public static class SaveFileXlsx
    {
        public static void Save(Table table, string pathFile)
        {
            using (var workbook = new XLWorkbook())
            {
                var worksheet = workbook.Worksheets.Add("Rapport");
                var renderer = new ClosedXmlTableRenderer();
                renderer.Render(table, worksheet, 1, 1);
                workbook.SaveAs(pathFile);
            }
        }
    }

}
