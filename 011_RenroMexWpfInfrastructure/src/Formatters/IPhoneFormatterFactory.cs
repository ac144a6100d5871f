/*
 * Declares how to get an IPhoneFormatter picked by a country name string.
 */
namespace RenroMex.Wpf.Infrastructure.Formatters
{
	public interface IPhoneFormatterFactory
	{
		IPhoneFormatter CreateForCountry(string countryName);
	}
}
