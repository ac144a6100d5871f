using System;

namespace RenroMex.Wpf.Infrastructure.Caching
{
	/// <summary>
	/// Factory which also is able to unregister (cleanup) an object when it is not needed any more.
	/// </summary>
	public interface INamedObjectFactoryRegistry<in TName, TValue> : INamedObjectFactory<TName, TValue>
	{
		/// <summary>
		/// Returns a value indicating if there is a registered factory for the requested service.
		/// </summary>
		bool IsRegistered(TName name);

		/// <summary>
		/// Associates the factory function with the name of the object being created.
		/// </summary>
		/// <param name="name">The name of object the factory being registered corresponds to.</param>
		/// <param name="objectFactory">Factory function called to build the object.</param>
		void Register(TName name, Func<TValue> objectFactory);

		/// <summary>
		/// Unregisters the factory so the object will not be created any more.
		/// </summary>
		void Unregister(TName name);

		/// <summary>
		/// Defines the action to be performed when the object is unregistered (not needed any more), action to cleanup the resources can be defined.
		/// </summary>
		/// <param name="unregisterAction">The action to be performed.</param>
		void SetUnregisterAction(Action<TValue> unregisterAction);
	}



	/// <summary>
	/// Factory which creates an object of type <typeparamref name="TValue"/> named <typeparamref name="TName"/>.
	/// </summary>
	/// <typeparam name="TName">The type of name to be used to name created instance. E.q. we can use strings.</typeparam>
	/// <typeparam name="TValue">The type of instances created by the factory.</typeparam>
	public interface INamedObjectFactory<in TName, out TValue>
	{
		/// <summary>
		/// Gets a value that indicates if there is a shared object already created - if not, the <see cref="GetShared"/> will return null.
		/// </summary>
		bool HasSharedCreated { get; }

		/// <summary>
		/// Gets a new instance with the name <paramref name="name"/> similar to <see cref="Create"/>, but intances are shared, 
		/// so subsequent calls to the <see cref="GetShared"/> with the same name parameter return to the same object.
		/// </summary>
		TValue GetShared(TName name);

		/// <summary>
		/// Indicates whether a shared object with this name already exists, which lets a caller
		/// check without triggering creation through GetShared.
		/// </summary>
		bool IsSharedCreated(TName name);

		/// <summary>
		/// Creates a new instance of the type <typeparamref name="TValue"/> namend with the name <paramref name="name"/>.
		/// </summary>
		TValue Create(TName name);
	}
}
