/*
 * Records a change of a column's ColumnDate as an undoable step. The step calls one editing
 * callback, given in the constructor as both Adder and Remover, with the value to apply and a
 * name.
 */
using System;
using JALVIVIK.Packages.Unre;
using JALVIVIK.Presentation.Models;

namespace JALVIVIK.Presentation.UnreAction
{
    public class EditColumnDateActionChange : AbstractAction
    {
        private Action<ColumnDate, string> adder;
        private Action<ColumnDate, string> remover;
        private ColumnDate oldValue;
        private ColumnDate newValue;
        private bool first = true;

        public EditColumnDateActionChange(Action<ColumnDate, string> editer, ColumnDate oldValue, ColumnDate newValue)
        {
            Adder = editer;
            Remover = editer;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public Action<ColumnDate, string> Adder
        {
            get { return adder; }
            set { adder = value; }
        }

        public Action<ColumnDate, string> Remover
        {
            get { return remover; }
            set { remover = value; }
        }

        public ColumnDate OldValue
        {
            get { return oldValue; }
            set { oldValue = value; }
        }

        public ColumnDate NewValue
        {
            get { return newValue; }
            set { newValue = value; }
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
                // The name always comes from the other value. With OldValue.Name "F1" and
                // NewValue.Name "F2", redo calls editer(NewValue, "F1") and undo calls
                // editer(OldValue, "F2"), so each call pairs the value to apply with the name of
                // the value it replaces.
                Adder(NewValue, OldValue.Name);
            }
        }

        protected override void UnExecuteCore()
        {
            // Both OldValue and NewValue are dereferenced for Name, so neither may be null when
            // undo or redo runs.
            Remover(OldValue, NewValue.Name);
        }
    }
}
