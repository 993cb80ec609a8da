/*
 * Reads student grades back from a filled report workbook and checks the file against the level,
 * grade, paralelo and period chosen in the application. LeerDatosExcelAsync runs a fixed chain of
 * checks: the file, its extension and size, the sheets, the period in A7, grade-paralelo in I5,
 * level in A5, the caption in I11, and the row-11 headers. It stops at the first failure by
 * throwing ExcelValidationException, which carries the ExcelValidationResult filled so far. Only
 * after every check passes are rows from 13 down read on a worker thread. Other exceptions are
 * wrapped into the same type, and the opened package is disposed on every exit.
 */
using JALVIVIK.Models.DataModels;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace JALVIVIK.Models
{
    public class ExcelBoletinPromedioService : IExcelBoletinPromedioService
    {
        /// <summary>
        /// Every name here must appear among the trimmed row-11 captions, compared
        /// case-insensitively, so both "AP. PATERNO" and "DE LA FAMILIA" are required.
        /// </summary>
        private readonly string[] columnasEsperadas = {
            "AP. PATERNO", "DE LA FAMILIA",
            "AP. MATERNO",
            "NOMBRES",
            "NOCIONAL SER", "NOCIONAL SABER", "NOCIONAL HACER"
        };

        /// <summary>
        /// The caption of the grade column I on row 11 must equal one of these texts exactly.
        /// </summary>
        private readonly string[] columnasNotas = {
            "NOCIONAL HACER", "PROMEDIO DE CADA ESTUDIANTE", "AUTOEVALUACIÓN", "EVALUACIÓN CUANTITATIVA"
        };

        public ExcelBoletinPromedioService() { }

        public async Task<ExcelBoletinPromedioResult> LeerDatosExcelAsync(string path, string nivel,
            string grado, string paralelo, string codigo, string periodo)
        {
            // This one result object is filled step by step and attached to whatever exception
            // ends the read, so the caller sees the file name, sheet count and sheet name reached
            // so far.
            var validacion = new ExcelValidationResult
            {
                NombreArchivo = Path.GetFileName(path)
            };

            FileInfo fileInfo = null;
            ExcelPackage excelPackage = null;

            try
            {
                // Validación 1: Verificar que el archivo existe
                fileInfo = new FileInfo(path);
                // File.Exists also returns false for a path the process cannot access, which is
                // why both cases share one message.
                if (!File.Exists(path))
                {
                    validacion.EsValido = false;
                    validacion.MensajeError = "El archivo especificado no existe o no se puede acceder.";
                    validacion.ErroresDetallados.Add($"Ruta: {path}");
                    throw new ExcelValidationException("Archivo no encontrado", validacion);
                }

                // Validación 2: Verificar extensión del archivo
                string extension = fileInfo.Extension.ToLower();
                if (extension != ".xlsx")
                {
                    validacion.EsValido = false;
                    validacion.MensajeError = "El archivo debe tener extensión .xlsx";
                    validacion.ErroresDetallados.Add($"Extensión encontrada: {extension}");
                    throw new ExcelValidationException("Formato de archivo no válido", validacion);
                }

                // Validación 3: Verificar que el archivo no esté vacío
                if (fileInfo.Length == 0)
                {
                    validacion.EsValido = false;
                    validacion.MensajeError = "El archivo Excel está vacío";
                    validacion.ErroresDetallados.Add("El archivo no contiene datos");
                    throw new ExcelValidationException("Archivo vacío", validacion);
                }

                // Validación 4: Intentar abrir el archivo Excel
                excelPackage = new ExcelPackage(fileInfo);

                validacion.HojasEncontradas = excelPackage.Workbook.Worksheets.Count;

                // Validación 5: Verificar que existe al menos una hoja
                if (validacion.HojasEncontradas == 0)
                {
                    validacion.EsValido = false;
                    validacion.MensajeError = "El archivo Excel no contiene hojas";
                    validacion.ErroresDetallados.Add("No se encontraron hojas (worksheets) en el archivo");
                    throw new ExcelValidationException("Archivo sin hojas de trabajo", validacion);
                }

                // Validación 6: Obtener la primera hoja
                ExcelWorksheet oSheet = excelPackage.Workbook.Worksheets[1];
                validacion.HojaUtilizada = oSheet.Name;

                // Validación 7: Verificar dimensiones de la hoja
                if (oSheet.Dimension == null)
                {
                    validacion.EsValido = false;
                    validacion.MensajeError = "La hoja de trabajo está completamente vacía";
                    validacion.ErroresDetallados.Add($"La hoja '{oSheet.Name}' no contiene datos");
                    throw new ExcelValidationException("Hoja sin datos", validacion);
                }

                // This is a substring match. A7 holding "INFORME DE EVALUACION DE PRIMER
                // TRIMESTRE" passes for periodo "PRIMER TRIMESTRE".
                string periodoOriginal = oSheet.Cells[7, 1].GetValue<string>() ?? string.Empty;
                if (!periodoOriginal.Contains(periodo))
                {
                    // These later throws leave EsValido at its default false and let the exception
                    // constructor copy the message into MensajeError.
                    throw new ExcelValidationException("El periodo académico del archivo Excel seleccionado no corresponde a " + periodo, validacion);
                }

                // Separar por "-"
                string cursoMateria = oSheet.Cells["I5"].GetValue<string>() ?? string.Empty;
                if (!cursoMateria.Contains("-"))
                {
                    throw new ExcelValidationException("El formato del curso-materia no es válido, debe ser un guion", validacion);
                }

                // "3-A" gives grado "3" and paralelo "A". In "3-A-B" the third part is ignored.
                // The Contains check above guarantees at least two parts.
                string[] partes = cursoMateria.Split('-');

                string gradoOriginal = partes[0];
                string paraleloOriginal = partes[1];

                string nivelOriginal = oSheet.Cells["A5"].GetValue<string>() ?? string.Empty;
                // All three comparisons are exact and case-sensitive, so "a" or " A" in the sheet
                // does not match "A".
                if (!nivel.Equals(nivelOriginal) || !grado.Equals(gradoOriginal) || !paralelo.Equals(paraleloOriginal))
                {
                    throw new ExcelValidationException($"Los datos del archivo Excel no coinciden con lo seleccionado en el sistema", validacion);
                }
    

                string materiaOriginal = oSheet.Cells["I11"].GetValue<string>() ?? string.Empty;
                if (!columnasNotas.Contains(materiaOriginal))
                {
                    throw new ExcelValidationException($"La materia del curso seleccionado en el sistema no es válida", validacion);
                }

                // This must run before the row read, because the reader locates the NOMBRES column
                // by the same row-11 caption. Without it, a missing caption would give column 0.
                if (!ValidarEncabezados(oSheet, validacion))
                {
                    throw new ExcelValidationException("El archivo no contiene los encabezados esperados", validacion);
                }

                // Validación 11: Leer y validar datos de estudiantes de forma asíncrona
                var startRow = oSheet.Dimension.Start.Row;
                var endRow = oSheet.Dimension.End.Row;
                var startColumn = oSheet.Dimension.Start.Column;
                var endColumn = oSheet.Dimension.End.Column;

                // The last used row bounds the loop, so rows below the data are never scanned.
                var estudiantes = await LeerListaEstudiantesAsync(oSheet, endRow, validacion);

                // Verificar si hay errores de validación
                if (validacion.ErroresDetallados.Count > 0)
                {
                    validacion.EsValido = false;
                    validacion.MensajeError = "Se encontraron errores en el formato del archivo";
                    throw new ExcelValidationException("Errores de validación en el formato", validacion);
                }

                // Validación 12: Verificar que se encontraron estudiantes
                if (estudiantes.Count == 0)
                {
                    validacion.EsValido = false;
                    validacion.MensajeError = "No se encontraron datos de estudiantes válidos";
                    throw new ExcelValidationException("Sin datos de estudiantes válidos", validacion);
                }

                // Éxito en todas las validaciones
                validacion.EsValido = true;

                return new ExcelBoletinPromedioResult
                {
                    Promedios = estudiantes,
                    Validacion = validacion
                };
            }
            catch (ExcelValidationException)
            {
                // Re-lanzar excepciones de validación tal como están
                throw;
            }
            catch (Exception ex)
            {
                validacion.EsValido = false;
                validacion.MensajeError = "Error inesperado al procesar el archivo Excel";
                validacion.ErroresDetallados.Add($"Detalle técnico: {ex.Message}");
                throw new ExcelValidationException("Error inesperado al leer el archivo Excel", validacion);
            }
            finally
            {
                // The returned objects hold copied values, so disposing the package here does not
                // affect the result.
                excelPackage?.Dispose();
            }
        }

        /// <summary>
        /// Collects the trimmed, non-empty captions of row 11 across the used columns, then lists
        /// the expected names absent from them. If row 11 lacks NOMBRES, the detail reads "Columnas
        /// faltantes: NOMBRES" and the method returns false.
        /// </summary>
        private bool ValidarEncabezados(ExcelWorksheet worksheet, ExcelValidationResult validacion)
        {
            var primeraColumna = worksheet.Dimension.Start.Column;
            var ultimaColumna = worksheet.Dimension.End.Column;

            // Leer encabezados del Excel
            var encabezadosExcel = new List<string>();
            for (int col = primeraColumna; col <= ultimaColumna; col++)
            {
                var valor = worksheet.Cells[11, col].Text?.Trim();
                if (!string.IsNullOrEmpty(valor))
                {
                    encabezadosExcel.Add(valor);
                }
            }

            // Verificar columnas faltantes
            var faltantes = columnasEsperadas
                .Except(encabezadosExcel, StringComparer.OrdinalIgnoreCase)
                .ToList();

            if (faltantes.Any())
            {
                validacion.EsValido = false;
                validacion.ErroresDetallados.Add($"Columnas faltantes: {string.Join(", ", faltantes)}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the scan on a pool thread through Task.Run and records the number of rows read in
        /// validacion.FilasConDatos, which always equals the count of the returned list.
        /// </summary>
        private async Task<List<BoletinDimension>> LeerListaEstudiantesAsync(ExcelWorksheet worksheet, int filaFinal, ExcelValidationResult validacion)
        {
            const int FILA_INICIO_ESTUDIANTES = 13;
            const int COLUMNA_INDICADOR = 5;

            // Envolver el procesamiento pesado en Task.Run
            return await Task.Run(() =>
            {
                var estudiantes = new List<BoletinDimension>();
                int filasConDatos = 0;
                // The first column whose row-11 caption is NOMBRES, compared case-insensitively
                // after trimming; if none matches, FirstOrDefault gives 0.
                int columnaNombres = Enumerable.Range(worksheet.Dimension.Start.Column, worksheet.Dimension.End.Column - worksheet.Dimension.Start.Column + 1)
                    .FirstOrDefault(c => string.Equals(worksheet.Cells[11, c].Text?.Trim(), "NOMBRES", StringComparison.OrdinalIgnoreCase));

                // Parses the displayed cell text with the current culture. A blank cell or a shown
                // "85.5" fails and throws, which aborts the whole read instead of skipping the
                // row.
                int ParseInt(string cellText, string columnName, int fila)
                {
                    if (int.TryParse(cellText, out int result))
                        return result;
                    throw new ArgumentException($"'{columnName}' en fila {fila} no es un número válido");
                }

                // Loop principal
                for (int fila = FILA_INICIO_ESTUDIANTES; fila <= filaFinal; fila++)
                {
                    var celdaIndicador = worksheet.Cells[fila, COLUMNA_INDICADOR];

                    // Only rows whose column E holds the number 1 are read. A text cell containing
                    // "1" is skipped, because its value is not a double.
                    if (celdaIndicador.Value is double && (double)celdaIndicador.Value == 1)
                    {
                        // Apart from the names column found above, every field is read from a
                        // fixed column: 1, 3, 7, 8, 9, 11 and 12.
                        var nombre = new BoletinDimension
                        {
                            Paterno = ParseText(worksheet.Cells[fila, 1].Text),
                            Materno = ParseText(worksheet.Cells[fila, 3].Text),
                            Nombres = ParseText(worksheet.Cells[fila, columnaNombres].Text),
                            Ser = ParseInt(worksheet.Cells[fila, 7].Text, "NOCIONAL SER", fila),
                            Saber = ParseInt(worksheet.Cells[fila, 8].Text, "NOCIONAL SABER", fila),
                            Hacer = ParseInt(worksheet.Cells[fila, 9].Text, "NOCIONAL HACER", fila),
                            Autoevaluacion = ParseInt(worksheet.Cells[fila, 11].Text, "AUTOEVALUACIÓN", fila),
                            Promedio = ParseInt(worksheet.Cells[fila, 12].Text, "PROMEDIO", fila)
                        };

                        estudiantes.Add(nombre);
                        filasConDatos++;
                    }
                }

                validacion.FilasConDatos = filasConDatos;
                return estudiantes;
            });
        }

        /// <summary>
        /// Empty text is allowed; any character other than a letter or a space throws, so
        /// "DE LA CRUZ" is accepted.
        /// </summary>
        private string ParseText(string cellText)
        {
            if (string.IsNullOrEmpty(cellText)) return string.Empty;
            if (!cellText.All(c => char.IsLetter(c) || char.IsWhiteSpace(c)))
                throw new ArgumentException($"El valor '{cellText}' no es un texto válido", nameof(cellText));
            // The text comes back as read, without trimming.
            return cellText;
        }

        private int GetColIndex(List<string> headers, string text)
        {
            return headers.FindIndex(h => h.StartsWith(text, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Carries the shared validation result to the caller. The message is copied into MensajeError
    /// only when that is still empty, so a specific message set before throwing is kept, and throws
    /// that set none get the exception text.
    /// </summary>
    public class ExcelValidationException : Exception
    {
        private ExcelValidationResult resultadoValidacion;

        public ExcelValidationException(string mensaje, ExcelValidationResult resultado) 
            : base(mensaje)
        {
            ResultadoValidacion = resultado;
            if (resultado != null && string.IsNullOrEmpty(resultado.MensajeError))
            {
                resultado.MensajeError = mensaje;
            }
        }

        public ExcelValidationResult ResultadoValidacion
        {
            get => resultadoValidacion;
            set => resultadoValidacion = value;
        }
    }
}
