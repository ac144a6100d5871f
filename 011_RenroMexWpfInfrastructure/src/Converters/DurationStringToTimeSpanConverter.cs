/*
 * Parses text such as "1:30", "2 15" or "45" into a TimeSpan of hours and minutes for bindings;
 * conversion back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RenroMex.Wpf.Infrastructure.Converters
{
    public class DurationStringToTimeSpanConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var durationAsstring = value as string;
            if (durationAsstring == null)
            {
                return null;
            }

            int hours;
            int minutes;
            List<string> durations = new List<string>();

            durationAsstring = durationAsstring.Trim();
            // A lone number counts as minutes: "90" becomes hours "0" and minutes "090", giving 1
            // hour 30 minutes.
            if (durationAsstring.IndexOf(':') == -1 && durationAsstring.IndexOf(' ') == -1)
            {
                durations.Add("0");
                durations.Add("0" + durationAsstring);
            }
            else
            {
                string[] di = durationAsstring.Split(new char[] { ':', ' ' });
                // Blank parts count as zero, so "1:" gives one hour; more than two parts, as in
                // "1:2:3", or a non-numeric part returns null below.
                durations = di.Select(it => string.IsNullOrWhiteSpace(it) ? "0" : it).ToList();
            }

            if (durations.Count() > 2 || !int.TryParse(durations[0], out hours) || !int.TryParse(durations[1], out minutes))
            {
                return null;
            }
            return TimeSpan.FromHours(hours) + TimeSpan.FromMinutes(minutes);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
