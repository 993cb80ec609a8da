/*
 * Contract for a control bound to one CursoMateria. It receives its data as a DataTable and
 * reports errors or yes/no questions through dialogs.
 */
using System.Data;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IBoletinControl
    {
        Models.DataModels.CursoMateria CursoMateria { get; set; }
        DataTable Data { set; }
        Infrastructure.IMessageService MessageService { get; set;}

        void SetController(Presenters.BoletinPresenter presenter);

        void MessageError(string message, string title);

        DialogResult MessageQuestion(string message, string title);
    }
}
