/*
 * Declares string-keyed get and delete, plus insert, count and list-all, for NoteTable records.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Models.Interfaces
{
  public interface INoteTableRepository
  {
    bool Delete(string id);
    NoteTable Get(string id);
    void Insert(NoteTable model);
    int Count();
    List<NoteTable> GetAll();
  }
}
