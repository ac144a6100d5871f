/*
 * Hands out one named-object registry per value type, created on first request and reused
 * afterwards; derived classes can supply another registry through CreateFactory.
 */
using System;
using System.Collections.Concurrent;

namespace RenroMex.Wpf.Infrastructure.Caching
{
	public class NamedObjectFactoryFactory<TName> : INamedObjectFactoryFactory<TName>
	{
		private readonly ConcurrentDictionary<Type, object> factoryDictionary = new ConcurrentDictionary<Type, object>();

		public INamedObjectFactoryRegistry<TName, TValue> GetFactory<TValue>()
		{
			// GetOrAdd may run the creator more than once under contention, but only one registry
			// is stored and returned.
			return this.factoryDictionary.GetOrAdd(typeof(TValue), type => this.CreateFactory<TValue>()) as INamedObjectFactoryRegistry<TName, TValue>;
		}

		protected virtual INamedObjectFactoryRegistry<TName, TValue> CreateFactory<TValue>()
		{
			return new NamedObjectFactory<TName, TValue>();
		}
	}
}
