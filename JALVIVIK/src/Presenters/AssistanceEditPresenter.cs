/*
 * Drives the dialog that builds a list of attendance dates from a date range and a set of checked
 * weekdays. The constructor binds itself to the view and fills the weekday choices from the view's
 * level: Monday to Friday for the initial and primary levels, Monday to Saturday for secondary,
 * and nothing for any other level. Edit pushes the current dates and range into the view and opens it.
 * AddDates then walks that range and appends the missing dates to the view's bound list. SaveData
 * closes the view and raises ChangedColumns so that subscribers can rebuild their date columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Views.ViewContracts;

namespace JALVIVIK.Presentation.Presenters
{
    public class AssistanceEditPresenter
    {
        private readonly IAssistanceEditView view;
        private Action changedColumns;
        private List<FechaEx> fechas;

        public AssistanceEditPresenter(IAssistanceEditView view)
        {
            this.view = view;
            this.view.SetController(this);
            if (this.view.Nivel.Equals(AppData.NivelInicial)
                || this.view.Nivel.Equals(AppData.NivelPrimaria))
            {
                this.view.DayWeeks = new List<Dia>
                {
                    new Dia { Day = DayOfWeek.Monday, Name = "Lunes" },
                    new Dia { Day = DayOfWeek.Tuesday, Name = "Martes" },
                    new Dia { Day = DayOfWeek.Wednesday, Name = "Miercoles" },
                    new Dia { Day = DayOfWeek.Thursday, Name = "Jueves" },
                    new Dia { Day = DayOfWeek.Friday, Name = "Viernes" }
                };
            }
            else if (this.view.Nivel.Equals("S"))
            {
                this.view.DayWeeks = new List<Dia>
                {
                    new Dia { Day = DayOfWeek.Monday, Name = "Lunes" },
                    new Dia { Day = DayOfWeek.Tuesday, Name = "Martes" },
                    new Dia { Day = DayOfWeek.Wednesday, Name = "Miercoles" },
                    new Dia { Day = DayOfWeek.Thursday, Name = "Jueves" },
                    new Dia { Day = DayOfWeek.Friday, Name = "Viernes" },
                    new Dia { Day = DayOfWeek.Saturday, Name = "Sabado" }
                };
            }
        }

        /// <summary>
        /// Both accessors use a lock-free compare-and-swap loop. Each one reads the current
        /// delegate, builds the combined or reduced delegate, and stores it only if the field still
        /// holds what was read. Otherwise it retries with the value that CompareExchange returned,
        /// so concurrent subscribers never overwrite each other.
        /// </summary>
        public event Action ChangedColumns
        {
            add
            {
                var handler = this.changedColumns;
                Action a;
                do
                {
                    a = handler;
                    var action = (Action)Delegate.Combine(a, value);
                    handler = Interlocked.CompareExchange(ref this.changedColumns, action, a);
                }
                while(handler != a);
            }

            remove
            {
                var handler = this.changedColumns;
                Action a;
                do
                {
                    a = handler;
                    var action = (Action)Delegate.Remove(a, value);
                    handler = Interlocked.CompareExchange(ref this.changedColumns, action, a);
                }
                while (handler != a);
            }
        }

        public List<FechaEx> Fechas
        {
            get => this.fechas;

            set => this.fechas = value;
        }

        /// <summary>
        /// Reads the range from the view's FechaInicio and FechaFin. Edit must have set these
        /// before this runs.
        /// </summary>
        public void AddDates()
        {
            List<DayOfWeek> weeks;
            weeks = new List<DayOfWeek>();
            // Each checked item carries its Dia in Tag, and only the weekday of that Dia is kept.
            foreach (CheckListBoxItem item in this.view.Dias)
            {
                Dia dia = item.Tag as Dia;
                weeks.Add(dia.Day);
            }

            // When no weekday is checked, all seven days are used, so every date in the range gets
            // added.
            if (weeks.Count.Equals(0))
            {
                weeks.Add(DayOfWeek.Sunday);
                weeks.Add(DayOfWeek.Monday);
                weeks.Add(DayOfWeek.Tuesday);
                weeks.Add(DayOfWeek.Wednesday);
                weeks.Add(DayOfWeek.Thursday);
                weeks.Add(DayOfWeek.Friday);
                weeks.Add(DayOfWeek.Saturday);
            }

            FechaEx fecha;
            DateTime date = this.view.FechaInicio;
            // The end date is inclusive. Example: if Monday and Wednesday are checked and the
            // range runs from a Monday to the following Friday, the loop visits five dates and
            // adds only that Monday and that Wednesday.
            while(date <= this.view.FechaFin)
            {
                if (weeks.Contains(date.DayOfWeek))
                {
                    // Matching uses exact DateTime equality, time included. Dates already in the
                    // bound list keep their existing Nombre, and no duplicates are added.
                    fecha = this.view.Bind.FirstOrDefault(f => f.Fecha == date);
                    if(fecha == null)
                    {
                        fecha = new FechaEx
                        {
                            Fecha = date,
                            Nombre = string.Empty
                        };

                        this.view.Bind.Add(fecha);
                    }
                }

                date = date.AddDays(1);
            }
         }

        public void Edit(DateTime inicio, DateTime fin)
        {
            this.view.Fechas = this.Fechas;
            this.view.FechaInicio = inicio;
            this.view.FechaFin = fin;
            this.view.OpenView();
        }

        /// <summary>
        /// Closes the view before notifying. When nobody has subscribed, no event is raised.
        /// </summary>
        public void SaveData()
        {
            this.view.CloseView();
            if(this.changedColumns != null)
                this.changedColumns();
        }
    }
}
