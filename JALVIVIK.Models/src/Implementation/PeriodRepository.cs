/*
 * Lists all Periods through a FileDbContext that is created and disposed per call, passing the Id
 * selector and Constants.PERIOD_TABLE_NAME to Fetch instead of using a LiteDB session.
 */
using System.Collections.Generic;
using LiteDB;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;

namespace JALVIVIK.Models.Implementation
{
    public class PeriodRepository : IPeriodRepository
    {
        public PeriodRepository()
        {


        }
        public List<Periods> GetAll()
        {
            using (IFileDbContext contexto = new FileDbContext())
            {
                return contexto.Fetch<Periods,int>(o => o.Id,  Constants.PERIOD_TABLE_NAME);
            }
        }
    }
}
