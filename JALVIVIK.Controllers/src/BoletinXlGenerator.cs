/*
 * Builds a spreadsheet report from one table header. The base class is constructed with null, and
 * only ConfigureComponents does any work: it adds a single table component, given the header and
 * 10. The header, column, body and footer steps are left empty.
 */
using System.IO;
using JALVIVIK.Controllers.Tables;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace JALVIVIK.Controllers
{
    public class BoletinXlGenerator : ExcelReportGenerator
    {
        private readonly TableHeader _boletin;
        
        public BoletinXlGenerator(TableHeader header) : base(null)
        {
            _boletin = header;
        }

        protected override void ConfigureComponents()
        {
            // The table component is added only while the package has no file.
            if (Package.File == null)
            {
                AddComponent(new TableXlComponent(_boletin, 10));
            }
        }

        protected override void CreateBody()
        {
            
        }

        protected override void CreateColumns()
        {
            
        }

        protected override void CreateFooter()
        {
            
        }

        protected override void CreateHeader()
        {
            
        }
    }
}
