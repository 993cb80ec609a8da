/*
 * Form bound to CriterioListaPresenter. The presenter supplies ListBoxItem categories, then reads
 * or sets the chosen Categoria, an integer Cantidad, a Descripcion and the EditMode. Errors are
 * shown through MessageError.
 */
using JALVIVIK.Infrastructure.Enums;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioListaView : IBaseView
    {
        IList<ListBoxItem> Categorias { set; }
        ListBoxItem Categoria { get; set; }
        int Cantidad { get; set; }
        string Descripcion { get; set; }
        DataFormEditMode EditMode { get; set; }

        void MessageError(string message, string title);

        void SetController(CriterioListaPresenter presenter);
    }
}
