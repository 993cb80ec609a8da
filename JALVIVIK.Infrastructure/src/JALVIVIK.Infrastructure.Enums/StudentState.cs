using System.ComponentModel;

namespace JALVIVIK.Infrastructure.Enums
{
    /// <summary>
    /// State of a student. LiteDB stores it by name. Activo is the default: a student that no one
    /// gave a state, or read from a row without one, is enrolled and current. The copies of the
    /// code name that state Activo, ACTIVO, INSCRITO or Matriculado, so these are one value.
    /// </summary>
    public enum StudentState
    {
        [Description("Activo")]
        Activo = 0,
        [Description("ACTIVO")]
        ACTIVO = Activo,
        [Description("Inscrito")]
        INSCRITO = Activo,
        [Description("Matriculado")]
        Matriculado = Activo,
        [Description("Aprobado")]
        Aprobado = 1,
        [Description("Reprobado")]
        Reprobado = 2,
        [Description("Pendiente RR")]
        PendienteRR = 3,
        [Description("Retirado")]
        Retiro = 4,
        [Description("Vigencia escolar")]
        VigenciaEscolar = 5
    }
}
