/*
 * Keeps NoteBook records in the collection named by Constants.NOTEBOOK_TABLE_NAME, opening and
 * disposing a fresh session from SessionProvider.SessionFactory on every call. Ids are strings,
 * and a null or empty id is rejected with ArgumentNullException before any session opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LiteDB;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;

namespace JALVIVIK.Models.Implementation
{
    public class NoteBookRepository : INoteBookRepository
    {
        public NoteBookRepository()
        {


        }

        public void Insert(NoteBook model)
        {
            if (model == null)
            { throw new ArgumentNullException("NoteBook"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Upsert, so saving a notebook whose Id is already stored replaces that record
                // instead of adding a second one.
                session.Upsert(model, Constants.NOTEBOOK_TABLE_NAME);
            }
        }

        public int Delete(string id)
        {

            if (string.IsNullOrEmpty(id))
            { throw new ArgumentNullException("id"); }

            // Returns how many records were removed: 1 when the id was found, 0 when it was not.
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Id is the document key, stored as "_id".
                return session.DeleteMany<NoteBook>(Query.EQ("_id", id), Constants.NOTEBOOK_TABLE_NAME);
            }
        }

        public NoteBook Get(string id)
        {

            if (string.IsNullOrEmpty(id))
            { throw new ArgumentNullException("id"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Null when no notebook has this id.
                return session.Query<NoteBook>(Constants.NOTEBOOK_TABLE_NAME)
                    .Where(item => item.Id.Equals(id)).FirstOrDefault();
            }
        }

        public List<NoteBook> GetAll()
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.Query<NoteBook>(Constants.NOTEBOOK_TABLE_NAME).ToList();
            }
        }

        public int Count()
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Counts every record in the collection, with no filter.
                return session.Query<NoteBook>(Constants.NOTEBOOK_TABLE_NAME).Count();
            }
        }
    }
}
