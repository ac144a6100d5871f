/*
 * Immutable postal address value object. All seven text parts are set once through a constructor
 * and compared as a group, ignoring case. The six-argument constructor forwards to the
 * seven-argument one with an empty county, so both paths assign every property. Equality and the
 * diagnostic text both cover all seven parts.
 */
using System;
using Zalsania.Kernel.Domain;

namespace Zalsania.Kernel.Account
{
    public class Address : ValueObject<Address>
    {
        #region Props

        public string StreetLine1 { get; private set; }

        public string StreetLine2 { get; private set; }

        public string City { get; private set; }

        public string County { get; private set; }

        public string Country { get; private set; }

        public string StateCode { get; private set; }

        public string ZipCode { get; private set; }

        #endregion

        /// <summary>
        /// Passes string.Empty as the county. An address built here therefore matches one built
        /// with an explicit empty county, but not one built with a null county.
        /// </summary>
        public Address(string zipCode, string country, string stateCode, string city, string streetLine1, string streetLine2)
            : this(zipCode, country, stateCode, string.Empty, city, streetLine1, streetLine2) { }

        public Address(string zipCode, string country, string stateCode, string county, string city, string streetLine1, string streetLine2)
        {
            ZipCode = zipCode;
            Country = country;
            StateCode = stateCode;
            County = county;
            City = city;
            StreetLine1 = streetLine1;
            StreetLine2 = streetLine2;
        }

        #region Equals

        /// <summary>
        /// Every part is compared ordinally, ignoring case, so "Main St" equals "MAIN ST". Two null
        /// parts count as equal, but a null part never equals a string, not even an empty one.
        /// </summary>
        public override bool IsEqualTo(Address other)
        {
            if (other == null)
                return false;

            return String.Compare(StreetLine1, other.StreetLine1, StringComparison.OrdinalIgnoreCase) == 0 &&
                String.Compare(StreetLine2, other.StreetLine2, StringComparison.OrdinalIgnoreCase) == 0 &&
                String.Compare(City, other.City, StringComparison.OrdinalIgnoreCase) == 0 &&
                String.Compare(County, other.County, StringComparison.OrdinalIgnoreCase) == 0 &&
                String.Compare(Country, other.Country, StringComparison.OrdinalIgnoreCase) == 0 &&
                String.Compare(StateCode, other.StateCode, StringComparison.OrdinalIgnoreCase) == 0 &&
                String.Compare(ZipCode, other.ZipCode, StringComparison.OrdinalIgnoreCase) == 0;
        }

        #endregion

        public override string ToString()
        {
            return String.Format("ZipCode={0}, Country={1}, StateCode={2}, County={3}, City={4}, StreetLine1={5}, StreetLine2={6}", ZipCode, Country, StateCode, County, City, StreetLine1, StreetLine2);
        }
    }
}
