/*
 * Grid button editor whose click creates a fresh PreviewView and passes it, with the clicked
 * cell's row index, to the presenter's PrintPreBookByStudent.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views.ViewContracts;
namespace JALVIVIK.Presentation.Views
{
	public class FlowerButton : GridButtonXEditControl
	{
		private CentralizerPresenter presenter;
		public FlowerButton(CentralizerPresenter presenter)
		{
			this.presenter = presenter;
			this.Click += new System.EventHandler(FlowerButton_Click);
		}

		void FlowerButton_Click(object sender, EventArgs e)
		{
			// The presenter receives the grid row position, not a data object.
			int row = base.EditorCell.RowIndex;
			IPreviewView view = new PreviewView();
			presenter.PrintPreBookByStudent(view, row);
		}
	}
}
