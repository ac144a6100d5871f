/*
 * Person-name value object with first, middle and last parts. The setters are public, so a name
 * can change after construction. Full joins the parts with spaces and leaves out a missing middle.
 * Initials calls InitialsWithDelimeter with a period. Both return an empty string when every part
 * is null or empty. Equality ignores case on all three parts.
 */
using System;
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Account

{
    public class Name : ValueObject<Name>
    {
        #region Props

        public string First { get; set; }

        public string Middle { get; set; }

        public string Last { get; set; }

        public string Initials
        {
            get { return InitialsWithDelimeter('.'); }
        }

        public string Full
        {
            get
            {
                bool noMiddle = String.IsNullOrEmpty(Middle);

                if (String.IsNullOrEmpty(First) && noMiddle && String.IsNullOrEmpty(Last))
                    return "";

                // A null or empty middle selects the two-part format, so John and Smith give "John
                // Smith". A null First still keeps the separating space, giving " Smith".
                return !noMiddle ? String.Format("{0} {1} {2}", First, Middle, Last) : String.Format("{0} {1}", First, Last);
            }
        }

        #endregion Props

        #region Consts

        /// <summary>
        /// Stores an empty middle, which Full and the initials treat the same as a null one.
        /// </summary>
        public Name(string first, string last)
            : this(first, "", last) { }

        public Name(string first, string middle, string last)
        {
            First = first;
            Middle = middle;
            Last = last;
        }

        #endregion Consts
        #region Display

        /// <summary>
        /// Takes the first character of each part, e.g. John Paul Smith with '.' gives "J.P.S"; a
        /// single empty First or Last contributes no character, e.g. only Smith gives ".S".
        /// </summary>
        public string InitialsWithDelimeter(char delimeter)
        {
            if (String.IsNullOrEmpty(First) && String.IsNullOrEmpty(Middle) && String.IsNullOrEmpty(Last))
                return "";

            if (!String.IsNullOrEmpty(Middle))
                return String.Format("{0}{1}{2}{3}{4}", FirstChar(First), delimeter, FirstChar(Middle), delimeter, FirstChar(Last));

            return String.Format("{0}{1}{2}", FirstChar(First), delimeter, FirstChar(Last));
        }

        private static string FirstChar(string part)
        {
            return String.IsNullOrEmpty(part) ? "" : part.Substring(0, 1);
        }

        /// <summary>
        /// First, Middle and Last fill format slots {0}, {1} and {2}, so "{2}, {0}" gives "Smith,
        /// John".
        /// </summary>
        public string ToString(string format)
        {
            return String.Format(format, First, Middle, Last);
        }



        #endregion Display

        #region Equals

        public override bool IsEqualTo(Name other)
        {
            if (other == null)
                return false;

            return String.Compare(First, other.First, StringComparison.OrdinalIgnoreCase) == 0 && String.Compare(Middle, other.Middle, StringComparison.OrdinalIgnoreCase) == 0 && String.Compare(Last, other.Last, StringComparison.OrdinalIgnoreCase) == 0;
        }

        #endregion Equals
    }
}
