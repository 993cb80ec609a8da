/*
 * Moves a list of ranges between its owner and an editing view: Edit pushes the current list to
 * the view and opens it, then Save pulls the edited list back, closes the view and raises
 * UpdateRangos.
 */
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models.DataModels;
using System;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Presentador para la vista de configuración de rangos
    /// </summary>
    public class RangoPresenter
    {
        private readonly IRangoView _view;
        /// <summary>
        /// Backing delegate for the UpdateRangos event, kept as a field so Save can invoke it
        /// directly.
        /// </summary>
        private Action _updateRangos;
        private List<Rango> _rangos;

        /// <summary>
        /// Evento que se dispara cuando los rangos han sido actualizados
        /// </summary>
        public event Action UpdateRangos
        {
            add { _updateRangos += value; }
            remove { _updateRangos -= value; }
        }

        /// <summary>
        /// Constructor del presentador
        /// </summary>
        /// <param name="view">Vista de configuración de rangos</param>
        public RangoPresenter(IRangoView view)
        {
            _view = view;
            // The view receives this presenter so it can call back into it.
            _view.SetController(this);
        }

        /// <summary>
        /// Rangos actuales cargados en el sistema
        /// </summary>
        public List<Rango> Rangos
        {
            get { return _rangos; }
            set { _rangos = value; }
        }

        /// <summary>
        /// Abre la vista para editar los rangos
        /// </summary>
        public void Edit()
        {
            // Hands over the same list reference, not a copy; Rangos stays null until it is set,
            // and that null is passed on.
            _view.Rangos = Rangos;
            _view.OpenView();
        }

        /// <summary>
        /// Guarda los rangos editados y notifica a los suscriptores
        /// </summary>
        public void Save()
        {
            // Stored before closing and notifying, so listeners read the edited list.
            Rangos = _view.Rangos;
            _view.CloseView();

            // Invocar el evento solo si hay suscriptores
            if (_updateRangos != null)
                _updateRangos();
        }
    }
}
