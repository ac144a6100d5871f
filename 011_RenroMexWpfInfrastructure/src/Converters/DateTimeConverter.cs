/*
 * Formats a DateTime for display in the culture named by the context's "Language" entry, or else
 * the thread culture, ignoring the binding's culture. A short date with a two-digit year, a
 * variant without the year, and the short time pattern are derived once per DateTimeFormatInfo and
 * cached. Comma-separated options in the parameter choose whether to show the date, the time and
 * the year, and whether to convert to local time. By default it shows the date only, converted to
 * local time, with the year dropped for the current year.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Zalsania.Kernel.Extensions;
using RenroMex.Kernel.Context;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Wpf.Infrastructure.Converters
{
  public class DateTimeConverter : BaseConverter
  {
    readonly IDictionary<DateTimeFormatInfo, FormatStrings> dateTimeFormats
      = new Dictionary<DateTimeFormatInfo, FormatStrings>();

    /// <summary>
    /// Cached per DateTimeFormatInfo instance; CultureInfo.GetCultureInfo returns the same culture
    /// for a name, so each language is cached once.
    /// </summary>
    FormatStrings GetFormatStrings(CultureInfo culture)
    {
      var dateTimeFormatInfo = culture != null
        ? culture.DateTimeFormat
        : (DateTimeFormatInfo.CurrentInfo ?? DateTimeFormatInfo.InvariantInfo);

      var ret = dateTimeFormats.SafeGetValue(dateTimeFormatInfo);
      if (ret != null)
        return ret;

      return dateTimeFormats[dateTimeFormatInfo] = new FormatStrings((dateTimeFormatInfo));
    }

    class FormatStrings
    {
      public string TimeFormat { get; private set; }
      public string DateFormat { get; private set; }
      public string DateFormatWithoutYear { get; private set; }

      public FormatStrings(DateTimeFormatInfo dtFormatInfo)
      {
        TimeFormat = dtFormatInfo.ShortTimePattern;

        // For example, "M/d/yyyy" becomes "M/d/yy".
        DateFormat = dtFormatInfo.ShortDatePattern.Replace("yyyy", "yy");

        // Strips every run of year specifiers, with or without %: "M/d/yy" becomes "M/d/", and
        // "yy-MM-dd" becomes "-MM-dd".
        var FormatWithoutYear = Regex.Replace(DateFormat, "(%?y)+", "");
        // Trims leading and trailing characters up to the first and last M or d, so "M/d/" becomes
        // "M/d" and "-MM-dd" becomes "MM-dd".
        FormatWithoutYear = string.Concat(FormatWithoutYear.SkipWhile(ch => { return !("Md").Contains(ch); })
          .Reverse()
          .SkipWhile(ch => { return !("Md").Contains(ch); })
          .Reverse());
        // Collapses a separator doubled where the year sat in the middle, so "M//d" becomes "M/d".
        FormatWithoutYear = FormatWithoutYear.Replace("//", "/").Replace("--", "-").Replace("..", ".").Replace(",,", ",");
        DateFormatWithoutYear = FormatWithoutYear;
      }
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
        return null;

      // The binding's culture argument is overwritten here.
      culture = System.Threading.Thread.CurrentThread.CurrentCulture;
      if (!string.IsNullOrWhiteSpace(Context.Instance.Read("Language")))
        culture = CultureInfo.GetCultureInfo(Context.Instance.Read("Language"));

      var formatStrings = GetFormatStrings(culture);
      var dt = (DateTime)value;
      var now = ApplicationState.Now.ToLocalTime();
      var showDate = true;
      var showTime = false;
      var showThisYear = false;
      var showToday = true;
      var toLocal = true;

      if (parameter != null)
      {
        // Options are not trimmed, so " excludedate" after a comma and a space matches nothing.
        // Unknown options are ignored, and a later option overrides an earlier one.
        var options = parameter.ToString().ToLowerInvariant().Split(',');
        foreach (var option in options)
        {
          switch (option)
          {
            case "includedate":
              showDate = true;
              break;
            case "excludedate":
              showDate = false;
              break;
            case "includetime":
              showTime = true;
              break;
            case "excludetime":
              showTime = false;
              break;
            case "includethisyear":
              showThisYear = true;
              break;
            case "excludethisyear":
              showThisYear = false;
              break;
            case "includethisdate":
              showToday = true;
              break;
            case "excludethisdate":
              showToday = false;
              break;
            case "notlocal":
              toLocal = false;
              break;
          }
        }
      }

      if (toLocal)
      {
        // An Unspecified value is treated as UTC before conversion. A Local value passes through
        // ToLocalTime unchanged.
        if (dt.Kind == DateTimeKind.Unspecified)
        {
          dt = DateTime.SpecifyKind(dt, DateTimeKind.Utc);
        }
        dt = dt.ToLocalTime();
      }

      var parts = new List<string>();
      // The date is added whenever the time is hidden, so "excludedate" alone still shows it. With
      // "includetime,excludethisdate", a value from today shows only the time, and a value from
      // another day shows both date and time.
      if ((showDate && (showToday || dt.Date != now.Date)) || !showTime)
      {
        // The year appears when includethisyear is set or the value falls in a different year from
        // now.
        parts.Add(showThisYear || dt.Year != now.Year ? formatStrings.DateFormat : formatStrings.DateFormatWithoutYear);
      }

      if (showTime)
      {
        parts.Add(formatStrings.TimeFormat);
      }

      var formatString = string.Join(" ", parts);

      return dt.ToString(formatString, culture);
    }
    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
