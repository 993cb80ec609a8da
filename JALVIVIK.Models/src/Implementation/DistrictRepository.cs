using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Models.Implementation
{
    public class DistrictRepository : IDistrictRepository
    {
        #region Constructors

        public DistrictRepository() { }

        #endregion

        #region Methods

        public List<Districts> GetAll(int departament)
        {
            using (var db = new FileDbContext())
            {
                // Sorted by Id first, so the name only orders rows that share the same
                // id.
                return db.Fetch<Districts>(p => p.Departament == departament)
                    .OrderBy(p => p.Id).ThenBy(p => p.Description).ToList<Districts>();
            }
        }
        #endregion
    }
}
