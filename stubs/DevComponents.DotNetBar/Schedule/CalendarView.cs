// Stand-in for DotNetBar Schedule's CalendarView, DateNavigator and their settings, on a MonthCalendar and a ListView.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.Schedule.Model;

namespace DevComponents.DotNetBar.Schedule
{
    /// <summary>The span a calendar view lists: the shown day, its week, month or year.</summary>
    public enum eCalendarView
    {
        Day,
        Week,
        Month,
        Year
    }

    public enum eTimeIndicatorArea
    {
        All
    }

    public enum eTimeIndicatorVisibility
    {
        AllResources
    }

    /// <summary>The line marking the current time.</summary>
    public class TimeIndicator
    {
        public Color BorderColor { get; set; }

        public eTimeIndicatorArea IndicatorArea { get; set; }

        public eTimeIndicatorVisibility Visibility { get; set; }

        public object Tag { get; set; }
    }

    /// <summary>One shown occurrence of an appointment.</summary>
    public class AppointmentView
    {
        internal AppointmentView(Appointment appointment, DateTime start)
        {
            Appointment = appointment;
            Start = start;
        }

        public Appointment Appointment { get; }

        internal DateTime Start { get; }
    }

    /// <summary>
    /// A calendar: a month calendar to pick dates (appointment days in bold) and the list of the appointments
    /// that fall in the shown span (day, week, month or year around the shown date).
    /// </summary>
    public class CalendarView : Control
    {
        private readonly MonthCalendar calendar;
        private readonly ListView list;
        private CalendarModel calendarModel;
        private eCalendarView selectedView;
        private DateTime shownDate = DateTime.Today;
        private bool is24HourFormat;

        public CalendarView()
        {
            calendar = new MonthCalendar { Dock = DockStyle.Left, MaxSelectionCount = 62 };
            list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, ShowItemToolTips = true };
            list.Columns.Add("Inicio", 130);
            list.Columns.Add("Fin", 130);
            list.Columns.Add("Asunto", 220);
            list.Columns.Add("Descripción", 320);
            list.MouseDoubleClick += OnListDoubleClick;
            calendar.DateSelected += OnDateSelected;
            Controls.Add(list);
            Controls.Add(calendar);
            CalendarModel = new CalendarModel();
        }

        /// <summary>Raised on a double-click on a listed appointment; the sender is its AppointmentView.</summary>
        public event MouseEventHandler ItemDoubleClick;

        public CalendarModel CalendarModel
        {
            get { return calendarModel; }
            set
            {
                if (calendarModel != null)
                    calendarModel.Appointments.Changed -= OnAppointmentsChanged;
                calendarModel = value;
                if (calendarModel != null)
                    calendarModel.Appointments.Changed += OnAppointmentsChanged;
                RefreshView();
            }
        }

        public eCalendarView SelectedView
        {
            get { return selectedView; }
            set { selectedView = value; RefreshView(); }
        }

        /// <summary>Start of the dates the user picked; null until a pick.</summary>
        public DateTime? DateSelectionStart { get; private set; }

        /// <summary>End (exclusive) of the dates the user picked; null until a pick.</summary>
        public DateTime? DateSelectionEnd { get; private set; }

        public List<AppointmentView> SelectedAppointments => list.SelectedItems.Cast<ListViewItem>().Select(i => (AppointmentView)i.Tag).ToList();

        public bool HighlightCurrentDay
        {
            get { return calendar.ShowTodayCircle; }
            set { calendar.ShowTodayCircle = value; }
        }

