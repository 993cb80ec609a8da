using System;
using System.Collections.Generic;
using LiteDB;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;

namespace JALVIVIK.Models.Implementation
{
    public class ClassRepository : IClassRepository
        {
            #region   Constructors  

            public ClassRepository()
            {

            }
            #endregion Constructors

            public List<Classes> GetAll()
            {
                using (IFileDbContext context = new FileDbContext())
                {
                    // Returns every row of the "Classes" table, using Id as the key selector that
                    // Fetch requires.
                    return context.Fetch<Classes, int>(x => x.Id, "Classes");
                }
            }

            public List<Classes> GetAll(string nivel, string grade, bool bth)
            {
                using (IFileDbContext context = new FileDbContext())
                {
                    // Keeps only rows whose Nivel and Grade exactly equal the given strings and
                    // whose Bth flag matches.
                    return context.Fetch<Classes, int>(x => x.Id, x => (x.Nivel.Equals(nivel) && x.Grade.Equals(grade) && x.Bth == bth), "Classes");
                }
            }


            }
}
