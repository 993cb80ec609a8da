using JALVIVIK.Infrastructure;
using JALVIVIK.Models;
using OfficeOpenXml;
using System.IO;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Main base class for Excel report generation
    /// </summary>
    public abstract class ExcelReportGenerator
    {
        protected ExcelPackage Package { get; private set; }
        protected ExcelWorksheet Worksheet { get; private set; }
        private readonly string templatePath;
        protected ExcelReportContext Context { get; private set; }

        /// <summary>
        /// The root component for this report
        /// </summary>
        private CompositeComponent rootComponent;

        protected abstract void CreateColumns();
        protected abstract void CreateHeader();
        protected abstract void CreateBody();
        protected abstract void CreateFooter();

        /// <summary>
        /// Implement this method to define the report structure
        /// </summary>
        protected abstract void ConfigureComponents();

        public ExcelReportGenerator(string templatePath = null)
        {
            if (templatePath != null)
                this.templatePath = Path.Combine(Paths.TemplatesPath, templatePath);

            rootComponent = new CompositeComponent();
            Context = new ExcelReportContext();
        }

        /// <summary>
        /// Generates the complete report
        /// </summary>
        public byte[] GenerateReport()
        {
            if (Package != null) Package.Dispose();
            rootComponent = new CompositeComponent();
            Context = new ExcelReportContext();

            // A missing template file falls back to an empty workbook, which then gets the
            // default styles and auto-fit like a report without a template.
            Package = templatePath != null && File.Exists(templatePath) ?
                     new ExcelPackage(new FileInfo(templatePath)) :
                     new ExcelPackage();

            // Order matters: the worksheet must exist before styling, and components render before
            // the Create steps, which can overwrite their cells.
            InitializeWorksheet();
            ApplyDefaultStyles();
            ConfigureComponents();
            // Components are registered inside ConfigureComponents, so rendering only after it
            // sees every added component.
            rootComponent.Render(Worksheet, Context);
            CreateColumns();
            CreateHeader();
            CreateBody();
            CreateFooter();

            FinalizeFormatting();
            // Each call builds a new package, so SaveToFile and repeated calls regenerate the
            // whole report.
            return Package.GetAsByteArray();
        }

        /// <summary>
        /// Adds a component to the report
        /// </summary>
        protected void AddComponent(IReportComponent component)
        {
            rootComponent.Add(component);
        }

        /// <summary>
        /// Initializes the Excel worksheet
        /// </summary>
        protected virtual void InitializeWorksheet()
        {
            // Reuses the template's first sheet by EPPlus's index; without a template a sheet
            // named "Report" is added.
            if (Package.Workbook.Worksheets.Count > 0)
                Worksheet = Package.Workbook.Worksheets[1];
            else
                Worksheet = Package.Workbook.Worksheets.Add("Report");
        }

        /// <summary>
        /// Applies default formatting
        /// </summary>
        protected virtual void ApplyDefaultStyles()
        {
            // Template formatting is kept; Arial 11 applies only when no template file is used.
            if (templatePath == null || !File.Exists(templatePath))
            {
                Worksheet.Cells.Style.Font.Name = "Arial";
                Worksheet.Cells.Style.Font.Size = 11;
            }
        }

        /// <summary>
        /// Finalize worksheet formatting
        /// </summary>
        protected virtual void FinalizeFormatting()
        {

            // Auto-fit runs last so widths reflect all written content, and is skipped to keep
            // template column widths.
            if (templatePath == null || !File.Exists(templatePath))
                Worksheet.Cells.AutoFitColumns();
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
