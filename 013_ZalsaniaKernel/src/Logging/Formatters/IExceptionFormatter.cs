/*
 * An object formatter that adds an overload taking an exception.
 */
using System;

namespace Zalsania.Kernel.Logging.Formatters
{
	public interface IExceptionFormatter : IObjectFormatter
	{
		String Format(Exception ex);
	}
}
