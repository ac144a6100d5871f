/*
 * A keyed store of object sequences that callers can test for, add to and look up by string key.
 */
namespace RenroMex.Kernel.List
{
    using System;
    using System.Collections.Generic;
    using Zalsania.Kernel.Extensions;


    public class ListRepository
    {
        #region Constructors and Destructors

        public ListRepository(IDictionary<string, IEnumerable<object>> values)
        {
            // A null map is replaced with an empty one, so the lookups never see a null
            // dictionary.
            Values = values ?? new Dictionary<string, IEnumerable<object>>();
        }
        #endregion

        #region Properties

        private IDictionary<string, IEnumerable<object>> Values { get; set; }

        #endregion

        #region Public Methods and Operators

        public bool Contains(string id)
        {
            return Values.SafeContainsKey(id);
        }

        /// <summary>
        /// A null key throws ArgumentNullException. An existing key is overwritten, and a null list
        /// is stored as given.
        /// </summary>
        public void AddList(string key, IEnumerable<object> list)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            Values[key] = list;
        }

        public IEnumerable<object> FindById(string id)
        {
            // A missing id goes to SafeGetValue with no fallback argument, so the result is
            // whatever that helper returns for an absent key.
            return Values.SafeGetValue(id);
        }

        #endregion
    }
}
