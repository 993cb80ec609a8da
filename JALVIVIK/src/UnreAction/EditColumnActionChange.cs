/*
 * Records a change of a column's text as an undoable step that calls one editing callback with the
 * column name and either the new or the old text.
 */
using System;
using JALVIVIK.Packages.Unre;

namespace JALVIVIK.Presentation.UnreAction
{
    public class EditColumnActionChange : AbstractAction
    {
        private Action<string, string> adder;
        private Action<string, string> remover;
        private string oldText;
        private string newText;
        private string name;
        private bool first = true;

        public EditColumnActionChange(Action<string, string> editer, string name, string oldText, string newText)
        {
            Adder = editer;
            // The single editer is stored as both Adder and Remover. Because they are separate
            // settable properties, replacing one later changes only that direction.
            Remover = editer;
            OldText = oldText;
            NewText = newText;
            Name = name;
        }

        public Action<string, string> Adder
        {
            get { return adder; }
            set { adder = value; }
        }

        public Action<string, string> Remover
        {
            get { return remover; }
            set { remover = value; }
        }

        public string OldText
        {
            get { return oldText; }
            set { oldText = value; }
        }

        public string NewText
        {
            get { return newText; }
            set { newText = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Por defecto se ejecuta al insertar el objeto Action en la colección CalculatorHistory.
        /// Para evitar el primer llamado al ejecutar el método, se hace en una especie de Bandera
        /// que pasa el control a false después de la primera iteración. 
        /// </summary>
        protected override void ExecuteCore()
        {
            if (first)
            {
                first = false;
            }
            else
            {
                // For Name "C3", OldText "A" and NewText "B", redo calls editer("C3", "B") and
                // undo calls editer("C3", "A"). Name is passed unchanged in both directions and is
                // never altered by the step.
                Adder(Name, NewText);
            }
        }

        protected override void UnExecuteCore()
        {
            Remover(Name, OldText);
        }
    }
}
