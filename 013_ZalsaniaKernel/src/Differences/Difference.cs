/*
 * Describes a change between two collections as a list of items to delete and a list of items to
 * add. It computes such a change from two lists and merges several changes into one. Calculate
 * finds the set differences with the given comparer, then normalizes the result through
 * DiffManipulator, which replays changes in order so that an add and a later delete of an equal
 * item cancel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Differences {
  [DataContract]
  public class Difference<T> {
    public Difference() {
    }

    public Difference(IList<T> toDelete, IList<T> toAdd) {
      ToDelete = toDelete;
      ToAdd = toAdd;
    }

    [DataMember]
    public IList<T> ToAdd { get; private set; }

    [DataMember]
    public IList<T> ToDelete { get; private set; }

    public bool IsEmpty {
      // Null lists count as empty, so a Difference built with the parameterless constructor is
      // empty.
      get { return (ReferenceEquals(ToAdd, null) || ToAdd.Count == 0) && (ReferenceEquals(ToDelete, null) || ToDelete.Count == 0); }
    }

    public Difference<T> Normalize(IEqualityComparer<T> equalityComparer = null) {
      return new DiffManipulator(equalityComparer).Merge(new[] { this });
    }

    public static Difference<T> Merge(IEnumerable<Difference<T>> diffList, IEqualityComparer<T> equalityComparer = null) {
      return new DiffManipulator(equalityComparer).Merge(diffList);
    }

    public static Difference<T> Calculate(IList<T> first, IList<T> second, IEqualityComparer<T> equalityComparer = null) {
      equalityComparer = equalityComparer ?? EqualityComparer<T>.Default;
      Difference<T> result;
      // With nothing on one side the other list is taken whole: an empty first makes every item of
      // second an addition, and an empty second makes every item of first a deletion.
      if (first == null || first.Count == 0) {
        result = new Difference<T>(null, second);
      } else {
        if (second == null || second.Count == 0) {
          result = new Difference<T>(first, null);
        } else {
          // Except yields distinct items present on one side only: first [1, 2, 3] and second [2,
          // 3, 4] give toAdd [4] and toDelete [1].
          var toAdd = second.Except(first, equalityComparer).ToList();
          var toDelete = first.Except(second, equalityComparer).ToList();
          result = new Difference<T>(toDelete, toAdd);
        }
      }
      return result.Normalize(equalityComparer);
    }

    public static Difference<T> Calculate(IEnumerable<T> first, IEnumerable<T> second, System.Func<T, bool> filter, IEqualityComparer<T> equalityComparer = null) {
      if (filter == null) {
        return Calculate((first ?? new T[0]).ToList(), (second ?? new T[0]).ToList(), equalityComparer);
      }
      var firstList = (first ?? new T[0]).Where(filter).ToList();
      var secondList = (second ?? new T[0]).Where(filter).ToList();
      return Calculate(firstList, secondList, equalityComparer);
    }

    #region Nested type: DiffManipulator

    protected class DiffManipulator {
      public DiffManipulator(IEqualityComparer<T> equalityComparer = null) {
        EqualityComparer = equalityComparer ?? EqualityComparer<T>.Default;
      }

      public IEqualityComparer<T> EqualityComparer { get; private set; }

      /// <summary>
      /// Changes are replayed in order: a delete first withdraws any pending add of an equal item,
      /// and an add withdraws any pending delete. Adding x in one change and deleting it in a later
      /// one leaves x only in the delete list.
      /// </summary>
      public Difference<T> Merge(IEnumerable<Difference<T>> diffList) {
        var toAdd = new List<T>();
        var toDelete = new List<T>();
        if (diffList == null) {
          return new Difference<T>();
        }
        foreach (var diff in diffList.Where(it => !Difference.IsNullOrEmpty(it))) {
          if (!ReferenceEquals(diff.ToDelete, null)) {
            toAdd.RemoveRange(diff.ToDelete, EqualityComparer);
            toDelete.AddOrReplaceRange(diff.ToDelete, EqualityComparer, true);
          }
          if (!ReferenceEquals(diff.ToAdd, null)) {
            toDelete.RemoveRange(diff.ToAdd, EqualityComparer);
            toAdd.AddOrReplaceRange(diff.ToAdd, EqualityComparer, true);
          }
        }
        // Removes from the delete list any item that also remains in the add list, so no item
        // appears on both sides.
        toDelete.RemoveRange(toAdd, EqualityComparer);
        var result = new Difference<T>(toDelete, toAdd);
        return result;
      }
    }

    #endregion
  }

  [DataContract]
  public class Difference : Difference<object> {
    public Difference() {
    }

    public Difference(IList<object> toDelete, IList<object> toAdd)
      : base(toDelete, toAdd) {
    }

    public static bool IsNullOrEmpty<T>(Difference<T> difference) {
      return ReferenceEquals(difference, null) || difference.IsEmpty;
    }

    public new Difference Normalize(IEqualityComparer<object> equalityComparer = null) {
      var result = base.Normalize(equalityComparer);
      return new Difference(result.ToDelete, result.ToAdd);
    }
  }
}
