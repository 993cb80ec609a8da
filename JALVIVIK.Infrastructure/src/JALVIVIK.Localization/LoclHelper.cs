using System.Collections.Generic;

namespace JALVIVIK.Localization
{
    /// <summary>
    /// Texts of the main window, by key; a key with no text is returned as it is.
    /// </summary>
    public static class LoclHelper
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "lblUpdating", "Actualizando..." },
            { "lblDeleteCurso", "¿Desea eliminar el curso seleccionado y todos sus datos?" },
            { "lblDeleteCaption", "Eliminar curso" },
            { "msgChoose", "Seleccione un curso." },
            { "lblSelecteCurso", "Seleccionar curso" },
            { "msgAgregarMateria", "Complete primero los datos de la unidad educativa." },
            { "lblMessage", "Mensaje" }
        };

        public static string GetString(string key)
        {
            string text;
            return Texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
