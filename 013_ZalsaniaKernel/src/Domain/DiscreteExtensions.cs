/*
 * Provides lazy sequences that walk a chain of IDiscrete items through their Next or Prev links.
 * Each sequence starts with, and includes, the given item and ends when a link is null, so a null
 * start yields nothing. Every GetEnumerator call creates a fresh enumerator positioned before the
 * start, so a sequence can be enumerated many times. The forward and backward types differ only in
 * which link MoveNext follows.
 */
namespace Zalsania.Kernel.Domain {
  using System.Collections;
  using System.Collections.Generic;

  public static class DiscreteExtensions {
    public static IEnumerable<T> Forward<T>(this T discrete) where T : IDiscrete<T> {
      return new ForwardEnumerable<T>(discrete);
    }

    public static IEnumerable<T> Backward<T>(this T discrete) where T : IDiscrete<T> {
      return new BackwardEnumerable<T>(discrete);
    }

    #region Nested type: ForwardEnumerable

    private class ForwardEnumerable<T> : IEnumerable<T> where T : IDiscrete<T> {
      private readonly T start;

      public ForwardEnumerable(T start) {
        this.start = start;
      }

      #region IEnumerable<T> Members

      public IEnumerator<T> GetEnumerator() {
        return new ForwardEnumerator(this);
      }

      #endregion

      #region IEnumerable Members

      IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
      }

      #endregion

      #region Nested type: ForwardEnumerator

      private class ForwardEnumerator : IEnumerator<T> {
        private readonly ForwardEnumerable<T> parent;
        /// <summary>
        /// Holds the item MoveNext will yield next; null marks the end of the chain.
        /// </summary>
        private T next;

        public ForwardEnumerator(ForwardEnumerable<T> parent) {
          this.parent = parent;
          Reset();
        }

        #region IEnumerator<T> Members

        /// <summary>
        /// Holds default(T) until the first successful MoveNext and keeps the last item after the
        /// end is reached.
        /// </summary>
        public T Current { get; private set; }

        #endregion

        #region IDisposable Members

        public void Dispose() {}

        #endregion

        #region IEnumerator Members

        /// <summary>
        /// Yields the pending item and advances along Next; a chain whose Next links lead back to
        /// an earlier item never ends.
        /// </summary>
        public bool MoveNext() {
          if (ReferenceEquals(next, null)) {
            return false;
          }
          Current = next;
          next = next.Next;
          return true;
        }

        /// <summary>
        /// Rewinds to the parent's start item; the constructor calls it so that a new enumerator
        /// begins there.
        /// </summary>
        public void Reset() {
          next = parent.start;
        }

        object IEnumerator.Current {
          get { return Current; }
        }

        #endregion
      }

      #endregion
    }

    #endregion

    #region Nested type: BackwardEnumerable

    private class BackwardEnumerable<T> : IEnumerable<T> where T : IDiscrete<T> {
      private readonly T start;

      public BackwardEnumerable(T start) {
        this.start = start;
      }

      #region IEnumerable<T> Members

      public IEnumerator<T> GetEnumerator() {
        return new BackwardEnumerator(this);
      }

      #endregion

      #region IEnumerable Members

      IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
      }

      #endregion

      #region Nested type: BackwardEnumerator

      private class BackwardEnumerator : IEnumerator<T> {
        private readonly BackwardEnumerable<T> parent;
        private T next;

        public BackwardEnumerator(BackwardEnumerable<T> parent) {
          this.parent = parent;
          Reset();
        }

        #region IEnumerator<T> Members

        public T Current { get; private set; }

        #endregion

        #region IDisposable Members

        public void Dispose() {}

        #endregion

        #region IEnumerator Members

        public bool MoveNext() {
          if (ReferenceEquals(next, null)) {
            return false;
          }
          Current = next;
          // Same walk as the forward enumerator but following Prev, so the start item comes first,
          // then its predecessors.
          next = next.Prev;
          return true;
        }

        public void Reset() {
          next = parent.start;
        }

        object IEnumerator.Current {
          get { return Current; }
        }

        #endregion
      }

      #endregion
    }

    #endregion
  }
}
