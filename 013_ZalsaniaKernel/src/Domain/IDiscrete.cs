/*
 * Two covariant read-only contracts: stepping to neighbouring values, and exposing a held value.
 */
namespace Zalsania.Kernel.Domain
{
	public interface IDiscrete<out T>
	{
		T Next { get; }

		T Prev { get; }
	}

    public interface IValueHolder<out T>
    {
        T Value { get; }

    }
}
