#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;

using RenroMex.Crm.Notes.Wpf.Model;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Kernel.Context;
using RenroMex.Kernel.Differences;
using RenroMex.Kernel.Domain;
using RenroMex.Kernel.UI;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using RenroMex.Wpf.Infrastructure.Messaging;
using RenroMex.Wpf.Infrastructure.Mvvm;
using RenroMex.Kernel.Account;
using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;

using RenroMex.Kernel.Extensions;
#endregion

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Entities {
	/// <summary>
	///     ViewModel used for the follow up items.
	/// </summary>
	public class FollowupViewModel : BaseValidatingViewModel<Followup> {
		#region Data Members

		/// <summary>
		/// The completed status
		/// </summary>
		public const string CompletedStatus = "Completed";

		/// <summary>
		///     The open status
		/// </summary>
		public const string OpenStatus = "Open";

		/// <summary>
		///     The entity icon
		/// </summary>
		private EntityIcon entityIcon;

		/// <summary>
		///     The indicates if the task is completed
		/// </summary>
		private bool isCompleted;

		/// <summary>
		/// Users to which the entity can be forwarded
		/// </summary>
		private ObservableCollection<UserBase> activeUsers;

		/// <summary>
		/// Selected alert template
		/// </summary>
		private AlertTemplate selectedAlertTemplate;

		/// <summary>
		///     The default alert template
		/// </summary>
		private readonly AlertTemplate defaultAlertTemplate;

		/// <summary>
		/// Possible alert templates
		/// </summary>
		private readonly ObservableCollection<AlertTemplate> alertTemplates = new ObservableCollection<AlertTemplate>();

		/// <summary>
		///     The alert template is selected
		/// </summary>
		private bool isAlertTemplateSelected;

		/// <summary>
		/// Locations that can be choosen.
		/// </summary>
		private ObservableCollection<EntityLocation> possibleLocations;

		#endregion

		/// <summary>
		///     Standard constructor.
		/// </summary>
		public FollowupViewModel()
			: this(new Followup()) {
		}

		/// <summary>
		///     Constructor, sets the known Project.
		/// </summary>
		/// <param name="followup">The followup.</param>
		public FollowupViewModel(Followup followup)
			: base(followup, followup.FollowupType) {

			defaultAlertTemplate = new AlertTemplate {
				DisplayName = FindContent("RenroMex.Crm.Notes.Editor.Alert.DefaultTemplateName"),
				TemplateName = "Alert Name"
			};

			GetPossibleLocations();

			MessengerInstance.Register<ContentChangedMessage>(this, msg => {
				defaultAlertTemplate.DisplayName = FindContent("RenroMex.Crm.Notes.Editor.Alert.DefaultTemplateName");
				var newDefaultAlertTemplate = new[] { defaultAlertTemplate };
				// The list is rebuilt after a content change so the default entry and the
				// localized texts follow the new language. The current selection is then looked up
				// again by TemplateName, because the list holds new instances.
				AlertTemplates =
				new ObservableCollection<AlertTemplate>(newDefaultAlertTemplate
				.Concat(StartUpData.AlertTemplates.Select(Localized)));


				var currentTemplate = AlertTemplates.FirstOrDefault(it => it.TemplateName == Value.TemplateName);
				if(currentTemplate != null) {
					SelectedAlertTemplate = currentTemplate;
				}

				if(Value.OwnerUserGuids != null) {
					// The owner list is replaced with a copy holding the same ids, which raises a
					// change for OwnerUserGuids.
					Value.OwnerUserGuids = new ObservableCollection<Guid>(Value.OwnerUserGuids);
				}
			});
			MessengerInstance.Register<LanguageChangedMessage>(this, msg => {
				Context.Instance.Register("Language", msg.NewLanguage);
				GetPossibleLocations();
			});
			switch(Value.FollowupType) {
				case "Alert":
					EntityIcon = new EntityIcon("AlertIcon");
					break;
				case "Notification":
					// create an icon
					EntityIcon = new EntityIcon("NotificationIcon");

					break;
			}

			// set checkbox for completed state
			IsCompleted = Value.Status == CompletedStatus;

			Value.PropertyChanged += (s, ea) => {
				switch(ea.PropertyName) {
					case "Status":
						IsCompleted = Value.Status == CompletedStatus;
						break;
					case "TemplateName":
						var currentTemplate = AlertTemplates.FirstOrDefault(it => it.TemplateName == Value.TemplateName);
						if(currentTemplate != null) {
							SelectedAlertTemplate = currentTemplate;
						}
						break;
				}
			};
			// Revalidate is added after the status handler above, so IsCompleted is already in
			// step when the review fields are written.
			Value.PropertyChanged += (s, e) => Revalidate(e.PropertyName);
			// react on several changes

			PropertyChanged += (s, e) => {
				switch(e.PropertyName) {
					case "IsCompleted":
						// IsCompleted and Status follow each other both ways. The loop ends
						// because Set raises nothing when the value is unchanged, as long as
						// Value.Status does the same.
						Value.Status = IsCompleted ? CompletedStatus : OpenStatus;
						break;
					case "SelectedAlertTemplate":
						// Notifications never copy template data into the model.
						if(Value.FollowupType == "Notification") return;
						if(SelectedAlertTemplate == null) return;

						// The default entry has an empty TemplateGuid, so choosing it clears the
						// template fields on the model and sets the display name back to the
						// localized label for the followup type.
						if(SelectedAlertTemplate.TemplateGuid != Guid.Empty) {
							Value.TemplateName = SelectedAlertTemplate.TemplateName;
							Value.TemplateDescription = SelectedAlertTemplate.TemplateDescription;
							Value.TemplateAction = SelectedAlertTemplate.TemplateAction;
							Value.DisplayName = SelectedAlertTemplate.DisplayName;
						} else {
							Value.TemplateName = "";
							Value.TemplateDescription = "";
							Value.TemplateAction = "";
							Value.DisplayName = FindContent("RenroMex.Crm.Notes.Editor.Selector.Label." + Value.FollowupType);
						}

						break;
				}
			};

			// set up commands
			CreateNewCommand = new RelayCommand(CreateNewExecute);
			Saved += OnFollowupSaved;
			SaveCommand = new RelayCommand(SaveExecute, CanSave);
			RefreshAlertTemplates();
		}

		/// <summary>
		///     Adjusts all model properties.
		/// </summary>
		public void AdjustDetails() {
			// set checkbox for completed state
			IsCompleted = Value.Status == CompletedStatus;

			// select the alert template matching the model
			var currentTemplate = AlertTemplates.FirstOrDefault(it => it.TemplateName == Value.TemplateName);
			if(currentTemplate != null) {
				SelectedAlertTemplate = currentTemplate;
			}
		}

		/// <summary>
		/// Gets the locations.
		/// </summary>
		private void GetPossibleLocations() {
			int defaultLocationId;
			var defaultLocationIdConfig = FindSetting("RenroMex.Crm.Entity.Alert.DefaultLocation");
			var hasDefaultLocationId = true;
			// A missing, blank or non-numeric setting means there is no default location; the zero
			// here is only a placeholder and is never used.
			if(string.IsNullOrWhiteSpace(defaultLocationIdConfig) || !int.TryParse(defaultLocationIdConfig, out defaultLocationId)) {
				hasDefaultLocationId = false;
				defaultLocationId = 0;
			}

			GetEntityLocationsByLocationType("Followup", (res, e1) => {
				var oldLocationId = Value.LocationId;

				PossibleLocations = new ObservableCollection<EntityLocation>(res.Select(it => new EntityLocation {
					Description = it.Description.Localized(),
					EntityLocationTypeId = it.EntityLocationTypeId,
					LocationId = it.LocationId,
				}));

				// Clearing the location and restoring it forces a change notification even when
				// the id is unchanged, so a selector bound to it can match the id against the
				// newly built PossibleLocations list.
				Value.LocationId = null;
				Value.LocationId = oldLocationId;

				// The configured default is used only when it parses as an integer and is one of
				// the loaded locations. Otherwise DefaultLocationId keeps its earlier value, which
				// is null before any load succeeds.
				if(hasDefaultLocationId && PossibleLocations.Any(it => it.LocationId == defaultLocationId)) {
					DefaultLocationId = defaultLocationId;
				}

			});
		}

		/// <summary>
		/// Gets or sets the possible locations.
		/// </summary>
		/// <value>
		/// The possible locations.
		/// </value>
		public ObservableCollection<EntityLocation> PossibleLocations {
			get { return possibleLocations; }
			private set { Set(() => PossibleLocations, ref possibleLocations, value); }
		}


		/// <summary>
		/// Called when [followup saved].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnFollowupSaved(object sender, EventArgs e) {
		}

		/// <summary>
		///     Executes the creation of a new followup.
		/// </summary>
		private void CreateNewExecute() {
			// set new project
			SetFresh();

			// get the current active user
			ActiveUsers = UserPermissionSelector.GetActiveUsers(UserProfile.Id);

			Value.Id = Guid.NewGuid();
			Value.EditUserGuid = UserProfile.Id;
			Value.SenderGuid = UserProfile.Id;
			Value.AccountGuid = AccountGuid;

			Value.Description = string.Empty;
			// alerts can be created directly as processed
			Value.Status = Value.FollowupType == "Alert" && FindSetting("RenroMex.Crm.Entity.Alert.CreateCompleted") == "1"
			               ? CompletedStatus
			               : OpenStatus;

			// A new alert created as completed is given the default location, which may still be
			// null if the locations have not loaded. An open item gets no location.
			Value.LocationId = Value.Status == CompletedStatus ? DefaultLocationId : null;

			Value.DisplayName = FindContent("RenroMex.Crm.Notes.Editor.Selector.Label." + Value.FollowupType);
			Value.OwnerUserGuids = new ObservableCollection<Guid>();
			Value.EffectiveDateTime = Now;

			// Selecting the default template here also runs the handler above for alerts, which
			// clears the template fields and sets the display name again.
			SelectedAlertTemplate = defaultAlertTemplate;

			// do not display validation errors
			ShowErrors = false;
			IsReadonly = false;
		}

		/// <summary>
		///     Gets the entities icon.
		/// </summary>
		public EntityIcon EntityIcon {
			get { return entityIcon; }
			private set {
				if(Equals(value, entityIcon)) {
					return;
				}
				entityIcon = value;
				RaisePropertyChanged("EntityIcon");
			}
		}


		/// <summary>
		/// Gets or sets the default location identifier.
		/// </summary>
		/// <value>
		/// The default location identifier.
		/// </value>
		private int? DefaultLocationId { get; set; }

		/// <summary>
		///     Gets or sets the check box to check if the followup should be set to 'Completed'.
		/// </summary>
		public bool IsCompleted {
			get { return isCompleted; }
			set { Set(() => IsCompleted, ref isCompleted, value); }
		}



		/// <summary>
		/// Gets or sets the alert templates.
		/// </summary>
		/// <value>
		/// The alert templates.
		/// </value>
		public ObservableCollection<AlertTemplate> AlertTemplates {
			get { return alertTemplates; }
			private set {
				if(ReferenceEquals(alertTemplates, value)) return;
				// The same collection instance is cleared and refilled rather than replaced, so
				// bindings that hold the reference still see the new items. Assigning the
				// collection to itself is skipped, because clearing it would empty the source
				// during the loop.
				alertTemplates.Clear();
				foreach(var v in value) {
					alertTemplates.Add(v);
				}

				RaisePropertyChanged("AlertTemplates");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [alert template selected].
		/// </summary>
		/// <value>
		/// <c>true</c> if [alert template selected]; otherwise, <c>false</c>.
		/// </value>
		public bool IsAlertTemplateSelected {
			get { return isAlertTemplateSelected; }
			private set { Set(() => IsAlertTemplateSelected, ref isAlertTemplateSelected, value); }
		}

		/// <summary>
		/// Gets or sets the selected alert template.
		/// </summary>
		/// <value>
		/// The selected alert template.
		/// </value>
		public AlertTemplate SelectedAlertTemplate {
			get { return selectedAlertTemplate; }
			set {
				// This flag is set before Set runs, so it already matches the new value when the
				// SelectedAlertTemplate change is raised. Null and the default template both count
				// as not selected, and CanSaveModel reports that as an error for alerts.
				IsAlertTemplateSelected = value != null && value.TemplateGuid != Guid.Empty;
				Set(() => SelectedAlertTemplate, ref selectedAlertTemplate, value);
			}
		}

		/// <summary>
		/// Gets or sets the account unique identifier.
		/// </summary>
		/// <value>
		/// The account unique identifier.
		/// </value>
		public Guid AccountGuid {
			get { return Value.AccountGuid; }
			set { Value.AccountGuid = value; }
		}

		/// <summary>
		/// Gets or sets the active users.
		/// </summary>
		/// <value>
		/// The users.
		/// </value>
		public ObservableCollection<UserBase> ActiveUsers {
			get { return activeUsers; }
			set {
				Set(() => ActiveUsers, ref activeUsers, value);
			}
		}

		/// <summary>
		/// Refreshes the alert templates.
		/// </summary>
		private void RefreshAlertTemplates() {
			// The template list is filled only after StartUpData is available. Until then it stays
			// empty, and template lookups by name find nothing.
			DelayUntil(() => {
				var newDefaultAlertTemplate = new[]{defaultAlertTemplate};
				AlertTemplates =
				new ObservableCollection<AlertTemplate>(newDefaultAlertTemplate
				.Concat(StartUpData.AlertTemplates.Select(Localized)));
				}, () => StartUpData != null);
		}

		/// <summary>
		/// Localizeds the specified alert.
		/// </summary>
		/// <param name="alert">The alert.</param>
		/// <returns></returns>
		private AlertTemplate Localized(AlertTemplate alert) {
			// A copy is made so that localizing the texts leaves the shared StartUpData templates
			// unchanged. TemplateName stays as it is because it is the key used to match the
			// model.
			return new AlertTemplate {
				TemplateGuid = alert.TemplateGuid,
				TemplateAction = alert.TemplateAction.Localized(),
				TemplateName = alert.TemplateName,
				DisplayName = alert.DisplayName.Localized(),
				TemplateDescription = alert.TemplateDescription.Localized()
			};
		}

		/// <summary>
		/// Revalidates the specified property name.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		private void Revalidate(string propertyName) {
			// Completing records the reviewer, the time and an empty offer, and fills a missing
			// location from the default. Reopening clears the reviewer and the time, and for
			// alerts it also clears the location and the offer.
			if(propertyName == "Status") {
				if(Value.Status == CompletedStatus) {
					Value.ReviewDateTime = Now;
					Value.ReviewerUserGuid = UserProfile.Id;
					Value.Offer = Value.Offer ?? string.Empty;
					if(!Value.LocationId.HasValue) {
						Value.LocationId = DefaultLocationId;
					}
				} else {
					Value.ReviewDateTime = null;
					Value.ReviewerUserGuid = null;

					// reset the location on alert if it is not processed anymore
					if(Value.FollowupType == "Alert") {
						Value.LocationId = null;
						Value.Offer = null;
					}
				}
			}

			// set the display name if the user has removed all contents
			if(propertyName == "DisplayName" && string.IsNullOrEmpty(Value.DisplayName)) {
				// An emptied display name is set back to the localized label for the followup
				// type, so it is never left empty after an edit.
				Value.DisplayName = FindContent("RenroMex.Crm.Notes.Editor.Selector.Label." + Value.FollowupType);
			}
		}

		/// <summary>
		///     Executes the saving.
		/// </summary>
		private void SaveExecute() {
			if(IsInDesignMode) {
				// do nothing
				return;
			}

			// Validation runs again here because the command can be executed even when its
			// CanExecute state is stale.
			if(!CanSave()) {
				return;
			}

			IsBusy = true;
			// The callback resets the editor and raises Saved only when no error is reported; an
			// error is rethrown, as the editor's save does.
			NotesManagerViewModel.SaveDifferences(new Difference(null, new[] {
				Value
			}), null, err => {
				if(err != null) {
					IsBusy = false;
					throw err;
				}
				SetFresh();
				OnSaved();
			});
		}

		/// <summary>
		///     Indicates if the model can be saved and sets the error messages.
		/// </summary>
		/// <returns>True if validation succeeded, false if validation failed.</returns>
		public override bool CanSaveModel() {
			// reset validation messages
			Errors.Clear();

			var isDetailEmpty = string.IsNullOrEmpty(Value.Description);
			if(IsDescriptionRequired) {
				if(isDetailEmpty) {
					Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Followup.EmptyDetail"));
				}
			}

			var isTitleEmpty = string.IsNullOrEmpty(Value.Title);
			if(IsTitleRequired) {
				if(isTitleEmpty) {
					Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Followup.EmptyTitle"));
				}
			}

			// check for receivers
			var noneSelected = Value.OwnerUserGuids == null || !Value.OwnerUserGuids.Any();
			if(noneSelected) {
				Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Followup.EmptyReceivers"));
			}

			// follow up workflow depends on the followup type
			if(Value.FollowupType == "Alert") {
				// on processed alert the location is mandatory 
				var hasLocation = Value.Status == CompletedStatus ? Value.LocationId.HasValue : true;
				if(!hasLocation) {
					Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Followup.EmptyLocation"));
				}

				// the result of an alert must be known
				if(!IsAlertTemplateSelected) {
					Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Followup.EmptyAlertTemplate"));
				}

			}

			// check for account
			var hasAccount = Value.AccountGuid != Guid.Empty;
			if(!hasAccount) {
				Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Account.Empty"));
			}

			// Errors is filled before ReactOnErrors runs, and the result is true only when no
			// check added a message.
			ReactOnErrors();
			return !Errors.Any();
		}

		/// <summary>
		///     Parses the source model into a destination model.
		/// </summary>
		/// <param name="followup">The Followup.</param>
		/// <returns>The destination model.</returns>
		public static FollowupViewModel Parse(Followup followup) {
			return new FollowupViewModel(followup);
		}

		/// <summary>
		/// Gets the object for the difference to save.
		/// </summary>
		/// <value>
		/// The object to save.
		/// </value>
		public override object ObjectToSave {
			get { return Value; }
		}
	}
}
