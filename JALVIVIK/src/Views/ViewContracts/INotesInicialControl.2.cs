/*
 * Internal grid control for one CursoMateria and Periodo, bound to NotesInicialPresenter. It takes
 * a write-only DataTable and exposes columns, group headers, rows, the column selection and its
 * count. Valoraciones maps string keys to lists of strings. CalculateRows takes an integer index,
 * and an ActionManager backs Undo, Redo and UpdateButtons.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using DevComponents.DotNetBar.SuperGrid;
    using Infrastructure;
    using Infrastructure.EAggregator;
    using JALVIVIK.Models.DataModels;
    using Packages.Unre;
    using Presenters;

    internal interface INotesInicialControl
    {
        ActionManager Action { get; }
        CursoMateria CursoMateria { get; set; }
        Periodo Periodo { get; set; }
        DataTable Data { set; }
        ColumnGroupHeaderCollection GroupHeaders { get; }
        GridColumnCollection Columns { get; }
        SelectedElementCollection SelectedColumns { get; }
        GridItemsCollection Rows { get; }
        /// <summary>
        /// Count of the selected columns, offered without going through SelectedColumns.
        /// </summary>
        int SelectedColumnsCount { get; }
        IDictionary<string, List<string>> Valoraciones { get; set; }
        ISubjectCommand SubjectCommand { get; set; }
        IEventAggregator EventAggregator { get; set; }
        IMessageService MessageService { get; set; }
        /// <summary>
        /// Takes an integer index instead of recalculating without an argument, as
        /// ICentralizerControl's CalculateRows does.
        /// </summary>
        void CalculateRows(int index);

        void DataUpdate();

        void MessageError(string message, string title);

        DialogResult MessageQuestion(string message, string title);

        void SetController(NotesInicialPresenter presenter);

        void Undo();

        void Redo();

        void UpdateButtons();
    }
}
