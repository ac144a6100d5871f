/*
 * Models a change between two collections as items to delete and items to add, and provides ways
 * to compute, combine and normalize such changes. Calculate builds a raw difference with set
 * subtraction and then normalizes it. Normalize and Merge both run through the nested
 * DiffManipulator, which replays each difference in order into fresh insert and delete lists. The
 * non-generic Difference subclass supplies the null-or-empty test that the generic code relies on.
 */
namespace RenroMex.Kernel.Differences
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using Zalsania.Kernel.Extensions;

    [DataContract]
    public class Difference<T>
    {
        #region Public Properties

        [DataMember]
        public IList<T> ToAdd { get; private set; }

        [DataMember]
        public IList<T> ToDelete { get; private set; }

        /// <summary>
        /// Null lists and zero-length lists both count as empty, so a default-constructed
        /// Difference is empty.
        /// </summary>
        public bool IsEmpty => (ReferenceEquals(ToAdd, null) || ToAdd.Count == 0) && (ReferenceEquals(ToDelete, null) || ToDelete.Count == 0);
        #endregion

        #region Constructors and Destructors

        public Difference()
        {
        }

        public Difference(IList<T> toDelete, IList<T> toAdd)
        {
            ToDelete = toDelete;
            ToAdd = toAdd;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Normalizing is a merge of this single difference, so an item listed on both sides is
        /// resolved the same way Merge resolves it, and the result is a new instance.
        /// </summary>
        public Difference<T> Normalize(IEqualityComparer<T> equalityComparer = null)
        {
            return new DiffManipulator(equalityComparer).Merge(new[] { this });
        }

        public static Difference<T> Merge(IEnumerable<Difference<T>> diffList, IEqualityComparer<T> equalityComparer = null)
        {
            return new DiffManipulator(equalityComparer).Merge(diffList);
        }

        public static Difference<T> Calculate(IList<T> first, IList<T> second, IEqualityComparer<T> equalityComparer = null)
        {
            equalityComparer = equalityComparer ?? EqualityComparer<T>.Default;
            Difference<T> result;
            // An empty or null side short-circuits: with no first list everything in second is an
            // addition, and with no second list everything in first is a deletion.
            if (first == null || first.Count == 0)
            {
                result = new Difference<T>(null, second);
            }
            else if (second == null || second.Count == 0)
            {
                result = new Difference<T>(first, null);
            }
            else
            {
                // Except uses the comparer and also drops repeats. For first [1,2,3] and second
                // [2,3,4] this gives add [4] and delete [1].
                var add = second.Except(first, equalityComparer).ToList();
                var delete = first.Except(second, equalityComparer).ToList();
                result = new Difference<T>(delete, add);
            }
            // Normalizing also replaces the null side of the short-circuit cases with an empty
            // list.
            return result.Normalize(equalityComparer);
        }

        public static Difference<T> Calculate(IEnumerable<T> first, IEnumerable<T> second, Func<T, bool> filter,
            IEqualityComparer<T> equalityComparer = null)
        {
            // Null sequences are treated as empty. Without a filter every item is compared; with
            // one, only the items that pass it on each side are compared.
            if (filter == null)
            {
                return Calculate((first ?? new T[0]).ToList(), (second ?? new T[0]).ToList(), equalityComparer);
            }

            var firstPart = (first ?? new T[0]).Where(filter).ToList();
            var secondPart = (second ?? new T[0]).Where(filter).ToList();
            return Calculate(firstPart, secondPart, equalityComparer);
        }

        #endregion

        #region Nested Types


        /// <summary>
        /// Replays a sequence of differences into one, comparing items with the given comparer or,
        /// if none is given, the type's default equality.
        /// </summary>
        protected class DiffManipulator
        {
            #region Properties

            public IEqualityComparer<T> EqualityComparer { get; private set; }

            #endregion

            #region Constructors

            public DiffManipulator(IEqualityComparer<T> equalityComparer = null)
            {
                EqualityComparer = equalityComparer ?? EqualityComparer<T>.Default;
            }

            #endregion

            #region Public Methods

            public Difference<T> Merge(IEnumerable<Difference<T>> diffList)
            {
                var insert = new List<T>();
                var delete = new List<T>();
                if (diffList == null)
                {
                    return new Difference<T>();
                }
                // Null and empty differences are skipped. A null diffList returns a Difference
                // with null lists, while a list holding only empty differences returns one with
                // empty lists.
                foreach (var diff in diffList.Where(it => !Difference.IsNullOrEmpty(it)))
                {
                    // A deletion first cancels any pending insert of the same item and then joins
                    // the delete list; additions below do the reverse. So within one difference
                    // the add side wins, and a later difference overrides an earlier one. Example:
                    // merging (delete [1], add [2]) and then (delete [2], add [1]) ends with
                    // delete [2], add [1].
                    if (!ReferenceEquals(diff.ToDelete, null))
                    {
                        insert.RemoveRange(diff.ToDelete, EqualityComparer);
                        delete.AddOrReplaceRange(diff.ToDelete, EqualityComparer);
                    }

                    if (!ReferenceEquals(diff.ToAdd, null))
                    {
                        insert.AddOrReplaceRange(diff.ToAdd, EqualityComparer);
                        delete.RemoveRange(diff.ToAdd, EqualityComparer);
                    }
                }
                // Any item still on both sides is kept only as an insert.
                delete.RemoveRange(insert, EqualityComparer);
                return new Difference<T>(delete, insert);
            }

            #endregion
        }

        #endregion
    }

    /// <summary>
    /// A non-generic difference over objects. It also hosts IsNullOrEmpty, which the generic Merge
    /// and the extension methods call.
    /// </summary>
    [DataContract]
    public class Difference : Difference<object>
    {
        #region Static Methods

        public static bool IsNullOrEmpty<T>(Difference<T> difference)
        {
            return ReferenceEquals(difference, null) || difference.IsEmpty;
        }

        #endregion

        #region Constructors and Destructors

        public Difference()
        {
        }

        public Difference(IList<object> toDelete, IList<object> toAdd)
            : base(toDelete, toAdd)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Hides the generic Normalize so that callers on this type get a Difference rather than a
        /// Difference&lt;object&gt;, rebuilt from the normalized lists.
        /// </summary>
        public new Difference Normalize(IEqualityComparer<object> equalityComparer = null)
        {
            var result = base.Normalize(equalityComparer);
            return new Difference(result.ToDelete, result.ToAdd);
        }

        #endregion
    }
}
