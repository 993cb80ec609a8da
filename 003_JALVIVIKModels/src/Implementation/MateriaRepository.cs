using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using FlatStore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Models.Implementation
{
	/// <summary>
	/// Repository for Materia records, which share the collection named by Mensajes.LEY_1070 with
	/// courses.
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
				// Upsert, so saving a subject that already exists replaces it.
				repo.Upsert<Materia>(model, Mensajes.LEY_1070);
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

			// An empty list is rejected with the same exception as a null one.
			if (models.Count == 0)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_MATERIA_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// A bulk Insert, unlike the single-item path, so this does not go through Upsert
				// when a subject already exists.
				repo.Insert<Materia>(models, Mensajes.LEY_1070);
			}
		}

		public bool Delete(Materia model)
		{
			if (model == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_MATERIA_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				return repo.Delete<Materia>(model.id, Mensajes.LEY_1070);
			}
		}

		public List<Materia> GetByNivel(int nivel)
		{
			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// Filters on the level id stored on the subject itself, so no Include is needed.
				return repo.Query<Materia>(Mensajes.LEY_1070)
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
				return repo.Query<Materia>(Mensajes.LEY_1070).ToList();
			}
		}
	}
}
