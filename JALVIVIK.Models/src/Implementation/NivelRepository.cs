/*
 * Stores and reads Nivel records in the LiteDB collection named by Constants.NIVEL_TABLE_NAME.
 * Each method opens its own session from SessionProvider.SessionFactory and disposes it on return,
 * so no connection is held between calls. SessionProvider's connection string must therefore be
 * set before the first call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LiteDB;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;

namespace JALVIVIK.Models.Implementation
{
    public class NivelRepository : INivelRepository
    {
        public NivelRepository()
        {


        }

        public void Insert(Nivel model)
        {
            if (model == null)
            { throw new ArgumentNullException("Nivel"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Insert rather than Upsert, so a record whose id is already stored is not
                // replaced.
                session.Insert(model, Constants.NIVEL_TABLE_NAME);
            }
        }

        public Nivel GetByDescription(string description)
        {
            if (string.IsNullOrEmpty(description))
            { throw new ArgumentNullException("description"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Returns the first record whose descripcion equals the argument, or null when
                // none matches.
                return session.Query<Nivel>(Constants.NIVEL_TABLE_NAME)
                    .Where(item => item.descripcion.Equals(description)).FirstOrDefault();
            }
        }

        public bool Delete(Nivel model)
        {

            if (model == null)
            { throw new ArgumentNullException("Nivel"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Only model.id is used; other fields of the passed model are ignored, and false
                // means no record had that id.
                return session.Delete<Nivel>(model.id, Constants.NIVEL_TABLE_NAME);
            }
        }

        public List<Nivel> GetAll()
        {

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.Query<Nivel>(Constants.NIVEL_TABLE_NAME).ToList();
            }
        }
    }
}
