/*
 * Opens LiteDB repositories: each OpenSession call builds a new LiteRepository, either from the
 * ConnectionString property or from the string passed in, and the caller disposes it.
 */
using JALVIVIK.Models.Interfaces;
using LiteDB;
using System;

namespace JALVIVIK.Models.Implementation
{
    public  class SessionFactory : ISessionFactory, IDisposable
    {
        private string cs;

        public SessionFactory()
        {
          
        }

        public string ConnectionString { get { return cs; } set { cs = value; } }

        public void Dispose()
        {
            
        }

        public ILiteRepository OpenSession()
        {
            // ConnectionString must be set first; null is passed for the mapper.
            return new LiteRepository(ConnectionString, null);
        }

        public ILiteRepository OpenSession(string cnn)
        {
            return new LiteRepository(cnn, null);
        }
    }
}
