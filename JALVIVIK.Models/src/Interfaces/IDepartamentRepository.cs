/*
 * Contract for reading every department record as a list.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.Interfaces
{
    using DataModels;
    internal interface IDepartamentRepository
    {
        List<Departaments> GetAll();
    }
}
