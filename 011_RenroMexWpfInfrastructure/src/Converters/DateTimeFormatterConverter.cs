/*
 * Turns a DateTime into a relative "time ago" text measured against ApplicationState.Now. When the
 * moment is in the future, or a week or more of calendar days back, it hands the value to
 * DateTimeConverter instead. By default the value is moved to local time first; a comma-separated
 * parameter containing "notlocal" skips that. Texts come from FindContent, which is given a key
 * and an English default.
 */
using System;
using System.Globalization;

namespace RenroMex.Wpf.Infrastructure.Converters
{
    public class DateTimeFormatterConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;
            // The unboxing cast throws for a non-DateTime value; null was already turned into null
            // above.
            var dateTime = (DateTime)value;

            var now = ApplicationState.Now.ToLocalTime();
            var converter = new DateTimeConverter();

            var convertToLocalDate = true;
            if (parameter != null)
            {
                // Tokens are lower-cased but not trimmed, so "NotLocal" matches while " notlocal"
                // after a comma does not.
                var paramVals = parameter.ToString().ToLowerInvariant().Split(',');

                foreach (string paramVal in paramVals)
                {
                    switch (paramVal)
                    {
                        case "notlocal":
                            convertToLocalDate = false;
                            break;
                    }
                }
            }
            
            if (convertToLocalDate)
            {
                // A value with no kind is read as UTC before the shift to local time.
                if (dateTime.Kind == DateTimeKind.Unspecified)
                    dateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
                dateTime = dateTime.ToLocalTime();
            }

            TimeSpan diff = now - dateTime;

            // A zero or negative gap (same instant or a future time) gets the full format of the
            // original, unconverted value, with the same parameter passed on.
            if (diff <= TimeSpan.Zero)
                return converter.Convert(value, targetType, parameter, culture);

            if (diff.TotalMinutes < 60)
            {
                if (diff.TotalMinutes < 1)
                    return FindContent("RenroMex.Common.DateTimeFormatter.Less1MinAgo", "less than a minute ago");

                // Minutes are truncated, so a gap of 59.9 minutes shows 59.
                return string.Format(
                    FindContent("RenroMex.Common.DateTimeFormatter.SomeMinAgo", "{0} minute(s) ago"),
                    (int)diff.TotalMinutes);
            }
            // Days are counted between calendar dates, not 24-hour spans: 23:30 seen at 00:40 the
            // next day is a 70-minute gap but reads "yesterday".
            var diffInDays = (int)(now.Date - dateTime.Date).TotalDays;
            if (diffInDays > 0)
            {
                if (diffInDays < 7)
                {
                    if (diffInDays == 1)
                    {
                        return FindContent("RenroMex.Common.DateTimeFormatter.Yesterday", "yesterday");
                    }

                    return string.Format(
                        FindContent("RenroMex.Common.DateTimeFormatter.SomeDaysAgo", "{0} day(s) ago"),
                        diffInDays);
                }

                return converter.Convert(value, targetType, parameter, culture);
            }

            // Only a gap of at least an hour on the same local date reaches here; 2 h 45 min shows
            // 2.
            var totalHours = (int)diff.TotalHours;

            return
                string.Format(FindContent("RenroMex.Common.DateTimeFormatter.SomeHoursAgo", "{0} hour(s) ago"),
                              totalHours);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
