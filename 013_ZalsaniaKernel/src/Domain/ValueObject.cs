namespace Zalsania.Kernel.Domain
{
    #region Using Directives

    using System;

    #endregion

    /// <summary>
    /// Base class for value object implementation
    /// </summary>
    /// <typeparam name="T">Base Type</typeparam>
    public abstract class ValueObject<T> : IEquatable<T> where T : class
    {
        #region IEquatable<TValueObject> Metoder

        /// <summary>
        /// Object fields comparison returning true if equal
        /// </summary>
        /// <param name="other">Some value object</param>
        /// <returns>Boolean value</returns>
        public abstract bool IsEqualTo(T other);

        /// <summary>
        /// Object fields comparison returning true if equal
        /// </summary>
        /// <param name="other">Some value object</param>
        /// <returns>Boolean value</returns>
        public bool Equals(T other)
        {
            // The cast to object makes this a reference test, bypassing any == overload on T, so
            // IsEqualTo never receives null.
            return (null != (object)other) && this.IsEqualTo(other);
        }

        #endregion

        #region Overridede Metoder

        /// <summary>
        /// Object fields comparison returning true if equal
        /// </summary>
        /// <param name="other">Some object</param>
        /// <returns>Boolean value</returns>
        public override bool Equals(object other)
        {
            // as T yields null for objects of another type, so those compare unequal without
            // reaching IsEqualTo.
            return (null != (other as T)) && this.Equals(other as T);
        }
        #endregion



        #region Operator Metoder


        /// <summary>
        /// Overloaded == Operator
        /// </summary>
        /// <param name="instance1">First object</param>
        /// <param name="instance2">Second object</param>
        /// <returns>Komparasjon</returns>
        public static bool operator ==(ValueObject<T> instance1, ValueObject<T> instance2)
        {
            // check if both are null
            if (Object.ReferenceEquals(instance1, null) && Object.ReferenceEquals(instance2, null))
            {
                // ReferenceEquals is used instead of == so these null checks do not call this
                // operator again and recurse.
                return true;
            }

            // check for either of them is null
            if (Object.ReferenceEquals(instance1, null) || Object.ReferenceEquals(instance2, null))
            {
                // After this point both are non-null, so calling Equals on instance1 is safe from
                // null dereference.
                return false;
            }

            // Make object comparison instead of  referance comparison
            return instance1.Equals(instance2);
        }

        /// <summary>
        /// Overloaded != Operator
        /// </summary>
        /// <param name="instance1">First object</param>
        /// <param name="instance2">Second object</param>
        /// <returns>Komparasjon</returns>
        public static bool operator !=(ValueObject<T> instance1, ValueObject<T> instance2)
        {
            // Defined through == so the two operators always give opposite results.
            return !(instance1 == instance2);
        }


        /// <summary>
        /// Get Hashcode
        /// </summary>
        /// <returns>Int32 value</returns>
        public override int GetHashCode()
        {
            // A constant keeps equal objects hashing equal whatever IsEqualTo compares, so
            // subtypes need not override it; every instance then shares one hash bucket.
            return 1;
        }

        #endregion


    }
}
