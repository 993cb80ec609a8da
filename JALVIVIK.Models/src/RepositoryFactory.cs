/*
 * Hands out one shared instance per repository interface, creating each concrete repository the
 * first time it is requested. Every getter uses the same double-checked steps: a lock-free null
 * test on a volatile field, a lock on the single shared _lock object, a second null test, then
 * construction and assignment. No field is ever cleared here, so once a repository exists every
 * later call returns that same object without taking the lock. The concrete classes come from the
 * Implementation namespace and are handed back only as their interfaces.
 */
using JALVIVIK.Models.Implementation;
using JALVIVIK.Models.Interfaces;

namespace JALVIVIK.Models
{
    internal static class RepositoryFactory
    {
        /// <summary>
        /// One lock object guards the creation of all 24 repositories, so two threads creating
        /// different repositories at the same moment wait on each other. This cost is paid only
        /// during first-time creation. The C# lock is re-entrant, so a repository constructor that
        /// calls another getter here on the same thread does not block itself.
        /// </summary>
        static readonly object _lock = new object();

        /// <summary>
        /// Each field is volatile, so a thread on the lock-free path sees either null or a
        /// reference to a fully constructed object, not a stale cached value. A field stays null
        /// until its getter is first called.
        /// </summary>
        static volatile IEstudianteRepository estudianteRepository;
        static volatile ICursoRepository cursoRepository;
        static volatile IMateriaRepository materiaRepository;
        static volatile INivelRepository nivelRepository;
        static volatile ICursoMateriaRepository cursoMateriaRepository;
        static volatile IDimensionRepository dimensionRepository;
        static volatile IPeriodoRepository periodoRepository;
        static volatile IParametroRepository parametroRepository;
        static volatile IStorageRepository storageRepository;
        static volatile ICentralizadorRepository centralizadorRepository;
        static volatile IEducationalCenterRepository educationalCenterRepository;
        static volatile ILevelRepository levelRepository;
        static volatile IGradeRepository gradeRepository;
        static volatile IPeriodRepository periodRepository;
        static volatile ISubjectRepository subjectRepository;
        static volatile IClassRepository classRepository;
        static volatile INoteBookRepository noteBookRepository;
        static volatile INoteTableRepository noteTableRepository;
        static volatile IRangoRepository rangoRepository;
        static volatile IPageSettingsRepository pageSettingsRepository;
        static volatile IDepartamentRepository departamentRepository;
        static volatile IDistrictRepository districtRepository;
        static volatile ISchoolRepository schoolRepository;
        static volatile IRegistroInicialRepository registroInicialRepository;
        

        /// <summary>
        /// Returns the shared EstudianteRepository, building it on first use. The outer check skips
        /// the lock once the instance exists.
        /// </summary>
        public static IEstudianteRepository GetEstudianteRepository()
        {
            if (estudianteRepository == null)
            {
                lock (_lock)
                {
                    // A thread that waited on the lock while another thread created the instance
                    // finds the field set here, so it does not build a second one and overwrite
                    // the first.
                    if (estudianteRepository == null)
                    {
                        // If this constructor throws, the field stays null and the exception
                        // leaves the lock, so the next call tries again.
                        estudianteRepository = new EstudianteRepository();
                    }
                }
            }

            return estudianteRepository;
        }

        /// <summary>
        /// Same steps for CursoRepository: it is created once under _lock, then returned on every
        /// call without locking.
        /// </summary>
        public static ICursoRepository GetCursoRepository()
        {
            if (cursoRepository == null)
            {
                lock (_lock)
                {
                    if (cursoRepository == null)
                    {
                        cursoRepository = new CursoRepository();
                    }
                }
            }

            return cursoRepository;
        }

        /// <summary>
        /// Lazily builds MateriaRepository; concurrent first callers still produce only one
        /// instance because of the check inside the lock.
        /// </summary>
        public static IMateriaRepository GetMateriaRepository()
        {
            if (materiaRepository == null)
            {
                lock (_lock)
                {
                    if (materiaRepository == null)
                    {
                        materiaRepository = new MateriaRepository();
                    }
                }
            }
            
            return materiaRepository;
        }

