/*
 * Tracks whether a model has unsaved changes (IsDirty) and whether saving is allowed (IsSavable,
 * which means dirty and CanSaveModel). SaveCommand is re-queried whenever IsSavable or IsBusy
 * changes. The generic subclass wraps a T whose own PropertyChanged marks the view model dirty.
 * Replacing Value copies properties into the held instance, so that subscription survives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight.Command;

namespace RenroMex.Wpf.Infrastructure.Mvvm.Savable
{
    public abstract class BaseSavableViewModel : BaseViewModel, ISavableViewModel
    {
        public const string IsDirtyPropertyName = "IsDirty";
        public const string IsSavablePropertyName = "IsSavable";

        bool isDirty;
        public bool IsDirty
        {
            get { return isDirty; }
            private set
            {
                // IsSavable is recomputed before the early return, so MakeDirty on an already
                // dirty model still re-checks CanSaveModel.
                IsSavable = value && CanSaveModel();
                if( isDirty == value )
                    return;

                isDirty = value;
                 RaisePropertyChanged(IsDirtyPropertyName);
            }
        }

        bool isSavable;
        public bool IsSavable
        {
            get { return isSavable; }
            private set
            {
                if (isSavable == value)
                    return;

                isSavable = value;

                // SaveCommand may still be null if a subclass assigns it later.
                if (SaveCommand != null)
                    SaveCommand.RaiseCanExecuteChanged();

                RaisePropertyChanged(IsSavablePropertyName);
            }
        }

        public RelayCommand SaveCommand { get; protected set; }
        public RelayCommand CreateNewCommand { get; protected set; }

        /// <summary>
        /// Matches PropertyChangedEventHandler so it can be subscribed directly to a model's
        /// PropertyChanged.
        /// </summary>
        protected void MakeDirty(object s, PropertyChangedEventArgs e)
        {
            MakeDirty();
        }

        protected void MakeDirty()
        {
            IsDirty = true;
        }

        /// <summary>
        /// Clearing the dirty flag also sets IsSavable to false.
        /// </summary>
        public void SetFresh()
        {
            IsDirty = false;
            IsBusy = false;
        }

        protected bool CanSave()
        {
            return IsSavable && !IsBusy;
        }

        public abstract object ObjectToSave { get; }

        public event EventHandler Saved;

        protected void OnSaved()
        {
            // Copying the delegate first avoids a null call if the last handler unsubscribes
            // between the check and the call.
            EventHandler handler = Saved;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected BaseSavableViewModel()
        {
            // Listening to its own PropertyChanged lets a change of IsBusy re-query SaveCommand.
            PropertyChanged += OnIsBusyChanged;
        }

        void OnIsBusyChanged(object s, PropertyChangedEventArgs ea)
        {
            if (ea.PropertyName == "IsBusy" && SaveCommand != null)
                SaveCommand.RaiseCanExecuteChanged();
        }

        public abstract bool CanSaveModel();
    }

    public abstract class BaseSavableViewModel<T> : BaseSavableViewModel, ISavableViewModel<INotifyPropertyChanged>
        where T : class, INotifyPropertyChanged
    {
        T value;

        INotifyPropertyChanged ISavableViewModel<INotifyPropertyChanged>.Value
        {
            get { return Value; }
        }

        /// <exception cref="ArgumentNullException"><c>value</c> is <c>null</c>.</exception>
        public virtual T Value
        {
            get { return value; }
            set
            {
                if (ReferenceEquals(value, null))
                    throw new ArgumentNullException("value");
                // The first assignment only stores the reference; later ones copy into that same
                // instance, so the constructor's PropertyChanged subscription stays attached.
                if (ReferenceEquals(this.value, null))
                {
                    this.value = value;
                    return;
                }
                IEnumerable<System.Reflection.PropertyInfo> properties =
                    typeof (T).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                        .Where(p => p.CanRead && p.CanWrite);

                foreach (var p in properties)
                {
                    // Reads from the incoming value and writes into the held instance; if T's
                    // setters raise PropertyChanged, each copied property marks the view model
                    // dirty.
                    p.SetValue(Value, p.GetValue(value, null), null);
                }
                RaisePropertyChanged("Value");
            }
        }

        /// <exception cref="ArgumentNullException"><c>value</c> is <c>null</c>.</exception>
        void SetValue(T value)
        {
            Value = value;
        }

        protected BaseSavableViewModel(T value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            // The backing field is still null here, so the setter only stores the reference before
            // dirty tracking is hooked up.
            SetValue(value);
                Value.PropertyChanged += MakeDirty;
        }

        public override object ObjectToSave
        {
            get { return Value; }
        }
    }
}
