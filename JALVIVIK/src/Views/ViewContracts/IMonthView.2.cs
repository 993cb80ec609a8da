/*
 * Form holding one DateTime and an EditMode. It raises SaveFecha and DeleteFecha for a subscriber,
 * and MessageError reports failures.
 */
using System;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using Infrastructure.Enums;
    using System.Windows.Forms;

    public interface IMonthView : IBaseView
    {
        DateTime Fecha { get; set; }
        DataFormEditMode EditMode { get; set; }

        event Action SaveFecha;

        event Action DeleteFecha;

        void MessageError(string message, string title);
    }
}
