using JALVIVIK.Models.DataModels;
using System.Data;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Models;
using Powersoft.Controls.Toolkit;
using JALVIVIK.Infrastructure;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    /// <summary>
    /// Contract for a grid of one Curso and Periodo filled from a write-only DataTable and read
    /// back through Rows. It carries undo/redo and button refresh, and exposes the services its
    /// presenter uses.
    /// </summary>
    public interface ICentralizerInicialControl
    {
        Curso Curso { get; set; }
        Periodo Periodo { get; set; }
        DataTable Data { set; }
        GridItemsCollection Rows { get; }
        /// <summary>
        /// The aggregator, message service and subject command are read-write, so they can be
        /// assigned after construction.
        /// </summary>
        JALVIVIK.Infrastructure.EAggregator.IEventAggregator EventAggregator { get; set; }

        JALVIVIK.Infrastructure.IMessageService MessageService { get; set;}

        JALVIVIK.Infrastructure.EAggregator.ISubjectCommand SubjectCommand { get; set; }

        void MessageError(string message, string title);
        void MessageOk(string message, string title);

        void Undo();
        void Redo();
        void UpdateButtons();
        void SetController(CentralizerInicialPresenter presenter);

    }
}
