namespace JALVIVIK.Models.Interfaces
{
    using JALVIVIK.Models.DataModels;
    using System.Collections.Generic;
    /// <summary>
    /// Internal by default. Both lookups return collections, so one SIE number or center name can
    /// yield several matches.
    /// </summary>
    interface IEducationalCenterRepository
    {
        /// <summary>
        /// Obtiene una lista de coincidendias utilizando como parametro el numero de <paramref name="sie"/>
        /// </summary>
        /// <param name="sie"></param>
        /// <returns></returns>
        ICollection<EducationalCenter> FindBySie(string sie);

        /// <summary>
        /// Obtiene una lista de coincidendias de acuerdo al parametro <paramref name="educationalCenter"/>
        /// </summary>
        /// <param name="educationalCenter"></param>
        /// <returns></returns>
        ICollection<EducationalCenter> FindByEducationalCenter(string educationalCenter);

    }
}
