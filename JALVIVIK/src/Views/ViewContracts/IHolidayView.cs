/*
 * Modal form for one dated entry with a description, whose DataFormEditMode the presenter sets and
 * reads.
 */
using JALVIVIK.Infrastructure.Enums;
using System;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IHolidayView : IDialogView
    {
        DateTime Fecha { get; set; }
        string Descripcion { get; set; }
        DataFormEditMode EditMode { get; set; }

        void MessageError(string message);

        void SetController(Presenters.HolidayPresenter presenter);
    }
}
