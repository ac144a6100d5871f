namespace RenroMex.Kernel.Account
{
    using System;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Domain;
    using Extensions;

    /// <summary>
    /// Holds a person's name
    /// </summary>
    [Serializable]
    [DataContract]
    public class Name : ValueObject<Name>, IComparable<Name>, IComparable
    {
        #region Properties

        /// <summary>
        /// Gets the first name of the person..
        /// </summary>
        /// <value>First name.</value>
        [DataMember]
        public string First
        {
            // First, Middle and Last are set through the base Set helper and are not trimmed when
            // set after construction.
            get { return this.first; }
            set { this.Set(() => this.First, ref this.first, value); }
        }

        /// <summary>
        /// Gets the middle name or initial of the person.
        /// </summary>
        /// <value>Middle name or initial.</value>
        [DataMember]
        public string Middle
        {
            get { return this.middle; }
            set { this.Set(() => this.Middle, ref this.middle, value); }
        }

        /// <summary>
        /// Gets the last name of the person.
        /// </summary>
        /// <value>Last name.</value>
        [DataMember]
        public string Last
        {
            get { return this.last; }
            set { this.Set(() => this.Last, ref this.last, value); }
        }

        /// <summary>
        /// An helper property that combines the name elements into a single displayable string
        /// </summary>
        public string Full { get { return ToString(); } }

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Name"/> class.
        /// </summary>
        /// <param name="first">The first name.</param>
        /// <param name="middle">The middle name or initial.</param>
        /// <param name="last">The last name.</param>
        public Name(string first, string middle, string last)
        {
            // Trimming happens only in the constructor; null parts stay null.
            this.First = first.SafeTrim();
            this.Last = last.SafeTrim();
            this.Middle = middle.SafeTrim();
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="Name" /> class from being created.
        /// </summary>
        private Name()
        {
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Determines whether this instance is equal to.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// 	<c>true</c> if this instance is equal to the specified other; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsEqualTo(Name other)
        {
            // Exact and case-sensitive, whereas CompareTo ignores case, so two names can compare
            // as 0 and still be unequal.
            return this.First == other.First &&
                   this.Middle == other.Middle &&
                   this.Last == other.Last;
        }
        public int CompareTo(Name other)
        {
            if (other != null)
            {
                // Uses the current culture, so the sort order can change with the thread culture.
                return string.Compare(this.ToString(), other.ToString(), StringComparison.CurrentCultureIgnoreCase);
            }
            return 1;
        }
        public int CompareTo(object obj)
        {
            return this.CompareTo(obj as Name);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Blank parts are skipped, so "Ann", null, "Lee" gives "Ann Lee" with no double space.
            var result = string.Join(" ", new[] {First, Middle, Last}.Where(it => !string.IsNullOrWhiteSpace(it)));
            return result;
        }

        #endregion

        #region Private

        private const string format = "{0} {1} {2}";
        private string first;
        private string middle;
        private string last;

        #endregion
    }
}
