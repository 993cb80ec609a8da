/*
 * Connects the column chooser view to its listeners: the constructor registers this presenter with
 * the view, Edit opens the view, and SaveData closes it and then raises ChangedColumns.
 */
using System;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    internal class ChooseColumnsPresenter
    {
        readonly IChooseColumns view;
        public event Action ChangedColumns;

        public ChooseColumnsPresenter(IChooseColumns view)
        {
            this.view = view;
            this.view.SetController(this);
        }

        public void Edit()
        {
            view.OpenView();
        }

        public void SaveData()
        {
            view.CloseView();
            ChangedColumns?.Invoke();
        }
    }
}
