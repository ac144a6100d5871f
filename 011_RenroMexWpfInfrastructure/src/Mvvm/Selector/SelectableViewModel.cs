/*
 * Wraps a value with a selection flag for list binding. IsSelected raises PropertyChanged only on
 * an actual change, and Parse is a factory that can be passed to LINQ Select.
 */
using System.Linq.Expressions;
using GalaSoft.MvvmLight;

namespace RenroMex.Wpf.Infrastructure.Mvvm.Selector
{
    public class SelectableViewModel<T> : ViewModelBase
    {
        bool isSelected;

        public SelectableViewModel(T value)
        {
            Value = value;
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                Set(() => IsSelected, ref isSelected, value);
            }
        }

        public T Value { get; private set; }

        public static SelectableViewModel<T> Parse(T value)
        {
            return new SelectableViewModel<T>(value);
        }
    }
}
