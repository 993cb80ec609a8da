/*
 * Manages an edit view for a list of dated entries (FechaEx). The constructor links the presenter
 * to the view and chooses which weekdays to offer from the view's Nivel. Edit pushes the stored
 * Fechas and a date range into the view, then opens it. AddDates reads that range and the checked
 * weekdays back, and appends one entry to the view's Bind list for each matching day. SaveData
 * closes the view and then raises ChangedColumns.
 */
namespace JALVIVIK.Presentation.Presenters
{
    using JALVIVIK.Controllers;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Presentation.Views.ViewContracts;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class AssistanceEditPresenter
    {
        private readonly IAssistanceEditView _view;
        private Action _changedColumns;
        /// <summary>
        /// Holds the list that Edit hands to the view; the property below only stores and returns
        /// it.
        /// </summary>
        private List<FechaEx> _fechas;  

        public AssistanceEditPresenter(IAssistanceEditView view)
        {
            _view = view;
            // Registers this presenter with the view before any other view member is touched.
            _view.SetController(this);
            // "Secundaria" and "Colegio" get Monday to Friday and "Primaria" adds Saturday; any
            // other Nivel leaves DayWeeks as the view had it.
            if (_view.Nivel.Equals("Secundaria") || _view.Nivel.Equals("Colegio"))
                _view.DayWeeks = new List<Dia>() { new Dia() { Day = DayOfWeek.Monday, Name = "Lunes" }, new Dia() { Day = DayOfWeek.Tuesday, Name = "Martes" }, new Dia() { Day = DayOfWeek.Wednesday, Name = "Miercoles" }, new Dia() { Day = DayOfWeek.Thursday, Name = "Jueves" }, new Dia() { Day = DayOfWeek.Friday, Name = "Viernes" } };
            else if (_view.Nivel.Equals("Primaria"))
            {
                _view.DayWeeks = new List<Dia>() { new Dia() { Day = DayOfWeek.Monday, Name = "Lunes" }, new Dia() { Day = DayOfWeek.Tuesday, Name = "Martes" }, new Dia() { Day = DayOfWeek.Wednesday, Name = "Miercoles" }, new Dia() { Day = DayOfWeek.Thursday, Name = "Jueves" }, new Dia() { Day = DayOfWeek.Friday, Name = "Viernes" }, new Dia() { Day = DayOfWeek.Saturday, Name = "Sabado" } };
            }
        }

        public event Action ChangedColumns
        {
            // Explicit accessors keep the handlers in _changedColumns so SaveData can test it for
            // null and invoke it directly.
            add { _changedColumns = (Action)Delegate.Combine(_changedColumns, value); }
            remove { _changedColumns = (Action)Delegate.Remove(_changedColumns, value); }
        }

        public List<FechaEx> Fechas
        {
            get { return _fechas; }
            set { _fechas = value; }
        }

        public void AddDates()
        {
            var days = new List<DayOfWeek>();
            foreach (Models.DataModels.CheckListBoxItem item in _view.Dias)
            {
                // Each checked item's Tag is expected to be a Dia; its Day is all that is used.
                var dia = item.Tag as Dia;
                days.Add(dia.Day);
            }

            // With nothing checked, all seven days qualify, so every date in the range gets an
            // entry.
            if (days.Count.Equals(0))
            {
                days.Add(DayOfWeek.Sunday);
                days.Add(DayOfWeek.Monday);
                days.Add(DayOfWeek.Tuesday);
                days.Add(DayOfWeek.Wednesday);
                days.Add(DayOfWeek.Thursday);
                days.Add(DayOfWeek.Friday);
                days.Add(DayOfWeek.Saturday);
            }
            // Both ends are inclusive. For example, Monday to the following Sunday with Monday and
            // Wednesday checked yields two dates.
            for (DateTime day = _view.FechaInicio; day <= _view.FechaFin; day = day.AddDays(1))
            {
                if (days.Contains(day.DayOfWeek))
                {
                    // The match is exact DateTime equality, time of day included. This lets
                    // repeated calls add only the missing dates and never duplicates.
                    FechaEx exam = _view.Bind.FirstOrDefault(e => e.Fecha.Equals(day));
                    if (exam == null)
                    {
                        exam = new FechaEx()
                        {
                            Fecha = day,
                            Nombre = string.Empty
                        };
                        _view.Bind.Add(exam);
                    }
                }
            }
        }

        public void Edit(DateTime inicio, DateTime fin)
        {
            _view.Fechas = Fechas;
            _view.FechaInicio = inicio;
            _view.FechaFin = fin;
            _view.OpenView();
        }

        public void SaveData()
        {
            _view.CloseView();
            // The view is closed first, so handlers run after it is gone; with no subscribers
            // nothing is raised.
            if (_changedColumns != null)
                _changedColumns();
        }
    }
}
