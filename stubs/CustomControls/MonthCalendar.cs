// Stand-in for CustomControls.MonthCalendar (a month calendar with a selection mode and extra fonts), on the WinForms MonthCalendar.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>How the user may select dates: Manual lets the user pick a range, None keeps the selection code sets.</summary>
    public enum MonthCalendarSelectionMode
    {
        Manual,
        None
    }

    /// <summary>A month calendar; in None mode only code changes the selection.</summary>
    public class MonthCalendar : System.Windows.Forms.MonthCalendar
    {
        private SelectionRange kept;
        private bool setByCode;

        public MonthCalendar()
        {
            kept = base.SelectionRange;
        }

        public MonthCalendarSelectionMode SelectionMode { get; set; }

        /// <summary>The ranges the user picked in Manual mode.</summary>
        public List<SelectionRange> SelectionRanges { get; } = new List<SelectionRange>();

        public Font DayHeaderFont { get; set; }

        public Font HeaderFont { get; set; }

        public Font FooterFont { get; set; }

        public new DateTime SelectionStart
        {
            get { return base.SelectionStart; }
            set { ByCode(() => base.SelectionStart = value); }
        }

        public new DateTime SelectionEnd
        {
            get { return base.SelectionEnd; }
            set { ByCode(() => base.SelectionEnd = value); }
        }

        public new SelectionRange SelectionRange
        {
            get { return base.SelectionRange; }
            set { ByCode(() => base.SelectionRange = value); }
        }

        /// <summary>The first date shown; setting a date that is not shown brings it into view by selecting it.</summary>
        public DateTime ViewStart
        {
            get { return GetDisplayRange(true).Start; }
            set
            {
                SelectionRange shown = GetDisplayRange(true);
                if (value < shown.Start || value > shown.End)
                    ByCode(() => SetDate(value));
            }
        }

        protected override void OnDateChanged(DateRangeEventArgs drevent)
        {
            if (!setByCode && SelectionMode == MonthCalendarSelectionMode.None)
            {
                ByCode(() => base.SelectionRange = kept);
                return;
            }
            if (!setByCode)
            {
                SelectionRanges.Clear();
                SelectionRanges.Add(new SelectionRange(drevent.Start, drevent.End));
            }
            kept = base.SelectionRange;
            base.OnDateChanged(drevent);
        }

        private void ByCode(Action change)
        {
            bool was = setByCode;
            setByCode = true;
            try
            {
                change();
            }
            finally
            {
                setByCode = was;
            }
            kept = base.SelectionRange;
        }
    }
}
