/*
 * Import form that exposes FilesXlsx as a list of strings and raises AddFiles for a subscriber.
 * Message and MessageError report the outcome.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using System;

    public interface IImportBoletinView : IBaseView
    {
        IList<string> FilesXlsx { get; }
        event Action AddFiles;

        void MessageError(string message);

        void Message();
    }
}
