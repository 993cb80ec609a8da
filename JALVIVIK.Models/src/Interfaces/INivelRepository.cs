/*
 * Declares delete, list-all and insert operations for Nivel records, plus a single-record lookup
 * by description.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Models.Interfaces
{
  public interface INivelRepository
  {
    bool Delete(Nivel model);
    List<Nivel> GetAll();
    void Insert(Nivel model);
    Nivel GetByDescription(string description);
  }
}
