/*
 * Contract for the body-measurement grid of one initial-level course subject: the presenter binds
 * the table, shapes its columns and group headers, reports through the message service and
 * forwards undo and redo to the view.
 */
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using System.Data;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IAntropometricaControl
    {
        CursoMateria CursoMateria { get; set; }
        DataTable Data { set; }
        ColumnGroupHeaderCollection GroupHeaders { get; }
        GridColumnCollection Columns { get; }
        IMessageService MessageService { get; set; }

        void SetController(AntropometricaPresenter presenter);
        void Undo();
        void Redo();
        void UpdateButtons();
    }
}
