#region Usings

using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

#endregion

namespace JALVIVIK.Models.Configuration
{
    /// <summary>
    /// Wizard state for importing criteria for a course subject and period.
    /// </summary>
    public class ImportCriterioWizard
    {
        /// <summary>
        ///     Curso seleccionado
        /// </summary>
        public CursoMateria CursoMateria { get; set; }

        /// <summary>
        ///     Parcial o Trimestre correspondiente
        /// </summary>
        public Periodo Periodo { get; set; }

        /// <summary>
        ///     Criterio de evaluacion generado por excel
        /// </summary>
        public Dictionary<string, List<Criterio>> Criterios { get; set; }
    }
}
