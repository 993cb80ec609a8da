/*
 * Manages Rango records in the collection named by Constants.RANGO_TABLE_NAME, saving lists in
 * bulk and reading or deleting them by course and period. Every call opens and disposes its own
 * session from SessionProvider.SessionFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LiteDB;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;

namespace JALVIVIK.Models.Implementation
{
    public class RangoRepository : IRangoRepository
    {
        public RangoRepository()
        {


        }

        public void Insert(IList<Rango> model)
        {
            if (model == null)
            { throw new ArgumentNullException("Rango"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Upsert replaces records whose Id is stored and adds the rest; an empty list
                // passes the null check and saves nothing.
                session.Upsert<Rango>(model, Constants.RANGO_TABLE_NAME);
            }
        }

        public bool Delete(Rango model)
        {
            if (model == null)
            { throw new ArgumentNullException("Rango"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.Delete<Rango>(model.Id, Constants.RANGO_TABLE_NAME);
            }
        }

        public int DeleteByIdCurso(int curso)
        {
            // A curso of 0 throws ArgumentNullException before any session opens.
            if (curso == 0)
            { throw new ArgumentNullException("curso"); }
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Filters on the stored field named "Curso" and returns how many records were
                // removed, 0 when none matched.
                return session.DeleteMany<Rango>(Query.EQ("Curso", curso), Constants.RANGO_TABLE_NAME);
            }
        }

        public IList<Rango> GetAll(int curso, int periodo)
        {
            // Only curso is checked; periodo may be 0 or any other value.
            if (curso == 0)
            { throw new ArgumentOutOfRangeException("curso"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Both must match: with curso 3 and periodo 2, a record with Curso 3 and Periodo 1
                // is left out.
                return session.Query<Rango>(Constants.RANGO_TABLE_NAME).Where(item => item.Curso == curso&& item.Periodo==periodo).ToList();
            }
        }
    }
}
