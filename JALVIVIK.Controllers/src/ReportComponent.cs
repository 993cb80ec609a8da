/*
 * Contract of the parts an Excel report is built from: each part draws itself on the worksheet,
 * sharing the generator's context (write cursor, data, parameters).
 */
using OfficeOpenXml;

namespace JALVIVIK.Controllers
{
    public interface IReportComponent
    {
        void Render(ExcelWorksheet worksheet, ExcelReportContext context);
    }

    public abstract class ReportComponent : IReportComponent
    {
        public abstract void Render(ExcelWorksheet worksheet, ExcelReportContext context);
    }
}
