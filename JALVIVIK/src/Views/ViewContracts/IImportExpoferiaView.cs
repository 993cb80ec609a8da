/*
 * Import form exposing the FilesXlsx path list and raising AddFiles for a subscriber, with no
 * presenter link.
 */
using System;
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IImportExpoferiaView : IBaseView
    {
        IList<string> FilesXlsx { get; }

        event Action AddFiles;

        void MessageError(string message);

        void Message();
    }
}
