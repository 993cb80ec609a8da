using System.Collections.Generic;

namespace JALVIVIK.Models.Interfaces
{
    using DataModels;
    internal interface IDistrictRepository
    {
        /// <summary>
        /// p0 is the department id that municipalities are filtered by.
        /// </summary>
        List<Districts> GetAll(int p0);
    }
}
