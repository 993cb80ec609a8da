/*
 * Extension methods lazily enumerate dates from a start date toward an end date, stepping by day
 * or by month, with time of day dropped.
 */
using System;
using System.Collections.Generic;

namespace JALVIVIK.Infrastructure
{
    public static class DatetimeExtensions
    {
        public static IEnumerable<DateTime> Range(this DateTime startdate, DateTime enddate)
        {
            // Inclusive of both ends; yields nothing when the start date is after the end date.
            for (DateTime date = startdate.Date; date.Date <= enddate.Date; date = date.AddDays(1))
                yield return date;
        }

        public static IEnumerable<DateTime> RangeMonthly(this DateTime startdate, DateTime enddate)
        {
            // For example, Jan 31 to Feb 10 yields Jan 31 and Feb 28.
            for (DateTime date = startdate.Date; date.Date <= enddate.Date || date.Month == enddate.Month; date = date.AddMonths(1))
                yield return date;
        }
    }

}
