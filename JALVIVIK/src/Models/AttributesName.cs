namespace JALVIVIK.Presentation.Models
{
    /// <summary>
    /// Names the attendance grid reads and writes: the fixed columns of the attendance table
    /// (AppTable.GetTableAttendance) and the ExtendedProperties keys of its columns, the same keys
    /// the table's other columns carry (AppData.XDataName) and the PDF report groups by.
    /// </summary>
    internal static class AttributesName
    {
        public const string Codigo = "IdEstudiante";
        public const string Nombre = "Apellidos";
        public const string Asistencia = "Asistencia";
        public const string Falta = "Falta";
        public const string Permiso = "Permiso";
        public const string Atraso = "Atraso";
        public const string DiasTrabajados = "DiasTrabajados";
        public const string PorcentajeAsistencia = "Porcentaje";

        /// <summary>
        /// Sort of the printed list: by the name column, which holds the surnames first.
        /// </summary>
        public const string OrderByPaternoMaterno = Nombre + " ASC";
        public const string Default = "Asistencia";

        public const string GroupName = "GroupFirst";
        public const string DateTime = "Fecha";
        public const string DirectionText = "DirectionVertical";
        public const string Width = "Width";
        public const string Alignment = "Alignment";
        public const string Border = "Border";
        public const string Visible = "Visible";
        public const string ReadOnly = "ReadOnly";
        public const string AutoFilter = "FilterAutoScan";
        public const string IsHoliday = "iferiado";
        public const string HolidayName = "feriado";
    }

    /// <summary>
    /// Values of those ExtendedProperties.
    /// </summary>
    internal static class ExtendedStyle
    {
        public const string True = "true";
        public const string Center = "Center";
    }
}
