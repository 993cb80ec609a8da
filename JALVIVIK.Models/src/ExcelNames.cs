/*
 * Gathers the fixed strings that the Excel fillers and the report-card code match against:
 * template file names, sheet names, named ranges, table column names and fragments of cell text.
 * Nothing here runs. Each value works only while it equals, character for character, a name in a
 * template file or a column in the grade table, so renaming one side alone breaks the lookup. Some
 * values appear under two classes, such as "_notas" and "_profesor", and must change together.
 */
namespace JALVIVIK.Models
{
    /// <summary>
    /// Template files, sheets, named ranges and texts of the Excel fillers, and the column names
    /// and observation texts of the report card.
    /// </summary>
    internal static class Literals
    {
        public const string ArchivoCalificacionInicialFormato = "FormatoCalificacionInicial.xlsx";
        public const string HojaCalificacionInicial = "CALIFICACIONES";
        /// <summary>
        /// RangoNotas and NombreProfesor hold the same text as ConstantKeyNames.NameRangeNotas and
        /// NameProfesor, so a template rename must update both classes.
        /// </summary>
        public const string RangoNotas = "_notas";
        public const string NombreProfesor = "_profesor";
        public const string UnidadEducativa = "_unidad";
        public const string CiudadUnidad = "_ciudad";
        public const string NombreUnidad = "_nombreunidad";
        public const string SieUnidad = "_sie";
        public const string DistritoUnidad = "_distrito";

        public const string ArchivoCentralizador = "FormatoCentralizador.xlsx";
        public const string ArchivoCentralizadorNotasMasUnAnio = "FormatoCentralizadorSecundaria.xlsx";
        public const string ArchivoCentralizadorPreescolar = "FormatoCentralizadorInicial.xlsx";
        public const string ArchivoCentralizadorPrimerYSegundoEspecial = "FormatoCentralizadorEspecial.xlsx";
        public const string HojaCentralizador = "CENTRALIZADOR";
        public const string LogoCompleto = "LogoCompleto";
        public const string LiteralSecundaria = "S";
        public const string LiteralMedia = "M";
        public const string PreschoolFirstYear = "PRIMERA SECCION";
        public const string PreschoolSecondYear = "SEGUNDA SECCION";
        public const string OneYear = "PRIMERO";
        public const string TwoYear = "SEGUNDO";

        /// <summary>
        /// Period column names of the report table; ColumnPromedio holds the same text as
        /// DBHoja.Promedio.
        /// </summary>
        public const string ColumnPrimero = "Periodo1";
        public const string ColumnSegundo = "Periodo2";
        public const string ColumnTercero = "Periodo3";
        public const string ColumnPromedio = "Promedio";

        /// <summary>
        /// EstudiantePendienteRR begins with the text of EstudiantePendiente, so a test that only
        /// checks whether a text starts with the pending text matches both.
        /// </summary>
        public const string EstudianteAprobado = "APROBADO";
        public const string EstudianteReprobado = "REPROBADO";
        public const string EstudiantePendiente = "PENDIENTE";
        public const string EstudiantePendienteRR = "PENDIENTE RR";
        public const string EstudianteRetiro = "RETIRADO";
        public const string EstudianteVigenciaEscolar = "VIGENCIA ESCOLAR";
    }

    /// <summary>
    /// Column names of the grade table read into BoletinDimension.
    /// </summary>
    internal static class DBHoja
    {
        public const string Paterno = "Paterno";
        public const string Materno = "Materno";
        public const string Nombres = "Nombres";
        public const string Ser = "DIMENSIONSer";
        public const string Saber = "DIMENSIONSaber";
        public const string Hacer = "DIMENSIONHacer";
        /// <summary>
        /// The two leading hash signs are part of the column name and must be kept.
        /// </summary>
        public const string Autoevaluacion = "##Autoevaluacion";
        public const string Promedio = "Promedio";
    }

    /// <summary>
    /// Sheets, named ranges and texts of the secondary-level notebook template.
    /// </summary>
    internal static class NameHelper
    {
        /// <summary>
        /// Composite format string: string.Format with the argument "A" gives
        /// CuadernoSecundaria_A.xlsx.
        /// </summary>
        public const string NOTEBOOK_SECUNDARIA_NAME_CURRENT = "CuadernoSecundaria_{0}.xlsx";
        public const string ATTENDANCE_TEMPLATE = "TP_ASISTENCIA";
        public const string SCHOOL_CALIFICATION_TEMPLATE = "TP_CALIFICACIONES";
        public const string ATTENDANCE = "ASIST)";
        public const string SCHOOL_CALIFICATION = "CALIF)";
        public const string CALIFICATION_AVERAGE = "_promedio";
        public const string PERIOD_AVERAGE = "PROMEDIO";
        public const string CALIFICATION_TEACHER_NAME = "_docente1";
        public const string CALIFICATION_LOCATION = "_periodo1";
        public const string ASSISTANCE_NUMBER_RANGE = "_totales";
        public const string ASSISTANCE_SUMMARY = "_asistencia";
        /// <summary>
        /// Holds one double-quote character, not a school name.
        /// </summary>
        public const string NOTEBOOK_SCHOOL_NAME = "\"";
        /// <summary>
        /// These labels keep their trailing space, so a value appended after them is already
        /// separated: SIE followed by 12345 reads CODIGO SIE: 12345.
        /// </summary>
        public const string SIE = "CODIGO SIE: ";
        public const string DISTRICT = "DISTRITO: ";
        public const string YEAR = "GESTIÓN: ";
        public const string TERM = "CALIFICACIONES DEL ";
        public const string ASSISTANCE_TERM = "ASISTENCIA DEL ";
        public const string SUBJECT = "MATERIA";
        public const string TEACHER = "DOCENTE";
        /// <summary>
        /// Concatenating LOCATION_START, a place and LOCATION_END with the place Sucre gives CIUDAD
        /// DE Sucre, followed by a comma and a space.
        /// </summary>
        public const string LOCATION_START = "CIUDAD DE ";
        public const string LOCATION_END = ", ";
    }

    /// <summary>
    /// Named ranges of the grades template (CalificacionExcel).
    /// </summary>
    internal static class ConstantKeyNames
    {
        public const string NameRangeNotas = "_notas";
        public const string NameProfesor = "_profesor";
        public const string NamePlaceDate = "_lugarfecha";
        public const string NameRangeNoAprobado = "_noaprobado";
        /// <summary>
        /// The stored value is _trimestre, so the range in the template must carry that name,
        /// whatever the constant is called.
        /// </summary>
        public const string NameRangeQuimestre = "_trimestre";
        public const string NameRangeNota = "_nota";
        public const string NameRangeNumerical = "_numerico";
    }

    /// <summary>
    /// Level abbreviation of the technical secondary school (bachillerato técnico).
    /// </summary>
    internal static class CodigoRDteConst
    {
        public const string TechnicianT = "BACH";
    }
}
