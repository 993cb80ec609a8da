/*
 * Lets a dialog edit a dictionary of Criterio lists keyed by string. Edit hands Criterios to the
 * view and opens it. When the view raises Save, which the constructor subscribes to, SaveData
 * closes the view and raises ChangedColumns with no arguments.
 */
using System;
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioEditPresenter
    {
        #region Fields and Properties

        private readonly ICriterioEditView _view;
        public event Action ChangedColumns;

        private Dictionary<string, List<Criterio>> _criterios;

        public Dictionary<string, List<Criterio>> Criterios
        {
            get { return _criterios; }
            set { _criterios = value; }
        }

        #endregion

        public CriterioEditPresenter(ICriterioEditView view)
        {
            _view = view;
            _view.Save += new Action(SaveData);
        }

        public void Edit()
        {
            _view.Criterios = Criterios;
            _view.OpenView();
        }

        /// <summary>
        /// Private, so it is reached only through the view's Save event.
        /// </summary>
        private void SaveData()
        {
            _view.CloseView();
            if (ChangedColumns != null)
            {
                ChangedColumns();
            }
        }
    }
}
