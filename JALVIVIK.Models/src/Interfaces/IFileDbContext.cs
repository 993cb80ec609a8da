using FileDB.Platform;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace JALVIVIK.Models.Interfaces
{
  /// <summary>
  /// Internal and disposable, so its owner must dispose it when done with the Session and Journal
  /// it exposes.
  /// </summary>
  internal interface IFileDbContext : IDisposable
  {
    IPlatform Journal { get; }

    FileDB.Session Session { get; }

    /// <summary>
    /// Realiza la busqueda de la lista de <typeparamref name="T"/>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="TID"></typeparam>
    /// <param name="predicate"></param>
    /// <param name="exp"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    List<T> Fetch<T, TID>(
      Func<T, TID> predicate,
      Expression<Func<T, bool>> exp,
      string index);

    /// <summary>
    /// Same lookup without a filter expression, keyed only by the selector and index name.
    /// </summary>
    List<T> Fetch<T, TID>(Func<T, TID> predicate, string index);

    /// <summary>
    /// Realiza la busqueda
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="TID"></typeparam>
    /// <param name="predicate"></param>
    /// <param name="exp"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    IEnumerable<T> Search<T, TID>(
      Func<T, TID> predicate,
      Expression<Func<T, bool>> exp,
      string index);
  }
}
