/*
 * Measures the distance between two points of the same type in whole units, counted from point to
 * otherPoint, so a later otherPoint gives a positive result.
 */
using System;

namespace Zalsania.Kernel.Time.Precision
{
    public static class PointExtensions
    {
        public static long SecondsTo<T>(this IPoint<T> point, IPoint<T> otherPoint) where T : IPoint<T>
        {
            return (long) (otherPoint.Value - point.Value).TotalSeconds;
        }

        public static long MinutesTo<T>(this IPoint<T> point, IPoint<T> otherPoint) where T : IPoint<T>
        {
            return (long) (otherPoint.Value - point.Value).TotalMinutes;
        }

        public static long HoursTo<T>(this IPoint<T> point, IPoint<T> otherPoint) where T : IPoint<T>
        {
            return (long) (otherPoint.Value - point.Value).TotalHours;
        }

        public static long DaysTo<T>(this IPoint<T> point, IPoint<T> otherPoint) where T : IPoint<T>
        {
            return (long) (otherPoint.Value - point.Value).TotalDays;
        }

        public static long WeeksTo<T>(this IPoint<T> point, IPoint<T> otherPoint) where T : IPoint<T>
        {
            var timeSpan = otherPoint.Value - point.Value;
            // Counts week boundaries crossed, with weeks starting on Sunday (0): from a Wednesday
            // (3) to the Monday five days later, 5 / 7 is 0 and 3 > 1 adds 1, giving 1; backwards,
            // 1 < 3 gives -1.
            return (long)timeSpan.TotalDays / 7 
                   + (timeSpan > TimeSpan.Zero 
                        ? ((int)point.Value.DayOfWeek > (int)otherPoint.Value.DayOfWeek ? 1 : 0)
                        : -((int)point.Value.DayOfWeek < (int)otherPoint.Value.DayOfWeek ? 1 : 0)
                     );
        }

        public static int MonthsTo<T>(this IPoint<T> point, IPoint<T> otherPoint) where T : IPoint<T>
        {
            // Ignores days: from December of one year to January of the next gives 12 * 1 + (1 -
            // 12) = 1.
            return 12 * (otherPoint.Value.Year - point.Value.Year) 
                + (otherPoint.Value.Month - point.Value.Month);
        }
    }
}
