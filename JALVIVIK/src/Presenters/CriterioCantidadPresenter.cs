/*
 * Carries four quantity values for one CriterioCantidad between a dialog view and its owner. The
 * owner sets Cantidad and calls Edit, which shows the old values. The view, given this presenter
 * through SetController, calls back AddCantidad or RemoveCantidad. Either one copies the edited
 * values into that same object, closes the view and raises Add or Remove with it.
 */
using System;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class CriterioCantidadPresenter
    {
        #region Fields and Properties

        private readonly ICriterioCantidadView _view;

        // Create
        public event Action<CriterioCantidad> Add;

        // Delete
        public event Action<CriterioCantidad> Remove;

        private CriterioCantidad _cantidad;

        public CriterioCantidad Cantidad
        {
            get { return _cantidad; }
            set { _cantidad = value; }
        }

        #endregion

        public CriterioCantidadPresenter(ICriterioCantidadView view)
        {
            _view = view;
            _view.SetController(this);
        }

        #region Events

        /// <summary>
        /// Writes the view's four values into the New members and leaves the Old members as they
        /// were. The view is closed before Add is raised, so handlers run after the dialog is gone.
        /// </summary>
        public void AddCantidad()
        {
            Cantidad.SerNew = _view.CantidadSer;
            Cantidad.SaberNew = _view.CantidadSaber;
            Cantidad.HacerNew = _view.CantidadHacer;
            Cantidad.DecidirNew = _view.CantidadDecidir;

            _view.CloseView();
            if (Add != null)
            {
                Add(Cantidad);
            }
        }

        /// <summary>
        /// Does the same copy as AddCantidad, so Remove handlers receive the object with its New
        /// members updated from the view.
        /// </summary>
        public void RemoveCantidad()
        {
            Cantidad.SerNew = _view.CantidadSer;
            Cantidad.SaberNew = _view.CantidadSaber;
            Cantidad.HacerNew = _view.CantidadHacer;
            Cantidad.DecidirNew = _view.CantidadDecidir;

            _view.CloseView();
            if (Remove != null)
            {
                Remove(Cantidad);
            }
        }

        /// <summary>
        /// Cantidad must be set before this call, and the view is filled from the Old members only.
        /// </summary>
        public void Edit()
        {
            _view.CantidadSer = Cantidad.SerOld;
            _view.CantidadSaber = Cantidad.SaberOld;
            _view.CantidadHacer = Cantidad.HacerOld;
            _view.CantidadDecidir = Cantidad.DecidirOld;
            _view.OpenView();
        }

        #endregion
    }
}
