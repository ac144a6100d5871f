/*
 * Holds a pair of strings and converts them to and from a single text of the form "from|to".
 */
using System;
using System.Diagnostics.Contracts;
using System.Linq;


namespace RenroMex.Kernel.Ranges
{
    public class RangeItem
    {
        #region Const

        private const string valueDelimeter = "|";

        #endregion



        #region Properties

        public string From { get; private set; }

        public string To { get; private set; }

        #endregion

        #region .ctor

        public RangeItem(string from, string to)
        {
            From = from;
            To = to;
        }

        /// <summary>
        /// Null or empty text leaves both parts null. Pieces after the second are ignored: "1|2|3"
        /// gives From "1" and To "2", while "5" gives From "5" and To null.
        /// </summary>
        public RangeItem(string value)
        {
            if (string.IsNullOrEmpty(value))
                return;

            var values = value.Split(new[] { valueDelimeter }, StringSplitOptions.None).ToList();

            if (values.Count == 0)
                return;

            if (values.Count > 0)
                From = values[0];

            if (values.Count > 1)
                To = values[1];
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<String>() != null);

            // Null parts are written as empty text, so From null and To "2" give "|2".
            return string.Format("{0}{1}{2}", From, valueDelimeter, To);
        }

        #endregion

        #region Methods
        
        public static RangeItem Parse(string value)
        {
            return new RangeItem(value);
        }

        #endregion
    }
}
