using System.Collections.Generic;

namespace JALVIVIK.Models.Interfaces
{
    using DataModels;
    internal interface IDistrictRepository
    {
        /// <summary>
        /// departament is the department id that municipalities are filtered by.
        /// </summary>
        List<Districts> GetAll(int departament);
    }
}
