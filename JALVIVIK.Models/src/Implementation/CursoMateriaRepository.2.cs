/*
 * Stores, deletes, counts and looks up course-subject links in the "CursoMateria" collection. Each
 * method opens its own session from SessionProvider.SessionFactory and disposes it before
 * returning, so calls share no state besides the two read-only rank dictionaries. Reads include
 * the linked course, subject and course level, so callers can read those on the returned objects.
 * Lookups filter by course id, by level abbreviation, or by grade, parallel, level and subject
 * area. Only the unfiltered read is sorted, in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;
using LiteDB;

namespace JALVIVIK.Models.Implementation
{
    public class CursoMateriaRepository : ICursoMateriaRepository
    {
        /// <summary>
        /// Ranks of the level descriptions and of the grades, in school order, for GetAll.
        /// </summary>
        private readonly Dictionary<string, int> dicPrimaria = new Dictionary<string, int> {
            { "INICIAL", 1 },
            { "PRIMARIA", 2 },
            { "SECUNDARIA", 3 }
        };
        /// <summary>
        /// Grade names ranked 1 to 6; for example "TERCERO" gives 3 in the second sort key of
        /// GetAll.
        /// </summary>
        private readonly Dictionary<string, int> dicSecundaria = new Dictionary<string, int> {
            { "PRIMERO", 1 },
            { "SEGUNDO", 2 },
            { "TERCERO", 3 },
            { "CUARTO", 4 },
            { "QUINTO", 5 },
            { "SEXTO", 6 }
        };

        public CursoMateriaRepository()
        {

        }

        /// <summary>
        /// Method to create or update a course subject
        /// </summary>
        /// <param name="model"></param>
        public void Insert(CursoMateria model)
        {
            //Validacion Modelo 
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                session.Upsert<CursoMateria>(model, "CursoMateria");
            }
        }

        public void Insert(List<CursoMateria> models)
        {
            //Validacion Modelo 
            if (models == null)
            {
                throw new ArgumentNullException(nameof(models));
            }
            // An empty list is rejected with the same exception type as null, so nothing is
            // written for it.
            if (models.Count == 0)
            {
                throw new ArgumentNullException(nameof(models));
            }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                session.Upsert<CursoMateria>(models, "CursoMateria");
            }
        }


        /// <summary>
        /// Method to delete a course subject
        /// </summary>
        /// <param name="model"></param>
        public bool Delete(CursoMateria model)
        {
            //Validacion Modelo 
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Only model.id picks the record to remove; the session's result for that id is
                // returned as is.
                return session.Delete<CursoMateria>(model.id, "CursoMateria");
            }
        }

        public bool Delete(int idCourse)
        {
            //Validacion Modelo 
            if (idCourse==0)
            {
                // Zero counts as no id and is refused; negative ids still reach the session.
                throw new ArgumentNullException(nameof(idCourse));
            }
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                return session.Delete<CursoMateria>(idCourse,"CursoMateria");
            }
        }

        public int DeleteByCurso(int id)
        {
            if (id == 0)
            {
                throw new ArgumentNullException();
            }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Removes every link whose course id matches and returns how many DeleteMany
                // reports, which is 0 when none match.
                return session.DeleteMany<CursoMateria>(a => a.curso.id == id, "CursoMateria");
            }
        }



        public int MateriasAsignadas(int idCurso)
        {
            if(idCurso  ==0)
            {
                throw new ArgumentNullException();
            }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // The matching links are fetched and then counted, so the result is 0 for a course
                // with no subjects.
                return session.Fetch<CursoMateria>(a => a.curso.id == idCurso, "CursoMateria").Count();
            }

        }

        public CursoMateria Check(CursoMateria model)
        {

            if (model==null)
            {
                throw new ArgumentNullException();
            }

            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Matches on the course's grade, parallel and level abbreviation and the subject's
                // area, not on ids. For example, an existing link for the same grade, parallel and
                // level with a subject in the same area is found even if it is another subject.
                // The result is null when nothing matches.
                var lmodel =
                    session.Query<CursoMateria>("CursoMateria")
                        .Include(a => a.curso)
                        .Include(b => b.materia)
                        .Include(c => c.curso.nivel)
                        .Where(cu => cu.curso.grado.Equals(model.curso.grado)
                        && cu.curso.paralelo.Equals(model.curso.paralelo)
                        && cu.curso.nivel.abreviatura.Equals(model.curso.nivel.abreviatura)
                        && cu.materia.area.Equals(model.materia.area)
                        ).FirstOrDefault();

                return lmodel;
            }

        }

        public List<CursoMateria> GetAll(int curso)
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // No guard on the id here, unlike the delete and count methods; an unknown id
                // gives an empty list in stored order.
                var model = session.Query<CursoMateria>("CursoMateria")
                    .Include(a => a.curso)
                    .Include(b => b.materia)
                    .Include(c =>c.curso.nivel)
                    .Where(cu => cu.curso.id == curso
                    ).ToList();
                return model;
            }
        }

        public List<CursoMateria> GetAll()
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Loaded fully, then ranked in memory. For example, ("PRIMARIA", "SEGUNDO", "A")
                // gets keys (2, 2, "A") and comes before ("SECUNDARIA", "PRIMERO"), which gets (3,
                // 1). Both descripcion and grado are used as dictionary keys, so a null value
                // there would throw.
                var model = session.Query<CursoMateria>("CursoMateria")
                    .Include(a => a.curso)
                    .Include(b => b.materia)
                    .Include(c => c.curso.nivel)
                    .ToList();
                // Sorted by level, grade and parallel; a level or grade outside the ranks goes
                // first.
                return model.OrderBy(a => dicPrimaria.TryGetValue(a.curso.nivel.descripcion, out var nivel) ? nivel : 0)
                    .ThenBy(a => dicSecundaria.TryGetValue(a.curso.grado, out var grado) ? grado : 0)
                    .ThenBy(a => a.curso.paralelo).ToList();
            }
        }

        public List<CursoMateria> GetAllLevel(string level)
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // level is compared with the level's abbreviation, not its description, using
                // exact string Equals. The result is not reordered.
                var model = session.Query<CursoMateria>("CursoMateria")
                    .Include(a => a.curso)
                    .Include(b => b.materia)
                    .Include(c => c.curso.nivel)
                    .Where(
                    cu => cu.curso.nivel.abreviatura.Equals(level)
                    ).ToList();
                return model;
            }
        }

    }

}
