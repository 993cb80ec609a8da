/*
 * Paged control for one CursoMateria, given a write-only Periodo list, exposing its pages, the
 * selected page and its index. Unlike INoteBookControl, it carries no shared services or
 * subcriterion calls.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Models.DataModels;
using Powersoft.Controls.Navigator;
using JALVIVIK.Presentation.Models;
using JALVIVIK.Presentation.Presenters;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface INoteBookInicialControl
    {
        CursoMateria CursoMateria { get; set; }
        PowersoftPageCollection Pages { get; }
        PowersoftPage SelectedPage { get; }
        int SelectedIndex { get; }
        IList<Periodo> Periodos { set; }

        void OnChangeValue();

        void SetController(NoteBookInicialPresenter presenter);
    }
}
