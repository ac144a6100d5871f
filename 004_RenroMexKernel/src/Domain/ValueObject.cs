/*
 * Base for domain objects compared by value: subclasses define equality in IsEqualTo, and Equals,
 * == and != all reach it after null and wrong-type cases are handled, while change notification is
 * inherited.
 */
using System;
using System.Runtime.Serialization;

namespace RenroMex.Kernel.Domain
{
    [DataContract]
    public abstract class ValueObject<T> : ObservableObject, IEquatable<T>
        where T : class
    {
        public abstract bool IsEqualTo( T other );

        public bool Equals( T other )
        {
            return !ReferenceEquals( other, null ) && IsEqualTo( other );
        }

        public override bool Equals( object other )
        {
            // The as cast turns objects that are not T into null, so they compare unequal.
            return Equals( other as T );
        }

        public static bool operator ==( ValueObject<T> instance1, ValueObject<T> instance2 )
        {
            if ( ReferenceEquals( instance1, null ) && ReferenceEquals( instance2, null ) )
                return true;

            if ( ReferenceEquals( instance1, null ) || ReferenceEquals( instance2, null ) )
                return false;

            return instance1.Equals( ( object ) instance2 );
        }

        public static bool operator !=( ValueObject<T> instance1, ValueObject<T> instance2 )
        {
            return !( instance1 == instance2 );
        }

        public override int GetHashCode()
        {
            // A constant hash can never disagree with IsEqualTo; every instance hashes alike, so
            // hash collections tell instances apart by Equals alone.
            return 1;
        }
    }
}
