/*
 * Formats North American numbers by removing non-digits and grouping them 3-3-4. With eleven or
 * more digits they are grouped 1-3-3-rest instead.
 */
using System.Text.RegularExpressions;

namespace RenroMex.Wpf.Infrastructure.Formatters
{
    public class NorthAmericanPhoneFormatter : IPhoneFormatter
    {
        public string Format(string phone)
        {
            if (string.IsNullOrEmpty(phone))
            {
                return phone;
            }
            var tidy = Regex.Replace(phone, @"\D", "");

            if (tidy.Length < 11)
            {
                // Short input is padded with underscores so the substrings never overrun, e.g.
                // 55512 becomes 555-12_-____.
                tidy = tidy.PadRight(10, '_');
                tidy = string.Format("{0}-{1}-{2}", tidy.Substring(0, 3), tidy.Substring(3, 3), tidy.Substring(6, 4));
            }
            else
            {
                tidy = string.Format("{0}-{1}-{2}-{3}", tidy.Substring(0, 1), tidy.Substring(1, 3), tidy.Substring(4, 3), tidy.Substring(7));
            }

            return tidy;
        }
    }
}
