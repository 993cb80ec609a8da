/*
 * Editor for CriterioInicial lists keyed by string, alongside a read-write Materia list. It is
 * linked to its presenter through SetController.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using Powersoft.Controls.Toolkit;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioInicialEditView : IBaseView
    {
        IList<Materia> Materias { get; set; }

        Dictionary<string, List<CriterioInicial>> Criterios { get; set; }

        void SetController(CriterioInicialEditPresenter presenter);
    }
}
