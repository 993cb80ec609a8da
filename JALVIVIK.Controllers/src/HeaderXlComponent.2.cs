/*
 * An Excel report component whose Render leaves the worksheet untouched.
 */
using OfficeOpenXml;

namespace JALVIVIK.Controllers
{
    public class HeaderXlComponent : ReportComponent
    {
        public override void Render(ExcelWorksheet worksheet, ExcelReportContext context)
        {
        }
    }
}
