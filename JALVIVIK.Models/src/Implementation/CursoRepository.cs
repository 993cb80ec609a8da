using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq;
 
namespace JALVIVIK.Models.Implementation
{
	/// <summary>
	/// Repository for Curso records, all kept in the collection "cursos"; every
	/// call opens and disposes its own session.
	/// </summary>
	public class CursoRepository: ICursoRepository
	{
		public CursoRepository()
		{
		}

		public void Insert(Curso model)
		{
			if (model == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_CURSO_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// Upsert rather than Insert, so saving a course that already exists replaces it
				// instead of adding a second copy.
				repo.Upsert<Curso>(model,"cursos");
			}
		}

		/// <summary>
		/// Inserta una lista de cursos
		/// </summary>
		/// <param name="models"></param>
		public void Insert(IEnumerable<Curso> models)
		{
			if (models == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_CURSO_INVALIDO));

			// An empty sequence is rejected like a null one. Count() enumerates the sequence once
			// before the insert enumerates it again.
			if (models.Count() == 0)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_CURSO_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				repo.Insert<Curso>(models, "cursos");
			}
		}

		public bool Delete(Curso model)
		{
			if (model == null)
				throw new ArgumentNullException(Mensajes.Mensaje(Mensajes.DATOS_CURSO_INVALIDO));

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				return repo.Delete<Curso>(model.id, "cursos");
			}
		}

		/// <summary>
		/// OBtiene todos los cursos del sistema por el codigo de Nivel Academico
		/// </summary>
		/// <param name="nivel"></param>
		/// <returns></returns>
		public List<Curso> GetAll(int nivel)
		{
			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// The Include is needed for the filter below, which reads nivel.id; the query runs
				// in full through ToList before the session is disposed.
				return repo.Query<Curso>("cursos")
					.Include(c=>c.nivel)
					.Where(x => x.nivel.id ==  nivel)
					.ToList();
			}
		}

		/// <summary>
		/// Obtiene todos los cursos del sistema
		/// </summary>
		/// <returns></returns>
		public List<Curso> GetAll()
		{
			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				return repo.Query<Curso>("cursos")
					.Include(c => c.nivel)
					.ToList();
			}
		}

		/// <summary>
		/// Obtiene todos los cursos de un nivel mediante la abreviatura
		/// </summary>
		/// <param name="nivel"></param>
		/// <returns></returns>
		public List<Curso> GetAll(string nivel)
		{
			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				return repo.Query<Curso>("cursos")
					.Include(c => c.nivel)
					.Where(x => x.nivel.abreviatura.Equals(nivel))
					.ToList();
			}
		}

		/// <summary>
		/// Busca un curso mediante el grado,nivel y paralelo
		/// </summary>
		/// <param name="grado"></param>
		/// <param name="paralelo"></param>
		/// <param name="idNivel"></param>
		/// <returns></returns>
		public Curso FindGradoParalelo(string grado, string paralelo, int idNivel)
		{

			using (var repo = SessionProvider.SessionFactory.OpenSession())
			{
				// Returns null when no course matches all three of grado, paralelo and level id.
				return repo.Query<Curso>("cursos")
					.Include(c => c.nivel)
					.Where(m => m.grado == grado && m.nivel.id == idNivel && m.paralelo == paralelo)
					.FirstOrDefault();
			}
		}
	}
}
