/*
 * Reads every Grades record from the "Grades" file collection, keyed by Id, and disposes the
 * context once the list is built.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using System;
using System.Collections.Generic;

namespace JALVIVIK.Models.Implementation
{
	public class GradeRepository: IGradeRepository
	{
		public GradeRepository()
		{
		}

		public List<Grades> GetAll()
		{
			using (IFileDbContext ctx = new FileDbContext())
			{
				return ctx.Fetch<Grades,Int32>(c => c.Id, "Grades");
			}
		}
	}
}
