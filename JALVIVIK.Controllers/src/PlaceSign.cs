/*
 * Footer component that writes the place joined to the TEXT-formatted date from Principal!A1 into
 * the ciudad cell, and the teacher into profesor_name.
 */
using OfficeOpenXml;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Controllers
{
    public class PlaceSign : FooterXlComponent
    {
        public override void Apply(ExcelWorksheet ws, string place, string teacher)
        {
            ExcelNamedRange sign_name = ws.Names["ciudad"];
            ws.Cells[sign_name.Start.Row, sign_name.Start.Column].Formula = "\"" + place + ", \"&TEXT(Principal!A1,\"dd \" & CHAR(64) & \" mmmm \" & CHAR(64) & \" yyyy\")";
            ExcelNamedRange teacher_name = ws.Names["profesor_name"];
            ws.Cells[teacher_name.Start.Row, teacher_name.Start.Column].Value = teacher;
        }
    }
}
