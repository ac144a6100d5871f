/*
 * Converts between equivalent delegate types and wraps functions as comparers, returning null
 * whenever the input delegate is null.
 */
namespace Zalsania.Kernel.Extensions {
  using System;
  using System.Collections.Generic;

  using Zalsania.Kernel.Collections.Generic;

  public static class DelegateExtension {
    public static Predicate<T> ToPredicate<T>(this Func<T, bool> func) {
      // The new delegate is bound to the source's Invoke method, so calling it calls the original.
      return func != null ? func.Invoke : (Predicate<T>)null;
    }

    public static Func<T, bool> ToFunc<T>(this Predicate<T> func) {
      return func != null ? func.Invoke : (Func<T, bool>)null;
    }

    public static Comparison<T> ToComparison<T>(this Func<T, T, int> func) {
      return func != null ? func.Invoke : (Comparison<T>)null;
    }

    public static IComparer<T> ToComparer<T>(this Func<T, T, int> func) {
      return func != null ? new LambdaOrderComparer<T>(func) : (IComparer<T>)null;
    }

    public static IEqualityComparer<T> ToEqualityComparer<T>(this Func<T, T, bool> func, Func<T, int> hashFunc = null) {
      // Without a hash function every item hashes to 0, so hashed collections rely on the equality
      // function alone for every pair.
      return func != null ? new LambdaComparer<T>(func, hashFunc ?? (it => 0)) : (IEqualityComparer<T>)null;
    }

    public static Func<T, T, int> ToFunc<T>(this Comparison<T> func) {
      return func != null ? func.Invoke : (Func<T, T, int>)null;
    }

    public static Converter<T1, T2> ToConverter<T1, T2>(this Func<T1, T2> func) {
      return func != null ? func.Invoke : (Converter<T1, T2>)null;
    }
  }
}
