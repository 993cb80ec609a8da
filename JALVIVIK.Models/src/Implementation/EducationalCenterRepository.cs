/*
 * Looks up EducationalCenter records in the "EducationalCenter" file collection through a
 * FileDbContext, returning at most five matches, either by exact Sie or by a substring of
 * EducationalUnit.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Models.Implementation
{
	public class EducationalCenterRepository: IEducationalCenterRepository
	{
		public EducationalCenterRepository()
		{
		}

		public ICollection<EducationalCenter> FindBySie(String text)
		{
			using (IFileDbContext ctx = new FileDbContext())
			{
				// Search loads every record and filters in memory; Take(5) and ToList run before
				// the context and its session are disposed.
				return ctx.Search<EducationalCenter,String>(c => c.Sie, c => c.Sie.Equals(text), "EducationalCenter")
					.Take(5)
					.ToList();
			}
		}

		public ICollection<EducationalCenter> FindByEducationalCenter(String text)
		{
			using (IFileDbContext ctx = new FileDbContext())
			{
				return ctx.Search<EducationalCenter, String>(c => c.EducationalUnit, c => c.EducationalUnit.Contains(text), "EducationalCenter")
					.Take(5)
					.ToList();
			}
		}
	}
}
