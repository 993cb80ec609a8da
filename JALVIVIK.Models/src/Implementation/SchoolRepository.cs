using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Models.Implementation
{
    public class SchoolRepository : ISchoolRepository
    {
        #region Constructors

        public SchoolRepository() { }

        #endregion

        #region Methods

        public List<Schools> GetAll(int district)
        {
            using (var db = new FileDbContext())
            {
                // Sorted by Id first, so the name only orders schools that share
                // the same id.
                return db.Fetch<Schools>(p => p.District == district)
                    .OrderBy(p => p.Id).ThenBy(p => p.Description).ToList<Schools>();
            }
        }

        #endregion
    }
}
