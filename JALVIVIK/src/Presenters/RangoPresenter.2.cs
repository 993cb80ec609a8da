/*
 * Moves a Rango list between presenter and view: Edit pushes the held list in and opens the view,
 * Save reads it back, closes the view and raises UpdateRangos.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;
using System;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Presenters
{
    public class RangoPresenter
    {
        #region Private Members
        private readonly IRangoView _view;
        private Action _onRefresh;

        private IList<Rango> _rangos;
        #endregion

        #region Constructor

        public RangoPresenter(IRangoView view)
        {
            _view = view;
            _view.SetController(this);
        }

        #endregion

        #region Event

        public event Action UpdateRangos
        {
            add => _onRefresh += value;
            remove => _onRefresh -= value;
        }

        public IList<Rango> Rangos
        {
            get => _rangos;
            set => _rangos = value;
        }

        #endregion 

        #region Methods

        public void Edit()
        {
            // Rangos is still null here if nothing assigned it before Edit.
            _view.Rangos = Rangos;
            _view.OpenView();
        }

        public void Save()
        {
            try
            {
                Rangos = _view.Rangos;
                _view.CloseView();

                // Subscribers run only after the view is closed; with no subscribers the
                // null-conditional call does nothing.
                _onRefresh?.Invoke();
            }
            catch (Exception) { throw; }
        }
        #endregion
    }
}
