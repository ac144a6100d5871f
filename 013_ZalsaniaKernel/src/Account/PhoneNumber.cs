/*
 * Phone-number value object that keeps only the digits of its input. For display it lays those
 * digits into a pattern of '#' placeholders. Equality compares the stored digit strings exactly.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Account
{
    public class PhoneNumber : ValueObject<PhoneNumber>, IValueHolder<string>
    {
        #region Props

        public string Value { get; set; }
        #endregion Props

        #region Contructors

        public PhoneNumber(string value)
        {
            // Removes every non-digit, so "(555) 123-4567" is stored as "5551234567". Null or
            // empty input becomes an empty string.
            Value = !String.IsNullOrEmpty(value) ? Regex.Replace(value, "[^\\d]", String.Empty) : "";
        }

        public PhoneNumber(double value)
        {
            Value = value.ToString(CultureInfo.InvariantCulture);
        }

        #endregion Contructors

        #region ToString

        /// <summary>
        /// Each '#' takes the next stored digit, and any other character is copied as is. The loop
        /// stops as soon as the digits run out, and Remove(j) drops the unfilled tail. So "55512"
        /// with "(###) ###-####" gives "(555) 12". Digits beyond the last '#' are left out.
        /// </summary>
        public string ToString(string format)
        {
            if (String.IsNullOrEmpty(Value))
                return Value;

            char[] gapChars = new char[format.Length];

            int i = 0;
            char[] inputChars = Value.ToCharArray();
            int j;
            for (j = 0; j < format.Length; j++)
            {
                if (i >= inputChars.Length)
                    break;

                char symbol = format[j];
                if (symbol.Equals('#'))
                {
                    gapChars[j] = inputChars[i++];
                    continue;
                }

                gapChars[j] = symbol;
            }

            string formatted = new string(gapChars);

            if (j >= format.Length)
                return formatted;

            return formatted.Remove(j);
        }

        #endregion ToString

        #region Equals

        public override bool IsEqualTo(PhoneNumber other)
        {
            return other != null && String.Equals(Value, other.Value);
        }


        #endregion Equals
    }
}
