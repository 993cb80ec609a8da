/*
 * Edits one FechaEx in a date dialog and reports the result through events. Edit picks insert or
 * edit mode and pre-fills the date. A save copies the date back into Date and raises Verify so the
 * owner can flag a duplicate; only then does it close the dialog and raise Save. Date must be set
 * before Edit is called.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Events;
using JALVIVIK.Presentation.Views.ViewContracts;
using CP.Resources;
using System;

namespace JALVIVIK.Presentation.Presenters
{
    public class MonthPresenter
    {
        private readonly IMonthView _View;

        public event Action Save;

        public event Action Delete;

        public EventHandler<VerifyEventArgs> Verify;

        private FechaEx _Date;

        public FechaEx Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        public MonthPresenter(IMonthView view)
        {
            _View = view;
            _View.SaveFecha += _View_SaveFecha;
            _View.DeleteFecha += _View_DeleteFecha;
        }

        private void _View_DeleteFecha()
        {
            _View.CloseView();
            if (Delete != null)
                Delete();
        }

        private void _View_SaveFecha()
        {
            GetCriterioControlView();
            VerifyEventArgs e = new VerifyEventArgs();
            // Date.Fecha already holds the new value at this point, so the handler checks that
            // value. Setting Exists keeps the dialog open and skips Save.
            Verify(this, e);
            if (e.Exists)
            {
                _View.MessageError(Glosario.FECHA_DUPLICADA_MSG, Glosario.FECHA_DUPLICADA);
                return;
            }
            _View.CloseView();
            if (Save != null)
                Save();
        }

        public void Edit()
        {
            // A date with no Nombre is new, so nothing is copied into the view and insert mode is
            // used.
            _View.EditMode = string.IsNullOrEmpty(Date.Nombre) ?
                DataFormEditMode.Insert : DataFormEditMode.Edit;
            SetCriterioControlView();
            _View.OpenView();
        }

        private void SetCriterioControlView()
        {
            if (!string.IsNullOrEmpty(Date.Nombre))
            {
                _View.Fecha = Date.Fecha;
            }
        }

        private void GetCriterioControlView()
        {
            Date.Fecha = _View.Fecha;
        }
    }
}
