/*
 * Report component whose Render makes no change to the worksheet or the context.
 */
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
namespace JALVIVIK.Controllers
{
    public class HeaderXlComponent : ReportComponent
    {
        public override void Render(ExcelWorksheet worksheet, ExcelReportContext context)
        {

        }
    }
}
