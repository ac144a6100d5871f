namespace Zalsania.Kernel.Logging.Formatters
{
	public interface IObjectFormatter
	{
		/// <summary>
		/// Converts the object that is processed to a string.
		/// </summary>
		string Format(object message);
	}
}
