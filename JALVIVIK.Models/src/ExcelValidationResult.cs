/*
 * Records how a workbook check went: a validity flag, a main message, a list of detail lines, the
 * file name, sheet count, sheet used and number of student rows read. The detail list starts empty
 * rather than null, so every check can add to it directly.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models
{
    public class ExcelValidationResult
    {
        private bool esValido;
        private string mensajeError;
        private List<string> erroresDetallados = new List<string>();
        private string nombreArchivo;
        private int hojasEncontradas;
        private string hojaUtilizada;
        private int filasConDatos;

        public ExcelValidationResult()
        {
        }

        public bool EsValido { get => esValido; set => esValido = value; }
        public string MensajeError { get => mensajeError; set => mensajeError = value; }
        public List<string> ErroresDetallados { get => erroresDetallados; set => erroresDetallados = value; }
        public string NombreArchivo { get => nombreArchivo; set => nombreArchivo = value; }
        public int HojasEncontradas { get => hojasEncontradas; set => hojasEncontradas = value; }
        public string HojaUtilizada { get => hojaUtilizada; set => hojaUtilizada = value; }
        public int FilasConDatos { get => filasConDatos; set => filasConDatos = value; }
    }
}
