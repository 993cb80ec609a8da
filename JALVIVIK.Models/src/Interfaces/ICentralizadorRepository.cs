/*
 * Declares storage operations for Centralizador records: deleting, listing filtered by course,
 * period or student, and inserting singly or as a list.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Models.Interfaces
{
  public interface ICentralizadorRepository
  {
    bool Delete(Centralizador model);
    int DeleteByIdCurso(int id);
    /// <summary>
    /// Student ids are strings, while course ids are ints.
    /// </summary>
    int DeleteByIdEstudiante(string id);
    List<Centralizador> GetAll(int curso);
    List<Centralizador> GetAll(int curso, int periodo);
    List<Centralizador> GetAllByStudent(int curso, string id);
    List<Centralizador> GetAll();
    void Insert(List<Centralizador> models);
    void Insert(Centralizador model);
  }
}
