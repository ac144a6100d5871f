/*
 * Extends IConverter so callers can register conversion functions per target type, taking either a
 * string or any object as input.
 */
using System;

namespace Zalsania.Kernel.Conversion
{
	public interface IConfigurableConverter : IConverter
	{
		void Add(Type type, Func<string, object> stringToObjFunc);

		void Add<T>(Func<string, object> stringToObjFunc);

		void Add(Type type, Func<object, object> objToObjFunc);

		void Add<T>(Func<object, object> objToObjFunc);
	}
}
