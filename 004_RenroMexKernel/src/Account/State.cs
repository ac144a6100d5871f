namespace RenroMex.Kernel.Account
{
    using System;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Domain;

    /// <summary>
    /// Represents a state/province for a given country
    /// </summary>
    [Serializable]
    [DataContract]
    public class State : ValueObject<State>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="State" /> class.
        /// </summary>
        public State()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="State" /> class.
        /// </summary>
        /// <param name="countryCode">The country code.</param>
        /// <param name="code">The code.</param>
        /// <param name="name">The name.</param>
        public State(string countryCode, string code, string name)
        {
            // CountryCode is what AddressInternationalizer joins on to group states under their
            // country.
            this.CountryCode = countryCode;
            this.Code = code;
            this.Name = name;
        }

        /// <summary>
        /// Gets the country code for the state.
        /// </summary>
        [DataMember]
        public string CountryCode
        {
            get { return this.countryCode; }
            set { this.Set(() => this.CountryCode, ref this.countryCode, value); }
        }

        /// <summary>
        /// Gets the state code.
        /// </summary>
        /// <value>The code.</value>

        [DataMember]
        public string Code
        {
            get { return this.code; }
            set { this.Set(() => this.Code, ref this.code, value); }
        }

        /// <summary>
        /// Gets the name of the state.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public string Name
        {
            get { return this.name; }
            set { this.Set(() => this.Name, ref this.name, value); }
        }

        /// <summary>
        /// Determines whether this instance is equal to.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// 	<c>true</c> if this instance is equal to the specified other; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsEqualTo(State other)
        {
            // All three fields must match exactly, with case-sensitive comparison.
            return this.Code == other.Code &&
                   this.CountryCode == other.CountryCode &&
                   this.Name == other.Name;
        }
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Blank parts are dropped, so a state with only a code prints just the code, with no
            // separator.
            var result = string.Join(" - ", new[] {this.Code, this.Name}.Where(it => !string.IsNullOrWhiteSpace(it)));
            return result;
        }

        #region Private

        private string countryCode;
        private string code;
        private string name;

        #endregion
    }
}
