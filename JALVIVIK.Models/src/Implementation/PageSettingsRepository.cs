/*
 * Saves and reads PageSettings records in the collection named by Constants.TABLE_PAGESETTINGS,
 * each call on its own session from SessionProvider.SessionFactory.
 */
using System;
using System.Linq;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models.Models;
using LiteDB;

namespace JALVIVIK.Models.Implementation
{
    public class PageSettingsRepository : IPageSettingsRepository
    {
        public PageSettingsRepository()
        {

        }

        public void Upsert(PageSettings model)
        {
            if (model == null)
            { throw new ArgumentNullException("PageSettings"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // The first save of an Id adds the record; later saves replace it.
                session.Upsert(model, Constants.TABLE_PAGESETTINGS);
            }
        }

        public PageSettings Get(int id)
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Any int id is accepted without checks; null comes back when no record has it.
                return session.Query<PageSettings>(Constants.TABLE_PAGESETTINGS)
                    .Where(item => item.Id == id).FirstOrDefault();
            }
        }
    }
}
