namespace JALVIVIK.Models.Interfaces
{
  using JALVIVIK.Models.DataModels;
  using LiteDB;
  using System.Collections.Generic;

  /// <summary>
  /// Links between courses and subjects.
  /// </summary>
  public interface ICursoMateriaRepository
  {
    /// <summary>
    /// Eliminar <see cref="CursoMateria"/>
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    bool Delete(CursoMateria model);

    /// <summary>
    /// Eliminar todas las materias por curso
    /// </summary>
    /// <param name="idCourse">Identificador del <see cref="Curso"/></param>
    /// <returns></returns>
    bool Delete(int idCourse);

    /// <summary>
    /// Elimina los datos que pertenescan al curso solicitado
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    int DeleteByCurso(int id);

    /// <summary>
    /// Inserta una lista de <see cref="CursoMateria"/>
    /// </summary>
    /// <param name="models"></param>
    void Insert(List<CursoMateria> models);

    /// <summary>
    /// Inserta un <see cref="CursoMateria"/>
    /// </summary>
    /// <param name="model"></param>
    void Insert(CursoMateria model);

    /// <summary>
    /// Obtener todos los datos que pertenescan
    /// al id del curso.
    /// </summary>
    /// <param name="curso">Id del curso</param>
    /// <returns></returns>
    List<CursoMateria> GetAll(int curso);

    /// <summary>
    /// Obtener todos los <see cref="CursoMateria"/>
    /// </summary>
    /// <returns></returns>
    List<CursoMateria> GetAll();

    /// <summary>
    /// The level is passed as a string here, while the other lookups in this interface use int ids.
    /// </summary>
    List<CursoMateria> GetAllLevel(string level);

    /// <summary>
    /// Takes a course id and returns an int for it.
    /// </summary>
    int MateriasAsignadas(int idCurso);

    /// <summary>
    /// Realiza la verificacion de un curso materia.
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    CursoMateria Check(CursoMateria model);
  }
}
