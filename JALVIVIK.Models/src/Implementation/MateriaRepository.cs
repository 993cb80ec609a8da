/*
 * Saves, removes and lists Materia records in the "materias" collection, each call opening and
 * disposing its own session from SessionProvider.SessionFactory. Single records go through Upsert
 * and lists through Insert, and subjects can be filtered by their integer nivel.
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
	/// Repository for Materia records, kept in the collection "materias".
	/// </summary>
	public class MateriaRepository: IMateriaRepository
	{
		public MateriaRepository()
		{
		}

		public void Insert(Materia model)
		{
			if (model == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_MATERIA_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				repo.Upsert<Materia>(model, "materias");
			}
		}

		/// <summary>
		/// Inserta una lista de materias
		/// </summary>
		/// <param name="models"></param>
		public void Insert(List<Materia> models)
		{
			if (models == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_MATERIA_INVALIDO));

			// An empty list is refused like a null one, so the session is only opened when there
			// is something to insert.
			if (models.Count == 0)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_MATERIA_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				repo.Insert<Materia>(models, "materias");
			}
		}

		public bool Delete(Materia model)
		{
			if (model == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_MATERIA_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// Only model.id selects the record; the bool result comes from the session's
				// Delete.
				return repo.Delete<Materia>(model.id, "materias");
			}
		}

		public List<Materia> GetByNivel(int nivel)
		{
			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// nivel is a plain int on Materia, so the filter compares it directly with the
				// argument; no match yields an empty list.
				return repo.Query<Materia>("materias")
					.Where(x=>x.nivel == nivel)
					.ToList();
			}
		}

		/// <summary>
		/// Obtener todas las materias
		/// </summary>
		/// <returns></returns>
		public List<Materia> GetAll()
		{
			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				return repo.Query<Materia>("materias").ToList();
			}
		}
	}
}
