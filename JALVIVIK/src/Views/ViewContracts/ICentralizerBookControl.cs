/*
 * Contract for a paged control per Curso. The presenter hands it a write-only list of Periodo
 * values and works with the page collection and the selected page. It also links to its presenter
 * through SetController.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Models.DataModels;
using Powersoft.Controls.Navigator;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.Presenters;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICentralizerBookControl
    {
        Curso Curso { get; set; }
        PowersoftPageCollection Pages { get; }
        PowersoftPage SelectedPage { get; }
        IList<Periodo> Periodos { set; }

        void OnChangeValue();
        void SetController(CentralizerBookPresenter presenter);
    }
}
