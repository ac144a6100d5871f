/*
 * Picks a phone formatter by country name. "au" in any letter case gets the Australian formatter;
 * every other value, null included, gets the North American one.
 */
using System;

namespace RenroMex.Wpf.Infrastructure.Formatters
{
    public class PhoneFormatterFactory : IPhoneFormatterFactory
    {
        public IPhoneFormatter CreateForCountry(string countryName)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Equals(countryName, "au"))
            {
                return new AustralianPhoneFormatter();
            }
            
            return new NorthAmericanPhoneFormatter();
        }
    }
}
