/*
 * Form holding Material lists grouped by string key, a Nota string and a list of Grupos names. It
 * raises Save for a subscriber to handle.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using Infrastructure;
    using JALVIVIK.Models.DataModels;
    using System;

    public interface IListaView : IBaseView
    {
        #region Properties

          Dictionary<string, List<Material>> Listas { get; set; }
        string Nota { get; set; }
        List<string> Grupos { get; set; }

        #endregion Properties

        event Action Save;
    }
}
