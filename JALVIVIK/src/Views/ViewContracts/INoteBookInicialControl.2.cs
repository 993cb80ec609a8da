/*
 * Paged control for a CursoMateria, linked to NoteBookInicialPresenter. The presenter sets the
 * write-only Periodo list and reads the pages, the selected page and its index. It carries no
 * injected services.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;
    using Powersoft.Controls.Navigator;
    using Presenters;

    public interface INoteBookInicialControl
    {
        #region Properties

        CursoMateria CursoMateria { get; set; }
        PowersoftPageCollection Pages { get; }
        PowersoftPage SelectedPage { get; }
        int SelectedIndex { get; }
        IList<Periodo> Periodos { set; }

        #endregion Properties

        void OnChangeValue();

        void SetController(NoteBookInicialPresenter presenter);
    }
}
