/*
 * Keeps one static, process-wide list set by Init, which ignores null. Data throws if read before
 * a non-null Init.
 */
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Models.DataModels
{
    public class CuadroHonor
    {
        private static List<CentralizadorPromedio> data;

        public static void Init(List<CentralizadorPromedio> datos)
        {
            if (datos!=null)
            {
                data = datos;
            }
        }

        public static IQueryable<CentralizadorPromedio> Data => data.AsQueryable();
    }
}
