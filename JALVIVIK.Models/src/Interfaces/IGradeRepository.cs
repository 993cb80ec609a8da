using JALVIVIK.Models.DataModels;
using System.Collections.Generic;

namespace JALVIVIK.Models.Interfaces
{
    /// <summary>
    /// Internal by default, with a single unfiltered read.
    /// </summary>
    interface IGradeRepository
    {
        /// <summary>
        /// Obtiene todos los registros del modelo <see cref="Grades"/>.
        /// </summary>
        /// <returns></returns>
        List<Grades> GetAll();
    }
}
