/*
 * Exposes a DotNetBar SuperGrid-based control to StudentPresenter. Data arrives through the
 * write-only DataTable property, and the grid's group headers, columns and rows are reachable
 * directly. Editing, sorting and undo/redo are plain methods. Having no access modifier, the
 * interface is internal to its assembly.
 */
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Packages.Unre;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Presentation.Presenters;
using System.Data;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
	interface IStudentControl
	{
		IMessageService Message { get; set; }
		IEventAggregator Aggregator { get; set; }
		Curso Curso { get; set; }
		DataTable Data { set; }
		/// <summary>
		/// Get-only, so callers use the ActionManager the control provides rather than replacing
		/// it.
		/// </summary>
		ActionManager Action { get; }

		ColumnGroupHeaderCollection GroupHeaders { get; }
		GridColumnCollection Columns { get; }
		GridItemsCollection Rows { get; }

		ISubjectCommand Command { get; set; }

		void MessageError(string message, string title);
		void MessageOk(string message, string title);
		void DataUpdate();

		void RemoveSort();
		void AddSort();
		void Undo();
		void Redo();

		void UpdateButtons();
		void CellChangeValue();
		void SetController(StudentPresenter presenter);
		void EndEdit();
	}
}
