/*
 * Form that edits a Cantidad and a Descripcion under a chosen Categoria, with an edit mode the
 * presenter controls.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioListaView : IBaseView
    {
        /// <summary>
        /// Write-only choices; the user's pick comes back through Categoria.
        /// </summary>
        IList<ListBoxItem> Categorias { set; }
        ListBoxItem Categoria { get; set; }
        int Cantidad { get; set; }
        string Descripcion { get; set; }
        JALVIVIK.Infrastructure.Enums.DataFormEditMode EditMode { get; set; }

        void MessageError(string message, string title);

        void SetController(CriterioListaPresenter presenter);
    }
}
