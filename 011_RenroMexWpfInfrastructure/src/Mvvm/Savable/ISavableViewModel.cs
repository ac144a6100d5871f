/*
 * Declares a view model that raises change notifications and exposes an object to save, save and
 * create-new commands, a save check, SetFresh and a Saved event; the generic form adds a typed
 * Value.
 */
using System;
using System.ComponentModel;
using GalaSoft.MvvmLight.Command;

namespace RenroMex.Wpf.Infrastructure.Mvvm.Savable
{
	public interface ISavableViewModel : INotifyPropertyChanged
	{
		object ObjectToSave { get; }
		RelayCommand SaveCommand { get; }
		bool CanSaveModel();
		RelayCommand CreateNewCommand { get; }
		void SetFresh();

		event EventHandler Saved;
	}

	public interface ISavableViewModel<T> : ISavableViewModel where T : INotifyPropertyChanged
	{
		T Value { get; }
	}
}
