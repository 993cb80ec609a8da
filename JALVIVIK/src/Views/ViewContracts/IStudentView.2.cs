/*
 * Contract for a form holding two sets of person fields, plain and suffixed Apoderado, all as
 * strings. It also holds edit mode and state, takes a write-only BindingSource and raises three
 * parameterless events.
 */
using JALVIVIK.Infrastructure.Enums;
using System;
using System.Windows.Forms;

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
		/// <summary>
		/// A string rather than DateTime, so no date parsing or checking happens at this level.
		/// </summary>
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
		StudentState Estado { get; set; }
		BindingSource BindSource { set; }

		/// <summary>
		/// The events carry no arguments, so handlers must read the current values from the
		/// properties.
		/// </summary>
		event Action SaveEstudiante;
		event Action DeleteEstudiante;
		event Action CancelEstudiante;
		void MessageError(string message, string title);
	}
}
