/*
 * Internal by default, having no access modifier. The presenter fills the write-only Column list
 * and attaches itself through SetController.
 */
using JALVIVIK.Presentation.Presenters;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using Models;

    interface IChooseColumns : IBaseView
    {
        IList<Column> Columns { set; }
        void SetController(ChooseColumnsPresenter controller);
    }
}
