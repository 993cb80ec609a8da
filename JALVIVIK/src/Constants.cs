/*
 * Names the student screen reads: the columns of a course's student table (AppTable's student
 * grid), the extended properties its grid columns carry, the level abbreviations and ids of the
 * level catalog, the related tables a new student is seeded in, the logos in storage and the
 * command names of the main window's undo and redo buttons; and the raw-data editor's texts.
 */
namespace JALVIVIK.Presentation
{
    /// <summary>
    /// Column, property and table names used by the student roster presenter.
    /// </summary>
    internal static class Constants
    {
        // Columns of the student table.
        public const string IdRude = "Codigo";
        public const string Ci = "ci";
        public const string Paterno = "Paterno";
        public const string Materno = "Materno";
        public const string Nombres = "Nombres";
        public const string NombresCompletos = "NombresCompletos";
        public const string Genero = "genero";
        public const string Celular = "celular";
        public const string FechaNacimiento = "nacimiento";
        public const string Edad = "Edad";
        public const string Estado = "estado";
        public const string Correo = "email";
        public const string Parentesco = "parentesco_apoderado";
        public const string Ocupacion = "ocupacion_apoderado";
        public const string Domicilio = "direccion_apoderado";
        public const string Observaciones = "Observaciones";

        // Extended properties of the table's columns, as the grade book's tables carry them;
        // Header is the key the clipboard import marks a pasted column with.
        public const string Visibility = "Visible";
        public const string Width = "Width";
        public const string IsReadOnly = "ReadOnly";
        public const string DirectionVertical = "DirectionVertical";
        public const string Alignment = "Alignment";
        public const string Center = "Center";
        public const string ButtonLock = "ButtonLock";
        public const string Header = "ContextMenu";

        // NoteTable type of a stored student table.
        public const string Estudiante = "Estudiante";

        // Level abbreviations of the level catalog.
        public const string InicialAbreviatura = "I";
        public const string PrimariaAbreviatura = "P";

        // Parts of the names of the tables related to a course's student table (AppBook's
        // table names); a part that names no table of the grade book matches none.
        public const string NotesCalificacion = "_calificacion_";
        public const string FinalCalificacion = "_boletin_";
        public const string AssistanceAuxiliarNivel0 = "_asistencia_auxiliar_";
        public const string AssistanceAreaTecnica = "_asistencia_";
        public const string AssistanceCognitiva = "_asistencia_";
        public const string NotesCentralizador = "_centralizador";
        public const string TareaAula = "_tarea";
        public const string NotesAula = "_lista_utiles";
        public const string NotesAcumulative = "_anual";
        public const string NotesSer = "_antropometrica";
        public const string NotesActitudinal = "_actitudinal";

        // Storage ids of the two report logos a new grade book stores.
        public const string Logo1 = "idLogoAnterior";
        public const string Logo2 = "idLogoMinisterio";

        // Pages of the SIGED portal: its address, read from the program's profile (section "Hosts",
        // so a run can point it elsewhere), the login's role page and the main page under it.
        public static string webpath_main => new JALVIVIK.Packages.Configuration.Xml(System.IO.Path.Combine(JALVIVIK.Models.Paths.AppDataPath, "configcp.xml")).GetValue("Hosts", "Portal", "http://informacioneinf.sie.gob.bo/");
        public static string webpath_sesiones => webpath_main + "login/PlataformaRD.aspx";
        public static string webpath_academico_inscritos => webpath_main + "sie/Principal.aspx";
    }

    /// <summary>
    /// The student table's columns under the names the roster presenter gives them.
    /// </summary>
    internal static class Student
    {
        internal static class Column
        {
            public const string Id = "IdEstudiante";
            public const string IdRude = Constants.IdRude;
            public const string Ci = Constants.Ci;
            public const string Paterno = Constants.Paterno;
            public const string Materno = Constants.Materno;
            public const string Nombres = Constants.Nombres;
            public const string NombresCompletos = Constants.NombresCompletos;
            public const string Genero = Constants.Genero;
            public const string Celular = Constants.Celular;
            public const string FechaNacimiento = Constants.FechaNacimiento;
            public const string Edad = Constants.Edad;
            public const string Estado = Constants.Estado;
            public const string Correo = Constants.Correo;
            public const string Parentesco = Constants.Parentesco;
            public const string Ocupacion = Constants.Ocupacion;
            public const string Domicilio = Constants.Domicilio;
            public const string Observaciones = Constants.Observaciones;
            public const string FechaActual = "FechaActual";
        }
    }

    /// <summary>
    /// The student grid's columns the age and full-name rules read and write.
    /// </summary>
    internal static class ESTADOS
    {
        internal static class nombreColumna
        {
            public const string Paterno = Constants.Paterno;
            public const string Materno = Constants.Materno;
            public const string Nombre = Constants.Nombres;
            public const string NombreCompleto = Constants.NombresCompletos;
            public const string Nacimiento = Constants.FechaNacimiento;
            public const string Edad = Constants.Edad;
        }
    }

    /// <summary>
    /// Command names of the main window's undo and redo buttons.
    /// </summary>
    internal static class CommandSubjectNames
    {
        public const string cmdSubjectUndoEnabled = "Undo";
        public const string cmdSubjectRedoEnabled = "Redo";
    }

    /// <summary>
    /// Ids of the levels in the level catalog.
    /// </summary>
    internal static class Level
    {
        public const int INICIAL = 1;
        public const int PRIMARIA = 2;
        public const int BACHILLERATO = 3;
    }

    /// <summary>
    /// Texts of the raw-data editor's property table.
    /// </summary>
    internal static class Language
    {
        public const string Column = "Propiedad";
        public const string Value = "Valor";
        public const string Save = "Guardar";
    }
}
