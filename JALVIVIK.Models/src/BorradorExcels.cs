using System.Windows.Forms;
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using OfficeOpenXml.Style;



namespace JALVIVIK.Models
{
}
