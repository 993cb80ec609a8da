/*
 * Holds the shared lookup data of the grade-book models: fixed Spanish caption tables, page
 * layouts for the printed reports, the names of the extended properties set on table columns, and
 * a few lists that the rest of the program assigns at run time. Everything is static, so there is
 * one copy per process. The assignable lists (Classes, Dimensiones, Niveles, Periodos) and
 * Parametros start out null and are read back through their properties. GetMaterias is the one
 * method, and it depends on that order: Classes must be set first, and Parametros too when a
 * secondary course is passed.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Models;
using LorrizaSystem.Common.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Models
{
    /// <summary>
    /// Being static and internal, it cannot be created, and any value assigned here replaces the
    /// previous one for every caller in the assembly.
    /// </summary>
    internal static class AppData
    {
        /// <summary>
        /// Backing store for Classes and read directly by GetMaterias; null until something assigns
        /// Classes.
        /// </summary>
        static IList<Classes> _classes;

        /// <summary>
        /// Keyed by period number 1 to 3; the same texts appear as Estados values 1 to 3.
        /// </summary>
        public static Dictionary<int, string> PeriodosLiteral => _periodosLiteral;

        public static Dictionary<string, string> Areas => _areas;

        public static Dictionary<string, string> MateriasSubcategory => _MateriasSubcategory;

        public static Dictionary<string, string> Campos => _campos;

        public static Dictionary<string, string> CamposAbreviados => _camposAbreviados;

        public static Dictionary<string, string> MateriasInicialAbreviados => _materiasInicialAbreviados;

        public static Dictionary<string, string> MateriasInicialReporte => _materiasInicialReporte;

        public static Dictionary<string, string> CamposInicialReporte => _camposInicialReporte;

        /// <summary>
        /// Covers all seven DayOfWeek values, so looking up any date's DayOfWeek never misses.
        /// </summary>
        public static Dictionary<DayOfWeek, string> Dias => dias;

        /// <summary>
        /// Returns the same array instance on every read, not a copy, so an entry written through
        /// it is seen by every later reader.
        /// </summary>
        public static string[] NameMeses => nameMeses;

        public static string[] AbrevMeses => abrevMeses;

        /// <summary>
        /// The setter swaps the whole list reference; GetMaterias filters whatever list was last
        /// assigned.
        /// </summary>
        public static IList<Classes> Classes
        {
            get => _classes;
            set => _classes = value;
        }

        /// <summary>
        /// Null until Dimensiones is assigned; nothing in this class fills it.
        /// </summary>
        static IList<Dimension> _dimensions;
        public static IList<Dimension> Dimensiones
        {
            get => _dimensions;
            set => _dimensions = value;
        }

        /// <summary>
        /// Null until Niveles is assigned.
        /// </summary>
        static IList<Nivel> _niveles;
        public static IList<Nivel> Niveles
        {
            get => _niveles;
            set => _niveles = value;
        }

        /// <summary>
        /// Null until Periodos is assigned.
        /// </summary>
        static IList<Periodo> _periodos;
        public static IList<Periodo> Periodos { get => _periodos; set => _periodos = value; }

        /// <summary>
        /// GetMaterias reads Parametros.unidad.tecnico only for level "S" courses, so Parametros
        /// must be set before one is passed.
        /// </summary>
        static Parametro _parametros;
        public static Parametro Parametros { get => _parametros; set => _parametros = value; }

        /// <summary>
        /// Starts at February (Id 2) and has no January entry; each Id equals the index of the same
        /// name in NameMeses, so NameMeses[mes.Id] gives back its Descripcion.
        /// </summary>
        public static IList<Mes> Meses => _meses;

        /// <summary>
        /// Value 0 and 4 bracket the three period states, so a higher Value means a later stage of
        /// the school year.
        /// </summary>
        public static IList<Estado> Estados => _estados;

        public static Dictionary<string, string> Nivel => _nivel;

        /// <summary>
        /// Grados and Grados2 share the same six keys; one gives the numbered short form, the other
        /// the Roman numeral.
        /// </summary>
        public static Dictionary<string, string> Grados => _grados;

        public static Dictionary<string, string> Grados2 => _grados2;

        /// <summary>
        /// Sizes are in points at 72 per inch: 612 × 792 is 8.5 × 11 inches, and the second entry's
        /// 936 is 936 / 72 = 13 inches tall.
        /// </summary>
        public static List<PaperSize> Pages => _pagesSize;

        /// <summary>
        /// Assignable and null until set, unlike the layouts below, which are built fresh on every
        /// read.
        /// </summary>
        static PageSettings _pageSettingsNote;
        public static PageSettings PageSettingsNote { get => _pageSettingsNote; set => _pageSettingsNote = value; }

        /// <summary>
        /// Assignable and null until set.
        /// </summary>
        static PageSettings _pageSettingsAttendance;
        public static PageSettings PageSettingsAttendance { get => _pageSettingsAttendance; set => _pageSettingsAttendance = value; }

        /// <summary>
        /// An expression-bodied property, so each read builds a new PageSettings; a caller can
        /// change the one it gets without affecting later reads. It matches
        /// PageSettingsCentralizador in every field but Id (3 here, 4 there).
        /// </summary>
        public static PageSettings PageSettingsBoletin => new PageSettings()
        {
            Id = 3,
            Margins = new Margins(1.5f, 1.0f, 1.0f, 1.0f),
            PaperSize = new PaperSize(),
            Landscape = false,
            Scale = 100,
            FontHeader = new CFont(Settings.Resources.FONT, 8),
            FontBody = new CFont(Settings.Resources.FONT, 8),
            AlternateRowColor = new CColor(238, 238, 238),
            Paddings = new Paddings(2.0f),
            ClampLines = 1,
            WidthColumnName = 175
        };

        /// <summary>
        /// Same portrait layout as PageSettingsBoletin, told apart only by Id 4.
        /// </summary>
        public static PageSettings PageSettingsCentralizador => new PageSettings()
        {
            Id = 4,
            Margins = new Margins(1.5f, 1.0f, 1.0f, 1.0f),
            PaperSize = new PaperSize(),
            Landscape = false,
            Scale = 100,
            FontHeader = new CFont(Settings.Resources.FONT, 8),
            FontBody = new CFont(Settings.Resources.FONT, 8),
            AlternateRowColor = new CColor(238, 238, 238),
            Paddings = new Paddings(2.0f),
            ClampLines = 1,
            WidthColumnName = 175
        };

        /// <summary>
        /// Landscape, with the top margin raised to 1.5 and a 150-wide name column.
        /// </summary>
        public static PageSettings PageSettingsCentralizadorAnualInicial => new PageSettings()
        {
            Id = 5,
            Margins = new Margins(1.0f, 1.0f, 1.5f, 1.0f),
            PaperSize = new PaperSize(),
            Landscape = true,
            Scale = 100,
            FontHeader = new CFont(Settings.Resources.FONT, 8),
            FontBody = new CFont(Settings.Resources.FONT, 8),
            AlternateRowColor = new CColor(238, 238, 238),
            Paddings = new Paddings(2.0f),
            ClampLines = 1,
            WidthColumnName = 150
        };

        /// <summary>
        /// Has the smallest font (5) and narrowest name column (110) of all the layouts, with 0.7
        /// and 0.5 margins, so the most room is left for data columns on a landscape page.
        /// </summary>
        public static PageSettings PageSettingsCentralizadorAnual => new PageSettings()
        {
            Id = 5,
            Margins = new Margins(0.7f, 0.7f, 1.5f, 0.5f),
            PaperSize = new PaperSize(),
            Landscape = true,
            Scale = 100,
            FontHeader = new CFont(Settings.Resources.FONT, 5),
            FontBody = new CFont(Settings.Resources.FONT, 5),
            AlternateRowColor = new CColor(238, 238, 238),
            Paddings = new Paddings(2.0f),
            ClampLines = 1,
            WidthColumnName = 110
        };

        /// <summary>
        /// Landscape at font size 7 with a 160-wide name column; like the two layouts above it, it
        /// carries Id 5.
        /// </summary>
        public static PageSettings PageSettingsFiliacion => new PageSettings()
        {
            Id = 5,
            Margins = new Margins(1.0f, 1.0f, 1.5f, 1.0f),
            PaperSize = new PaperSize(),
            Landscape = true,
            Scale = 100,
            FontHeader = new CFont(Settings.Resources.FONT, 7),
            FontBody = new CFont(Settings.Resources.FONT, 7),
            AlternateRowColor = new CColor(238, 238, 238),
            Paddings = new Paddings(2.0f),
            ClampLines = 1,
            WidthColumnName = 160
        };

        /// <summary>
        /// Initial-level grade sheet; Id 6 is not used by the other layouts.
        /// </summary>
        public static PageSettings PageSettingsNoteInicial => new PageSettings()
        {
            Id = 6,
            Margins = new Margins(1.0f, 1.0f, 1.5f, 1.0f),
            PaperSize = new PaperSize(),
            Landscape = true,
            Scale = 100,
            FontHeader = new CFont(Settings.Resources.FONT, 7),
            FontBody = new CFont(Settings.Resources.FONT, 7),
            AlternateRowColor = new CColor(238, 238, 238),
            Paddings = new Paddings(2.0f),
            ClampLines = 2,
            WidthColumnName = 160
        };

        /// <summary>
        /// Initial-level period summary; Id 7 is not used by the other layouts.
        /// </summary>
        public static PageSettings PageSettingsCentralizadorInicial => new PageSettings()
        {
            Id = 7,
            Margins = new Margins(1.0f, 1.0f, 1.5f, 1.0f),
            PaperSize = new PaperSize(),
            Landscape = true,
            Scale = 100,
            FontHeader = new CFont(Settings.Resources.FONT, 8),
            FontBody = new CFont(Settings.Resources.FONT, 8),
            AlternateRowColor = new CColor(238, 238, 238),
            Paddings = new Paddings(2.0f),
            ClampLines = 1,
            WidthColumnName = 150
        };

        /// <summary>
        /// Returns the same array instance on every read; the entries are opaque codes used as they
        /// stand.
        /// </summary>
        public static string[] Margins => _margins;

        /// <summary>
        /// Same as Margins: one shared array instance, read as it stands.
        /// </summary>
        public static string[] MarginsPoint => _marginsPoint;

        /// <summary>
        /// Level abbreviations, as in Nivel.
        /// </summary>
        public const string NivelInicial = "I";
        /// <summary>
        /// There is no constant for the secondary level; GetMaterias compares with the literal "S".
        /// </summary>
        public const string NivelPrimaria = "P";

        /// <summary>
        /// Formats of the attendance column captions and of the date kept in their properties;
        /// Patterns holds the formats of the dates of birth read from the portal.
        /// </summary>
        public const string DefaultDateFormat = "dd/MM";
        /// <summary>
        /// Year-month-day order means strings in this format sort in date order.
        /// </summary>
        public const string DefaultFilterFormatYearMonthDay = "yyyy-MM-dd";
        /// <summary>
        /// Builds a new array on each read, so changing one result does not alter the formats seen
        /// by the next caller.
        /// </summary>
        public static string[] Patterns => new string[] { "dd/MM/yyyy", "d/M/yyyy", "yyyy-MM-dd" };

        /// <summary>
        /// Prefix of the ids of the images kept in the grade book; Logo2 is the ministry logo a
        /// new grade book stores.
        /// </summary>
        public const string BucketName = "";
        public const string Logo2 = "idLogoMinisterio";

        /// <summary>
        /// Version written into a new grade book, and the author text of the reports.
        /// </summary>
        public const string General = "0.1.0.1";
        /// <summary>
        /// Ends with a space, so text appended to it stays separated.
        /// </summary>
        public const string PoweredBy = "Sistema de Administración Escolar ";

        /// <summary>
        /// Recomputed from the local clock on every read, so it moves to the new year while the
        /// program is running.
        /// </summary>
        public static int Year => DateTime.Now.Year;

        /// <summary>
        /// Both prefixes end with a space so a month or period name can be appended directly.
        /// </summary>
        public const string Periodos_Inicial = "ASISTENCIA DEL MES DE ";
        public const string Periodos_Prefix = "ASISTENCIA DEL ";

        /// <summary>
        /// The initial level's grading scale, by the Rango columns.
        /// </summary>
        public static Dictionary<string, string> RangosValoracion => _rangosValoracion;

        /// <summary>
        /// Keys and values of the ExtendedProperties that AppTable and AppCreate set on the
        /// columns of the book's tables. The grids and the reports read Visible, Width, ReadOnly,
        /// Alignment, FilterAutoScan, DirectionVertical and GroupFirst (the header a column is
        /// grouped under); Value is a dimension's score on the grade sheet's columns.
        /// </summary>
        public static class XDataName
        {
            public const string XDataMask = "XDataMask";
            public const string XDataColumn = "XDataColumn";
            /// <summary>
            /// Normal and Hidden are the string values stored under this key, not booleans.
            /// </summary>
            public const string Visibility = "Visible";
            public const string Normal = "true";
            public const string Hidden = "false";
            public const string Width = "Width";
            public const string ReadOnly = "ReadOnly";
            public const string Alignment = "Alignment";
            /// <summary>
            /// Left and Center are the values stored under the Alignment key.
            /// </summary>
            public const string Left = "Left";
            public const string Center = "Center";
            public const string FilterAutoScan = "FilterAutoScan";
            public const string DirectionVertical = "DirectionVertical";
            public const string GroupFirst = "GroupFirst";
            public const string Value = "Value";
            public const string IsMateria = "IsMateria";
            public const string IsAssistance = "IsAssistance";
            public const string IsAnualBehavior = "IsAnualBehavior";
            public const string SubjectBehavior = "SubjectBehavior";
            public const string Score = "Score";
            public const string Comun = "Comun";
        }

        #region Data

        /// <summary>
        /// Keys are the two-letter codes; values are the full wording of each level of the scale.
        /// </summary>
        private static readonly Dictionary<string, string> _rangosValoracion = new Dictionary<string, string>()
        {
            { "ED", "EN DESARROLLO" },
            { "DA", "DESARROLLO ACEPTABLE" },
            { "DO", "DESARROLLO ÓPTIMO" },
            { "DP", "DESARROLLO PLENO" }
        };

        private static readonly Dictionary<int, string> _periodosLiteral = new Dictionary<int, string>()
        {
            { 1, "PRIMER PERIODO" },
            { 2, "SEGUNDO PERIODO" },
            { 3, "TERCER PERIODO" }
        };

        /// <summary>
        /// Keys are area codes, all mapped to empty text.
        /// </summary>
        private static readonly Dictionary<string, string> _areas = new Dictionary<string, string>()
        {
            { "DOCENTES", string.Empty },
            { "APN", string.Empty },
            { "MS", string.Empty },
            { "MC", string.Empty }
        };

        /// <summary>
        /// Same keys and texts as _materiasInicialReporte; a change to one is not reflected in the
        /// other.
        /// </summary>
        private static readonly Dictionary<string, string> _MateriasSubcategory = new Dictionary<string, string>()
        {
            { "DOCENTE", "DOCENTES" },
            { "PSICOLOGICO", "PS. CONDUCTUAL" },
            { "MADUREZ", "NIVEL DE MADUREZ" },
            { "SEMBRADO", "MATERIAS DE SEMBRADO" }
        };

        /// <summary>
        /// Same four keys as MateriasSubcategory, mapped to short codes instead of full captions.
        /// </summary>
        private static readonly Dictionary<string, string> _materiasInicialAbreviados = new Dictionary<string, string>()
        {
            { "DOCENTE", "DO" },
            { "PSICOLOGICO", "APS" },
            { "MADUREZ", "APM" },
            { "SEMBRADO", "MS" }
        };

        private static readonly Dictionary<string, string> _materiasInicialReporte = new Dictionary<string, string>()
        {
            { "DOCENTE", "DOCENTES" },
            { "PSICOLOGICO", "PS. CONDUCTUAL" },
            { "MADUREZ", "NIVEL DE MADUREZ" },
            { "SEMBRADO", "MATERIAS DE SEMBRADO" }
        };

        /// <summary>
        /// Values come from the NombreCampos resources, so the captions follow that resource file;
        /// it is the only one of these CINI tables with CINI_OBSREVA.
        /// </summary>
        private static readonly Dictionary<string, string> _campos = new Dictionary<string, string>()
        {
            { "CINI_INVESTIGA", NombreCampos.CINI_INVESTIGA },
            { "CINI_INVESTIGA1", NombreCampos.CINI_INVESTIGA1 },
            { "CINI_INVESTIGA2", NombreCampos.CINI_INVESTIGA2 },
            { "CINI_INVESTIGA3", NombreCampos.CINI_INVESTIGA3 },
            { "CINI_OBSREVA", NombreCampos.CINI_OBSREVA }
        };

        /// <summary>
        /// Each key maps to a different NombreCampos entry than in _campos (CINI_INVESTIGA gives
        /// CINI_INVESTIGA1), and there is no CINI_OBSREVA key, so an indexer lookup for it throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, string> _camposAbreviados = new Dictionary<string, string>()
        {
            { "CINI_INVESTIGA", NombreCampos.CINI_INVESTIGA1 },
            { "CINI_INVESTIGA1", NombreCampos.CINI_INVESTIGA11 },
            { "CINI_INVESTIGA2", NombreCampos.CINI_INVESTIGA12 },
            { "CINI_INVESTIGA3", NombreCampos.CINI_INVESTIGA13 }
        };

        /// <summary>
        /// Gives the four CINI keys the same captions MateriasInicialReporte gives the subcategory
        /// keys, in the same order.
        /// </summary>
        private static readonly Dictionary<string, string> _camposInicialReporte = new Dictionary<string, string>()
        {
            { "CINI_INVESTIGA", "DOCENTES" },
            { "CINI_INVESTIGA1", "PS. CONDUCTUAL" },
            { "CINI_INVESTIGA2", "NIVEL DE MADUREZ" },
            { "CINI_INVESTIGA3", "MATERIAS DE SEMBRADO" }
        };

        /// <summary>
        /// Keys are the level abbreviations, the same ones GetMaterias compares with.
        /// </summary>
        private static readonly Dictionary<string, string> _nivel = new Dictionary<string, string>()
        {
            { "I", "INICIAL" },
            { "P", "PRIMARIA" },
            { "S", "SECUNDARIA" }
        };

        /// <summary>
        /// Keys are the full ordinal words, as in Grados2.
        /// </summary>
        private static readonly Dictionary<string, string> _grados = new Dictionary<string, string>()
        {
            { "PRIMERO", "1RO" },
            { "SEGUNDO", "2DO" },
            { "TERCERO", "3RO" },
            { "CUARTO", "4TO" },
            { "QUINTO", "5TO" },
            { "SEXTO", "6TO" }
        };

        /// <summary>
        /// Roman-numeral form of the same six grades; PRIMERO gives "I", which matches the
        /// NivelInicial text but is a different table.
        /// </summary>
        private static readonly Dictionary<string, string> _grados2 = new Dictionary<string, string>()
        {
            { "PRIMERO", "I" },
            { "SEGUNDO", "II" },
            { "TERCERO", "III" },
            { "CUARTO", "IV" },
            { "QUINTO", "V" },
            { "SEXTO", "VI" }
        };

        /// <summary>
        /// Only these two sizes are offered; the layouts above use a default-constructed PaperSize
        /// instead.
        /// </summary>
        private static readonly List<PaperSize> _pagesSize = new List<PaperSize>()
        {
            new PaperSize(PaperKind.Letter, "Carta", 612.0f, 792.0f),
            new PaperSize(PaperKind.Legal, "Oficio", 612.0f, 936.0f)
        };

        /// <summary>
        /// Opaque codes read through Margins; the order of entries is kept as it stands.
        /// </summary>
        private static string[] _margins = new string[]
        {
            "Z004JJ6", "Z004JJY", "Z004JL8", "Z004KHB", "Z004KHP", "Z004KHZ", "Z004KI9",
            "Z004KIN", "Z004KIX", "Z004KJ7", "Z004KJH", "Z004KJR", "Z004KE1", "Z004KED",
            "Z004KEL", "Z004KEU", "Z004KF3", "Z004KBV", "Z004KC2", "Z004KCB", "Z004KCL",
            "Z004KKL", "Z004KLK", "Z004KMH", "Z004KN1", "Z004KNA", "Z004KJS", "Z004KK3",
            "Z004KKB", "Z004KKM", "Z004KKT", "Z004KFN", "Z004KFV", "Z004KG8", "Z004KGF",
            "Z004KGN", "Z004KGX", "Z004KH6", "Z004KHD", "Z004KHL", "Z004KG1", "Z004KG9",
            "Z004KGH", "Z004KGP", "Z004KGZ", "Z004KH7", "Z004KHE", "Z004KHM", "Z004KL4",
            "Z004KLD", "Z004KLM", "Z004KIS", "Z004KJA", "Z004KJI", "Z004KJQ", "Z004KJY",
            "Z004KK7", "Z004KN5", "Z004KND", "Z004KNN", "Z004KFJ", "Z004KFR", "Z004KFZ",
            "Z004KG6", "Z004KGE", "Z004KGM", "Z004KGW", "Z004KH5", "Z004KHC", "Z004KHK",
            "Z004KF7", "Z004KFF", "Z004KFP", "Z004KFX", "Z004KG7", "Z004KGG", "Z004KGO",
            "Z004KGY", "Z004KH4", "Z004KHA", "Z004KHI", "Z004KHQ", "Z004KHY", "Z004KI0",
            "Z004KI8", "Z004KIG", "Z004KIQ", "Z004KIY", "Z004KEM", "Z004KEU", "Z004KL8",
            "Z004KLF", "Z004KLN", "Z004KLV", "Z004KM3", "Z004KKY", "Z004KL6", "Z004KLC",
            "Z004KLK", "Z004KLS", "Z004KLZ", "Z004KM7", "Z004KME", "Z004KMM", "Z004KMU",
            "Z004KN2", "Z004KEH", "Z004KEP", "Z004KEW", "Z004KF2", "Z004KE3", "Z004KE9",
            "Z004KFB", "Z004KBZ", "Z004KC6", "Z004KCE", "Z004KCM", "Z004KCU", "Z004KD2",
            "Z004KD9", "Z004KDG"
        };

        /// <summary>
        /// Opaque codes read through MarginsPoint; some codes also appear in _margins.
        /// </summary>
        private static string[] _marginsPoint = new string[]
        {
            "Z004KND", "Z004KOV", "Z004KOJ", "Z004KOR", "Z004KOF", "Z004KLS", "Z004KM0",
            "Z004KLW", "Z004KN4", "Z004KNI", "Z004KNP", "Z004KNM", "Z004KEG", "Z004KMQ",
            "Z004KMT", "Z004KMW", "Z004KMZ", "Z004KEV", "Z004KO4", "Z004KN8", "Z004KNC",
            "Z004KEK", "Z004KOE", "Z004KOB", "Z004KO8", "Z004KF6", "Z004KOM", "Z004KF3",
            "Z004KF9", "Z004KFF", "Z004KKZ", "Z004KLC", "Z004KKW", "Z004KL9", "Z004KLF",
            "Z004KLI", "Z004KES", "Z004KLM", "Z004KLP", "Z004KLJ", "Z004KHU", "Z004KJT",
            "Z004KJQ", "Z004KJN", "Z004KJK", "Z004KIP", "Z004KHX", "Z004KI0", "Z004KI3",
            "Z004KI6", "Z004KCX", "Z004KH5", "Z004KH2", "Z004KGZ", "Z004KKB", "Z004KIG",
            "Z004KIZ", "Z004KIS", "Z004KIV", "Z004KDA", "Z004KI8", "Z004KMK"
        };

        #endregion

        /// <summary>
        /// Subjects for a course: the rows of the course's own level. A row with an empty or
        /// blank Grade applies to every grade. Throws if
        /// Classes has not been assigned, or if filter, its nivel or abreviatura is null.
        /// </summary>
        public static List<Materia> GetMaterias(Curso filter)
        {
            // tecnico stays false unless the course level is "S", so for other levels rows with Bth =
            // true are dropped and the others are kept.
            var tecnico = false;

            // Equals on strings is an ordinal, case-sensitive compare, so only an upper-case "S"
            // turns on the tecnico check.
            if (filter.nivel.abreviatura.Equals("S"))
                tecnico = Parametros.unidad.tecnico;
            // A row without Bth matches whether the unit is tecnico or not; a Bth row only when it
            // is.
            var materias = _classes.Where(m => ((m.Grade == filter.grado || string.IsNullOrWhiteSpace(m.Grade))
                                               && m.Nivel.Equals(filter.nivel.abreviatura)
                                               && (!m.Bth || tecnico)))
                .Select(m => m.materia)
                .ToList();

            // Always a new list, empty when no row matches; duplicate rows are kept, since nothing
            // removes them. Example: for grado "PRIMERO" and level "P", a row with Grade "" and
            // Nivel "P" is kept, a row with Grade "SEGUNDO" is dropped, and a row with Bth true is
            // dropped because tecnico stayed false.
            return materias;
        }

        /// <summary>
        /// Upper-case Spanish day names with accents, as used in the report captions.
        /// </summary>
        private static readonly Dictionary<DayOfWeek, string> dias = new Dictionary<DayOfWeek, string>()
        {
            { DayOfWeek.Monday, "LUNES" },
            { DayOfWeek.Tuesday, "MARTES" },
            { DayOfWeek.Wednesday, "MIÉRCOLES" },
            { DayOfWeek.Thursday, "JUEVES" },
            { DayOfWeek.Friday, "VIERNES" },
            { DayOfWeek.Saturday, "SÁBADO" },
            { DayOfWeek.Sunday, "DOMINGO" }
        };

        /// <summary>
        /// Indexed by calendar month (DateTime.Month): 0 is blank, January is at 1 and December
        /// at 12. This lines up with the Id values in Meses.
        /// </summary>
        private static readonly string[] nameMeses = new string[]
        {
            string.Empty,
            "ENERO",
            "FEBRERO",
            "MARZO",
            "ABRIL",
            "MAYO",
            "JUNIO",
            "JULIO",
            "AGOSTO",
            "SEPTIEMBRE",
            "OCTUBRE",
            "NOVIEMBRE",
            "DICIEMBRE"
        };

        /// <summary>
        /// Short forms with the same index layout as NameMeses, index 1 = "ENE"; keep both arrays
        /// the same length and order.
        /// </summary>
        private static readonly string[] abrevMeses = new string[]
        {
            string.Empty,
            "ENE",
            "FEB",
            "MAR",
            "ABR",
            "MAY",
            "JUN",
            "JUL",
            "AGO",
            "SEP",
            "OCT",
            "NOV",
            "DIC"
        };

        #region Datasources

        /// <summary>
        /// Only February to December are listed; January is left out of this data source.
        /// </summary>
        private static readonly List<Mes> _meses = new List<Mes>()
        {
            new Mes { Id = 2, Descripcion = "FEBRERO" },
            new Mes { Id = 3, Descripcion = "MARZO" },
            new Mes { Id = 4, Descripcion = "ABRIL" },
            new Mes { Id = 5, Descripcion = "MAYO" },
            new Mes { Id = 6, Descripcion = "JUNIO" },
            new Mes { Id = 7, Descripcion = "JULIO" },
            new Mes { Id = 8, Descripcion = "AGOSTO" },
            new Mes { Id = 9, Descripcion = "SEPTIEMBRE" },
            new Mes { Id = 10, Descripcion = "OCTUBRE" },
            new Mes { Id = 11, Descripcion = "NOVIEMBRE" },
            new Mes { Id = 12, Descripcion = "DICIEMBRE" }
        };

        /// <summary>
        /// Value is the state number kept by the program; Description is the text shown for it.
        /// </summary>
        private static readonly List<Estado> _estados = new List<Estado>()
        {
            new Estado { Value = 0, Description = "PENDIENTE" },
            new Estado { Value = 1, Description = "PRIMER PERIODO" },
            new Estado { Value = 2, Description = "SEGUNDO PERIODO" },
            new Estado { Value = 3, Description = "TERCER PERIODO" },
            new Estado { Value = 4, Description = "FINALIZADO" }
        };

        #endregion
    }
}
