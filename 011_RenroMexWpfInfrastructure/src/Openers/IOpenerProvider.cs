/*
 * Has the same members as IOpener under opener-prefixed names: per-type callback registration,
 * opening with or without options, and typed option lookup with a default.
 */
using System;
using System.Collections.Generic;

namespace RenroMex.Wpf.Infrastructure.Openers
{
	public interface IOpenerProvider
	{
		void RegisterOpener<T>(Action<T> openCallback);
		void UnregisterOpener<T>();
		void Open<T>(T objectToOpen);
		void Open<T>(T objectToOpen, IDictionary<string, object> options);
		TV GetOpenerOption<TV>(string optionName, TV defaultValue = default(TV), object objectToOpen = null);
	}
}
