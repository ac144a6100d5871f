/*
 * Converts a value of T one way and back again.
 */
using System;

namespace Zalsania.Kernel.UriManipulation
{
    public interface IConverter<T>
    {
        T Convert(T value);

        T ConvertBack(T value);
    }
}
