/*
 * Wraps a Task entity for editing. Every change to the wrapped Task runs Revalidate, which keeps
 * the completion time and user in step with IsCompleted. CreateNewCommand swaps in a fresh task
 * owned by the current user. CanSaveModel rebuilds a list of localized errors. ToEditMode attaches
 * a handler that keeps the time of day when only the begin date is changed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using GalaSoft.MvvmLight.Command;
using Zalsania.Kernel.Extensions;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Entities
{
	public class TaskViewModel : BaseValidatingViewModel<Task>
	{
        /// <summary>
        /// Last seen BeginDateTime, which OnPropertyChanged compares against to detect a change of
        /// day.
        /// </summary>
        public DateTime beginDateTime;



		#region .ctor

		public TaskViewModel()
			: this(new Task())
		{
		}

		public TaskViewModel(Task task)
			: base(task, "Task")
		{
			SaveCommand = new RelayCommand(() => { }, CanSave);
            // This subscription belongs to the Task passed in; CreateNewTask must subscribe again
            // on each replacement object.
            Value.PropertyChanged += (s, e) => Revalidate(e.PropertyName);
            CreateNewCommand = new RelayCommand(CreateNewTask);
		}

		#endregion


		#region Method Parse

		public static TaskViewModel Parse(Task value)
		{
			return new TaskViewModel(value);
		}
		#endregion


		#region Method CreateNewTask

		private void CreateNewTask()
		{
            SetFresh();

            // Reset before Value is replaced, so the date comparison starts from the new task's
            // begin time.
            beginDateTime = Now;

            Value = new Task
                        {
                            Id = Guid.NewGuid(),
                            Description = string.Empty,
                            EditUserGuid = UserProfile.Id,
                            CreateUserGuid = UserProfile.Id,
                            OwnerUserGuids = new[] {UserProfile.Id}.ToObservableCollection(),
                            AccountGuid = AccountGuid,
                            BeginDateTime = Now,
                            IsCompleted = FindSetting("RenroMex.Crm.Entity.Task.CreateCompleted") == "1",
                        };
            Value.PropertyChanged += (s, e) => Revalidate(e.PropertyName);
            // The initializer sets IsCompleted before the handler is attached, so the completion
            // stamp is filled in explicitly here.
            Revalidate("IsCompleted");

			IsReadonly = false;
			ShowErrors = false;
		}
		#endregion


		#region Properties

		public Guid AccountGuid
		{
			get { return Value.AccountGuid; }
			set { Value.AccountGuid = value; }
		}

		public override object ObjectToSave
		{
			get { return Value; }
		}

		#endregion



		#region Method ReValidate
		private void Revalidate(string propertyName)
		{
			if (propertyName == "IsCompleted")
			{
				if (!Value.IsCompleted)
				{
					Value.CompletedDateTime = null;
					Value.CompletedByUserGuid = null;
				}
				else
				{
					Value.CompletedDateTime = Now;
					Value.CompletedByUserGuid = UserProfile.Id;
				}
			}
		}
		#endregion


		#region Method CanSaveModel
		public override bool CanSaveModel()
		{
			// Read-only views skip validation and report the model as savable.
			if (IsReadonly) return true;
			// Errors are rebuilt from scratch on each call, so fixed problems disappear.
			Errors.Clear();

			var emptyDescription = string.IsNullOrEmpty(Value.Description);
			if (IsDescriptionRequired)
			{
				if (emptyDescription) Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Task.EmptySubject"));
			}

			var emptyTitle = string.IsNullOrEmpty(Value.Title);
			if (IsTitleRequired)
			{
				if (emptyTitle) Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Task.EmptyTitle"));
			}
			
			// A null owner list and an empty one both count as missing users.
			var emptyUsers = Value.OwnerUserGuids == null || !Value.OwnerUserGuids.Any();
			if (emptyUsers) Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Task.EmptyUsers"));

			var emptyAccount = Value.AccountGuid == Guid.Empty;
			if (emptyAccount) Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Account.Empty"));
			
			ReactOnErrors();

			return !Errors.Any();
		}
		#endregion


		#region Method OnPropertyChange

		public void ToEditMode(bool turnOn)
		{
			// Unsubscribing first keeps repeated calls from attaching the handler twice.
			PropertyChanged -= OnPropertyChanged;
			Value.PropertyChanged -= OnPropertyChanged;

			if (turnOn)
			{
				PropertyChanged += OnPropertyChanged;
				Value.PropertyChanged += OnPropertyChanged;
			}
		}

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
                case "BeginDateTime":
                    {
                        // Only a change of local day triggers the adjustment; a time-only change
                        // just updates the snapshot below.
                        if (Value.BeginDateTime.ToLocalTime().Date != beginDateTime.ToLocalTime().Date)
                        {
                            // Detached so that assigning BeginDateTime below does not re-enter
                            // this handler.
                            Value.PropertyChanged -= OnPropertyChanged;

                            var timed = Value.BeginDateTime.ToLocalTime();
                            // Keeps the previous time of day on the new date: with a previous
                            // 09:30 and a picked value at 00:00, adding 09:30 minus 00:00 gives
                            // 09:30 on the new day.
                            timed += beginDateTime.ToLocalTime().TimeOfDay - timed.TimeOfDay;
                            // Stored back as UTC, while the day comparison above is done in local
                            // time.
                            Value.BeginDateTime = timed.ToUniversalTime();

                            Value.PropertyChanged += OnPropertyChanged;
                        }
                        beginDateTime = Value.BeginDateTime;
                    }
                    break;
			}
		}
		#endregion
	}
}
