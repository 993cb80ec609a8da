/*
 * Keeps NoteTable records with string ids in the collection named by
 * Constants.NOTETABLE_TABLE_NAME. Every method opens a session from SessionProvider.SessionFactory
 * and disposes it before returning. Saving goes through Upsert, so Insert both adds and replaces,
 * and listing returns records sorted by Level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LiteDB;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;


namespace JALVIVIK.Models.Implementation
{
    public class NoteTableRepository : INoteTableRepository
    {
        public NoteTableRepository()
        {


        }

        public void Insert(NoteTable model)
        {
            if (model == null)
            { throw new ArgumentNullException("NoteTable"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // A record with an existing Id is overwritten rather than duplicated.
                session.Upsert(model, Constants.NOTETABLE_TABLE_NAME);
            }
        }

        public bool Delete(string id)
        {

            if (string.IsNullOrEmpty(id))
            { throw new ArgumentNullException("id"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Deletes by key; returns false when no record has this id, without throwing.
                return session.Delete<NoteTable>(id, Constants.NOTETABLE_TABLE_NAME);
            }
        }

        public NoteTable Get(string id)
        {

            if (string.IsNullOrEmpty(id))
            { throw new ArgumentNullException("id"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.Query<NoteTable>(Constants.NOTETABLE_TABLE_NAME)
                    .Where(item => item.Id.Equals(id)).FirstOrDefault();
            }
        }

        public List<NoteTable> GetAll()
        {

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Ascending by Level, so records with Levels 3, 1, 2 come back in the order 1, 2,
                // 3.
                return session.Query<NoteTable>(Constants.NOTETABLE_TABLE_NAME).OrderBy(i => i.Level).ToList();
            }
        }

        public int Count()
        {

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Total number of records, with no filter.
                return session.Query<NoteTable>(Constants.NOTETABLE_TABLE_NAME).Count();
            }
        }
    }
}
