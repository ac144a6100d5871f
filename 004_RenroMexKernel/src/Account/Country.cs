namespace RenroMex.Kernel.Account
{
    using System;
    using System.Diagnostics.Contracts;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Domain;

    /// <summary>
    /// Equality needs Code, Name and CallingCode to match, so the same code with a different name
    /// counts as a different country.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Country : ValueObject<Country>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Country" /> class.
        /// </summary>
        public Country()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Country" /> class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="name">The name.</param>
        /// <param name="callingcode">The calling code</param>
        public Country(string code, string name, string callingcode = "")
        {
            // The calling code defaults to an empty string rather than null when omitted.
            this.Code = code;
            this.Name = name;
            CallingCode = callingcode;
        }

        /// <summary>
        /// Gets the country code.
        /// </summary>
        /// <value>The code.</value>
        [DataMember]
        public string Code
        {
            get { return this.code; }
            set { this.Set(() => this.Code, ref this.code, value); }
        }

        /// <summary>
        /// Gets the name of the country.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name
        {
            get { return this.name; }
            set { this.Set(() => this.Name, ref this.name, value); }
        }

        /// <summary>
        /// Gets the country calling code.
        /// </summary>
        /// <value>The calling code.</value>
        [DataMember]
        public string CallingCode
        {
            get { return this.callingCode; }
            set { this.Set(() => this.CallingCode, ref this.callingCode, value); }
        }

        #region Overrides

        /// <summary>
        /// Determines whether this instance is equal to.
        /// </summary>
        /// <param name="other">The other country.</param>
        /// <returns>
        /// 	<c>true</c> if this instance is equal to the specified other; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsEqualTo(Country other)
        {
            // Plain string equality here is case-sensitive, unlike the dictionary lookups in
            // AddressInternationalizer.
            return this.Code == other.Code &&
                   this.Name == other.Name &&
                   this.CallingCode == other.CallingCode;
        }
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // For example Code "US" and Name "United States" give "US - United States"; a null
            // part leaves only the separator.
            var result = string.Format("{0} - {1}", this.Code, this.Name);
            return result;
        }

        #endregion

        private string code;
        private string name;
        private string callingCode;
    }
}
