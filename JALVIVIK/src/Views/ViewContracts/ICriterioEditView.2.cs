/*
 * Exposes Criterio lists grouped under string keys and raises Save for a subscriber to handle.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public interface ICriterioEditView : IBaseView
    {
        Dictionary<string, List<Criterio>> Criterios { get; set; }

        event Action Save;
    }
}
