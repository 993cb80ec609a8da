/*
 * Excel footer component whose Render writes nothing and leaves the worksheet and context
 * unchanged.
 */
using JALVIVIK.Models;
using OfficeOpenXml;

namespace JALVIVIK.Controllers
{
    public class FooterXlComponent : ReportComponent
    {
        public override void Render(ExcelWorksheet worksheet, ExcelReportContext context)
        {
        }
    }
}
