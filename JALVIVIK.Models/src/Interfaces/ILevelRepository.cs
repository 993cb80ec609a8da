namespace JALVIVIK.Models.Interfaces
{
    using JALVIVIK.Models.DataModels;
    using System.Collections.Generic;

    /// <summary>
    /// Internal by default, with a single unfiltered read.
    /// </summary>
    interface ILevelRepository
    {
        /// <summary>
        /// Obtiene todos los registros del modelo <see cref="Levels"/>.
        /// </summary>
        /// <returns></returns>
        List<Levels> GetAll();
    }
}
