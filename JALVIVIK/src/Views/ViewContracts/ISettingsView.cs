/*
 * Contract for the settings screen: paired getters and setters let a presenter load school,
 * teacher and grading options into the view and read the edited values back. The minimum grades
 * are held in a dictionary keyed by int, and the periods are held in a list. SetController
 * attaches the SettingsPresenter, and the IEventAggregator is carried as a settable property.
 */
using System.Collections.Generic;
using System.IO;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ISettingsView : IBaseView
    {
        string Departamento { get; set; }
        string Distrito { get; set; }
        string UnidadEducativa { get; set; }
        string Direccion { get; set; }
        string Sie { get; set; }
        bool Tecnico { get; set; }
        string Turno { get; set; }
        string Director { get; set; }
        string Profesor { get; set; }
        string Ci { get; set; }
        string Celular { get; set; }
        string Email { get; set; }
        bool TipoCalificacion { get; set; }
        bool UpdateAplicacion { get; set; }
        bool CalificarAsistencia { get; set; }
        bool UseNewReport { get; set; }    
        Dictionary<int, NotaMinima> NotasMinimas { get; set; }
        string Lugar { get; set; }
        IList<Periodo> Periodos { get; set; }
        string RutaLogotipo { get; set; }
        /// <summary>
        /// Write-only, so the logo stream can be pushed in for display but not read back;
        /// RutaLogotipo carries the path.
        /// </summary>
        MemoryStream Logotipo { set; }
        void SetController(SettingsPresenter presenter);
        IEventAggregator EventAggregator { get; set; }
    }
}
