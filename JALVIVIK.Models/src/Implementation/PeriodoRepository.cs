/*
 * Stores, removes and lists Periodo records in the collection named by
 * Constants.PERIODO_TABLE_NAME. Each call opens and disposes its own session from
 * SessionProvider.SessionFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LiteDB;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;

namespace JALVIVIK.Models.Implementation
{
    public class PeriodoRepository : IPeriodoRepository
    {
        public PeriodoRepository()
        {


        }

        public void Insert(Periodo model)
        {
            if (model == null)
            { throw new ArgumentNullException("Periodo"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Plain Insert, unlike the list overload below, so an id already stored is not
                // replaced.
                session.Insert(model, Constants.PERIODO_TABLE_NAME);
            }
        }

        public void Insert(IList<Periodo> models)
        {
            if (models == null)
            { throw new ArgumentNullException("Periodo"); }

            // An empty list is rejected the same way as a null one, with ArgumentNullException.
            if (models.Count == 0)
            { throw new ArgumentNullException("Periodo"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Records whose id is already stored are replaced and the rest are added, all in
                // one call.
                session.Upsert<Periodo>(models, Constants.PERIODO_TABLE_NAME);
            }
        }

        public bool Delete(Periodo model)
        {

            if (model == null)
            { throw new ArgumentNullException("Periodo"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Only model.id is used; false when that id is not stored.
                return session.Delete<Periodo>(model.id, Constants.PERIODO_TABLE_NAME);
            }
        }

        public List<Periodo> GetAll()
        {

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.Query<Periodo>(Constants.PERIODO_TABLE_NAME).ToList();
            }
        }
    }
}
