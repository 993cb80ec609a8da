/*
 * Edits a single FechaEx through a month view. Edit chooses insert or update mode, copies the
 * stored date into the view and opens it, and the view's save and delete events come back to this
 * presenter. On save, the view's date is written into Date, the Verify handler is asked whether a
 * duplicate exists, and the view closes and Save subscribers run only when no duplicate is
 * reported. Date has to be set before Edit is called.
 */
using System;

using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Events;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class MonthPresenter
    {
        private readonly IMonthView _view;

        /// <summary>
        /// Backing delegates for the Save and Delete events.
        /// </summary>
        private Action _onSave;
        private Action _onDelete;
        /// <summary>
        /// Public field invoked on each save. Its handler sets Exists on the arguments to stop a
        /// duplicate from being accepted.
        /// </summary>
        public EventHandler<VerifyEventArgs> Verify;

        private FechaEx _date;

        public event Action Save
        {
            add { _onSave += value; }
            remove { _onSave -= value; }
        }

        public event Action Delete
        {
            add { _onDelete += value; }
            remove { _onDelete -= value; }
        }

        public FechaEx Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
            }
        }

        public MonthPresenter(IMonthView view)
        {
            _view = view;
            _view.SaveFecha += OnSaveFechaEvent;
            _view.DeleteFecha += OnDeleteFechaEvent;
        }

        /// <summary>
        /// Closes the view before notifying subscribers; Date itself is not changed here.
        /// </summary>
        private void OnDeleteFechaEvent()
        {
            _view.CloseView();
            if (_onDelete != null)
            {
                _onDelete();
            }
        }

        private void OnSaveFechaEvent()
        {
            // SetData runs before Verify, so the handler checks the date just entered in the view.
            SetData();
            VerifyEventArgs verify = new VerifyEventArgs();
            Verify(this, verify);
            if (verify.Exists)
            {
                _view.MessageError(@"Ya existe una fecha para esta descripción, por favor verifica!", @"Información Duplicadas");
                return;
            }

            _view.CloseView();
            if (_onSave != null)
            {
                _onSave();
            }
        }

        public void Edit()
        {
            // A null or empty Nombre marks a new date (Insert). Any other name marks an existing
            // one (Update).
            _view.EditMode = string.IsNullOrEmpty(Date.Nombre) ? DataFormEditMode.Insert : DataFormEditMode.Update;
            GetData();
            _view.OpenView();
        }

        private void GetData()
        {
            // The view's Fecha is filled only for an existing date, using the same Nombre test as
            // Edit.
            if (!string.IsNullOrEmpty(Date.Nombre))
            {
                _view.Fecha = Date.Fecha;
            }
        }

        private void SetData()
        {
            Date.Fecha = _view.Fecha;
        }
    }
}
