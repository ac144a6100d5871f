/*
 * Wraps one SalesCall for editing and keeps its length in three synced forms: Duration
 * (DateTime.MinValue plus the length), DurationSpan and DurationString ("h:mm"). While edit mode
 * is on, OnDurationChanged listens to both this view model and the model, so editing the text, the
 * span or the begin time moves EndDateTime. Toggling IsCompleted fills or clears the completion
 * fields, using a default location taken from a setting and checked against the localized
 * locations loaded for sales calls. CanSaveModel rebuilds the localized error list that decides
 * whether the call can be saved.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using RenroMex.Crm.Notes.Wpf.Model;
using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Kernel.Account;
using RenroMex.Kernel.Context;
using RenroMex.Kernel.Extensions;
using RenroMex.Wpf.Infrastructure.Converters;
using RenroMex.Wpf.Infrastructure.Messaging;
using RenroMex.Wpf.Infrastructure.Mvvm;
using GalaSoft.MvvmLight.Command;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Entities {
	public class SalesCallViewModel : BaseValidatingViewModel<SalesCall> {
		#region Private Members

		private ObservableCollection<EntityLocation> possibleLocations = new ObservableCollection<EntityLocation>();

		#endregion

		#region Public Members

		public ObservableCollection<EntityLocation> PossibleLocations {
			get { return possibleLocations; }
			private set { Set(() => PossibleLocations, ref possibleLocations, value); }
		}

		/// <summary>
		/// Static, so every constructor call overwrites it for all instances.
		/// </summary>
		public static TimeSpan MaxDurationSpan { get; private set; }

		/// <summary>
		/// Set only when the setting parses and names a loaded location; otherwise it keeps its
		/// earlier value, which is null at first.
		/// </summary>
		private int? DefaultLocationId { get; set; }
    
		public Guid AccountGuid { get { return Value.AccountGuid; } set { Value.AccountGuid = value; } }

		private DateTime duration;

		/// <summary>
		/// Holds the length as an offset from DateTime.MinValue, e.g. 1:30 becomes MinValue plus 90
		/// minutes.
		/// </summary>
		public DateTime Duration {
			get { return duration; }
			set {
				if (duration == value) {
					return;
				}

				duration = value;
				RaisePropertyChanged(() => Duration);
			}
		}

		private TimeSpan durationSpan;

		public TimeSpan DurationSpan {
			get { return durationSpan; }
			set {
				if (durationSpan == value) {
					return;
				}

				durationSpan = value;
				RaisePropertyChanged("DurationSpan");
			}
		}

		private string durationString;

		public string DurationString {
			get { return durationString; }
			set {
				if (durationString == value) {
					return;
				}

				durationString = value;
				RaisePropertyChanged("DurationString");
			}
		}

		/// <summary>
		/// Snapshot of BeginDateTime from the last handled change; OnDurationChanged compares
		/// against it to tell a date pick from a time edit.
		/// </summary>
		public DateTime beginDateTime;

		private ObservableCollection<UserBase> activeUsers = new ObservableCollection<UserBase>();

		public ObservableCollection<UserBase> ActiveUsers {
			get { return activeUsers; }
			set {
				if (Equals(value, activeUsers)) {
					return;
				}

				activeUsers = value;
				RaisePropertyChanged(() => ActiveUsers);
			}
		}

		#endregion

		public SalesCallViewModel()
		  : this(new SalesCall()) { }

		public SalesCallViewModel(SalesCall salesCall) : base(salesCall, "SalesCall") {
		  SaveCommand = new RelayCommand(() => { }, CanSave);

			// Revalidate stays attached for the object's lifetime, unlike the edit-mode handler.
			Value.PropertyChanged += (s, ea) => Revalidate(ea.PropertyName);
			RefreshDuration();
			var defaultMaxDuration = FindSetting("RenroMex.Crm.Calendar.MaxDuration");
			// Empty, unparsable or negative settings fall back to 24 hours; "02:30:00" gives 2.5
			// hours, and zero is accepted.
			MaxDurationSpan = string.IsNullOrEmpty(defaultMaxDuration) || !TimeSpan.TryParse(defaultMaxDuration, out var resultDuration) || resultDuration < TimeSpan.FromTicks(0) ? TimeSpan.FromHours(24) : resultDuration;

			GetPossibleLocations();

			// Reloading after the language is registered re-localizes the location descriptions.
			MessengerInstance.Register<LanguageChangedMessage>(this, (msg) => {
				Context.Instance.Register("Language", (msg.NewLanguage));
				GetPossibleLocations();
			});

			// The condition holds back the load until UserProfile exists, since GetActiveUsers
			// needs its Id.
			DelayUntil(() => ActiveUsers = UserPermissionSelector.GetActiveUsers(UserProfile.Id), () => UserProfile != null);

			CreateNewCommand = new RelayCommand(CreateNewSalesCall);
		}

		private void GetPossibleLocations() {
			var settingStr = FindSetting("RenroMex.Crm.Entity.SalesCall.DefaultLocation");
			
			var hasDefaultLocationId = true;
			// On failure the flag is cleared and the out variable reset to 0, so the callback
			// can't mistake 0 for a real default.
			if (string.IsNullOrWhiteSpace(settingStr) || !int.TryParse(settingStr, out var defaultLocationId)) {
				hasDefaultLocationId = false;
				defaultLocationId = default;
			}

			GetEntityLocationsByLocationType("SalesCall", (res, e1) => {
				// backup SelectedValue, because it gets 'null'	during 'Possible locations'	binding
				var val = Value.LocationId;

				PossibleLocations = new ObservableCollection<EntityLocation>(res.Select(it => new EntityLocation {
					Description = it.Description.Localized(),
					EntityLocationTypeId = it.EntityLocationTypeId,
					LocationId = it.LocationId
				}));

				// restore SelectedValue
				Value.LocationId = null;
				// Assigning null first makes the restore an actual change of value, so the
				// selector sees it again after the new list is bound.
				Value.LocationId = val;

				// A configured default that isn't among the loaded locations is ignored.
				if (hasDefaultLocationId && PossibleLocations.Any(it => it.LocationId == defaultLocationId)) {
					DefaultLocationId = defaultLocationId;
				}
			});
		}

		public static SalesCallViewModel Parse(SalesCall value) {
			return new SalesCallViewModel(value);
		}

		/// <summary>
		/// Both handlers are removed first so repeated calls never attach them twice; turning on
		/// also resyncs the duration and the begin snapshot.
		/// </summary>
		public void ToEditMode(bool turnOn) {
			PropertyChanged -= OnDurationChanged;
			Value.PropertyChanged -= OnDurationChanged;
			if (turnOn) {
				RefreshDuration();
				beginDateTime = Value.BeginDateTime;
				PropertyChanged += OnDurationChanged;
				Value.PropertyChanged += OnDurationChanged;
			}
		}

		/// <summary>
		/// Receives changes from both this view model and Value, keyed only by property name.
		/// </summary>
		private void OnDurationChanged(object s, PropertyChangedEventArgs e) {
			switch (e.PropertyName) {
				case "DurationString":
					var durConv = new DurationStringToTimeSpanConverter();
					// A null result means the text didn't parse; the old DurationSpan is then kept
					// and the text is rewritten from it below.
					var x = durConv.Convert(DurationString, null, null, null);
					if (x != null) {
						var minutesDouble = ((TimeSpan)x).TotalMinutes;
						// Truncates to whole minutes and turns zero into one minute: "1:30" gives
						// 90 minutes, "0:00" gives 1. Setting DurationSpan re-enters this handler
						// under "DurationSpan" and moves EndDateTime.
						var minutes = (int)minutesDouble;
						DurationSpan = TimeSpan.FromMinutes(minutes == 0 ? 1 : minutes);
						Duration = DateTime.MinValue + DurationSpan;
					}

					// E.g. 90 minutes becomes "1:30". This assignment re-enters the handler once,
					// but the second pass yields the same text and the setter's equality check
					// ends it.
					DurationString = string.Format("{0}:{1:00}", (int)DurationSpan.TotalHours, DurationSpan.Minutes);
					break;
				case "DurationSpan":
				case "BeginDateTime":

					// begindatetime is makeup for date, so we need edit just its time
					var newDateTime = Value.BeginDateTime;
					var newDateTimeLocal = newDateTime.ToLocalTime();

					// if new value has other date than old, we need changes date only, not time
					if (newDateTimeLocal.Date != beginDateTime.ToLocalTime().Date) {
						Value.PropertyChanged -= OnDurationChanged;
						var val = Value.BeginDateTime;
						var newValue = val.ToLocalTime();

						// Keeps the old time of day on the new date: old 09:30 Monday and a pick
						// of Tuesday 00:00 give Tuesday 09:30. The handler is detached so this
						// write doesn't re-enter.
						newValue = newValue + (beginDateTime.ToLocalTime().TimeOfDay - newValue.TimeOfDay);

						Value.BeginDateTime = newValue.ToUniversalTime();
						Value.PropertyChanged += OnDurationChanged;
					}

					beginDateTime = Value.BeginDateTime;
					// EndDateTime follows the begin time so the length stays fixed; a zero span
					// leaves the end untouched.
					if (DurationSpan > TimeSpan.Zero) {
					  Value.EndDateTime = Value.BeginDateTime + DurationSpan;
					}

					break;
				case "IsCompleted":
					if (!Value.IsCompleted) {
						Value.LocationId = null;
						Value.CompletedDateTime = null;
						Value.CompletedByUserGuid = null;
					}
					else {
						// Detached so the begin and end writes skip the date logic. A future call
						// is moved to end now: a one-hour span at 14:00 becomes 13:00–14:00.
						Value.PropertyChanged -= OnDurationChanged;
						if (Value.BeginDateTime > Now && DurationSpan > TimeSpan.Zero) {
							Value.BeginDateTime = Now - DurationSpan;
							Value.EndDateTime = Now;
						}

						Value.CompletedDateTime = Now;
						Value.PropertyChanged += OnDurationChanged;

						// init completed values
						Value.CompletedByUserGuid = UserProfile.Id;
						Value.LocationId = DefaultLocationId;
					}
					break;
			}
		}

		public void RefreshDuration() {
			// An end at or before the begin gives zero. 10:00 to 11:15 gives "1:15"; TotalHours
			// lets 26 hours show as "26:00".
			Duration = Value.EndDateTime > Value.BeginDateTime ? DateTime.MinValue + (Value.EndDateTime - Value.BeginDateTime) : DateTime.MinValue;
			DurationSpan = TimeSpan.FromTicks(Duration.Ticks);
			DurationString = string.Format("{0}:{1:00}", (int)DurationSpan.TotalHours, DurationSpan.Minutes);
		}

		/// <summary>
		/// Runs on every model change; on completion the begin becomes one hour before Now without
		/// touching EndDateTime.
		/// </summary>
		private void Revalidate(string propertyName) {
			if (propertyName == "IsCompleted") {
				if (!Value.IsCompleted) {
					Value.LocationId = null;
					Value.CompletedDateTime = null;
					Value.CompletedByUserGuid = null;
				}
				else {
					Value.BeginDateTime = Now.AddHours(-1);
					Value.CompletedDateTime = Now;
					Value.CompletedByUserGuid = UserProfile.Id;
					Value.LocationId = DefaultLocationId;
				}
			}
		}

		private void CreateNewSalesCall() {
		  SetFresh();
			// Leaves edit mode before Value is replaced so the handlers detach from the old model;
			// the last line reattaches them to the new one.
			ToEditMode(false);

			beginDateTime = Now;
			var duration = TimeSpan.FromHours(1);

			// The one-hour default is capped by MaxDurationSpan, e.g. a 30-minute maximum gives 30
			// minutes.
			TimeSpan durationWithMaxAndDefaultTimeSpan =
			duration < MaxDurationSpan ? duration : MaxDurationSpan;

			Value = new SalesCall {
				Id = Guid.NewGuid(),
				Description = string.Empty,
				EditUserGuid = UserProfile.Id,
				CreateUserGuid = UserProfile.Id,
				AccountGuid = AccountGuid,
				BeginDateTime = beginDateTime,
				EndDateTime = beginDateTime + durationWithMaxAndDefaultTimeSpan,
				Offer = string.Empty,
				LocationId = null,
        IsCompleted = FindSetting("RenroMex.Crm.Entity.SalesCall.CreateCompleted") == "1",
				OwnerUserGuids = new ObservableCollection<Guid> { UserProfile.Id }
			};

			// A call created completed gets the default location at once, as the completion toggle
			// would.
			if (Value.IsCompleted) {
				Value.LocationId = DefaultLocationId;
			}

			ShowErrors = false;
			IsReadonly = false;
			ToEditMode(true);
		}

		public override bool CanSaveModel() {
			// A read-only view never blocks saving, and its errors are left as they were.
			if (IsReadonly) {
				return true;
			}

			Errors.Clear();

			var isBlankName = string.IsNullOrEmpty(Value.Description);
			if (IsDescriptionRequired) {
				if (isBlankName) {
					Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Call.EmptySubject"));
				}
			}

			var isBlankTitle = string.IsNullOrEmpty(Value.Title);
			if (IsTitleRequired) {
				if (isBlankTitle) {
					Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Call.EmptyTitle"));
				}
			}

			var isBlankAttendants = Value.OwnerUserGuids == null || !Value.OwnerUserGuids.Any();
			if (isBlankAttendants) {
				Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Call.EmptyUsers"));
			}

			var isCompleteAndBlankLocation = Value.IsCompleted && !Value.LocationId.HasValue;
			if (isCompleteAndBlankLocation) {
				Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Call.EmptyLocation"));
			}

			// Equal begin and end count as an error too.
			var beginIsAfterEnd = Value.BeginDateTime >= Value.EndDateTime;
			if (beginIsAfterEnd) {
				Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Call.BeginIsAfterEnd"));
			}

			// A length exactly equal to the maximum passes.
			var durationIsTooLong = Value.EndDateTime - Value.BeginDateTime > MaxDurationSpan;
			if (durationIsTooLong) {
				// The ?? guards a missing message; MaxDurationSpan is its format argument.
				Errors.Add(string.Format(FindContent("RenroMex.Crm.Notes.Errors.Call.DurationTooLong") ?? "", MaxDurationSpan));
			}

			var isBlankAccount = Value.AccountGuid == Guid.Empty;
			if (isBlankAccount) {
				Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Account.Empty"));
			}

			ReactOnErrors();

			// True only when no rule added a message.
			return !Errors.Any();
		}

		public override object ObjectToSave {
			get { return Value; }
		}
	}
}
