namespace JALVIVIK.Models.Interfaces
{
    using JALVIVIK.Models.DataModels;
    using System.Collections.Generic;

    /// <summary>
    /// Internal, and read-only, unlike IPeriodoRepository.
    /// </summary>
    interface IPeriodRepository
    {
        /// <summary>
        /// Obtiene todos los registros del modelo <see cref="Periods"/>.
        /// </summary>
        /// <returns></returns>
        List<Periods> GetAll();
    }
}
