/*
 * Reads Subjects through a FileDbContext that is created and disposed per call, listing either all
 * of them or only those of one Nivel.
 */
using System.Collections.Generic;
using LiteDB;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;

namespace JALVIVIK.Models.Implementation
{
    public class SubjectRepository : ISubjectRepository
    {
        public SubjectRepository()
        {


        }
        public List<Subjects> GetAll()
        {
            using (IFileDbContext contexto = new FileDbContext())
            {
                return contexto.Fetch<Subjects, int>(o => o.Id, Constants.SUBJECT_TABLE_NAME);
            }
        }

        public List<Subjects> GetAllLevel(int idNivel)
        {

            using (IFileDbContext contexto = new FileDbContext())
            {
                // The extra filter keeps subjects whose Nivel equals idNivel; idNivel is not
                // checked, so 0 simply matches subjects with Nivel 0.
                return contexto.Fetch<Subjects, int>(o => o.Id,i=>i.Nivel == idNivel, Constants.SUBJECT_TABLE_NAME);
            }
        }
    }
}
