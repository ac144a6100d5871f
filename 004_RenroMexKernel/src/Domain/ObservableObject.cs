/*
 * Gives domain objects property-change notification: derived classes call Set or
 * RaisePropertyChanged, which compare the old and new value, store the field and raise
 * PropertyChanged with the property name. Handlers are kept in one private delegate that the event
 * accessors update without locks. InvokePropertyChanged fetches that delegate through the virtual
 * GetPropertyChanged, so a derived type that declares its own PropertyChanged event can supply its
 * own handlers instead. When an instance turns on ShouldCheckPropertyChangedOverride, its first
 * raise checks by reflection that such a type also overrides GetPropertyChanged, using a per-type
 * cache shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using RenroMex.Kernel.Common;

namespace RenroMex.Kernel.Domain
{
    [DataContract]
    public class ObservableObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Caches the reflection result per concrete type for all instances; access is guarded by
        /// the dictionary's SyncRoot because instances on different threads may check at the same
        /// time.
        /// </summary>
        private static readonly IDictionary<Type, bool> typeHasBadOverridMap =
            new Dictionary<Type, bool>();

        /// <summary>
        /// Backing delegate for the PropertyChanged accessors; it is null while no handler is
        /// attached.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;

        public ObservableObject()
        {
            // Off by default, so the reflection check runs only for derived types that set this to
            // true.
            ShouldCheckPropertyChangedOverride = false;
        }


        protected bool ShouldCheckPropertyChangedOverride { get; set; }

        /// <summary>
        /// Returns true when the type declares its own PropertyChanged event yet GetPropertyChanged
        /// is still the one declared in this class.
        /// </summary>
        private static bool
          HasBadOverrides( Type actualType )
        {
            bool badOverridden;
            lock ( ( ( System.Collections.ICollection )
                typeHasBadOverridMap ).SyncRoot )
            {
                // A cached answer is returned directly, so each type is reflected on at most once.
                if ( typeHasBadOverridMap.TryGetValue( actualType, out badOverridden ) )
                {
                    return badOverridden;
                }


                EventInfo eventInfo = actualType.GetEvent( "PropertyChanged" );
                // For example, a subclass that only inherits the event gets false here without
                // GetPropertyChanged being looked at.
                if ( eventInfo.DeclaringType == typeof( ObservableObject ) )
                {
                    typeHasBadOverridMap[actualType] = false;
                    return false;
                }
        

                MethodInfo methodInfo = actualType.GetMethod( "GetPropertyChanged",
                    BindingFlags.NonPublic | BindingFlags.Instance );

                //Need to mark, since there are other people using this PropertyChanged backed...
                badOverridden = methodInfo.DeclaringType ==
                    typeof( ObservableObject );

                typeHasBadOverridMap[actualType] = badOverridden;

                return badOverridden;
            }
        }

        /// <summary>
        /// Throws on every raise while the check fails, because the flag is cleared only after a
        /// pass; once an instance passes, it never checks again.
        /// </summary>
        private void EnsureNoBadOverrides()
        {
            if ( !ShouldCheckPropertyChangedOverride )
                return;


            if ( HasBadOverrides( GetType() ) )
                throw new NotImplementedException( "GetPropertyChanged should be overriden if derived class" );

            //Check only once, that the dervied types has override for GetPropertyChanged
            ShouldCheckPropertyChangedOverride = false;
        }

        #region IPropertyChanged

        private static string GetPropertyName<TP>( Expression<Func<TP>> propertyExpression )
        {
            return TypeHelper.GetPropertyName( propertyExpression );
        }

        /// <devdoc>
        ///    <para>
        ///       Specifies the event to be triggered when a property value 
        ///       is changed.
        ///    </para>
        /// </devdoc>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free add: the new delegate is built from a snapshot and swapped in only if the
            // field still holds that snapshot; if another thread changed it meanwhile,
            // CompareExchange returns the newer value and the loop retries with it, so no
            // concurrent subscription is lost.
            add
            {
                PropertyChangedEventHandler
                  pcs1 = propertyChangedHandler,
                  pcs2;
                do
                {
                    pcs2 = pcs1;
                    PropertyChangedEventHandler
                      pcs3 = ( PropertyChangedEventHandler ) Delegate.Combine( pcs2, value );
                    pcs1 = System.Threading.Interlocked.CompareExchange( ref propertyChangedHandler, pcs3, pcs2 );
                }
                while ( pcs1 != pcs2 );
            }
            // Same compare-and-swap retry as add; removing a handler that was never added leaves
            // the delegate unchanged.
            remove
            {
                PropertyChangedEventHandler
                  pcs1 = propertyChangedHandler,
                  pcs2;
                do
                {
                    pcs2 = pcs1;
                    PropertyChangedEventHandler
                      pcs3 = ( PropertyChangedEventHandler ) Delegate.Remove( pcs2, value );
                    pcs1 = System.Threading.Interlocked.CompareExchange( ref propertyChangedHandler, pcs3, pcs2 );
                }
                while ( pcs1 != pcs2 );
            }

        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged" />event using the 
        /// property name specified in the property expression.
        /// </summary>
        /// <param name="propertyExpression">A x=>x.Foo expression 
        /// specifying the property to raise <see cref="PropertyChanged"/> for.</param>
        protected void RaisePropertyChanged<TP>( Expression<Func<TP>> propertyExpression )
        {
            string propertyName = GetPropertyName( propertyExpression );
            PropertyChangedEventArgs ea = new PropertyChangedEventArgs( propertyName );
            InvokePropertyChanged( ea );
        }

        /// <summary>
        /// Gets the PropertyChanged implementation handler. In the most derived type, 
        /// this should like
        /// <code>
        /// return PropertyChanged;
        /// </code>
        /// </summary>
        /// <returns>The PropertyChanged implementation in the most derived type.</returns>
        protected virtual PropertyChangedEventHandler GetPropertyChanged()
        {
            return propertyChangedHandler; //If you inherit from this class, please override this one
        }

        /// <summary>
        /// EnsureNoBadOverrides runs first, so a misconfigured subtype fails before any handler is
        /// called.
        /// </summary>
        private void InvokePropertyChanged( PropertyChangedEventArgs ea )
        {
            EnsureNoBadOverrides();

            // Holding the delegate in a local means a handler removed on another thread after this
            // read cannot turn the call into a call on null.
            PropertyChangedEventHandler propertyChanged = GetPropertyChanged();
            if ( propertyChanged != null ) //May be less or more than one
                propertyChanged( this, ea );
        }
        #endregion IPropertyChanged

        /// <summary>
        /// String counterpart of the expression overload; the name is passed on as given, without
        /// being checked against a real property.
        /// </summary>
        protected void RaisePropertyChanged( string propertyName )
        {
            InvokePropertyChanged( new PropertyChangedEventArgs( propertyName ) );
        }

        /// <summary>
        /// Compares with the default comparer before writing: on equal values nothing is stored or
        /// raised and false is returned; otherwise the field is assigned first, so handlers read
        /// the new value, and then true is returned.
        /// </summary>
        protected bool Set<TP>( Expression<Func<TP>> propertyExpression, ref TP field, TP newValue )
        {
            if ( EqualityComparer<TP>.Default.Equals( field, newValue ) )
                return false;

            field = newValue;
            RaisePropertyChanged( propertyExpression );

            return true;
        }

        /// <summary>
        /// Same rule with a caller-supplied comparer; a null comparer throws NullReferenceException
        /// before the field is touched.
        /// </summary>
        protected bool Set<TP>( Expression<Func<TP>> propertyExpression, ref TP field, TP newValue, IEqualityComparer<TP> equalityComparer )
        {
            if ( equalityComparer.Equals( field, newValue ) )
                return false;

            field = newValue;
            RaisePropertyChanged( propertyExpression );

            return true;
        }

        /// <summary>
        /// Mirrors the expression overload, but raises the event with the given name string.
        /// </summary>
        protected bool Set<TP>( string propertyName, ref TP field, TP newValue )
        {
            if ( EqualityComparer<TP>.Default.Equals( field, newValue ) )
                return false;

            field = newValue;
            RaisePropertyChanged( propertyName );

            return true;
        }

        /// <summary>
        /// String name with a custom comparer; it returns true only when the value changed and the
        /// event was raised.
        /// </summary>
        protected bool Set<TP>( string propertyName, ref TP field, TP newValue, IEqualityComparer<TP> equalityComparer )
        {
            if ( equalityComparer.Equals( field, newValue ) )
                return false;

            field = newValue;
            RaisePropertyChanged( propertyName );

            return true;
        }
    }
}
