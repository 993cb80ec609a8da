using OfficeOpenXml;

namespace JALVIVIK.Controllers
{
    /// <summary>
    /// Компонент footer для Excel листа
    /// </summary>
    public class FooterXlComponent : ReportComponent
    {
        /// <summary>
        /// Метод, который будет отрисовывать конкретный компонент
        /// </summary>
        /// <param name="worksheet">Рабочий лист Excel</param>
        /// <param name="context">Контекст выполнения</param>
        public override void Render(ExcelWorksheet worksheet, ExcelReportContext context)
        {
        }
    }
}
