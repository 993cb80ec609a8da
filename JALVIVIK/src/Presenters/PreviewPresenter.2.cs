/*
 * Passes a file path to the preview view, then shows the view.
 */
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
	public class PreviewPresenter
	{
		#region Private Members
		private readonly IPreviewView _view;
		#endregion

		#region Constructor

		public PreviewPresenter(IPreviewView view)
		{
			_view = view;
		}

		#endregion

		public void OpenPdf(string file)
		{
			// The path is set before OpenView, so the view opens with this path.
			_view.PathFile = file;
			_view.OpenView();
		}
	}
}
