/*
 * Registers or unregisters factories in bulk on string-keyed registries, keyed by Type.Name, the
 * name without namespace, so types sharing a simple name map to one entry.
 */
using System;
using System.Collections.Generic;

namespace RenroMex.Wpf.Infrastructure.Caching
{
	public static class NamedObjectFactoryRegistryExtensions
	{
		public static void Register<T>(this INamedObjectFactoryRegistry<string, T> factoryRegistry, IEnumerable<KeyValuePair<Type, Func<T>>> factories)
		{
			foreach (var factory in factories)
			{
				factoryRegistry.Register(factory.Key.Name, factory.Value);
			}
		}

		public static void Unregister<T>(this INamedObjectFactoryRegistry<string, T> factoryRegistry, IEnumerable<Type> types)
		{
			foreach (var type in types)
			{
				factoryRegistry.Unregister(type.Name);
			}
		}
	}
}
