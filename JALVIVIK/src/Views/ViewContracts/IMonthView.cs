/*
 * Form for one date, with an edit mode, raising save and delete events for a subscriber.
 */
using JALVIVIK.Infrastructure.Enums;
using System;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IMonthView : IBaseView
    {
        DateTime Fecha { get; set; }
        DataFormEditMode EditMode { get; set; }
        event Action SaveFecha;
        event Action DeleteFecha;

        void MessageError(string message, string title);
    }
}
