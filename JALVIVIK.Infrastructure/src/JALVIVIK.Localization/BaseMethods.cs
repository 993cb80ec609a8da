/*
 * Gives fixed Spanish texts by ResourceKeys key.
 */
using System.Collections.Generic;

namespace JALVIVIK.Localization
{
    public static class BaseMethods
    {
        private static readonly Dictionary<ResourceKeys, string> Texts = new Dictionary<ResourceKeys, string>
        {
            { ResourceKeys.Error, "Error" },
            { ResourceKeys.AddSomeRecords, "¿Desea agregar más registros?" }
        };

        /// <summary>
        /// The text of a resource key.
        /// </summary>
        public static string GetText(ResourceKeys key)
        {
            // The indexer throws KeyNotFoundException for a key with no entry, unlike LoclHelper,
            // which returns the key.
            return Texts[key];
        }
    }
}
