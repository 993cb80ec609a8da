/*
 * Declares listing either all Subjects records or only those for one level id.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Models.Interfaces
{
  internal interface ISubjectRepository
  {
    List<Subjects> GetAll();
    List<Subjects> GetAllLevel(int idLevel);
  }
}