        /// <summary>
        /// Returns the one NivelRepository; a failed construction leaves the field null, so the
        /// next call retries.
        /// </summary>
        public static INivelRepository GetNivelRepository()
        {
            if (nivelRepository == null)
            {
                lock (_lock)
                {
                    if (nivelRepository == null)
                    {
                        nivelRepository = new NivelRepository();
                    }
                }
            }
            
            return nivelRepository;
        }

        /// <summary>
        /// CursoMateriaRepository is created on first request; later requests read the volatile
        /// field and skip the lock.
        /// </summary>
        public static ICursoMateriaRepository GetCursoMateriaRepository()
        {
            if (cursoMateriaRepository == null)
            {
                lock (_lock)
                {
                    if (cursoMateriaRepository == null)
                    {
                        cursoMateriaRepository = new CursoMateriaRepository();
                    }
                }
            }
            
            return cursoMateriaRepository;
        }

        /// <summary>
        /// Single shared DimensionRepository, built the first time any thread asks for it.
        /// </summary>
        public static IDimensionRepository GetDimensionRepository()
        {
            if (dimensionRepository == null)
            {
                lock (_lock)
                {
                    if (dimensionRepository == null)
                    {
                        dimensionRepository = new DimensionRepository();
                    }
                }
            }
            
            return dimensionRepository;
        }

        /// <summary>
        /// PeriodoRepository instance shared by all callers; its field is assigned only inside the
        /// lock.
        /// </summary>
        public static IPeriodoRepository GetPeriodoRepository()
        {
            if (periodoRepository == null)
            {
                lock (_lock)
                {
                    if (periodoRepository == null)
                    {
                        periodoRepository = new PeriodoRepository();
                    }
                }
            }
            
            return periodoRepository;
        }

        /// <summary>
        /// Returns the cached ParametroRepository, constructing it under _lock on the first call.
        /// </summary>
        public static IParametroRepository GetParametroRepository()
        {
            if (parametroRepository == null)
            {
                lock (_lock)
                {
                    if (parametroRepository == null)
                    {
                        parametroRepository = new ParametroRepository();
                    }
                }
            }
            
            return parametroRepository;
        }

        /// <summary>
        /// StorageRepository follows the same check, lock, recheck and create sequence as the other
        /// getters.
        /// </summary>
        public static IStorageRepository GetStorageRepository()
        {
            if (storageRepository == null)
            {
                lock (_lock)
                {
                    if (storageRepository == null)
                    {
                        storageRepository = new StorageRepository();
                    }
                }
            }
            
            return storageRepository;
        }

        /// <summary>
        /// Shared CentralizadorRepository; waiting on _lock here can be delayed by the first-time
        /// creation of any other repository.
        /// </summary>
        public static ICentralizadorRepository GetCentralizadorRepository()
        {
            if (centralizadorRepository == null)
            {
                lock (_lock)
                {
                    if (centralizadorRepository == null)
                    {
                        centralizadorRepository = new CentralizadorRepository();
                    }
                }
            }
            
            return centralizadorRepository;
        }

        /// <summary>
        /// Builds EducationalCenterRepository once; repeated calls return the identical reference.
        /// </summary>
        public static IEducationalCenterRepository GetEducationalCenterRepository()
        {
            if (educationalCenterRepository == null)
            {
                lock (_lock)
                {
                    if (educationalCenterRepository == null)
                    {
                        educationalCenterRepository = new EducationalCenterRepository();
                    }
                }
            }
            
            return educationalCenterRepository;
        }

        /// <summary>
        /// One LevelRepository shared by all callers, created lazily on first use.
        /// </summary>
        public static ILevelRepository GetLevelRepository()
        {
            if (levelRepository == null)
            {
                lock (_lock)
                {
                    if (levelRepository == null)
                    {
                        levelRepository = new LevelRepository();
                    }
                }
            }
            
            return levelRepository;
        }

        /// <summary>
        /// Returns the shared GradeRepository, creating it under the lock if the field is still
        /// null.
        /// </summary>
        public static IGradeRepository GetGradeRepository()
        {
            if (gradeRepository == null)
            {
                lock (_lock)
                {
                    if (gradeRepository == null)
                    {
                        gradeRepository = new GradeRepository();
                    }
                }
            }
            
            return gradeRepository;
        }

        /// <summary>
        /// PeriodRepository is separate from PeriodoRepository above; each has its own field and
        /// its own instance.
        /// </summary>
        public static IPeriodRepository GetPeriodRepository()
        {
            if (periodRepository == null)
            {
                lock (_lock)
                {
                    if (periodRepository == null)
                    {
                        periodRepository = new PeriodRepository();
                    }
                }
            }
            
            return periodRepository;
        }

