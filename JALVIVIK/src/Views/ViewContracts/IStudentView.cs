/*
 * Contract for the student record form. Every student and guardian field is a string property,
 * including birth dates, so any conversion happens outside this interface. The form signals save,
 * delete and cancel through parameterless Action events, which leaves the listener to read the
 * fields itself. EditMode and Estado are the only typed values.
 */
using System;
using System.Windows.Forms;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.Enums;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IStudentView : IBaseView
    {
        string Rude { get; set; }
        string Ci { get; set; }
        string Paterno { get; set; }
        string Materno { get; set; }
        string Nombres { get; set; }
        string Genero { get; set; }
        string Celular { get; set; }
        string Nacimiento { get; set; }
        string PaternoApoderado { get; set; }
        string MaternoApoderado { get; set; }
        string NombresApoderado { get; set; }
        string CiApoderado { get; set; }
        string NacimientoApoderado { get; set; }
        string Ocupacion { get; set; }
        string CelularApoderado { get; set; }
        string Parentesco { get; set; }
        string Direccion { get; set; }
        DataFormEditMode EditMode { get; set; }
        Infrastructure.Enums.StudentState Estado { get; set; }

        BindingSource BindSource { set; }
        event Action SaveEstudiante;
        event Action DeleteEstudiante;
        event Action CancelEstudiante;

        void MessageError(string message, string title);
    }
}
