/*
 * Finds midnight on the first day of the week that contains a date, for a chosen start weekday.
 */
using System;

namespace CylaLio
{
    public static class DateTimeExtensions
    {
        public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek)
        {
            int diff = dt.DayOfWeek - startOfWeek;
            if (diff < 0)
            {
                // Wraps a negative gap, e.g. Sunday (0) minus Monday (1) gives -1, then 6 days
                // back.
                diff += 7;
            }

            return dt.AddDays(-1 * diff).Date;
        }
    }
}
