/*
 * Opens a PDF preview by giving the file path to the view and then asking the view to open itself;
 * the presenter keeps no state beyond the view.
 */
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    /// <summary>
    /// Presentador para la vista de previsualización PDF
    /// </summary>
    public class PreviewPresenter
    {
        private readonly IPreviewView _view;

        /// <summary>
        /// Constructor del presentador
        /// </summary>
        /// <param name="view">Vista de previsualización</param>
        public PreviewPresenter(IPreviewView view)
        {
            _view = view;
        }

        /// <summary>
        /// Abre un archivo PDF para previsualización
        /// </summary>
        /// <param name="file">Ruta del archivo PDF</param>
        public void OpenPdf(string file)
        {
            // The path is set before OpenView so the view already has the file when it opens.
            _view.PathFile = file;
            _view.OpenView();
        }
    }
}
