namespace JALVIVIK.Models.Interfaces
{
    using JALVIVIK.Models.DataModels;
    using System.Collections.Generic;

    /// <summary>
    /// No access modifier, so the interface is internal to this assembly. The second GetAll adds a
    /// cache key, a named connection and a fallback to a default template when the result is empty.
    /// </summary>
    interface IClassRepository
    {
        /// <summary>
        /// Obtiene todos los registros del modelo <see cref="Classes"/>.
        /// </summary>
        /// <returns></returns>
        List<Classes> GetAll();

        /// <summary>
        /// Obtiene todos los registros del modelo <see cref="Classes"/>.
        /// </summary>
        /// <param name="cacherKey">
        /// Clave utilizada para identificar la plaintilla por defecto, en los casos en los que los datos se desean cacher en memoria
        /// </param>
        /// <param name="connection">Clave de una conexion preestablecida</param>
        /// <param name="defaultIfEmpty">Valor que en caso de vacio carga una plantilla por defecto</param>
        /// <returns></returns>
        List<Classes> GetAll(string cacherKey, string connection, bool defaultIfEmpty);
    }
}
