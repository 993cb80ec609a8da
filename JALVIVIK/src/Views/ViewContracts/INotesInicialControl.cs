/*
 * Internal contract, usable only inside this assembly, for a grid of one CursoMateria and Periodo.
 * The presenter pushes a DataTable, then works through the columns, headers, rows and selection.
 * It drives undo/redo through the ActionManager and the view's button refresh, with shared
 * services assigned from outside.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.Unre;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    interface INotesInicialControl
    {
        ActionManager Action { get; }
        CursoMateria CursoMateria { get; set; }
        Periodo Periodo { get; set;  }
        DataTable Data { set; }
        ColumnGroupHeaderCollection GroupHeaders { get; }
        GridColumnCollection Columns { get; }
        SelectedElementCollection SelectedColumns { get; }
        GridItemsCollection Rows { get; }
        int SelectedColumnsCount { get; }
        /// <summary>
        /// Read-write map from a string key to a string list, which the presenter can assign and
        /// read back.
        /// </summary>
        IDictionary<string, List<string>> Valoraciones { get; set; }
        JALVIVIK.Infrastructure.EAggregator.ISubjectCommand SubjectCommand { get; set; }
        JALVIVIK.Infrastructure.EAggregator.IEventAggregator EventAggregator { get; set; }
        IMessageService MessageService { get; set; }

        /// <summary>
        /// Takes an index.
        /// </summary>
        void CalculateRows(int index);
        void DataUpdate();
        void MessageError(string message, string title);
        DialogResult MessageQuestion(string message, string title);
        void SetController(Presenters.NotesInicialPresenter presenter);
        void Undo();
        void Redo();
        void UpdateButtons();
    }
}