        /// <summary>
        /// Lazily created SubjectRepository, held in a volatile field so the fast path can skip the
        /// lock.
        /// </summary>
        public static ISubjectRepository GetSubjectRepository()
        {
            if (subjectRepository == null)
            {
                lock (_lock)
                {
                    if (subjectRepository == null)
                    {
                        subjectRepository = new SubjectRepository();
                    }
                }
            }
            
            return subjectRepository;
        }

        /// <summary>
        /// Returns the single ClassRepository; the inner null test prevents a second construction
        /// when two threads race.
        /// </summary>
        public static IClassRepository GetClassRepository()
        {
            if (classRepository == null)
            {
                lock (_lock)
                {
                    if (classRepository == null)
                    {
                        classRepository = new ClassRepository();
                    }
                }
            }
            
            return classRepository;
        }

        /// <summary>
        /// RangoRepository getter, with the same lazy double-checked creation as the rest.
        /// </summary>
        public static IRangoRepository GetRangoRepository()
        {
            if (rangoRepository == null)
            {
                lock (_lock)
                {
                    if (rangoRepository == null)
                    {
                        rangoRepository = new RangoRepository();
                    }
                }
            }
            
            return rangoRepository;
        }

        /// <summary>
        /// Shared NoteBookRepository, built on the first call and reused afterwards.
        /// </summary>
        public static INoteBookRepository GetNoteBookRepository()
        {
            if (noteBookRepository == null)
            {
                lock (_lock)
                {
                    if (noteBookRepository == null)
                    {
                        noteBookRepository = new NoteBookRepository();
                    }
                }
            }

            return noteBookRepository;
        }

        /// <summary>
        /// NoteTableRepository is created once under _lock and returned without locking after that.
        /// </summary>
        public static INoteTableRepository GetNoteTableRepository()
        {
            if (noteTableRepository == null)
            {
                lock (_lock)
                {
                    if (noteTableRepository == null)
                    {
                        noteTableRepository = new NoteTableRepository();
                    }
                }
            }

            return noteTableRepository;
        }

        /// <summary>
        /// Returns the shared PageSettingsRepository, constructing it the first time it is
        /// requested.
        /// </summary>
        public static IPageSettingsRepository GetPageSettingsRepository()
        {
            if (pageSettingsRepository == null)
            {
                lock (_lock)
                {
                    if (pageSettingsRepository == null)
                    {
                        pageSettingsRepository = new PageSettingsRepository();
                    }
                }
            }

            return pageSettingsRepository;
        }

        /// <summary>
        /// Lazily builds the one DepartamentRepository instance and returns it on every call.
        /// </summary>
        public static IDepartamentRepository GetDepartamentRepository()
        {
            if (departamentRepository == null)
            {
                lock (_lock)
                {
                    if (departamentRepository == null)
                    {
                        departamentRepository = new DepartamentRepository();
                    }
                }
            }

            return departamentRepository;
        }

        /// <summary>
        /// Shared DistrictRepository; an exception from its constructor leaves it unset, so a later
        /// call retries.
        /// </summary>
        public static IDistrictRepository GetDistrictRepository()
        {
            if (districtRepository == null)
            {
                lock (_lock)
                {
                    if (districtRepository == null)
                    {
                        districtRepository = new DistrictRepository();
                    }
                }
            }

            return districtRepository;
        }

        /// <summary>
        /// Returns the single SchoolRepository, created on the first request.
        /// </summary>
        public static ISchoolRepository GetSchoolRepository()
        {
            if (schoolRepository == null)
            {
                lock (_lock)
                {
                    if (schoolRepository == null)
                    {
                        schoolRepository = new SchoolRepository();
                    }
                }
            }

            return schoolRepository;
        }

        /// <summary>
        /// RegistroInicialRepository is built lazily under the shared lock, like the others.
        /// </summary>
        public static IRegistroInicialRepository GetRegistroInicialRepository()
        {
            if (registroInicialRepository == null)
            {
                lock (_lock)
                {
                    if (registroInicialRepository == null)
                    {
                        registroInicialRepository = new RegistroInicialRepository();
                    }
                }
            }

            return registroInicialRepository;
        }
    }
}
