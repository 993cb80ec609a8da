/*
 * Declares string-keyed get and delete, plus insert, count and list-all, for NoteBook records.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Models.Interfaces
{
  public interface INoteBookRepository
  {
    int Delete(string id);
    NoteBook Get(string id);
    void Insert(NoteBook model);
    int Count();
    List<NoteBook> GetAll();
  }
}
