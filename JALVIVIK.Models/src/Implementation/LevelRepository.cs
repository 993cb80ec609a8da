/*
 * Returns every Levels record from the "Levels" file collection, keyed by Id, disposing the
 * FileDbContext once the list exists.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using System;
using System.Collections.Generic;

namespace JALVIVIK.Models.Implementation
{
	public class LevelRepository: ILevelRepository
	{
		public LevelRepository()
		{
		}

		
		public List<Levels> GetAll()
		{
			using (IFileDbContext ctx=new FileDbContext())
			{
				return ctx.Fetch<Levels, Int32>(c => c.Id, "Levels");
			}
		}
	}
}
