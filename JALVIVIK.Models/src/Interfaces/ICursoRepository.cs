namespace JALVIVIK.Models.Interfaces
{
  using JALVIVIK.Infrastructure;
  using JALVIVIK.Models.DataModels;
  using System.Collections.Generic;

  /// <summary>
  /// Storage contract for courses. Reads can be unfiltered, or filtered by level given either as an
  /// int or as a string.
  /// </summary>
  public interface ICursoRepository
  {
    /// <summary>
    /// Elimina un dato <see cref="Curso"/>
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    bool Delete(Curso model);

    /// <summary>
    ///  Obtiene una lista de <see cref="Curso"/> filtrados por nivel
    /// </summary>
    /// <param name="nivel"></param>
    /// <returns></returns>
    List<Curso> GetAll(int nivel);

    /// <summary>
    /// Obtiene una lista de <see cref="Curso"/>
    /// </summary>
    /// <returns></returns>
    List<Curso> GetAll();

    /// <summary>
    /// Obtiene todos los registros del modelo <see cref="Curso"/>.
    /// </summary>
    /// <param name="nivel"></param>
    /// <returns></returns>
    List<Curso> GetAll(string nivel);

    /// <summary>
    /// Inserta un <see cref="Curso"/>
    /// </summary>
    /// <param name="model"></param>
    void Insert(Curso model);

    /// <summary>
    /// Inserta un grupo de <see cref="Curso"/>
    /// </summary>
    /// <param name="models"></param>
    void Insert(IEnumerable<Curso> models);



    /// <summary>
    /// Looks up one course by its grade and parallel text within a level id. Both strings must
    /// match that level's data.
    /// </summary>
    Curso FindGradoParalelo(string grado, string paralelo, int idNivel);
  }
}
