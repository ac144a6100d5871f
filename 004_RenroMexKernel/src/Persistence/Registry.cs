/*
 * Loads every entry from the finder once, at construction, and answers all lookups from that
 * in-memory dictionary, so later changes in the source are not seen here.
 */
using System.Collections.Generic;
using Zalsania.Kernel.Specification;

namespace RenroMex.Kernel.Persistence
{
    public class Registry<TKey, TValue>
    {
        private readonly IDictionary<TKey, TValue> map;

        public Registry(IFinder<TKey, TValue> finder)
        {
            map = finder.FindAll();
        }

        public TValue FindById(TKey id)
        {
            return map[id];
        }

        public IDictionary<TKey, TValue> FindAll()
        {
            // Returns the cached dictionary itself, so callers share and can alter the registry's
            // contents.
            return map;
        }

        /// <summary>
        /// Builds a new dictionary with only the entries whose values satisfy the specification,
        /// leaving the cached map untouched.
        /// </summary>
        public IDictionary<TKey, TValue> FindBySpecification(ISpecification<TValue> specification)
        {
            var result = new Dictionary<TKey, TValue>();
            foreach (var key in map.Keys)
                if (specification.IsSatisfiedBy(map[key]))
                    result.Add(key, map[key]);
            return result;
        }
    }
}
