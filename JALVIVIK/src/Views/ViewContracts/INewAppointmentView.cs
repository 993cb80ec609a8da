/*
 * Modal form carrying a subject, a description and a start and end date.
 */
using System;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface INewAppointmentView : IDialogView
    {
        string Subject { get; set; }
        string Description { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
    }
}
