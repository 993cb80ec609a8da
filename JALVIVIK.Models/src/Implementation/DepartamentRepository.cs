using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Models.Implementation
{
    public class DepartamentRepository : IDepartamentRepository
    {
        #region Constructors

        public DepartamentRepository() { }

        #endregion

        #region Methods

        public List<Departaments> GetAll()
        {
            using (var db = new FileDbContext())
            {
                // Records are read by the Id key, then sorted by department name for
                // display.
                return db.Fetch<Departaments, int>(p => p.Id, "Departaments").OrderBy(p => p.Description).ToList<Departaments>();
            }
        }

        #endregion
    }
}
