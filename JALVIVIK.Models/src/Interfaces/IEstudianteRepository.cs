namespace JALVIVIK.Models.Interfaces
{
  using JALVIVIK.Models.DataModels;
  using System.Collections.Generic;

  /// <summary>
  /// Students are read only per course.
  /// </summary>
  public interface IEstudianteRepository
  {
    /// <summary>
    /// Inserta una instancia de tipo <see cref="Estudiante"/> a la base de datos.
    /// </summary>
    /// <param name="model"></param>
    void Insert(Estudiante model);

    /// <summary>
    /// Actualiza el registro del estudiate
    /// </summary>
    /// <param name="model"></param>
    void Update(Estudiante model);

    /// <summary>
    /// Elimina un estudiante
    /// </summary>
    /// <param name="model"></param>
    bool Delete(Estudiante model);

    /// <summary>
    /// Elimina los datos que pertenescan al curso solicitado
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    int DeleteByIdCurso(int id);

    /// <summary>
    /// Delete(model) returns a bool, while DeleteByIdCurso returns an int.
    /// </summary>
    List<Estudiante> GetAll(int curso);
  }
}
