/*
 * Converts a string or an object to a target type, given at runtime or generically.
 */
using System;

namespace Zalsania.Kernel.Conversion
{
	public interface IConverter
	{
		object ChangeType(string str, Type toType);

		T ChangeType<T>(string str);

		object ChangeType(object obj, Type toType);
		
		T ChangeType<T>(object obj);
	}
}
