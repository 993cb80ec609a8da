/*
 * Each public method opens its own session from SessionProvider.SessionFactory, works on the
 * "CursoMateria" collection and disposes the session before it returns, so calls share no state
 * except the two rank tables. Writes go through Upsert, and removals go through Delete or
 * DeleteMany. Reads build their results inside the using block, so every read happens while the
 * session is open.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace JALVIVIK.Models.Implementation
{
    public class CursoMateriaRepository : ICursoMateriaRepository
    {
        #region Atributos Privados  
        /// <summary>
        /// Ranks a level description for the first sort key in GetAll(); a description not listed
        /// here makes that sort throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, int> dicPrimaria = new Dictionary<string, int> {
            { "PRIMER", 1 },
            { "SEGUNDO", 2 },
            { "TERCER", 3 }
        };
        /// <summary>
        /// Ranks a course grade from 1 to 6 for the second sort key in GetAll(); any other grade
        /// text throws KeyNotFoundException there.
        /// </summary>
        private readonly Dictionary<string, int> dicSecundaria = new Dictionary<string, int> {
            { "PRIMER", 1 },
            { "SEGUNDO", 2 },
            { "TERCER", 3 },
            { "CUARTO", 4 },
            { "QUINTO", 5 },
            { "SEXTO", 6 }
        };
        #endregion

        #region Métodos Públicos   
        /// <summary>  
        /// Metodo para registrar objetos de CursoMateria en la base de datos  
        /// </summary>  
        /// <param name="model"></param>  
        /// <returns></returns>  
        public void Insert(CursoMateria model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            using (var repository = SessionProvider.SessionFactory.OpenSession())
            {
                // Upsert stores the model under its id, replacing a stored assignment with the
                // same id instead of adding a second one.
                repository.Upsert(model, "CursoMateria");
            }
        }

        /// <summary>  
        /// Metodo para registrar objetos de CursoMateria en la base de datos  
        /// </summary>  
        /// <param name="models"></param>  
        /// <returns></returns>  
        public void Insert(List<CursoMateria> models)
        {
            if (models == null)
            {
                throw new ArgumentNullException("model");
            }

            // An empty list is rejected with the same exception as a null one, so callers must
            // check Count before calling.
            if (models.Count==0)
            {
                throw new ArgumentNullException("model");
            }

            using (var repository = SessionProvider.SessionFactory.OpenSession())
            {
                repository.Upsert(models, "CursoMateria");
            }
        }

        /// <summary>  
        /// Metodo para eliminar objetos de CursoMateria en la base de datos  
        /// </summary>  
        /// <param name="model"></param>  
        /// <returns></returns>  
        public bool Delete(CursoMateria model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            using (var repository = SessionProvider.SessionFactory.OpenSession())
            {
                // Only model.id picks what is removed; the model's other fields play no part, and
                // the result tells whether a document was removed.
                return repository.Delete<CursoMateria>(model.id, "CursoMateria");
            }
        }

        /// <summary>  
        /// Metodo para eliminar objetos de CursoMateria en la base de datos  
        /// </summary>  
        /// <param name="idCourse"></param>  
        /// <returns></returns>  
        public bool Delete(int idCourse)
        {
            // Zero is rejected before any session opens; the value is then used as the
            // assignment's own id, not matched against curso.id.
            if (idCourse == 0)
            {
                throw new ArgumentNullException("idCourse");
            }
            using (var repository = SessionProvider.SessionFactory.OpenSession())
            {
                return repository.Delete<CursoMateria>((BsonValue)idCourse, "CursoMateria");
            }
        }

        /// <summary>
        /// Eliminar cuantas asignacioens de materias por curso
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DeleteByCurso(int id)
        {
            if (id == 0)
            {
                throw new ArgumentNullException("idCourse");
            }
            using (var repository = SessionProvider.SessionFactory.OpenSession())
            {
                // Removes every assignment whose curso.id equals id and returns how many were
                // removed, which is 0 when the course has none.
                return repository.DeleteMany<CursoMateria>(br => br.curso.id == id, "CursoMateria");
            }
        }

        /// <summary>
        /// Cuenta las asignaturas asignadas a un curso
        /// </summary>
        /// <param name="idCurso"></param>
        public int MateriasAsignadas(int idCurso)
        {
            if (idCurso == 0)
            {
                throw new ArgumentNullException("idCourse");
            }
            using (var repository = SessionProvider.SessionFactory.OpenSession())
            {
                // Fetch loads all matching assignments and only their count is kept.
                return repository.Fetch<CursoMateria>(br => br.curso.id == idCurso, "CursoMateria").Count;
            }
        }

        /// <summary>
        /// Returns the first assignment in the same grade, section and level abbreviation whose
        /// subject has the same area, or null when none matches. model.curso, model.curso.nivel and
        /// model.materia must be set, because their fields build the filter.
        /// </summary>
        public CursoMateria Check(CursoMateria model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            using (var repository = SessionProvider.SessionFactory.OpenSession())
            {
                var courses = repository.Query<CursoMateria>("CursoMateria").Include(x => x.curso).Include(x => x.materia).Include(x => x.curso.nivel).Where(p => p.curso.grado.Equals(model.curso.grado) && p.curso.paralelo.Equals(model.curso.paralelo) && p.curso.nivel.abreviatura.Equals(model.curso.nivel.abreviatura) && p.materia.area.Equals(model.materia.area)).FirstOrDefault();
                return courses;
            }
        }

        public List<CursoMateria> GetAll(int curso)
        {
            using (var repository = SessionProvider.SessionFactory.OpenSession())
            {
                // Matches on curso.id; a course with no assignments gives an empty list, not null.
                var courses = repository.Query<CursoMateria>("CursoMateria").Include(x => x.curso).Include(x => x.materia).Include(x => x.curso.nivel).Where(br => br.curso.id == curso).ToList();
                return courses;
            }
        }
        /// <summary>  
        /// Obtiene todos los registros en una columna CursoMateria  
        /// </summary>  
        /// <returns></returns>  
        public List<CursoMateria> GetAll()
        {
            using (var repository = SessionProvider.SessionFactory.OpenSession())
            {
                var datos = repository.Query<CursoMateria>("CursoMateria").Include(x => x.curso).Include(x => x.materia).Include(x => x.curso.nivel);
                // Rows are sorted in memory after ToList, first by level rank, then by grade rank,
                // then by section text. For example, level "PRIMER", grade "SEXTO", section "B"
                // ranks (1, 6, "B") and comes before level "SEGUNDO", grade "PRIMER", section "A"
                // at (2, 1, "A").
                return datos.ToList().OrderBy(a => dicPrimaria[a.curso.nivel.descripcion]).ThenBy(a => dicSecundaria[a.curso.grado]).ThenBy(a => a.curso.paralelo).ToList();
            }
        }

        /// <summary>  
        /// Obtiene todos los registros de CursoMateria de un nivel  
        /// </summary>  
        /// <returns></returns>  
        public List<CursoMateria> GetAllLevel(string level)
        {
            using (var repository = SessionProvider.SessionFactory.OpenSession())
            {
                // String Equals is case-sensitive, so abbreviations that differ only in letter
                // case do not match, and a null level gives an empty list.
                var courses = repository.Query<CursoMateria>("CursoMateria").Include(x => x.curso).Include(x => x.materia).Include(x => x.curso.nivel).Where(br => br.curso.nivel.abreviatura.Equals(level)).ToList();
                return courses;
            }
        }

        #endregion
    }
}
