/*
 * Keeps a list of candidate values, each wrapped with a selection flag, in step with a flat
 * collection of the selected values. When a user toggles a wrapper, OnItemChanged and
 * RefreshSelectedItem run, and selectedItems is then patched to match the flags. The public
 * RefreshSelectedItems sets flags from outside with handlers detached and then resyncs. Values are
 * matched through EqualityComparer, or the default comparer when none is given. CanSelectSingle
 * limits user selection to one item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RenroMex.Kernel.Differences;
using Zalsania.Kernel.Collections.Generic;

namespace RenroMex.Wpf.Infrastructure.Mvvm.Selector
{
    public class SelectorViewModel<T> : BaseViewModel
    {
        readonly ObservableCollection<SelectableViewModel<T>> possibleItems = new ObservableCollection<SelectableViewModel<T>>();
        readonly ObservableCollection<T> selectedItems = new ObservableCollection<T>();

        protected IEqualityComparer<SelectableViewModel<T>> selectableEqualityComparer;
        IEqualityComparer<T> equalityComparer;

        public SelectorViewModel(IEqualityComparer<T> equalityComparer = null)
        {
            EqualityComparer = equalityComparer ?? EqualityComparer<T>.Default;
        }

        public bool CanSelectSingle { get; set; }

        protected IEqualityComparer<T> EqualityComparer
        {
            get { return equalityComparer; }
            set
            {
                equalityComparer = value;
                // The wrapper comparer compares and hashes the wrapped values, reading the
                // equalityComparer field on each call.
                selectableEqualityComparer = new LambdaComparer<SelectableViewModel<T>>(
                    (v1, v2) => equalityComparer.Equals(v1.Value, v2.Value),
                    v => equalityComparer.GetHashCode(v.Value));
            }  
        }

        protected IEqualityComparer<SelectableViewModel<T>> SelectableEqualityComparer
        {
            get { return selectableEqualityComparer; }
        }

        public ObservableCollection<SelectableViewModel<T>> PossibleItems
        {
            get { return possibleItems; }
            private set
            {
                // The same collection instance is refilled, so bound views stay attached; removing
                // the handler before adding it keeps an item from being subscribed twice.
                possibleItems.Clear();
                foreach (var item in value)
                {
                    possibleItems.Add(item);
                    item.PropertyChanged -= OnItemChanged;
                    item.PropertyChanged += OnItemChanged;
                }
                RaisePropertyChanged("PossibleItems");
            }
        }

        public IEnumerable<T> SelectedItems
        {
            get { return selectedItems; }
            private set
            {
                selectedItems.Clear();
                foreach (var item in value)
                {
                    selectedItems.Add(item);
                }
                RaisePropertyChanged("SelectedItems");
            }
        }

        public void RefreshPossibleItems(IEnumerable<T> newPossibleItems)
        {
            // A copy is taken because selectedItems is patched in place further down.
            var previousSelectedItems = selectedItems.ToList();
            PossibleItems =
                new ObservableCollection<SelectableViewModel<T>>(newPossibleItems.Select(SelectableViewModel<T>.Parse));
            // Selected values that are still possible stay selected; the others leave SelectedItems.
            if (!RefreshSelectedItems(previousSelectedItems))
                RefreshSelectedItems();
        }

        void RefreshSelectedItems()
        {
            // The wrapper flags are the source; selectedItems is patched to match, and the event
            // is raised only when something differed.
            var newSelectedItems = PossibleItems.Where(item => item.IsSelected).Select(item => item.Value).ToList();

            var difference = Difference<T>.Calculate(selectedItems, newSelectedItems, EqualityComparer);

            if (!difference.IsEmpty)
            {
                selectedItems.ApplyPatch(difference, EqualityComparer, false);
                RaisePropertyChanged("SelectedItems");
            }
        }

        void OnItemChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshSelectedItem(sender as SelectableViewModel<T>);
        }

        void RefreshSelectedItem(SelectableViewModel<T> item)
        {
            if (CanSelectSingle)
            {
                // In single mode, checking an item unchecks all others with their handlers
                // detached, so those changes do not re-enter this method.
                if (item.IsSelected)
                {
                    foreach (var itemToRefresh in PossibleItems.Where(item1 =>
                        !EqualityComparer.Equals(item1.Value, item.Value) && item1.IsSelected))
                    {
                        itemToRefresh.PropertyChanged -= OnItemChanged;
                        itemToRefresh.IsSelected = false;
                        itemToRefresh.PropertyChanged += OnItemChanged;
                    }
                }
                else if (selectedItems.Count == 1 && selectedItems.Contains(item.Value, EqualityComparer))
                {
                    item.PropertyChanged -= OnItemChanged;
                    item.IsSelected = true;
                    item.PropertyChanged += OnItemChanged;
                }
            }
            RefreshSelectedItems();
        }
        
        void ApplyPatch(Difference<SelectableViewModel<T>> difference)
        {
            // Flags change with the handler detached, so neither single-selection logic nor a
            // per-item refresh runs; the caller resyncs afterwards.
            if (!ReferenceEquals(difference.ToDelete, null))
            {
                foreach(var item in difference.ToDelete)
                {
                    item.PropertyChanged -= OnItemChanged;
                    item.IsSelected = false;
                    item.PropertyChanged += OnItemChanged;
                }
            }

            if (!ReferenceEquals(difference.ToAdd, null))
            {
                foreach (var item in difference.ToAdd)
                {
                    item.PropertyChanged -= OnItemChanged;
                    item.IsSelected = true;
                    item.PropertyChanged += OnItemChanged;
                }
            }
        }

        /// <summary>
        /// Обновляет список выбранных</summary>
        /// <param name="newSelectedItems">новый список выбранных</param>
        /// <returns>true - если список выбранных изменен</returns>
        public bool RefreshSelectedItems(IEnumerable<T> newSelectedItems)
        {
            // Null means selecting nothing: every checked wrapper is unchecked.
            if (newSelectedItems == null)
            {
                newSelectedItems = new T[0];
            }

            var currentSelItems = PossibleItems.Where(vm => vm.IsSelected).ToList();

            // Only wrappers whose value was requested are kept, and requested values absent from
            // PossibleItems are ignored. For example, checked {A} with requested {B, X}, where X
            // is not a candidate, deletes A, adds B and returns true. CanSelectSingle is not
            // applied on this path.
            var newSelectedIVMets = PossibleItems.Join(newSelectedItems, 
                vm => vm.Value, 
                newItem => newItem, 
                (vm, newItem) => vm, EqualityComparer).ToList();

            var difference = Difference<SelectableViewModel<T>>.Calculate(currentSelItems, newSelectedIVMets, SelectableEqualityComparer);

            if (difference.IsEmpty)
                return false;

            ApplyPatch(difference);
            RefreshSelectedItems();
            return true;
        }
    }
}
