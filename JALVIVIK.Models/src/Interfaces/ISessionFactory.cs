namespace JALVIVIK.Models.Interfaces
{
  using LiteDB;
  using System;

  /// <summary>
  /// Crea un nuevo objeto para la conexion a la base de datos
  /// </summary>
  public interface ISessionFactory : IDisposable
  {
    ILiteRepository OpenSession();

    /// <summary>
    /// Opens a session on the given connection instead of the default one.
    /// </summary>
    ILiteRepository OpenSession(string cnn);
  }
}
