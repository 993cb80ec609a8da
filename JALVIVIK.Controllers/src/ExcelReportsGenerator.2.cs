using JALVIVIK.Models;
using OfficeOpenXml;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Main base class for Excel report generation
    /// </summary>
    public abstract class ExcelReportsGenerator
    {
        protected ExcelPackage Package { get; private set; }
        protected Dictionary<string, ExcelWorksheet> Worksheets { get; private set; }
        private readonly string templatePath;

        protected abstract void CreateContent();

        public ExcelReportsGenerator(string templatePath = null)
        {
            if (templatePath != null)
                this.templatePath = Path.Combine(Paths.TemplatesPath, templatePath);
            Worksheets = new Dictionary<string, ExcelWorksheet>();
        }

        /// <summary>
        /// Generates the complete report
        /// </summary>
        public byte[] GenerateReport()
        {
            if (Package != null) Package.Dispose();
            // A missing template file falls back to a blank package with no sheets.
            Package = templatePath != null && File.Exists(templatePath) ?
                     new ExcelPackage(new FileInfo(templatePath)) :
                     new ExcelPackage();

            // Existing sheets are registered first so default styles and CreateWorksheet see them.
            Worksheets.Clear();
            InitializeWorksheets();
            ApplyDefaultStyles();
            CreateContent();
            RelinkCopiedNames();

            FinalizeFormatting();
            return Package.GetAsByteArray();
        }

        /// <summary>
        /// Initialize worksheets wich already existing in template
        /// </summary>
        protected virtual void InitializeWorksheets()
        {
            // Package.File is set only when loaded from a file, so a blank package registers no
            // sheets.
            foreach (var worksheet in Package.File != null ? Package.Workbook.Worksheets : Enumerable.Empty<ExcelWorksheet>())
                Worksheets.Add(worksheet.Name, worksheet);
        }

        /// <summary>
        /// Applies default formatting
        /// </summary>
        protected virtual void ApplyDefaultStyles()
        {
            // Only sheets present before CreateContent get Calibri 11; sheets added later keep
            // EPPlus defaults.
            if (templatePath == null)
                foreach (var worksheet in Worksheets.Values)
                {
                    worksheet.Cells.Style.Font.Name = "Calibri";
                    worksheet.Cells.Style.Font.Size = 11;
                }
        }

        /// <summary>
        /// Finalize worksheet formatting
        /// </summary>
        protected virtual void FinalizeFormatting()
        {

            // Runs after CreateContent, so every registered sheet, including new ones, is
            // auto-fitted.
            if (templatePath == null)
                foreach (var worksheet in Worksheets.Values)
                    worksheet.Cells.AutoFitColumns();
        }

        /// <summary>
        /// A sheet copied from a template sheet keeps the template's defined names, but EPPlus 4.5
        /// writes their addresses with the template's sheet name, which is deleted once the copies
        /// are made; each name is pointed back at its own sheet so the workbook opens clean.
        /// </summary>
        private void RelinkCopiedNames()
        {
            foreach (var worksheet in Package.Workbook.Worksheets)
                foreach (var name in worksheet.Names.ToList())
                {
                    if (name.Address.StartsWith("'" + worksheet.Name + "'!") || name.Address.StartsWith(worksheet.Name + "!"))
                        continue;
                    worksheet.Names.Remove(name.Name);
                    worksheet.Names.Add(name.Name, worksheet.Cells[name.Start.Row, name.Start.Column, name.End.Row, name.End.Column]);
                }
        }

        /// <summary>
        /// Create a new worksheet with a given name
        /// </summary>
        protected ExcelWorksheet CreateWorksheet(string sheetName)
        {
            // A duplicate name replaces the existing sheet and discards its contents rather than
            // throwing.
            if (Worksheets.ContainsKey(sheetName))
            {
                Package.Workbook.Worksheets.Delete(sheetName);
                Worksheets.Remove(sheetName);
            }
            var worksheet = Package.Workbook.Worksheets.Add(sheetName);
            Worksheets.Add(sheetName, worksheet);
            return worksheet;
        }

        /// <summary>
        /// Saves the report to a file
        /// </summary>
        public void SaveToFile(string filePath)
        {
            File.WriteAllBytes(filePath, GenerateReport());
        }
    }
}
