// Stand-in for DotNetBar Schedule's calendar model: appointments and their yearly/daily recurrence.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevComponents.Schedule.Model
{
    /// <summary>
    /// Only daily and yearly patterns exist in this stub, while DotNetBar's recurrence model also
    /// offers weekly and monthly patterns.
    /// </summary>
    public enum eRecurrencePatternType
    {
        Daily,
        Yearly
    }

    public enum eRecurrenceRangeLimitType
    {
        NoEndDate,
        EndDate
    }

    public enum eDailyRecurrenceRepeat
    {
        All
    }

    /// <summary>The appointments a calendar shows.</summary>
    public class CalendarModel
    {
        public AppointmentCollection Appointments { get; } = new AppointmentCollection();
    }

    /// <summary>Appointments; Changed is raised on every add and remove.</summary>
    public class AppointmentCollection : Collection<Appointment>
    {
        internal event EventHandler Changed;

        protected override void InsertItem(int index, Appointment item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>An entry from StartTime to EndTime, possibly repeating.</summary>
    public class Appointment
    {
        public static readonly string CategoryDefault = "Default";
        public static readonly string CategoryRed = "Red";
        public static readonly string TimerMarkerFree = "Free";

        public string Subject { get; set; }

        public string Description { get; set; }

        public string Tooltip { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public string CategoryColor { get; set; }

        public string TimeMarkedAs { get; set; }

        public bool Locked { get; set; }

        public AppointmentRecurrence Recurrence { get; set; }

        /// <summary>Start times of the occurrences that overlap [from, to).</summary>
        internal IEnumerable<DateTime> OccurrencesBetween(DateTime from, DateTime to)
        {
            TimeSpan length = EndTime - StartTime;
            IEnumerable<DateTime> starts = Recurrence == null ? new[] { StartTime } : Recurrence.Starts(StartTime, to);
            foreach (DateTime start in starts)
            {
                if (start < to && (start >= from || start + length > from))
                    yield return start;
            }
        }
    }

    /// <summary>How an appointment repeats, and until when.</summary>
    public class AppointmentRecurrence
    {
        public eRecurrencePatternType RecurrenceType { get; set; }

        public eRecurrenceRangeLimitType RangeLimitType { get; set; }

        public DateTime RangeEndDate { get; set; }

        public DailyRecurrenceSettings Daily { get; } = new DailyRecurrenceSettings();

        public YearlyRecurrenceSettings Yearly { get; } = new YearlyRecurrenceSettings();

        /// <summary>Occurrence starts from the first one up to <paramref name="until"/> or the range end.</summary>
        internal IEnumerable<DateTime> Starts(DateTime first, DateTime until)
        {
            DateTime last = RangeLimitType == eRecurrenceRangeLimitType.EndDate && RangeEndDate.Date.AddDays(1) < until
                ? RangeEndDate.Date.AddDays(1)
                : until;
            if (RecurrenceType == eRecurrencePatternType.Yearly)
            {
                int month = Yearly.RepeatOnMonth >= 1 && Yearly.RepeatOnMonth <= 12 ? Yearly.RepeatOnMonth : first.Month;
                int day = Yearly.RepeatOnDayOfMonth >= 1 ? Yearly.RepeatOnDayOfMonth : first.Day;
                for (int year = first.Year; year <= last.Year; year++)
                {
                    DateTime start = new DateTime(year, month, Math.Min(day, DateTime.DaysInMonth(year, month))) + first.TimeOfDay;
                    if (start >= first && start < last)
                        yield return start;
                }
            }
            else
            {
                int interval = Math.Max(1, Daily.RepeatInterval);
                for (DateTime start = first; start < last; start = start.AddDays(interval))
                    yield return start;
            }
        }
    }

    public class DailyRecurrenceSettings
    {
        public int RepeatInterval { get; set; } = 1;

        public eDailyRecurrenceRepeat RepeatOnDaysOfWeek { get; set; }
    }

    public class YearlyRecurrenceSettings
    {
        public int RepeatOnMonth { get; set; }

        public int RepeatOnDayOfMonth { get; set; }
    }
}
