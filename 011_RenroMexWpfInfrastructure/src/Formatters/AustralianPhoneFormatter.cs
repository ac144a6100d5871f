/*
 * Formats Australian numbers for display by removing every non-digit and regrouping the digits by
 * count and leading digits. Eleven digits get a plus and a two-digit prefix. Ten digits starting
 * with 0, or with 1300, 1800 or 1900, are split into three groups. Eight and six digits are split
 * into halves. Any other length or pattern comes back as bare digits.
 */
using System.Text.RegularExpressions;

namespace RenroMex.Wpf.Infrastructure.Formatters
{
    public class AustralianPhoneFormatter : IPhoneFormatter
    {
        public string Format(string phone)
        {
            if (string.IsNullOrEmpty(phone))
            {
                // Null or empty input is returned unchanged rather than as an empty digit string.
                return phone;
            }
            var tidy = Regex.Replace(phone, @"\D", "");

            switch (tidy.Length)
            {
                case 11:
                    // A third digit of 4 marks a mobile, e.g. 61412345678 becomes +61 412 345 678.
                    // Otherwise 61298765432 becomes +61 2 9876 5432.
                    if (tidy[2] == '4')
                    {
                        // Mobile: +61 4xx xxx xxx
                        tidy = string.Format("+{0} {1} {2} {3}", tidy.Substring(0, 2), tidy.Substring(2, 3), tidy.Substring(5, 3), tidy.Substring(8, 3));
                    }
                    else
                    {
                        // Phone: +61 x xxxx xxxx
                        tidy = string.Format("+{0} {1} {2} {3}", tidy.Substring(0, 2), tidy.Substring(2, 1), tidy.Substring(3, 4), tidy.Substring(7, 4));
                    }
                    break;

                case 10:
                    // A leading 0 is a domestic number: 0412345678 becomes 0412 345 678, and
                    // 0298765432 becomes 02 9876 5432.
                    if (tidy[0] == '0')
                    {
                        if (tidy[1] == '4')
                        {
                            // Mobile: 04xx xxx xxx
                            tidy = string.Format("{0} {1} {2}", tidy.Substring(0, 4), tidy.Substring(4, 3), tidy.Substring(7, 3));
                        }
                        else
                        {
                            // Phone: 0x xxxx xxxx
                            tidy = string.Format("{0} {1} {2}", tidy.Substring(0, 2), tidy.Substring(2, 4), tidy.Substring(6, 4));
                        }
                    }
                    else if (tidy[0] == '1' && tidy[2] == '0')
                    {
                        // Phone: 1800 xxx xxx, 1300 xxx xxx, 1900 xxx xxx
                        if (tidy[1] == '3' || tidy[1] == '8' || tidy[1] == '9')
                        {
                            // Only this 13/18/19-then-0 shape is grouped, e.g. 1800123456 becomes
                            // 1800 123 456. Other ten-digit strings, such as 1234567890, fall
                            // through with digits only.
                            tidy = string.Format("{0} {1} {2}", tidy.Substring(0, 4), tidy.Substring(4, 3), tidy.Substring(7, 3));
                        }
                    }
                    break;

                case 8: // Phone: xxxx xxxx
                    tidy = string.Format("{0} {1}", tidy.Substring(0, 4), tidy.Substring(4, 4));
                    break;

                case 6: // Phone: xxx xxx
                    tidy = string.Format("{0} {1}", tidy.Substring(0, 3), tidy.Substring(3, 3));
                    break;
            }

            // Unhandled lengths, e.g. nine digits, come back stripped of punctuation but
            // ungrouped.
            return tidy;
        }
    }
}
