/*
 * Lets a dialog edit a dictionary of CriterioInicial lists keyed by string. Edit passes Criterios
 * to the view and opens it. The view, given this presenter through SetController, calls SaveData,
 * which closes it and raises ChangedColumns with no arguments.
 */
using System;
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioInicialEditPresenter
    {
        #region Fields and Properties

        private readonly ICriterioInicialEditView _view;
        public event Action ChangedColumns;

        private Dictionary<string, List<CriterioInicial>> _criterios;

        public Dictionary<string, List<CriterioInicial>> Criterios
        {
            get { return _criterios; }
            set { _criterios = value; }
        }

        #endregion

        public CriterioInicialEditPresenter(ICriterioInicialEditView view)
        {
            _view = view;
            _view.SetController(this);
        }

        public void Edit()
        {
            _view.Criterios = Criterios;
            _view.OpenView();
        }

        /// <summary>
        /// Public because the view calls it directly rather than through an event.
        /// </summary>
        public void SaveData()
        {
            _view.CloseView();
            if (ChangedColumns != null)
            {
                ChangedColumns();
            }
        }
    }
}
