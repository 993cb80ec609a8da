namespace JALVIVIK.Models.Interfaces
{
  using FlatStore;
  using System;

  /// <summary>
  /// Crea un nuevo objeto para la conexion a la base de datos
  /// </summary>
  public interface ISessionFactory : IDisposable
  {
    IFlatRepository OpenSession();

    /// <summary>
    /// Opens a session on the given connection instead of the default one.
    /// </summary>
    IFlatRepository OpenSession(string cnn);
  }
}
