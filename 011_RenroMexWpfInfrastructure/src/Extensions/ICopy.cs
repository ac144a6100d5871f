/*
 * Declares a parameterless Copy returning T; since T is covariant, an ICopy<Derived> can be used
 * as an ICopy<Base>.
 */
namespace RenroMex.Wpf.Infrastructure.Extensions
{
	public interface ICopy<out T>
	{
		T Copy();
	}
}
