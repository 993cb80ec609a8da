/*
 * Bundles the outcome of a successful read, which is the list of student grade rows and the
 * validation record describing the checked file.
 */
using JALVIVIK.Models.DataModels;
using System.Collections.Generic;

namespace JALVIVIK.Models
{
    public class ExcelBoletinPromedioResult
    {
        private List<BoletinDimension> promedios;
        private ExcelValidationResult validacion;

        public ExcelBoletinPromedioResult()
        {
        }

        public List<BoletinDimension> Promedios { get => promedios; set => promedios = value; }
        public ExcelValidationResult Validacion { get => validacion; set => validacion = value; }
    }
}
