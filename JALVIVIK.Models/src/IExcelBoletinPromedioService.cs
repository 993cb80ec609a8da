/*
 * Contract for reading and validating a grade workbook against the selected course and period.
 */
using System.Threading.Tasks;

namespace JALVIVIK.Models
{
    public interface IExcelBoletinPromedioService
    {
        Task<ExcelBoletinPromedioResult> LeerDatosExcelAsync(string path, string nivel,
            string grado, string paralelo, string codigo, string periodo);
    }
}
