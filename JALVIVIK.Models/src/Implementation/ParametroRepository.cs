/*
 * Reads and updates the Parametro record kept in the collection named by
 * Constants.PARAMETROS_NAME, reading the one with id 1. It also checks whether the stored record
 * carries a RefreshTime field.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using LiteDB;
using System;
using System.Linq;

namespace JALVIVIK.Models.Implementation
{

    public class ParametroRepository : IParametroRepository
    {
        public ParametroRepository()
        {


        }

        public void Update(Parametro model)
        {
            if (model == null)
            { throw new ArgumentNullException("Parametro"); }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Update changes only a record whose id is already stored; it does not add a
                // missing one.
                session.Update(model,Constants.PARAMETROS_NAME);
            }
                
        }

        public Parametro Get()
        {

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.Query<Parametro>(Constants.PARAMETROS_NAME).Where(i=>i.id==1).FirstOrDefault();
            }

        }

       public bool ExistProperty()
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Checks the first raw document rather than a mapped Parametro, so it tells
                // whether RefreshTime is actually stored; on an empty collection ElementAt(0)
                // throws.
                return session.Query<Parametro>(Constants.PARAMETROS_NAME).ToDocuments().ElementAt(0).Keys.Contains("RefreshTime");
            }
        }

    }
}
