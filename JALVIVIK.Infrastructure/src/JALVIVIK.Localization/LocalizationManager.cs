/*
 * Gives fixed Spanish texts by StringId: message captions and the titles of the wizard steps.
 */
using System.Collections.Generic;

namespace JALVIVIK.Localization
{
    public static class LocalizationManager
    {
        private static readonly Dictionary<StringId, string> Texts = new Dictionary<StringId, string>
        {
            { StringId.Save, "Guardar" },
            { StringId.InfoExists, "Ya existe un registro con esa descripción." },
            { StringId.ProyectoWizardPanelNameDatosGeneral, "Datos generales" },
            { StringId.ProyectoWizardPanelNameConfirmacion, "Confirmación" },
            { StringId.PanelWizardOneStep, "Curso" },
            { StringId.PanelWizardSubStep, "Selección" },
            { StringId.PanelWizardConfirm, "Confirmación" }
        };

        public static string GetLocalizedString(StringId id)
        {
            // Throws KeyNotFoundException for an id without an entry; each named StringId value
            // has one.
            return Texts[id];
        }
    }
}
