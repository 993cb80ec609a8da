using JALVIVIK.Models.DataModels;
using System;
using System.Collections.Generic;


namespace JALVIVIK.Presentation.Presenters
{
    public class ListaPresenter
    {
        private readonly Views.ViewContracts.IListaView view;

        public ListaPresenter(Views.ViewContracts.IListaView view)
        {
            this.view = view;
            // Subscribed once per presenter and never removed.
            this.view.Save += Save;
        }

        public event Action<string> ChangedColumns;

        private Dictionary<string, List<Material>> columns;
        public Dictionary<string, List<Material>> Columns
        {
            get
            { return columns; }
            set
            { columns = value; }
        }
        private string nota;
        public string Nota
        {
            get
            { return nota; }
            set
            { nota = value; }
        }

        private List<string> deleteGroups;
        public List<string> DeleteGroups
        {
            get
            { return deleteGroups; }
            set
            { deleteGroups = value; }
        }

        public void Edit()
        {
            // The view gets these references, not copies, so edits made in the view show up in
            // Columns and DeleteGroups without Save copying anything back; the edited note is
            // handed to the listeners.
            view.Listas = Columns;
            view.Grupos = DeleteGroups;
            view.Nota = Nota;
            view.OpenView();
        }

        private void Save()
        {
            view.CloseView();
            // Copying the delegate is not done here, so a handler unsubscribing on another thread
            // between the check and the call is not guarded; listeners run only after the view has
            // closed.
            if (ChangedColumns != null)
                ChangedColumns(view.Nota);
        }
    }
}
