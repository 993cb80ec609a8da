using JALVIVIK.Models.Interfaces;
using FileDB;
using FileDB.Platform;
using FileDB.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace JALVIVIK.Models.Implementation
{
	/// <summary>
	/// File database context
	/// </summary>
    public class FileDbContext: IFileDbContext, IDisposable
    {

		#region Propiedades
		public readonly IPlatform _journal;
		public readonly Session _sesion;
		#endregion

		#region Constructor

        /// <summary>
        /// Realiza la conexion a la base de datos con la ruta por defecto
        /// </summary>
		public FileDbContext()
		{
            // Each context builds its own platform and session, so nothing is shared between two
            // contexts.
            _journal = new Platform();
			// The database path is AppDataPath joined to the file name by plain concatenation, so
			// AppDataPath must already end with a separator.
			_sesion = new Session(_journal, Paths.AppDataPath + Constants.DATABASE_FILENAME);
         }

        /// <summary>
        /// Realiza la conexion a la base de datos con la ruta proporcionada
        /// </summary>
        /// <param name="connection"></param>
        public FileDbContext(string connection)
		{
			_journal = new Platform();
			_sesion = new Session(_journal, connection);
		}
        #endregion

        #region Implement
        /// <summary>
        /// Exposes the fields through the IFileDbContext interface.
        /// </summary>
        public IPlatform Journal => _journal;

        public Session Session => _sesion;
        #endregion
        #region Disposable

        /// <summary>
        /// Libera la memoria de las variables
        /// </summary>
        public void Dispose()
        {
            // Only the session is disposed; the platform is left as it is.
            Session.Dispose();
        }
        #endregion
        #region Methods

        /// <summary>
        /// Realiza la consulta a la tabla por la columna y la condicion
        /// opcional
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TID"></typeparam>
        /// <param name="column"></param>
        /// <param name="predicate"></param>
        /// <param name="collectionName"></param>
        /// <returns></returns>
        public List<T> Fetch<T,TID>(Func<T, TID> column,Expression<Func<T, bool>> predicate, String collectionName)
        {
            // Each collection lives in its own file, named after the collection plus
            // DATABASE_EXTENSION. The predicate is applied in memory to all the records, and the
            // result is materialised at once.
            return Session[collectionName + Constants.DATABASE_EXTENSION].Collection<T, TID>(collectionName,column).All.AsQueryable().Where(predicate).ToList();
        }

        /// <summary>
        /// Obtiene todos los registros de la tabla
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TID"></typeparam>
        /// <param name="column"></param>
        /// <param name="collectionName"></param>
        /// <returns></returns>
        public List<T> Fetch<T, TID>(Func<T, TID> column, String collectionName)
        {
            // Loads every record of the collection into a list.
            return Session[collectionName + Constants.DATABASE_EXTENSION].Collection<T, TID>(collectionName, column).All.ToList();
        }

        /// <summary>
        /// Realiza la consulta con el predicado a la tabla que lleva el nombre del tipo
        /// </summary>
        public List<T> Fetch<T>(Expression<Func<T, bool>> predicate)
        {
            return Fetch<T, int>(item => 0, predicate, typeof(T).Name);
        }

        /// <summary>
        /// Realiza la consulta a la tabla con el predicado
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TID"></typeparam>
        /// <param name="column"></param>
        /// <param name="predicate"></param>
        /// <param name="collectionName"></param>
        /// <returns></returns>
        public IEnumerable<T> Search<T,TID>(Func<T, TID> column, Expression<Func<T, bool>> predicate, String collectionName)
        {
            // Unlike Fetch, this returns a lazy query, so the caller has to enumerate it before
            // the context is disposed.
            return Session[collectionName + Constants.DATABASE_EXTENSION].Collection<T, TID>(collectionName, column).All.AsQueryable().Where(predicate);
        }
        #endregion
    }
}
