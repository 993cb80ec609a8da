/*
 * Opens an Excel file with EPPlus and selects a worksheet: the named sheet if it exists, otherwise
 * the one at index 1 of the workbook's sheet collection. Dispose releases the package.
 */
using System;
using System.IO;
using OfficeOpenXml;

namespace JALVIVIK.Models
{
    public class ReadSheet : IDisposable
    {
        private ExcelPackage _excelpackage;   
        private ExcelWorksheet worksheet;

        public ReadSheet(string file, string sheet="BOLETIN")
        {
            var _fileinfo = new FileInfo(file);
            Workbook = new ExcelPackage(_fileinfo);
            // CheckSheet compares names with ==, an exact, case-sensitive match, so a sheet named
            // "boletin" would not match the default "BOLETIN".
            if (CheckSheet(sheet))
            {
                Worksheet = this.Workbook.Workbook.Worksheets[sheet];
            }
            else
            {
                Worksheet = this.Workbook.Workbook.Worksheets[1];
            }
        }

        public ExcelPackage Workbook { get => _excelpackage; private set => _excelpackage = value; }
        public ExcelWorksheet Worksheet { get => worksheet; private set => worksheet = value; }

        private bool CheckSheet(string name)
        {
            foreach(var sh in this.Workbook.Workbook.Worksheets)
            {
                if (sh.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        public void Dispose()
        {
            // After this call, Worksheet refers to a sheet in a disposed package and should not be
            // used.
            this.Workbook.Dispose();
        }
    }
}
