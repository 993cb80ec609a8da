/*
 * Contract between BoletinPresenter and its control. After SetController, the presenter sets
 * CursoMateria and pushes a write-only DataTable. MessageError reports errors, and MessageQuestion
 * returns the user's DialogResult.
 */
using System.Data;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using Infrastructure;
    using JALVIVIK.Models.DataModels;
    using Presenters;
    using System.Windows.Forms;

    public interface IBoletinControl
    {
        CursoMateria CursoMateria { get; set; }
        DataTable Data { set; }
        IMessageService MessageService { get; set; }
        void SetController(BoletinPresenter presenter);
        void MessageError(string message, string title);
        DialogResult MessageQuestion(string message, string title);
    }
}
