/*
 * Tests recurrence searches over time points at day, hour, minute and second precision. A
 * Recurrence wraps an ISpecification that decides whether a single point matches. FindAll,
 * FindFirst and FindLast search a Range of points, and IsOccuring tests one point. Day rules are
 * built directly or parsed from XML by DayPointSpecificationParser, and they combine with And, Not
 * and Or.
 */
using System;
using System.Linq;
using Xunit;
using Zalsania.Kernel.Range;
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Time.Precision;
using Zalsania.Kernel.Time.Recurrence;
using Zalsania.Kernel.Time.Recurrence.Specifications;

namespace RenroMex.Tests.Kernel013
{
    public class RecurrenceTests
    {
        /// <summary>
        /// The year is a leap year, which the day-of-year 60 case and the February 29 searches
        /// need. The time of day is not midnight.
        /// </summary>
        private static DayPoint Day(int month, int day)
        {
            return new DayPoint(new DateTime(2024, month, day, 17, 45, 0));
        }

        private static Range<DayPoint> January
        {
            get { return Range<DayPoint>.Create(Day(1, 1), Day(1, 14)); }
        }

        [Fact]
        public void EveryOtherWeekdayIsFoundForwardAndBackward()
        {
            // 1 Jan 2024 is a Monday; every second day from it, weekends left out.
            var recurrence = new Recurrence(new WeekDaySpecification().And(new EveryXthDaySpecification(Day(1, 1), 2)));

            // Every second day from the 1st gives 1, 3, 5, 7, 9, 11, 13. The weekday rule removes
            // 7 and 13, which fall on Sundays.
            Assert.Equal(new[] {1, 3, 5, 9, 11}, recurrence.FindAll(January).Select(d => d.Day));
            // The open lower end excludes day 1, so the first match is 3.
            Assert.Equal(3, recurrence.FindFirst(Range<DayPoint>.Create(Day(1, 1), Day(1, 14), false, true)).Day);
            Assert.Equal(11, recurrence.FindLast(January).Day);
            // The open upper end excludes 9, so the last match is 5.
            Assert.Equal(5, recurrence.FindLast(Range<DayPoint>.Create(Day(1, 1), Day(1, 9), true, false)).Day);
            // Day 7 is a Sunday, so the first match from the 6th on is 9.
            Assert.Equal(9, recurrence.FindFirst(Range<DayPoint>.ClosedFrom(Day(1, 6))).Day);
            Assert.True(recurrence.IsOccuring(Day(1, 9)));
            Assert.False(recurrence.IsOccuring(Day(1, 7)));
        }

        [Fact]
        public void HourMinuteAndSecondPointsStepAtTheirOwnPrecision()
        {
            var start = new DateTime(2024, 3, 10, 22, 30, 15, 500);

            // Hour points drop minutes and seconds, so the search starts at 22:00. Steps of 6
            // hours give 22:00, 04:00 and 10:00; 16:00 lies past the upper end, 12:30 next day.
            var hours = new Recurrence<HourPoint>(new EveryXthHourSpecification(new HourPoint(start), 6))
                .FindAll(Range<HourPoint>.Create(new HourPoint(start), new HourPoint(start.AddHours(14))));
            Assert.Equal(new[] {"10 22:00", "11 04:00", "11 10:00"}, hours.Select(p => p.Value.ToString("dd HH:mm")));

            var minutes = new Recurrence<MinutePoint>(new EveryXthMinuteSpecification(new MinutePoint(start), 15));
            // The range is half-open, so 23:30 is excluded and the last quarter hour found is
            // 23:15.
            var hour = Range<MinutePoint>.Create(new MinutePoint(start), new MinutePoint(start.AddHours(1)), true, false);
            Assert.Equal(new[] {"22:30", "22:45", "23:00", "23:15"}, minutes.FindAll(hour).Select(p => p.Value.ToString("HH:mm")));
            Assert.Equal("23:15", minutes.FindLast(hour).Value.ToString("HH:mm"));

            var seconds = new Recurrence<SecondPoint>(new EveryXthSecondSpecification(new SecondPoint(start), 10));
            // Points run every 10 seconds from 22:30:15. The open lower end at 22:30:25 excludes
            // that point, so the first match is 22:30:35.
            Assert.Equal("22:30:35", seconds.FindFirst(Range<SecondPoint>.OpenFrom(new SecondPoint(start.AddSeconds(10)))).Value.ToString("HH:mm:ss"));
            // Between 22:30:15 and 22:30:24, only the starting point matches.
            Assert.Equal("22:30:15", seconds.FindLast(Range<SecondPoint>.Create(new SecondPoint(start), new SecondPoint(start.AddSeconds(9)))).Value.ToString("HH:mm:ss"));
        }

