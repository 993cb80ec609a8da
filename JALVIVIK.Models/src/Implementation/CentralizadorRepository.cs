/*
 * Repository for Centralizador records in the LiteDB collection "centralizador". Every method
 * opens its own session from SessionProvider.SessionFactory, does one operation and disposes the
 * session. The read methods call ToList inside the using block so the query runs before the
 * session closes. They also use Include so that each record's Estudiante reference comes back
 * filled in.
 */
using System;
using System.Collections.Generic;
using LiteDB;
using System.Linq.Expressions;
using System.Linq;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Models.Implementation
{
    public class CentralizadorRepository : ICentralizadorRepository
    {
        #region   Constructors  

        public CentralizadorRepository()
        {

        }


        #endregion Constructors

        public void Insert(List<Centralizador> models)
        {
            if (models == null)
            {
                throw new ArgumentNullException("models");
            }
            if (models.Count == 0)
            {
                // An empty list is rejected with the same exception as a null one.
                throw new ArgumentNullException("models");
            }
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                session.Insert<Centralizador>(models, "centralizador");
            }
        }

        public void Insert(Centralizador model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Upsert inserts a new record or replaces an existing one with the same Id, so
                // this single-model Insert also serves as an update.
                session.Upsert<Centralizador>(model, "centralizador");
            }

        }

        public Boolean Delete(Centralizador model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Returns false when no record with model.Id exists.
                return session.Delete<Centralizador>(model.Id, "centralizador");
            }

        }


        public int DeleteByIdEstudiante(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Matches on the id of the embedded Estudiante and returns the number of records
                // removed, which is 0 when none match.
                return session.DeleteMany<Centralizador>(x => x.Estudiante.id == id, "centralizador");
            }
        }

        public int DeleteByIdCurso(int id)
        {
            if (id == 0)
            {
                // A course id of 0 is rejected as if it were missing.
                throw new ArgumentNullException("id");
            }
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Filters by the raw document field name "idCurso" rather than by a lambda, and
                // returns the count of deleted records.
                return session.DeleteMany<Centralizador>(Query.EQ("idCurso", id), "centralizador");
            }
        }

        public List<Centralizador> GetAll(int curso)
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.Query<Centralizador>("centralizador").Include(x => x.Estudiante).Where(x => x.IdCurso == curso).ToList();
            }
        }

        public List<Centralizador> GetAll(int curso, int periodo)
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Both the course and the period must match, so this gives one course's records
                // for a single period.
                return session.Query<Centralizador>("centralizador").Include(x => x.Estudiante).Where(x => x.IdCurso == curso && x.IdPeriodo == periodo).ToList();
            }
        }

        public List<Centralizador> GetAllByStudent(int curso, string id)
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.Query<Centralizador>("centralizador").Include(x => x.Estudiante).Where(x => x.IdCurso == curso && x.Estudiante.id == id).ToList();
            }
        }

        public List<Centralizador> GetAll()
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.Query<Centralizador>("centralizador").Include(x => x.Estudiante).ToList();
            }
        }

    }
}
