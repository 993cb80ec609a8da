/*
 * Declares Rango batch insert, single or per-course delete, and listing by both course and period.
 */
namespace JALVIVIK.Models.Interfaces
{
  using JALVIVIK.Models.DataModels;
  using System.Collections.Generic;

  internal interface IRangoRepository
  {
    void Insert(IList<Rango> models);

    bool Delete(Rango model);

    int DeleteByIdCurso(int id);

    IList<Rango> GetAll(int curso, int periodo);
  }
}
