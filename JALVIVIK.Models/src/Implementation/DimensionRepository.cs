/*
 * Stores, removes and lists Dimension records in the "dimension" collection, each call opening its
 * own session from SessionProvider.SessionFactory and disposing it when the call ends.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Models.Implementation
{
	/// <summary>
	/// Repository for Dimension records, kept in the collection "dimension".
	/// </summary>
	public class DimensionRepository: IDimensionRepository
	{
		public DimensionRepository()
		{
		}

		public void Insert(Dimension model)
		{
			if (model == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_DIMENSION_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				repo.Insert<Dimension>(model, "dimension");
			}
		}

		public bool Delete(Dimension model)
		{
			if (model == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_DIMENSION_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// Only model.id is used to find the record; the returned bool comes straight from
				// the session's Delete.
				return repo.Delete<Dimension>(model.id, "dimension");
			}
		}

		public List<Dimension> GetAll()
		{
			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// ToList runs inside the using block, so every record is read before the session
				// is disposed.
				return repo.Query<Dimension>("dimension")
					.ToList();
			}
		}
	}
}
