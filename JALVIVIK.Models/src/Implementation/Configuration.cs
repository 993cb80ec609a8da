using JALVIVIK.Models.Interfaces;

namespace JALVIVIK.Models.Implementation
{
    /// <summary>
    /// Fluent builder: store a connection string with AddAssembly and then call
    /// BuildSessionFactory.
    /// </summary>
    public class Configuration
    {
        #region   Constructors ===========================

        public Configuration()
        {

        }
        #endregion Constructors

        #region   Methods        ===========================    

        public string ConnectionString { get; set; }

        public Configuration AddAssembly(string cnn)
        {
            // Despite the method's name, the argument is kept as the connection string.
            ConnectionString = cnn;
            return this;
        }

        public ISessionFactory BuildSessionFactory()
        {
            // Creates a new SessionFactory that copies the current ConnectionString; it is null if
            // AddAssembly was not called first.
            return new SessionFactory { ConnectionString = this.ConnectionString };
        }
        #endregion Methods

    }
}
