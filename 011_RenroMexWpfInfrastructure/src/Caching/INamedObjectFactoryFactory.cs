namespace RenroMex.Wpf.Infrastructure.Caching
{
	/// <summary>
	/// Provides <see cref="INamedObjectFactoryRegistry{TName,TValue}"/>s for objects by type
	/// </summary>
	/// <typeparam name="TName">The type used to name the objects</typeparam>
	public interface INamedObjectFactoryFactory<in TName>
	{
		/// <summary>
		/// Gets an instance of <see cref="INamedObjectFactoryRegistry{TName,TValue}"/> for the specified object type.
		/// </summary>
		INamedObjectFactoryRegistry<TName, T> GetFactory<T>();
	}
}
