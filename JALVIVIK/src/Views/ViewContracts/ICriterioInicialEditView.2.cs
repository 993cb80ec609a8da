/*
 * Edit view holding a Materia list and CriterioInicial lists grouped under string keys. It is
 * attached to CriterioInicialEditPresenter through SetController.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface ICriterioInicialEditView : IBaseView
    {
        IList<Materia> Materias { get; set; }
        Dictionary<string, List<CriterioInicial>> Criterios { get; set; }
        void SetController(CriterioInicialEditPresenter presenter);
    }
}