        public bool Is24HourFormat
        {
            get { return is24HourFormat; }
            set { is24HourFormat = value; RefreshView(); }
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>
        /// The indicator's settings are only stored here and no current-time line is drawn, unlike
        /// DotNetBar's CalendarView, which marks the current time in its views.
        /// </summary>
        public TimeIndicator TimeIndicator { get; } = new TimeIndicator();

        public Size AutoScrollMinSize { get; set; }

        public bool ContainerProcessDialogKey { get; set; }

        public bool LabelTimeSlots { get; set; }

        public int MultiUserTabHeight { get; set; }

        /// <summary>
        /// Only stored: this stub lists appointments and draws no time slots, whereas DotNetBar's
        /// CalendarView divides its day and week views into slots of this many minutes.
        /// </summary>
        public int TimeSlotDuration { get; set; }

        internal DateTime ShownDate => shownDate;

        /// <summary>Raised after the shown span or its appointments changed.</summary>
        internal event EventHandler ViewChanged;

        /// <summary>Shows the span around <paramref name="date"/>.</summary>
        public void ShowDate(DateTime date)
        {
            shownDate = date.Date;
            if (shownDate >= calendar.MinDate && shownDate <= calendar.MaxDate)
                calendar.SetDate(shownDate);
            RefreshView();
        }

        /// <summary>Shows the appointment's date and selects it in the list.</summary>
        public void EnsureVisible(Appointment appointment)
        {
            ShowDate(appointment.StartTime);
            foreach (ListViewItem item in list.Items)
            {
                item.Selected = ((AppointmentView)item.Tag).Appointment == appointment;
                if (item.Selected)
                    item.EnsureVisible();
            }
        }

        /// <summary>The listed span: [start, end).</summary>
        internal void Span(out DateTime start, out DateTime end)
        {
            switch (selectedView)
            {
                case eCalendarView.Week:
                    start = shownDate.AddDays(-(((int)shownDate.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));
                    end = start.AddDays(7);
                    break;
                case eCalendarView.Month:
                    start = new DateTime(shownDate.Year, shownDate.Month, 1);
                    end = start.AddMonths(1);
                    break;
                case eCalendarView.Year:
                    start = new DateTime(shownDate.Year, 1, 1);
                    end = start.AddYears(1);
                    break;
                default:
                    start = shownDate;
                    end = start.AddDays(1);
                    break;
            }
        }

        private void RefreshView()
        {
            Span(out DateTime start, out DateTime end);
            string format = is24HourFormat ? "dd/MM/yyyy HH:mm" : "dd/MM/yyyy hh:mm tt";
            var views = new List<AppointmentView>();
            var bold = new List<DateTime>();
            DateTime monthStart = new DateTime(shownDate.Year, shownDate.Month, 1).AddMonths(-1);
            if (calendarModel != null)
            {
                foreach (Appointment appointment in calendarModel.Appointments)
                {
                    views.AddRange(appointment.OccurrencesBetween(start, end).Select(s => new AppointmentView(appointment, s)));
                    bold.AddRange(appointment.OccurrencesBetween(monthStart, monthStart.AddMonths(3)).Select(s => s.Date));
                }
            }
            list.BeginUpdate();
            list.Items.Clear();
            foreach (AppointmentView view in views.OrderBy(v => v.Start))
            {
                Appointment appointment = view.Appointment;
                var item = new ListViewItem(new[]
                {
                    view.Start.ToString(format),
                    (view.Start + (appointment.EndTime - appointment.StartTime)).ToString(format),
                    appointment.Subject ?? string.Empty,
                    appointment.Description ?? string.Empty
                })
                {
                    Tag = view,
                    ToolTipText = appointment.Tooltip
                };
                if (appointment.CategoryColor == Appointment.CategoryRed)
                    item.ForeColor = Color.DarkRed;
                list.Items.Add(item);
            }
            list.EndUpdate();
            calendar.BoldedDates = bold.Distinct().ToArray();
            ViewChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnAppointmentsChanged(object sender, EventArgs e)
        {
            RefreshView();
        }

        private void OnDateSelected(object sender, DateRangeEventArgs e)
        {
            DateSelectionStart = e.Start.Date;
            DateSelectionEnd = e.End.Date.AddDays(1);
            shownDate = e.Start.Date;
            RefreshView();
        }

        private void OnListDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem item = list.GetItemAt(e.X, e.Y);
            if (item != null)
                ItemDoubleClick?.Invoke(item.Tag, e);
        }
    }

    /// <summary>A bar over a CalendarView: buttons to the previous and next span, and the span shown.</summary>
    public class DateNavigator : Control
    {
        private readonly Button previous;
        private readonly Button next;
        private readonly Label label;
        private CalendarView calendarView;

        public DateNavigator()
        {
            previous = new Button { Text = "<", Dock = DockStyle.Left, Width = 30, FlatStyle = FlatStyle.Flat };
            next = new Button { Text = ">", Dock = DockStyle.Left, Width = 30, FlatStyle = FlatStyle.Flat };
            label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            previous.Click += (s, e) => Step(-1);
            next.Click += (s, e) => Step(1);
            Controls.Add(label);
            Controls.Add(next);
            Controls.Add(previous);
        }

        public CalendarView CalendarView
        {
            get { return calendarView; }
            set
            {
                if (calendarView != null)
                    calendarView.ViewChanged -= OnViewChanged;
                calendarView = value;
                if (calendarView != null)
                    calendarView.ViewChanged += OnViewChanged;
                UpdateLabel();
            }
        }

        public Color CanvasColor { get; set; }

        public Color DisabledBackColor { get; set; }

        /// <summary>The bar's style; BackColor1 paints its background.</summary>
        public ItemStyle Style { get; } = new ItemStyle();

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Color back = Style.BackColor1.Color;
            if (back.IsEmpty)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (var brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }

        private void Step(int step)
        {
            if (calendarView == null)
                return;
            DateTime date = calendarView.ShownDate;
            switch (calendarView.SelectedView)
            {
                case eCalendarView.Week:
                    date = date.AddDays(7 * step);
                    break;
                case eCalendarView.Month:
                    date = date.AddMonths(step);
                    break;
                case eCalendarView.Year:
                    date = date.AddYears(step);
                    break;
                default:
                    date = date.AddDays(step);
                    break;
            }
            calendarView.ShowDate(date);
        }

        private void OnViewChanged(object sender, EventArgs e)
        {
            UpdateLabel();
        }

        private void UpdateLabel()
        {
            if (calendarView == null)
            {
                label.Text = string.Empty;
                return;
            }
            calendarView.Span(out DateTime start, out DateTime end);
            label.Text = end.AddDays(-1) == start ? start.ToLongDateString() : start.ToShortDateString() + " - " + end.AddDays(-1).ToShortDateString();
        }
    }
}
