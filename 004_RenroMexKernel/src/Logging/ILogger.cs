using System;

namespace RenroMex.Kernel.Logging
{
	/// <summary>
	/// Joins both Zalsania logging contracts and adds an Error overload for exceptions.
	/// </summary>
	public interface ILogger : Zalsania.Kernel.Logging.IExceptionLogger, Zalsania.Kernel.Logging.ILogger
	{
		void Error(Exception error);
	}
}
