/*
 * Ties a view to one Curso; the presenter fills Subjects and CursoMaterias and reads back
 * SubjectsAsign.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Models;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
	public interface ISubjectsView : IBaseView
	{
		Curso Curso { get; set; }
		List<ItemSubject> SubjectsAsign { get; }

		IList<Subjects> Subjects { set; }
		IList<CursoMateria> CursoMaterias { set; }

		void SetController(SubjectsPresenter presenter);
	}
}
