/*
 * Keeps a view model for picking users: it loads users from ApplicationState.Users, can narrow
 * them to ids read from a per-user setting, and shows only active users through a view filtered by
 * name text. It watches its own PropertyChanged so that a change to SelectedItems, UserFilter or
 * VisibleUserGuids sets off the matching refresh. SelectedUserGuids and StringValue follow the
 * base SelectedItems. The static helpers read a setting whose value is either "all" or a list of
 * user ids joined by the delimiter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using RenroMex.Kernel.Account;
using RenroMex.Kernel.Differences;
using RenroMex.Kernel.Security;
using GalaSoft.MvvmLight.Command;
using Zalsania.Kernel.Extensions;
using RenroMex.Wpf.Infrastructure.Caching;

namespace RenroMex.Wpf.Infrastructure.Mvvm.Selector {
	public class UserSelectorViewModel : SelectorViewModel<UserBase> {
		public const string UserFilterPropertyName = "UserFilter";
		public const string StringValuePropertyName = "StringValue";
		public const string VisibleUserGuidsPropertyName = "VisibleUserGuids";

		#region static members

		/// <summary>
		/// Separator between user ids in a setting value, passed to the FindSetting overload that
		/// returns the separate entries.
		/// </summary>
		private const string delimiter = "^";
		#endregion

		#region Fields

		private bool isExpanded;
		/// <summary>
		/// Bindings may hold this collection, so it is refilled in place and never replaced.
		/// </summary>
		private readonly ObservableCollection<Guid> selectedUserGuids = new ObservableCollection<Guid>();
		private string stringValue;
		/// <summary>
		/// True whenever VisibleUserGuids was last set to a non-null value, even an empty one; with
		/// an empty list, no users are loaded at all.
		/// </summary>
		private bool useVisibleUsersFilter;
		private string userFilter;
		private readonly List<Guid> visibleUserGuids = new List<Guid>();
		private string userSettingKeyForVisibleUsers;

		/// <summary>
		/// Source of PossibleItemsView, so it is refilled in place and the view keeps the same
		/// source object.
		/// </summary>
		private readonly ObservableCollection<SelectableViewModel<UserBase>> activeUsers = new ObservableCollection<SelectableViewModel<UserBase>>();
		private bool cleanedUp;
		#endregion

		#region Constructors

		public UserSelectorViewModel() : base(null) {

			// Routes the view model's own change notifications to OnPropertyChanged, which does
			// the refresh work for three property names.
			PropertyChanged += OnPropertyChanged;
			PossibleItemsView = new CollectionViewSource {
				Source = activeUsers
			};
			MakeExpanded = new RelayCommand(() => IsExpanded = true);
			MakeCollapsed = new RelayCommand(() => IsExpanded = false);

			// No visible-users filter is set yet, so this first load takes every user.
			RefreshUsers();
		}

		#endregion

		#region Public Properties

		public RelayCommand MakeCollapsed { get; private set; }
		public RelayCommand MakeExpanded { get; private set; }

		public bool IsExpanded {
			get {
				return isExpanded;
			}

			set {
				Set(() => IsExpanded, ref isExpanded, value);
			}
		}

		public string UserSettingKeyForVisibleUsers {
			get {
				return userSettingKeyForVisibleUsers;
			}

			set {
				if (userSettingKeyForVisibleUsers == value) {
					return;
				}
				userSettingKeyForVisibleUsers = value;
				// This runs before IsVisible is raised because IsVisible reads visibleUserGuids as
				// well as the setting.
				AssignVisibleUsers();
				RaisePropertyChanged(() => UserSettingKeyForVisibleUsers);
				RaisePropertyChanged(() => IsVisible);
			}
		}

		/// <summary>
		/// A missing setting or "all" leaves VisibleUserGuids as it was. Otherwise GetUsers returns
		/// the current user first, followed by the listed ids.
		/// </summary>
		private void AssignVisibleUsers() {
			if (ApplicationState.HasSetting(UserSettingKeyForVisibleUsers)) {
				var settingString = ApplicationState.FindSetting(UserSettingKeyForVisibleUsers);
				if (!string.Equals(settingString, "all", StringComparison.InvariantCultureIgnoreCase)) {
					this.VisibleUserGuids = GetUsers(UserSettingKeyForVisibleUsers);
				}
			}
		}

		public IList<Guid> SelectedUserGuids {
			get {
				return selectedUserGuids;
			}

			set {
				// The event is raised only when RefreshSelectedItems reports a change; ids that
				// are not among PossibleItems are dropped by the join.
				if (RefreshSelectedUsers(value)) {
					RaisePropertyChanged(() => SelectedUserGuids);
				}
			}
		}

		/// <summary>
		/// The text used to filter the users by name.
		/// </summary>
		public string UserFilter {
			get {
				return userFilter;
			}

			set {
				if (userFilter == value) {
					return;
				}

				userFilter = value;
				RaisePropertyChanged(UserFilterPropertyName);
			}
		}

		public string StringValue {
			get {
				return stringValue;
			}

			set {
				if (stringValue == value) {
					return;
				}

				stringValue = value;
				RaisePropertyChanged(StringValuePropertyName);
			}
		}

		/// <summary>
		/// A view of the active users, filtered by the user filter text.
		/// </summary>
		public CollectionViewSource PossibleItemsView { get; private set; }

		public IEnumerable<Guid> VisibleUserGuids {
			get {
				return visibleUserGuids;
			}

			set {
				useVisibleUsersFilter = value != null;
				// List.Equals compares references, so this returns early only when the same list
				// instance is passed in.
				if (visibleUserGuids.Equals(value)) {
					return;
				}
				// The new ids are deduplicated and the list is patched in place. For example,
				// current [A, B] and value [B, C, C] give [B, C], with A removed and C added;
				// identical contents raise nothing.
				var difference = Difference<Guid>.Calculate(visibleUserGuids, (value ?? new Guid[] {}).Distinct().ToList());

				if (difference.IsEmpty) {
					return;
				}

				visibleUserGuids.ApplyPatch(difference);
				RaisePropertyChanged(VisibleUserGuidsPropertyName);
			}
		}


		public bool IsVisible {
			// True when no key is set. Otherwise the setting must exist and either be "all" or
			// list someone besides the current user: [me] gives false, while [me, X] or [X] give
			// true.
			get { return string.IsNullOrWhiteSpace(UserSettingKeyForVisibleUsers) || (HasSetting(UserSettingKeyForVisibleUsers) && (string.Equals(FindSetting(UserSettingKeyForVisibleUsers), "all", StringComparison.InvariantCultureIgnoreCase) || (visibleUserGuids.Any() && (visibleUserGuids.Count > 1 || visibleUserGuids[0] != UserProfile.Id)))); }
		}

		#endregion

		#region Event Handlers

		private void OnUserFilter(object s, FilterEventArgs ea) {
			var item = ea.Item as SelectableViewModel<UserBase>;
			// Any item that is not a SelectableViewModel<UserBase> is rejected.
			ea.Accepted = item != null && ShowUser(item.Value);
		}

		private bool ShowUser(UserBase userBase) {
			// Case-insensitive substring match through ToLower. A blank filter accepts everyone,
			// while a user with a null Name is rejected once there is filter text.
			return String.IsNullOrWhiteSpace(UserFilter) || (userBase.Name != null && userBase.Name.ToString().ToLower().Contains(UserFilter.ToLower()));
		}

		private void OnPropertyChanged(object s, PropertyChangedEventArgs e) {
			switch(e.PropertyName) {
				case "SelectedItems":
					RefreshSelectedUsers();
					// The summary text is built from the new selection only after the id list has
					// been brought in step with it.
					StringValue = string.Join(", ", SelectedItems.Select(it => it.Name));
					break;
				case UserFilterPropertyName:
					// Detaching before attaching keeps exactly one handler on the view.
					PossibleItemsView.Filter -= OnUserFilter;
					PossibleItemsView.Filter += OnUserFilter;
					break;
				case VisibleUserGuidsPropertyName:
					RefreshLoadedUsers();
					break;
			}
		}
		#endregion

		#region Methods

		public override void Cleanup() {
			if (cleanedUp) {
				return;
			}

			cleanedUp = true;
		}

		/// <summary>
		/// Determines if there are users assigned to a specific user setting key, in addition to the current authenticated user.
		/// </summary>
		public static bool HasOtherUsers(string userSettingKey) {
			// "all" counts as having others. Otherwise the result is true only if some entry
			// parses as a Guid that differs from the current user's id; entries that don't parse
			// are skipped.
			var appState = ApplicationState.Instance;
			if (string.IsNullOrEmpty(userSettingKey) || !appState.HasSetting(userSettingKey)) {
				return false;
			}
			var settingString = appState.FindSetting(userSettingKey);
			if (string.Equals(settingString, "all", StringComparison.InvariantCultureIgnoreCase)) {
				return true;
			}
			var settingUserIdStrings = appState.FindSetting(userSettingKey, delimiter);
			if (settingUserIdStrings == null || !settingUserIdStrings.Any()) {
				return false;
			}
			Guid settingUserId;
			foreach (var settingUserIdString in settingUserIdStrings) {
				if (Guid.TryParse(settingUserIdString, out settingUserId) && settingUserId != appState.UserProfile.Id) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns an empty list, without the current user, when the key is empty or missing or the
		/// setting has no entries. The current user is added without a duplicate check, so "X^me"
		/// gives [me, X, me], and the VisibleUserGuids setter later removes the duplicate.
		/// </summary>
		public static IList<Guid> GetUsers(string userSettingKey, bool includeCurrentUser = true) {
			if (string.IsNullOrEmpty(userSettingKey)) {
				return new List<Guid>();
			}

			var appState = ApplicationState.Instance;

			if (!appState.HasSetting(userSettingKey)) {
				return new List<Guid>();
			}

			var settingUserIdStrings = appState.FindSetting(userSettingKey, delimiter);
			if (settingUserIdStrings == null || !settingUserIdStrings.Any()) {
				return new List<Guid>();
			}

			Guid settingUserId;
			var result = new List<Guid>();
			if (includeCurrentUser) {
				result.Add(appState.UserProfile.Id);
			}
			foreach (var settingUserIdString in settingUserIdStrings) {
				if (Guid.TryParse(settingUserIdString, out settingUserId)) {
					result.Add(settingUserId);
				}
			}
			return result;
		}

		/// <summary>
		/// Determines if the user is the current user or is assigned to the given user setting key.
		/// </summary>
		public static bool IsManagedUser(Guid userGuid, string userSettingKey) {
			// The current user counts as managed whatever the key, and this check runs before any
			// setting is read.
			var appState = ApplicationState.Instance;
			if (userGuid == appState.UserProfile.Id) {
				return true;
			}
			if (!appState.HasSetting(userSettingKey)) {
				return false;
			}
			var settingString = appState.FindSetting(userSettingKey);
			if (string.Equals(settingString, "all", StringComparison.InvariantCultureIgnoreCase)) {
				return true;
			}
			var settingUserIdStrings = appState.FindSetting(userSettingKey, delimiter);
			if (settingUserIdStrings == null || !settingUserIdStrings.Any()) {
				return false;
			}
			Guid settingUserId;
			foreach (var settingUserIdString in settingUserIdStrings) {
				if (Guid.TryParse(settingUserIdString, out settingUserId) && userGuid == settingUserId) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Determines if ANY of the users is the current user or is assigned to the given user setting key.
		/// </summary>
		public static bool HasManagedUsers(IList<Guid> userGuids, string userSettingKey) {
			var appState = ApplicationState.Instance;
			// SafeContains is used because userGuids may be null; a null list then yields
			// false after the setting checks.
			if (userGuids.SafeContains(appState.UserProfile.Id)) {
				return true;
			}
			if (!appState.HasSetting(userSettingKey)) {
				return false;
			}
			var settingString = appState.FindSetting(userSettingKey);
			if (string.Equals(settingString, "all", StringComparison.InvariantCultureIgnoreCase)) {
				return true;
			}
			var settingUserIdStrings = appState.FindSetting(userSettingKey, delimiter);
			if (settingUserIdStrings == null || !settingUserIdStrings.Any()) {
				return false;
			}
			var settingUserIds = new List<Guid>();
			Guid settingUserId;
			foreach (var settingUserIdString in settingUserIdStrings) {
				if (Guid.TryParse(settingUserIdString, out settingUserId)) {
					settingUserIds.Add(settingUserId);
				}
			}

			// A null userGuids gives false here; otherwise the result is true if any listed id
			// appears among the given ones.
			return userGuids != null && settingUserIds.Intersect(userGuids).Any();
		}

		private void RefreshUsers() {
			// In design mode a profile is set when there is none, and two sample users are loaded.
			// RefreshLoadedUsers still runs afterwards and returns early if ApplicationState.Users
			// is null.
			if (IsInDesignMode) {
				if (UserProfile == null) {
					ApplicationState.UserProfile = new UserProfile(new Guid("D6155C04-93B3-4EDA-ACB5-AF60C261B9E9"),
						"First1 Last1", "First1", "Last1", "user1@mail.example");
				}
				RefreshPossibleItems(
					new ObservableCollection<UserBase> {
						new UserBase(new Guid("D6155C04-93B3-4EDA-ACB5-AF60C261B9E9"), new Name("First1", "Middle1", "Last1"), new EmailAddress("user1@mail.example")),
						new UserBase(new Guid("013D16BC-9856-4CA3-9289-478DBAFB94BF"), new Name("First2", "Middle2", "Last2"), new EmailAddress("user2@mail.example")),

					});
			}

			RefreshLoadedUsers();
		}

		public ObservableCollection<SelectableViewModel<UserBase>> ActiveUsers {
			get {
				return activeUsers;
			}
			private set {
				// Only the same instance is skipped; any other value has its contents copied into
				// the existing activeUsers.
				if (Equals(value, activeUsers)) {
					return;
				}
				activeUsers.Clear();
				if (value != null) {
					foreach (var user in value) {
						activeUsers.Add(user);
					}
				}
				RaisePropertyChanged(() => ActiveUsers);
			}
		}

		private void RefreshLoadedUsers() {
			if (ApplicationState.Users == null) {
				return;
			}
			var allUsers = ApplicationState.Users;
			// Users are sorted by Name. PossibleItems keeps inactive users, which lets a selection
			// still join against them, while ActiveUsers holds only active ones.
			var myUsers = (useVisibleUsersFilter ? allUsers.Where(it => VisibleUserGuids.Contains(it.Key)) : allUsers).Select(it => it.Value).OrderBy(user => user.Name);
			RefreshPossibleItems(myUsers);
			ActiveUsers = PossibleItems.Where(it => it.Value.IsActive).ToObservableCollection();
		}

		/// <summary>
		/// Synchronizes SelectedUserGuids with the ids of the users in SelectedItems.
		/// </summary>
		private void RefreshSelectedUsers() {
			var newSelectedUserIds = SelectedItems.Select(user => user.Id).ToList();
			// The check compares the two id sets while ignoring order and duplicates; when they
			// match, no rebuild happens and no event is raised.
			if (!newSelectedUserIds.Except(selectedUserGuids).Any() && !selectedUserGuids.Except(newSelectedUserIds).Any()) {
				return;
			}
			selectedUserGuids.Clear();
			foreach (var department in SelectedItems.Select(user => user.Id)) {
				selectedUserGuids.Add(department);
			}
			RaisePropertyChanged(() => SelectedUserGuids);
		}

		private bool RefreshSelectedUsers(IEnumerable<Guid> newSelectedUsers) {
			newSelectedUsers = newSelectedUsers ?? new Guid[] {};
			// The join keeps the order of PossibleItems, and a null argument clears the selection.
			return RefreshSelectedItems(
				PossibleItems.Join(newSelectedUsers, possibleItem => possibleItem.Value.Id, newSelectedUser => newSelectedUser, (possibleItem, newSelectedUser) => possibleItem.Value)
				);
		}

		#endregion
	}
}
