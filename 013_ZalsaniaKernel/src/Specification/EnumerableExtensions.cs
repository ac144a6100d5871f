/*
 * Lets LINQ operators take a specification in place of a predicate by passing its IsSatisfiedBy as
 * a method group. Results follow LINQ, so All is true on an empty source, unlike
 * AllItemsMeetSpecification.
 */
using System.Collections.Generic;
using System.Linq;

namespace Zalsania.Kernel.Specification
{
    public static class EnumerableExtensions
    {
        public static bool Any<T>(this IEnumerable<T> source, ISpecification<T> specification)
        {
            return source.Any(specification.IsSatisfiedBy);
        }

        public static bool All<T>(this IEnumerable<T> source, ISpecification<T> specification)
        {
            return source.All(specification.IsSatisfiedBy);
        }

        public static int Count<T>(this IEnumerable<T> source, ISpecification<T> specification)
        {
            return source.Count(specification.IsSatisfiedBy);
        }

        public static long LongCount<T>(this IEnumerable<T> source, ISpecification<T> specification)
        {
            return source.LongCount(specification.IsSatisfiedBy);
        }

        public static IEnumerable<T> Where<T>(this IEnumerable<T> source, ISpecification<T> specification)
        {
            // Where is deferred, so the specification runs only when the result is enumerated, and
            // again on each new enumeration.
            return source.Where(specification.IsSatisfiedBy);
        }
    }
}
