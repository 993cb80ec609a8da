/*
 * Editor of Material lists grouped under string keys, with a Nota and a Grupos list, raising Save
 * for a subscriber.
 */
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using System;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IListaView : IBaseView
    {
        Dictionary<string, List<Material>> Listas { get; set; }
        string Nota { get; set; }
        List<string> Grupos { get; set; }

        event Action Save;
    }
}
