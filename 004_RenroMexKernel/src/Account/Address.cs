namespace RenroMex.Kernel.Account
{
    using System;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Runtime.Serialization;
    using Domain;

    /// <summary>
    /// An address is composed of 2-3 lines
    /// following by the city, state and zip code.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Address : ValueObject<Address>, IComparable<Address>, IComparable
    {
        /// <summary>
        /// Starts every part as an empty string rather than null, so ToString and comparisons see
        /// blanks, which are skipped when joining.
        /// </summary>
        public Address()
            : this("", "", "", "", "", "", "", "")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Address" /> class.
        /// </summary>
        /// <param name="addressLine1">The address line1.</param>
        /// <param name="addressLine2">The address line2.</param>
        /// <param name="addressLine3">The address line3.</param>
        /// <param name="county">The county.</param>
        /// <param name="city">The city.</param>
        /// <param name="state">The state.</param>
        /// <param name="country">The country.</param>
        /// <param name="zipCode">The zip code.</param>
        public Address(string addressLine1, string addressLine2, string addressLine3,
                       string county, string city, string state, string country, string zipCode)
        {
            // Each assignment goes through the base Set helper, so building an address raises the
            // same change handling as editing one field.
            this.Line1 = addressLine1;
            this.Line2 = addressLine2;
            this.Line3 = addressLine3;
            this.County = county;
            this.City = city;
            this.State = state;
            this.Country = country;
            this.ZipCode = zipCode;
        }

       
        /// <summary>
        /// Initializes a new instance of the <see cref="Address" /> class.
        /// </summary>
        /// <param name="addressLine1">The address line1.</param>
        /// <param name="addressLine2">The address line2.</param>
        /// <param name="addressLine3">The address line3.</param>
        /// <param name="city">The city.</param>
        /// <param name="state">The state.</param>
        /// <param name="country">The country.</param>
        /// <param name="zipCode">The zip code.</param>
        public Address(string addressLine1, string addressLine2, string addressLine3, string city, string state, string country,
                       string zipCode)
            : this(addressLine1, addressLine2, addressLine3, "", city, state, country, zipCode)
        {
        }
        #region Properties

        /// <summary>
        /// Gets the city that the customer resides in.
        /// </summary>
        /// <value>The city.</value>
        [DataMember]
        public string City
        {
            get { return this.city; }
            set { this.Set(() => this.City, ref this.city, value); }
        }

        /// <summary>
        /// Gets the country code that the customer resides in.
        /// </summary>
        /// <value>The country.</value>
        [DataMember]
        public string Country
        {
            get { return this.country; }
            set { this.Set(() => this.Country, ref this.country, value); }
        }

        /// <summary>
        /// Gets the county code that the customer resides in.
        /// </summary>
        /// <value>The county.</value>
        [DataMember]
        public string County
        {
            get { return this.county; }
            set { this.Set(() => this.County, ref this.county, value); }
        }

        /// <summary>
        /// Gets the address line line1.
        /// </summary>
        /// <value>The line1.</value>
        [DataMember]
        public string Line1
        {
            get { return this.line1; }
            set { this.Set(() => this.Line1, ref this.line1, value); }
        }


        /// <summary>
        /// Gets the address second line if present.
        /// </summary>
        /// <value>The line2.</value>
        [DataMember]
        public string Line2
        {
            get { return this.line2; }
            set { this.Set(() => this.Line2, ref this.line2, value); }
        }

        /// <summary>
        /// Gets the address third line if present.
        /// </summary>
        /// <value>The line3.</value>
        [DataMember]
        public string Line3
        {
            get { return this.line3; }
            set { this.Set(() => this.Line3, ref this.line3, value); }
        }

        /// <summary>
        /// Gets the state code that the customer resides in.
        /// </summary>
        /// <value>The state.</value>
        [DataMember]
        public string State
        {
            get { return this.state; }
            set { this.Set(() => this.State, ref this.state, value); }
        }

        /// <summary>
        /// Gets the zip code of the address.
        /// </summary>
        /// <value>The zip code.</value>
        [DataMember]
        public string ZipCode
        {
            get { return this.zipCode; }
            set { this.Set(() => this.ZipCode, ref this.zipCode, value); }
        }

        #endregion

        #region IComparable<Address> Members

        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A non-Address argument becomes null here and so compares as greater, the same as a
            // null Address.
            return this.CompareTo(obj as Address);
        }
        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public int CompareTo(Address other)
        {
            // Ordering uses the joined display text, not the fields, so two addresses whose blank
            // parts differ can compare as 0 while IsEqualTo says they differ.
            if (other != null)
            {
                // Ordinal comparison is case-sensitive and culture-independent, so "b st" sorts
                // after "B St".
                return string.CompareOrdinal(this.ToString(), other.ToString());
            }
            return 1;
        }

        #endregion

        /// <summary>
        /// Determines whether this instance is equal to.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// 	<c>true</c> if this instance is equal to the specified other; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsEqualTo(Address other)
        {
            // Every field takes part, including County, and the strings are compared exactly, so
            // case or extra spaces make two addresses unequal.
            return this.Line1 == other.Line1 &&
                   this.Line2 == other.Line2 &&
                   this.Line3 == other.Line3 &&
                   this.County == other.County &&
                   this.City == other.City &&
                   this.State == other.State &&
                   this.Country == other.Country &&
                   this.ZipCode == other.ZipCode;
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // City comes before County here, unlike the field order used in IsEqualTo; the sort
            // order depends on this sequence.
            var lines = new[] {this.Line1, this.Line2, this.Line3, this.City, this.County, this.State, this.Country, this.ZipCode};
            // Whitespace-only parts are dropped and the rest trimmed; for example Line1 " 1 Main
            // St ", City "Springfield", State "IL" with the rest blank gives "1 Main St,
            // Springfield, IL".
            var result = string.Join(", ", lines.Where(line => !string.IsNullOrWhiteSpace(line)).Select(line => line.Trim()));
            return result;
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> that represents this instance.
        /// </returns>
        public virtual string ToString(bool includeCountry, bool includeCounty, bool includeLine2, bool includeLine3)
        {
            // Excluded parts become empty strings, which the filter below then drops.
            var lines = new[] {this.Line1, includeLine2 ? this.Line2 : string.Empty, includeLine3 ? this.Line3 : string.Empty, this.City, includeCounty ? this.County : string.Empty, this.State, includeCountry ? this.Country : string.Empty, this.ZipCode};
            // This filter only drops null or empty parts, so a whitespace-only part stays in and
            // becomes an empty segment between commas after trimming.
            var result = string.Join(", ", lines.Where(line => !string.IsNullOrEmpty(line)).Select(line => line.Trim()));
            return result;
        }

        private string city;
        private string country;
        private string county;
        private string line1;
        private string line2;
        private string line3;
        private string state;
        private string zipCode;
    }
}
