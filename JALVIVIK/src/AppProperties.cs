/*
 * Names the initial-level grade page reads on its table: the ExtendedProperties keys of the
 * columns (those AppTable and AppCreate write, AppData.XDataName), the fixed columns of the table
 * (AppTable.GetTableNoteInicial) and the storage ids of the report logos a new grade book stores.
 */
using JALVIVIK.Models;

namespace JALVIVIK.Presentation
{
    internal static class AppProperties
    {
        // Column settings.
        public const string FillFilter = AppData.XDataName.FilterAutoScan;
        public const string DirectionVertical = AppData.XDataName.DirectionVertical;
        public const string Visible = AppData.XDataName.Visibility;
        public const string Width = AppData.XDataName.Width;
        public const string ReadOnly = AppData.XDataName.ReadOnly;
        public const string Alignment = AppData.XDataName.Alignment;
        public const string AlignmentLeft = AppData.XDataName.Left;
        public const string AlignmentRight = "Right";
        public const string EnableOption = AppData.XDataName.Normal;
        public const string IsListValue = "IsListValue";
        public const string Wrap = "Wrap";
        public const string IsIndicativo = "IsIndicativo";

        // A criterion column's subject (the header it is grouped under) and that subject's heading.
        public const string PrimaryKey = "espph_materia_abreviatura";
        public const string HeaderText = "HeaderText";

        // Fixed columns, which deleting criteria never removes.
        public const string StudentId = "IdEstudiante";
        public const string StudentNombre = "Apellidos";
        public const string StudentMatricula = "Codigo";
        public const string StudentOrden = "Orden";
        public const string CurseId = "Nombres";
        public const string CourseIdSubject = "Orden";
        public const string ESTUDIANTE = "TotalTemas";
        public const string MOCULTURA = "Promedio";

        // Name of the sorted copy of the table handed to the reports.
        public const string TableName = "CalificacionInicial";

        public const string Logo1Name = "idLogoAnterior";
        public const string Logo2Name = "idLogoMinisterio";
    }
}
