/*
 * Declares per-type registration of open callbacks, opening an object with or without string-keyed
 * options, and typed option lookup with a default value.
 */
using System;
using System.Collections.Generic;

namespace RenroMex.Wpf.Infrastructure.Openers
{
	public interface IOpener
	{
		void Register<T>(Action<T> openCallback);
		void Unregister<T>();
		void Open<T>(T objectToOpen);
		void Open<T>(T objectToOpen, IDictionary<string, object> options);
		TV GetOption<TV>(string optionName, TV defaultValue = default(TV), object objectToOpen = null);
	}
}
