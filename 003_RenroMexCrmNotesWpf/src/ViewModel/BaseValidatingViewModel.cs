using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RenroMex.Crm.Notes.Wpf.Caching;
using RenroMex.Wpf.Infrastructure.Extensions;
using RenroMex.Wpf.Infrastructure.Mvvm.Savable;
using GalaSoft.MvvmLight.Command;
using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;
using RenroMex.Wpf.Infrastructure.Mvvm;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.ViewModel
{
	public abstract class BaseValidatingViewModel<T> : BaseSavableViewModel<T>
		 where T : class, INotifyPropertyChanged
	{
		protected BaseValidatingViewModel(T value, string entityType)
			 : base(value)
		{
				// Runs before the early return so the module state is ready even when no entity
				// type is given.
				ModuleState.Initialize();
			 ChangeCommand = new RelayCommand(() => Open(Value));
			 // Any content change anywhere re-runs the save check for this view model.
			 MessengerInstance.Register<RenroMex.Wpf.Infrastructure.Messaging.ContentChangedMessage>(this, msg =>
			 {
				 CanSaveModel();
			 });

			 // Without an entity type the required flags stay false, because no setting key can be
			 // built.
			 if (string.IsNullOrEmpty(entityType))
			 {
				 return;
			 }
			 // Determine if title and description is required.
			 IsDescriptionRequired = GetIsDescriptionRequired(entityType);
          IsTitleRequired = GetIsTitleRequired(entityType);
        }



        protected void ReactOnErrors()
		{
			// Hide the error messages, as soon as all errors are resolved.
			if (!Errors.Any() && ShowErrors)
				ShowErrors = false;
		}

		/// <summary>
		/// Sets and gets if the error messages should be shown (only after editing the first time, or clicking the Apply button.
		/// </summary>
		/// <value>True if invalid values should be shown, false otherwise.</value>
		public bool ShowErrors
		{
			get { return showErrors; }
			set
			{
				if (showErrors != value)
				{
					showErrors = value;
					RaisePropertyChanged(() => ShowErrors);
				}
			}
		}

		public ObservableCollection<string> Errors { get { return errors; } }

		public RelayCommand ChangeCommand { get; protected set; }

      public bool IsReadonly
      {
         get { return isReadonly; }
         set
         {
            Set(() => IsReadonly, ref isReadonly, value);
         }
      }
      #region Properties

      protected static ModuleState ModuleState
		{
			get { return ModuleState.Instance; }
		}
		private NotesBootStrapperViewModel NotesBootStrapperViewModel
		{
			get { return ModuleState.GetSharedViewModel<NotesBootStrapperViewModel>(); }
		}

      protected NotesManagerViewModel NotesManagerViewModel
      {
         get { return ModuleState.NotesManagerViewModel; }
      }

      protected bool IsDescriptionRequired
      {
         get { return isDescriprtionRequired; }
         private set
         {
            Set(() => IsDescriptionRequired, ref isDescriprtionRequired, value);
         }
      }

      protected bool IsTitleRequired
      {
         get { return isTitleRequired; }
         private set
         {
            Set(() => IsTitleRequired, ref isTitleRequired, value);
         }
      }

		/// <summary>
		/// retrieve IsRequired setting from a specified settings form (example)
		/// RenroMex.Crm.Entity.Task.Description.IsRequired
		/// by constructing the setting-string from the EntityType
		/// </summary>
		/// <returns>true, if string values indicates so. true is default.</returns>
		private bool GetIsDescriptionRequired(string entityType)
		{
			var fullSetting = string.Format("RenroMex.Crm.Entity.{0}.Description.IsRequired", entityType);
			var settingValue = FindSetting(fullSetting);
			// An absent or empty setting means the description is required; "1" also counts as
			// true.
			return string.IsNullOrEmpty(settingValue) || settingValue.IsTrue() || settingValue == "1";
		}

      /// <summary>
      /// retrieve IsRequired setting from a specified settings form (example)
      /// RenroMex.Crm.Entity.Task.Title.IsRequired
      /// by constructing the setting-string from the EntityType
      /// </summary>
      /// <returns>true, if string values indicates so. false is default.</returns>
      private bool GetIsTitleRequired(string entityType)
      {
         var fullSetting = string.Format("RenroMex.Crm.Entity.{0}.Title.IsRequired", entityType);
         var settingValue = FindSetting(fullSetting);
			// Unlike the description, an absent setting means the title is not required.
			return settingValue.IsTrue() || settingValue == "1";
		}

      protected StartUpData StartUpData
      {
         get { return ModuleState.StartUpData; }
      }

		/// <summary>
		/// The lookup waits until start-up data has arrived; the callback receives a lazily
		/// evaluated query with a null error.
		/// </summary>
		protected void GetEntityLocationsByLocationType(string locationType,
			Action<IEnumerable<EntityLocation>, Exception> callback)
		{
			DelayUntil(() =>
			{
				var startUpData = StartUpData;
				// An unknown location type gives a null id, which only matches locations whose
				// type id is null.
				var salesCallLocationTypeId =
				   startUpData.EntityLocationTypes.Where(it => it.Value == locationType)
							.Select(it => it.Key)
							.FirstOrDefault();

				var locations =
					from it in startUpData.EntityLocations
					where it.EntityLocationTypeId == salesCallLocationTypeId
					select it;

				if (callback != null)
				{
					callback(locations, null);
				}
			}, () => StartUpData != null);
		}
		#endregion Properties

		#region Implementation

		public override T Value
		{
			get { return value1; }
			set
			{
				// Only the same instance is ignored; assigning an equal but different object still
				// copies it and marks dirty.
				if (ReferenceEquals(value1, value))
					return;

				// A deep copy is stored so edits do not touch the caller's object until saved.
				value1 = Copy(value);
				RaisePropertyChanged(() => Value);
				MakeDirty();
			}
		}

		#endregion Implementation

		#region Helpers

		private static T Copy(T entity)
		{
			return !ReferenceEquals(entity, null) ? entity.DeepClone() : default(T);
		}

		#endregion Helpers

		#region Fields

		private bool showErrors;
		private readonly ObservableCollection<string> errors = new ObservableCollection<string>();
		private bool isReadonly;
		private bool isDescriprtionRequired;
      private bool isTitleRequired;

      private T value1;

		#endregion Fields
	}
}
