/*
 * Holds one process-wide ISessionFactory, built lazily from a Configuration that is itself created
 * on first use from the stored connection string. Setting ConnectionString to a new value drops
 * both cached objects, so the next access rebuilds them. ConnectionString should therefore be set
 * before SessionFactory is first read.
 */
using JALVIVIK.Models.Interfaces;
using LiteDB;
namespace JALVIVIK.Models.Implementation
{
    public  class SessionProvider
    {
        static ISessionFactory _sessionFactory;

        public static Configuration _config;

        static string connection;

        public static Configuration Config { get {

                if (_config == null)
                {
                    _config = new Configuration();
                    // Uses whatever connection holds at first access; a later change takes effect
                    // only after the ConnectionString setter clears _config.
                    _config.AddAssembly(connection);
                }
                return _config;
            } }

        public static string ConnectionString { set {
                // Setting the same value again keeps the cached factory and configuration.
                if (connection!=value)
                {
                    _sessionFactory = null;
                    _config = null;
                }

                connection = value; }
            }

        public static ISessionFactory SessionFactory
        {
            get
            {
                ISessionFactory result = _sessionFactory;
                if (result == null)
                {
                    result = CreateSessionFactory();
                    _sessionFactory = result;
                }
                return result;
            }
        }


        #region private members

        static ISessionFactory CreateSessionFactory()
        {
            return Config.BuildSessionFactory(); 

            
        }

        #endregion

    }

}
