namespace RenroMex.Kernel.Account
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Zalsania.Kernel.Extensions;

    /// <summary>
    /// Translates address elements, i.e. Country, State and Address lines
    /// between codes and display text
    /// </summary>
    public class AddressInternationalizer
    {
        /// <summary>
        /// Maps country code to that country's states keyed by state code; both levels use the
        /// comparer given to the constructor.
        /// </summary>
        private IDictionary<string, Dictionary<string, State>> CountryStates { get; set; }

        public IDictionary<string, Country> Countries { get; private set; }

        /// <summary>
        /// initializes a new instance of <see cref="AddressInternationalizer"/>
        /// </summary>
        /// <param name="countries">list of countries</param>
        /// <param name="states">list of states</param>
        /// <param name="equalityComparer">
        ///     Optional parameter to compare country codes and state codes when building the internal dictionaries.
        ///     Defaults to <see cref="StringComparer.InvariantCultureIgnoreCase"/>
        /// </param>
        public AddressInternationalizer(IEnumerable<Country> countries, IEnumerable<State> states, IEqualityComparer<string> equalityComparer = null)
        {
            // Country and state codes match case-insensitively unless a comparer is supplied.
            equalityComparer = equalityComparer ?? StringComparer.InvariantCultureIgnoreCase;
            // Duplicate country codes keep the first country in input order; a null list yields an
            // empty dictionary.
            this.Countries = (countries ?? new Country[0])
                .GroupBy(it => it.Code, equalityComparer)
                .ToDictionary(gr => gr.Key, gr => gr.First(), equalityComparer);
            // States whose country code matches no known country are dropped, and countries with
            // no states get no entry, so HasStates is false for them.
            this.CountryStates = this.Countries.GroupJoin(states ?? new State[0], it => it.Key, it => it.CountryCode, (it, localStates) => new
                {
                    it.Key,
                    States = localStates.GroupBy(state => state.Code, equalityComparer).ToDictionary(gr => gr.Key, gr => gr.First(), equalityComparer)
                }, equalityComparer)
                .Where(it => it.States.Any())
                .ToDictionary(it => it.Key, it => it.States, equalityComparer);
        }

        /// <summary>
        /// Determine if a country code is known
        /// </summary>
        /// <param name="countryCode">the country code to check</param>
        /// <returns>true when country code is known</returns>
        public bool HasCountry(string countryCode)
        {
            return this.Countries.SafeContainsKey(countryCode);
        }

        /// <summary>
        /// Determines if states are defined for a country
        /// </summary>
        /// <param name="countryCode">the country code to check</param>
        /// <returns>true when the country has states associated with it.</returns>
        public bool HasStates(string countryCode)
        {
            return CountryStates.SafeContainsKey(countryCode);
        }

        /// <summary>
        /// Gets the states defined for a country
        /// </summary>
        /// <param name="countryCode">the country code to get states for</param>
        /// <returns>the states for the country</returns>
        public IDictionary<string, State> GetStates(string countryCode)
        {
            // Returns a new empty dictionary for unknown countries, so callers never get null.
            return CountryStates.SafeGetValue(countryCode) ?? new Dictionary<string, State>();
        }
    }
}
