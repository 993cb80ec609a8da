using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Models.Interfaces
{
  /// <summary>
  /// Subjects are filtered by an int level here, while ICursoMateriaRepository.GetAllLevel takes
  /// the level as a string.
  /// </summary>
  public interface IMateriaRepository
  {

    /// <summary>
    /// Elimina un <see cref="Materia"/>
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    bool Delete(Materia model);

    /// <summary>
    /// Obtiene todos los registros del modelo <see cref="Materia"/>.
    /// </summary>
    /// <returns></returns>
    List<Materia> GetAll();

    /// <summary>
    /// Inserta una lista de <see cref="Materia"/>
    /// </summary>
    /// <param name="models"></param>
    void Insert(List<Materia> models);

    /// <summary>
    /// Inserta un <see cref="Materia"/>
    /// </summary>
    /// <param name="model"></param>
    void Insert(Materia model);

    /// <summary>
    /// Obtiene una lista de <see cref="Materia"/> filtrado por nivel.
    /// </summary>
    /// <param name="nivel"></param>
    /// <returns></returns>
    List<Materia> GetByNivel(int nivel);
  }
}
