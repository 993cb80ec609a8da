/*
 * Fixed Spanish captions and messages of the attendance grid; as constants, they are copied into
 * each caller at compile time.
 */
namespace JALVIVIK.Localization
{
    /// <summary>
    /// Captions and messages of the attendance grid.
    /// </summary>
    public static class CampusLocalization
    {
        public const string Advice = "Aviso";
        public const string Error = "Error";

        public static class Messages
        {
            /// <summary>
            /// Msg0005 to Msg0007 guard deleting a date column; Msg0008 and Msg0009 confirm
            /// deleting one or several dates.
            /// </summary>
            public const string Msg0005 = "Seleccione la columna de la fecha que desea eliminar.";
            public const string Msg0006 = "La columna del estudiante no se puede eliminar.";
            public const string Msg0007 = "Las columnas del nombre y de los totales no se pueden eliminar.";
            public const string Msg0008 = "¿Desea eliminar la fecha seleccionada?";
            public const string Msg0009 = "¿Desea eliminar las fechas seleccionadas?";
            public const string Msg0029 = "Seleccione la celda desde la que desea pegar.";
            /// <summary>
            /// Ends with a colon and a space, ready for text appended after it.
            /// </summary>
            public const string Msg0030 = "Los datos copiados no tienen un formato válido: ";
        }
    }
}
