/*
 * Saves, looks up and removes RegistroInicial records, all in the collection named
 * RegistroInicial. Each method opens its own session from SessionProvider.SessionFactory and
 * disposes it before returning, so the methods share no state and need no call order.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using LiteDB;
using System;
using System.Linq;

namespace JALVIVIK.Models.Implementation
{
    public class RegistroInicialRepository : IRegistroInicialRepository
    {
        #region Constructors

        public RegistroInicialRepository() { }

        #endregion

        #region Methods
        public void Insert(RegistroInicial model)
        {
            if (model == null)
            {
                throw new System.ArgumentNullException("Missing Entity");
            }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // The record is written with Upsert rather than a plain insert call.
                session.Upsert<RegistroInicial>(model, "RegistroInicial");
            }
        }

        public bool Delete(RegistroInicial model)
        {
            if (model == null)
            {
                throw new System.ArgumentNullException("Missing Entity");
            }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Matching uses model.id alone, so the model's other fields play no part in which
                // record is removed.
                return session.Delete<RegistroInicial>(model.id, "RegistroInicial");
            }
        }

        /// <summary>
        /// Removes every record whose idCursoMateria equals id and returns the count from
        /// DeleteMany; an id of 0 throws before any session is opened.
        /// </summary>
        public int DeleteByIdCursoMateria(int id)
        {
            if (id == 0)
            {
                throw new System.ArgumentNullException("Missing Entity");
            }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.DeleteMany<RegistroInicial>(Query.EQ("idCursoMateria", id), "RegistroInicial");
            }
        }

        /// <summary>
        /// Works like DeleteByIdCursoMateria but matches on idCurso.
        /// </summary>
        public int DeleteByIdCurso(int id)
        {
            if (id == 0)
            {
                throw new System.ArgumentNullException("Missing Entity");
            }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.DeleteMany<RegistroInicial>(Query.EQ("idCurso", id), "RegistroInicial");
            }
        }

        /// <summary>
        /// Obtiene registro por curso
        /// </summary>
        /// <param name="cursoMateria"></param>
        /// <param name="periodo"></param>
        /// <returns></returns>
        public RegistroInicial Get(int cursoMateria, int periodo)
        {
            // FirstOrDefault runs while the session is still open, and gives null when no record
            // matches both the course subject and the period.
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.Query<RegistroInicial>("RegistroInicial")
                    .Where(p => p.idCursoMateria == cursoMateria && p.idPeriodo == periodo)
                    .FirstOrDefault();
            }
        }
        #endregion
    }
}
