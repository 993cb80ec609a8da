/*
 * Internal dialog contract that receives a write-only Column list and is linked to its presenter.
 */
using System.Collections.Generic;
using JALVIVIK.Presentation.Models;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    interface IChooseColumns : IBaseView
    {
        IList<Column> Columns { set; }

        void SetController(Presenters.ChooseColumnsPresenter presenter);
    }
}
