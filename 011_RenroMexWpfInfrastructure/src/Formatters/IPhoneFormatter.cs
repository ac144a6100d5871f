/*
 * Declares one method that takes a phone string and returns a formatted string.
 */
namespace RenroMex.Wpf.Infrastructure.Formatters
{
	public interface IPhoneFormatter
	{
		string Format(string phone);
	}
}
