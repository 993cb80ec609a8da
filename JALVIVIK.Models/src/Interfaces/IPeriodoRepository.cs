/*
 * Declares delete, list-all and insert operations for Periodo records, inserting singly or as a
 * list.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Models.Interfaces
{
  public interface IPeriodoRepository
  {
    bool Delete(Periodo model);
    List<Periodo> GetAll();
    void Insert(Periodo model);
    void Insert(IList<Periodo> models);
  }
}
