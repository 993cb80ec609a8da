namespace JALVIVIK.Models.Interfaces
{
  using System.IO;

  /// <summary>
  /// contrato para manejo de imagenes
  /// </summary>
  public interface IStorageRepository
  {
    /// <summary>
    /// Sube una imagen al repositorio de almancenamiento por medio de una ruta
    /// </summary>
    /// <param name="id"></param>
    /// <param name="fileName"></param>
    void UploadFileImage(string id, string fileName);

    /// <summary>
    /// Sube una imagen al repositorio de almacenamiento por medio de una stream
    /// </summary>
    /// <param name="id"></param>
    /// <param name="fileName"></param>
    /// <param name="ms"></param>
    void UploadMemoryImage(string id, string fileName, MemoryStream ms);

    /// <summary>
    ///  Comprueba la existencia de una imagen con el id registrado
    /// </summary>
    /// <param name="id">Identificador imagen</param>
    /// <returns></returns>
    bool ExistImage(string id);

    /// <summary>
    /// Descarga la imagen del servidor mediante el id registrado
    /// </summary>
    /// <param name="id"> Identificador imagen</param>
    /// <returns></returns>
    MemoryStream DownloadImage(string id);

    /// <summary>
    /// Elimina una imagen mediante el id registrado
    /// </summary>
    /// <param name="id"> Identificador imagen</param>
    /// <returns></returns>
    bool DeleteImage(string id);
  }
}
