/*
 * Binds a settings screen to SettingsPresenter. Read-write properties carry values both ways,
 * while Departamentos, Distritos, Escuelas and Logotipo are write-only, so data only flows into
 * the view through them. Only the Id and name properties are readable back.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using System.Collections.Generic;
using JALVIVIK.Infrastructure.EAggregator;
using System.IO;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
	public interface ISettingsView : IBaseView
	{
		int IdDepartamento { get; set; }
		int IdDistrito { get; set; }
		int IdUnidadEducativa { get; set; }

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

		/// <summary>
		/// Keyed by int, so each key maps to exactly one NotaMinima.
		/// </summary>
		Dictionary<int, NotaMinima> NotasMinimas { get; set; }

		string Lugar { get; set; }
		IList<Periodo> Periodos { get; set; }

		IList<Departaments> Departamentos { set; }
		IList<Districts> Distritos { set; }
		IList<Schools> Escuelas { set; }
		string RutaLogotipo { get; set; }
		/// <summary>
		/// Write-only MemoryStream: the view is given a stream it cannot hand back, and only
		/// RutaLogotipo can be read.
		/// </summary>
		MemoryStream Logotipo { set; }

		/// <summary>
		/// Gives the view its SettingsPresenter; nothing here sets when this must happen.
		/// </summary>
		void SetController(SettingsPresenter presenter);
		IEventAggregator EventAggregator { get; set; }
	}
}
