/*
 * Adds, updates, removes and lists Estudiante records in the "estudiantes" collection, opening a
 * separate session per call from SessionProvider.SessionFactory. Students are tied to a course
 * through their curso id, which both the bulk delete and the listing filter on.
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
	/// Repository for Estudiante records, kept in the collection "estudiantes".
	/// </summary>
	public class EstudianteRepository: IEstudianteRepository
	{
		public EstudianteRepository()
		{
		}

		public void Insert(Estudiante model)
		{
			if (model == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_CURSO_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				repo.Insert<Estudiante>(model, "estudiantes");
			}
		}

		public void Update(Estudiante model)
		{
			if (model == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_CURSO_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				repo.Update<Estudiante>(model, "estudiantes");
			}
		}

		public bool Delete(Estudiante model)
		{
			if (model == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_CURSO_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// Removal matches on model.id only; the bool result comes from the session's
				// Delete.
				return repo.Delete<Estudiante>(model.id, "estudiantes");
			}
		}

		public int DeleteByIdCurso(int id)
		{
			// A course id of zero is refused before any session opens, so the bulk delete never
			// runs with it.
			if (id == 0)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.ID_CURSO_INVALIDO));

			using(var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// Matches on the stored field "curso", the student's course id. Returns the
				// number of students removed.
				return repo.DeleteMany<Estudiante>(Query.EQ("curso",id), "estudiantes");
			}
		}

        /// <summary>
        /// Obtiene el listado de estudiantes por curso
        /// </summary>
        /// <param name="curso"></param>
        /// <returns></returns>
        public List<Estudiante> GetAll(int curso)
		{
			// Zero is refused with ArgumentOutOfRangeException, while DeleteByIdCurso throws
			// ArgumentNullException for the same value.
			if (curso == 0)
				throw new ArgumentOutOfRangeException(Mensajes.Mensaje(Mensajes.ID_CURSO_INVALIDO));
	
			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// The list is built inside the using block and holds every student whose curso
				// equals the given id, or is empty.
				return repo.Query<Estudiante>("estudiantes")
					.Where(x => x.curso == curso)
					.ToList();
			}
		}
	}
}
