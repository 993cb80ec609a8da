/*
 * Declares delete, list-all and insert operations for Dimension records, with no filtered queries.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Models.Interfaces
{
  public interface IDimensionRepository
  {
    bool Delete(Dimension model);
    List<Dimension> GetAll();
    void Insert(Dimension model);
  }
}
