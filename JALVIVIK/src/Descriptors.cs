/*
 * Names of model properties that controls bind to by name (DataSource with ValueMember and
 * DisplayMember), kept in one place so a binding names a property the model really has.
 */
namespace JALVIVIK.Core
{
    public static class Descriptors
    {
        /// <summary>
        /// Properties of JALVIVIK.Models.DataModels.Periodo.
        /// </summary>
        public static class PeriodoPropertyNames
        {
            public const string PeriodoId = nameof(JALVIVIK.Models.DataModels.Periodo.id);
            public const string Nombre = nameof(JALVIVIK.Models.DataModels.Periodo.descripcion);
        }
    }
}
