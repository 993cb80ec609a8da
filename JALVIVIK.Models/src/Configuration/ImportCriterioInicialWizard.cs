#region Usings

using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

#endregion

namespace JALVIVIK.Models.Configuration
{
    /// <summary>
    /// Wizard state for importing initial-level criteria for a course and period.
    /// </summary>
    public class ImportCriterioInicialWizard
    {
        /// <summary>
        ///     Curso seleccionado
        /// </summary>
        public Curso Curso { get; set; }

        /// <summary>
        ///     Parcial o Trimestre correspondiente
        /// </summary>
        public Periodo Periodo { get; set; }

        /// <summary>
        ///     Criterio de evaluacion generado por excel
        /// </summary>
        public Dictionary<string, List<CriterioInicial>> Criterios { get; set; }
    }
}