        [Fact]
        public void SearchesThatCannotEndAreRefusedAndEmptyRangesFindNothing()
        {
            var recurrence = new Recurrence(new WeekEndSpecification());

            // A search must be bounded in the direction it moves. FindAll needs both ends,
            // FindFirst needs a lower end and FindLast needs an upper end; otherwise it throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => recurrence.FindAll(Range<DayPoint>.ClosedFrom(Day(1, 1))));
            Assert.Throws<ArgumentOutOfRangeException>(() => recurrence.FindFirst(Range<DayPoint>.ClosedUpTo(Day(1, 1))));
            Assert.Throws<ArgumentOutOfRangeException>(() => recurrence.FindLast(Range<DayPoint>.ClosedFrom(Day(1, 1))));

            var empty = Range<DayPoint>.Create(Day(1, 5), Day(1, 5), true, false);
            Assert.True(empty.IsEmpty);
            Assert.Empty(recurrence.FindAll(empty));
            Assert.Null(recurrence.FindFirst(empty));
            // Days 8 to 12 run Monday to Friday, so no weekend day is found and FindLast returns
            // null.
            Assert.Null(recurrence.FindLast(Range<DayPoint>.Create(Day(1, 8), Day(1, 12))));
        }

        [Theory]
        [InlineData("third Monday", 1, 15, true)]
        [InlineData("third Monday", 1, 22, false)]
        [InlineData("fifth Monday", 1, 29, true)]
        [InlineData("every second week", 1, 14, true)]
        [InlineData("every second week", 1, 8, false)]
        [InlineData("every second week", 1, 15, true)]
        [InlineData("every second month", 3, 1, true)]
        [InlineData("every second month", 2, 5, false)]
        [InlineData("every second month", 1, 30, false)]
        [InlineData("weekend", 1, 6, true)]
        [InlineData("weekend", 1, 8, false)]
        [InlineData("day of year 60", 2, 29, true)]
        [InlineData("listed", 2, 3, true)]
        [InlineData("listed", 2, 4, false)]
        [InlineData("date", 12, 25, true)]
        [InlineData("date", 12, 24, false)]
        public void DayRulesMatchTheirDays(string rule, int month, int day, bool expected)
        {
            ISpecification<DayPoint> specification;
            switch (rule)
            {
                case "third Monday": specification = new EveryXthDayOfWeekInMonthSpecification(DayOfWeek.Monday, 3); break;
                case "fifth Monday": specification = new EveryXthDayOfWeekInMonthSpecification(DayOfWeek.Monday, 5); break;
                // For the week cases to hold, weeks must start on Sunday: day 1 is in the start
                // week, 8 is in the next, and both 14 and 15 fall in the week after that.
                case "every second week": specification = new EveryXthWeekSpecification(Day(1, 1), 2); break;
                // Counting starts from the 31st, so the 30th, which comes earlier, does not match.
                // March matches as the second month after January.
                case "every second month": specification = new EveryXthMonthSpecification(Day(1, 31), 2); break;
                case "weekend": specification = new WeekEndSpecification(); break;
                // In a leap year, day 60 is 31 days of January plus 29 of February.
                case "day of year 60": specification = new DayOfYearSpecification(60); break;
                case "listed": specification = new ListSpecification(new[] {Day(2, 3), Day(5, 1)}); break;
                default: specification = new DateSpecification(Day(12, 25)); break;
            }

            Assert.Equal(expected, specification.IsSatisfiedBy(Day(month, day)));
        }

        [Fact]
        public void DayRulesParsedFromXmlDriveARecurrence()
        {
            // Matches days before 2025, in February, from the 24th on, that are not Sundays and
            // are either Saturdays or after the 25th.
            const string xml =
                "<And>" +
                "  <Year><Less>2025</Less></Year>" +
                "  <Month>2</Month>" +
                "  <Day><GreaterOrEqual Value='24'/></Day>" +
                "  <Not><DayOfWeek>sunday</DayOfWeek></Not>" +
                "  <Or><Date>Saturday</Date><Date><Greater>2024-02-25</Greater></Date></Or>" +
                "</And>";
            var specification = new DayPointSpecificationParser().Parse(xml);

            var days = new Recurrence(specification).FindAll(Range<DayPoint>.Create(Day(2, 1), Day(3, 5)));

            // The 24th is a Saturday, the 25th is a Sunday and is left out, and the 26th to the
            // 29th come after the 25th. The March days in the range fail the month rule.
            Assert.Equal(new[] {24, 26, 27, 28, 29}, days.Select(d => d.Day));
            // The same February day in 2025 fails the year rule.
            Assert.False(specification.IsSatisfiedBy(new DayPoint(new DateTime(2025, 2, 24))));
        }

        [Theory]
        [InlineData("<Day>x</Day>", false)]
        [InlineData("<Month>", false)]
        [InlineData("<Week>3</Week>", false)]
        [InlineData("<And><Day>x</Day><Month>2</Month></And>", true)]
        [InlineData("<Date>2024-02-03</Date>", true)]
        public void UnreadableDayRulesGiveNoRuleOrAreLeftOut(string xml, bool matches3February)
        {
            var specification = new DayPointSpecificationParser().Parse(xml);

            // Bad XML, an unreadable value and an unknown element each give null. Inside And, an
            // unreadable child is left out and the month rule alone still matches.
            Assert.Equal(matches3February, specification != null && specification.IsSatisfiedBy(Day(2, 3)));
        }
    }
}
