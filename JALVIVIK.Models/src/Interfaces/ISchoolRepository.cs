/*
 * Contract for reading the schools that belong to one district.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.Interfaces
{
    using DataModels;
    internal interface ISchoolRepository
    {
        List<Schools> GetAll(int p0);
    }
}
