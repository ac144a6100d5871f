/*
 * Builds a culture that keeps the base culture's identity but sorts, compares and formats dates
 * the way a second culture does. The comparison and date settings are taken from the second
 * culture once, when the object is created.
 */
using System.Globalization;

namespace Zalsania.Kernel.Globalization
{
  /// <summary>
  /// An example of how another culture could be used to sort
  /// </summary>
  public class MixedCultureInfo : CultureInfo
  {
    private readonly CompareInfo additionalCompareInfo;
    private DateTimeFormatInfo dateTimeFormat;

    public MixedCultureInfo (string basicName, string additionalName)
      : base(basicName)
    {
      // The second culture is used only for its CompareInfo and DateTimeFormat. Every other
      // setting, such as the number format or Name, still comes from basicName through the base
      // constructor.
      var additional = new CultureInfo(additionalName);
      additionalCompareInfo = additional.CompareInfo;
      this.dateTimeFormat = additional.DateTimeFormat;
    }

    public override CompareInfo CompareInfo
    {
      get { return additionalCompareInfo; }
    }

    public override DateTimeFormatInfo DateTimeFormat
    {
      get { return dateTimeFormat; }
      // Assigning replaces only the format held in this instance's field.
      set { dateTimeFormat = value; }
    }
  }
}
