/*
 * Editor for Criterio lists grouped under string keys. It raises Save and lets the presenter
 * switch the import button on or off.
 */
using JALVIVIK.Models.DataModels;
using System;
using System.Collections.Generic;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICriterioEditView : IBaseView
    {
        Dictionary<string, List<Criterio>> Criterios { get; set; }
        bool EnableButtonImport { set; }

        event Action Save;
    }
}
