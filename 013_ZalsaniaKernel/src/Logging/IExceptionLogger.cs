/*
 * A logger that can also log exceptions, with Info as the default level.
 */
using System;

namespace Zalsania.Kernel.Logging
{
	public interface IExceptionLogger : ILogger
	{
		void Log(Exception exception, Level level = Level.Info);
	}
}
