/*
 * Drives one editor that creates or edits a CRM activity (note, call, task, alert, opportunity or
 * case) and holds one child view model per kind, with a string key choosing which child is active.
 * A fixed table of descriptions lists every kind; permission checks filter it into the kinds the
 * user can select. Editing a stored record starts an asynchronous request through the notes
 * manager. A messenger callback matched by context name and expected entity info then passes the
 * loaded entity to a per-type edit method, and a second request of the same shape can load its
 * relationships. Property-change handlers keep account, title, description and read-only state in
 * step between this editor and its children. Saving sends the active entity, an optional
 * notification and the relationship difference in one call; on success Saved fires, which hides
 * the editor unless a child editor asked to keep it, updates linked editors on the stack and asks
 * for an account feed refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using RenroMex.Crm.Notes.Wpf.Caching;
using RenroMex.Crm.Notes.Wpf.Model;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Crm.Notes.Wpf.ViewModel.Entities;
using RenroMex.Crm.Notes.Wpf.ViewModel.Relationships;
using RenroMex.Kernel.Relationships;
using RenroMex.Wpf.Infrastructure.Caching;
using RenroMex.Wpf.Infrastructure.Mvvm;
using RenroMex.Wpf.Infrastructure.Mvvm.Savable;
using RenroMex.Wpf.Infrastructure.Mvvm.Selector;
using RenroMex.Wpf.Infrastructure.Threading;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Zalsania.Kernel.Extensions;
using RenroMex.Wpf.Infrastructure.Messaging;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Editor {
	public class FollowupEditorViewModel : BaseSavableViewModel {
		#region Constants

		/// <summary>
		/// Context names tag the two asynchronous requests; each reply handler compares
		/// ea.ContextName with its own constant and ignores replies raised for other contexts.
		/// </summary>
		private const string singleEntityRequestContext = "SingleEntity";
		private const string relationshipsRequestContext = "FollowupEditor/Relationships";

		#endregion

		#region Fields

		/// <summary>
		/// Entries for the "add new" menu, rebuilt by ResetCanCreateViewModel from the allowed
		/// backup entries and replaced by a DisplayOrder-sorted copy in CreateEntityAfterSaved.
		/// </summary>
		private ObservableCollection<KeyValuePair<string, ViewModelDescription>> displayViewModelsMenuKeys = new ObservableCollection<KeyValuePair<string, ViewModelDescription>>();
		private Guid accountGuid;
		private bool canReviewNotification;
		private bool canSelectViewModel;
		/// <summary>
		/// Kinds the user can currently pick, keyed like "Note" or "Call"; always a subset of
		/// DisplayViewModelsBackup, filled and pruned by CanCreateEntity and AddEntitySelector.
		/// </summary>
		private Dictionary<String, ViewModelDescription> displayViewModels;
		private ObservableCollection<KeyValuePair<string, ViewModelDescription>> displayViewModelsObservable;
		private bool isReadonly;
		private bool isVisible;
		private string message;
		private FollowupViewModel referencingNotificationViewModel;
		private ViewModelDescription selectedViewModelDescription;
		private string selectedViewModelName;
		private string title;
		private bool isEditingLinkedEntities;
		private bool canCreateViewModel;

		#endregion

		#region Init

		/// <summary>
		/// Order matters here: RelatedViewModels must be filled before RegisterPropertyChanges
		/// hooks each child, and ResetPossibleViewModels must create both dictionaries before
		/// AdjustDisplayViewModels and the permission loop read them.
		/// </summary>
		public FollowupEditorViewModel() {
			RelationshipManagerViewModel = new RelationshipManagerViewModel();
			LoadLinkedCommand = new RelayCommand(LoadLinkedExecute);
			UpdateLinkedObjectsCommand = new RelayCommand(UpdateLinkedObjectsExecute);
			ShouldLoadRelationships = true;
			IsVisible = false;
			NoteViewModel = new NoteViewModel();
			SalesCallViewModel = new SalesCallViewModel();
			TaskViewModel = new TaskViewModel();
			// Alerts and notifications use the same view model type and differ only in the
			// FollowupType of the Followup they wrap.
			AlertViewModel = new FollowupViewModel( new Followup() { FollowupType = "Alert" } );
			NotificationViewModel = new FollowupViewModel( new Followup() { FollowupType = "Notification" } );
			OpportunityViewModel = new OpportunityViewModel();
			CaseViewModel = new CaseViewModel();
			// These keys must match the keys of DisplayViewModelsBackup, because SavableViewModel
			// resolves the active child by SelectedViewModelName; the notification child is left
			// out, so it can never be the active kind.
			RelatedViewModels = new Dictionary<string, ISavableViewModel<INotifyPropertyChanged>>();
			RelatedViewModels["Note"] = NoteViewModel;
			RelatedViewModels["Call"] = SalesCallViewModel;
			RelatedViewModels["Task"] = TaskViewModel;
			RelatedViewModels["Alert"] = AlertViewModel;
			RelatedViewModels["Opportunity"] = OpportunityViewModel;
			RelatedViewModels["Case"] = CaseViewModel;
			SaveCommand = new RelayCommand(SaveExecute);
			// Saved is raised through OnSaved only after RealSaveExecute's save callback reports
			// no error.
			Saved += OnEntitySaved;
			base.CreateNewCommand = new RelayCommand(CreateExecute);
			CancelCommand = new RelayCommand(CancelExecute);

			AddNewCommand = new RelayCommand<KeyValuePair<string, ViewModelDescription>>(AddNewExecute);

			RegisterPropertyChanges();
			ResetPossibleViewModels();
			AdjustDisplayViewModels();

			// Each kind whose description is allowed is added to DisplayViewModels; a kind that is
			// not allowed is removed instead.
			foreach (var keyValuePair in DisplayViewModelsBackup.Keys) {
				CanCreateEntity(keyValuePair);
			}

			// If no kind is permitted, the add-new menu starts disabled.
			CanCreateViewModel = DisplayViewModels.Any();
		}

		private void UpdateLinkedObjectsExecute() {
			IsEditingLinkedEntities = false;
		}

		/// <summary>
		/// Reruns the search of the relationship manager's entity selector to refresh the
		/// candidates for linking.
		/// </summary>
		private void LoadLinkedExecute() {
			RelationshipManagerViewModel.ActivityLogEntitySelectorViewModel.SearchCommand.Execute(null);
		}

		#endregion

		#region Properties

		[UIPropertyExposed("The account for which we are editing an entity", ShowInNotificationDesigner = false)]
		public Guid AccountGuid {
			get { return accountGuid; }
			set { Set(() => AccountGuid, ref accountGuid, value); }
		}

		public ICommand AddNewCommand { get; private set; }

		public FollowupViewModel AlertViewModel { get; private set; }

		public bool CanReviewNotification {
			get { return canReviewNotification; }
			private set { Set(() => CanReviewNotification, ref canReviewNotification, value); }
		}

		public bool CanSelectViewModel {
			get { return canSelectViewModel; }
			set { Set(() => CanSelectViewModel, ref canSelectViewModel, value); }
		}

		public bool CanCreateViewModel {
			get { return canCreateViewModel; }
			set { Set(() => CanCreateViewModel, ref canCreateViewModel, value); }
		}

		public bool IsEditingLinkedEntities {
			get { return isEditingLinkedEntities; }
			set { Set(() => IsEditingLinkedEntities, ref isEditingLinkedEntities, value); }
		}

		public RelayCommand CancelCommand { get; private set; }

		public CaseViewModel CaseViewModel { get; private set; }

		public Dictionary<string, ViewModelDescription> DisplayViewModels {
			get { return displayViewModels; }
			private set {
				if (displayViewModels == value) {
					return;
				}

				displayViewModels = value;
				RaisePropertyChanged(() => DisplayViewModels);
			}
		}

		/// <summary>
		/// Full list of kinds, never filtered by permission; permission checks and menu rebuilds
		/// all read from it.
		/// </summary>
		public IDictionary<String, ViewModelDescription> DisplayViewModelsBackup { get; set; }

		/// <summary>
		/// Sorted copy of DisplayViewModels for binding; AdjustDisplayViewModels replaces the whole
		/// collection instead of mutating it.
		/// </summary>
		public ObservableCollection<KeyValuePair<string, ViewModelDescription>> DisplayViewModelsObservable {
			get { return displayViewModelsObservable; }
			set {
				if (displayViewModelsObservable == value) {
					return;
				}

				displayViewModelsObservable = value;
				RaisePropertyChanged(() => DisplayViewModelsObservable);
			}
		}

		/// <summary>
		/// Derived from whatever the active child is editing, so it changes whenever
		/// SelectedViewModelName or that child's Value changes.
		/// </summary>
		public EntityInfo EntityInfo {
			get { return NotesManagerViewModel.GetEntityInfo(ObjectToSave); }
		}

		/// <summary>
		/// Set just before each FireUpdate and compared with the reply's Tag, so a reply for
		/// another entity in the same context is ignored.
		/// </summary>
		private EntityInfo ExpectedEntityInfo { get; set; }
		private bool HasParentEditor { get { return ParentEditor != null; } }

		/// <summary>
		/// True when ResetDefaults leaves no permitted kind; CreateExecute then keeps the editor
		/// hidden.
		/// </summary>
		public bool IsForbidden { get; private set; }

		[UIPropertyExposed("If the form should be read only", ShowInNotificationDesigner = false)]
		public bool IsReadonly {
			get { return isReadonly; }
			set { Set(() => IsReadonly, ref isReadonly, value); }
		}

		[UIPropertyExposed("If the form should be visible", ShowInNotificationDesigner = false)]
		public bool IsVisible {
			get { return isVisible; }
			set { Set(() => IsVisible, ref isVisible, value); }
		}

		/// <summary>
		/// Set on a parent by a child editor that saves the parent first, so the parent's own Saved
		/// handler does not hide it; HideEditor and a failed parent validation set it back to
		/// false.
		/// </summary>
		private bool KeepEditorAfterSave { get; set; }

		public string Message {
			get { return message; }
			set {
				if (message == value) {
					return;
				}

				message = value;
				RaisePropertyChanged(() => Message);
			}
		}

		/// <summary>
		/// Shared module singleton that also supplies the notes manager, bootstrapper and editor
		/// stack below.
		/// </summary>
		private ModuleState ModuleState {
			get { return ModuleStateBase<ModuleState>.Instance; }
		}

		public NoteViewModel NoteViewModel { get; private set; }

		protected NotesBootStrapperViewModel NotesBootStrapperViewModel {
			get { return ModuleState.NotesBootStrapperViewModel; }
		}

		protected NotesManagerViewModel NotesManagerViewModel {
			get { return ModuleState.NotesManagerViewModel; }
		}

		public FollowupViewModel NotificationViewModel { get; private set; }
		/// <summary>
		/// Null when no kind is selected; otherwise the object held by the active child.
		/// </summary>
		public override object ObjectToSave {
			get {
				if (SavableViewModel == null) {
					return null;
				}

				return SavableViewModel.ObjectToSave;
			}
		}

		public OpportunityViewModel OpportunityViewModel { get; private set; }
		/// <summary>
		/// Editor passed in through the "ParentEditor" opener option; its object is linked to the
		/// entity created here.
		/// </summary>
		private FollowupEditorViewModel ParentEditor { get; set; }

		public FollowupViewModel ReferencingNotificationViewModel {
			get { return referencingNotificationViewModel; }
			private set { Set(() => ReferencingNotificationViewModel, ref referencingNotificationViewModel, value); }
		}

		private IDictionary<string, ISavableViewModel<INotifyPropertyChanged>> RelatedViewModels { get; set; }

		public RelationshipManagerViewModel RelationshipManagerViewModel { get; private set; }

		public SalesCallViewModel SalesCallViewModel { get; private set; }

		/// <summary>
		/// Resolves SelectedViewModelName in RelatedViewModels, e.g. "Call" gives
		/// SalesCallViewModel; an empty or unknown name gives null, which SaveExecute treats as
		/// nothing to save.
		/// </summary>
		public ISavableViewModel SavableViewModel {
			get {
				if (string.IsNullOrEmpty(SelectedViewModelName)) {
					return null;
				}

				var savableViewModel = RelatedViewModels.SafeGetValue(SelectedViewModelName);
				return (savableViewModel == null) ? null : savableViewModel as ISavableViewModel;
			}
		}

		public ViewModelDescription SelectedViewModelDescription {
			get { return selectedViewModelDescription; }
			private set { Set(() => SelectedViewModelDescription, ref selectedViewModelDescription, value); }
		}

		public string SelectedViewModelName {
			get { return selectedViewModelName; }
			set {
				if (selectedViewModelName == value) {
					return;
				}

				selectedViewModelName = value;
				RaisePropertyChanged(() => SelectedViewModelName);
			}
		}

		/// <summary>
		/// Read by EditObject before dispatching to decide whether to start the relationship
		/// request; set true at construction and after a single-entity load.
		/// </summary>
		public bool ShouldLoadRelationships { get; private set; }

		private NotesBootStrapperReference.StartUpData StartUpData {
			get { return NotesBootStrapperViewModel.StartUpData; }
		}

		public TaskViewModel TaskViewModel { get; private set; }

		public RelayCommand LoadLinkedCommand { get; private set; }

		public RelayCommand UpdateLinkedObjectsCommand { get; private set; }

		#endregion

		/// <summary>
		/// A null key means no menu item was passed. Otherwise a nested create request opens with
		/// the chosen key as default, the account fixed to this editor's, and the kinds limited by
		/// GetPossibleLinkedEntityTypes.
		/// </summary>
		private void AddNewExecute( KeyValuePair<string, ViewModelDescription> keyValuePair ) {
			if(keyValuePair.Key == null) {
				return;
			}

			var request = new CreateEntityRequest { PossibleEntities = new ObservableCollection<string>( GetPossibleLinkedEntityTypes() ) };
			Open( request, new Dictionary<string, object> { { "DefaultEntity", keyValuePair.Key }, { "CanSelectAccount", false }, { "AccountGuid", AccountGuid } } );
		}

		/// <summary>
		/// For an entity with empty info (a new one) every backup key is offered; otherwise only
		/// keys whose EntityType appears among the relationship manager's linkable types, e.g.
		/// linkable "SalesCall" yields key "Call" and "Followup" yields "Alert".
		/// </summary>
		public IList<string> GetPossibleLinkedEntityTypes() {
			var staticPossible = DisplayViewModelsBackup.Keys;

			if(EntityInfo.IsNullOrEmpty( EntityInfo )) { //making new instance
				return staticPossible.ToList();
			}

			var linkableTypes = RelationshipManagerViewModel.GetPossibleLinkedEntityTypes();
			var alreadyLinked = (from linked in linkableTypes
								 join kv in DisplayViewModelsBackup on linked equals kv.Value.EntityType
								 select kv.Key).ToList();

			return alreadyLinked;
		}

		/// <summary>
		/// The criteria from GetSimpleCriteria are narrowed to relationship depth one with the
		/// entity itself added. The handler subscribes and ExpectedEntityInfo is set before
		/// FireUpdate, so the reply cannot arrive unmatched; IsBusy stays on until a reply in this
		/// context comes back.
		/// </summary>
		public void EditEntityInfo( EntityInfo entityInfo ) {
			if(entityInfo == null) {
				return;
			}

			var notesmgr = NotesManagerViewModel;

			var criteria = notesmgr.GetSimpleCriteria(singleEntityRequestContext,entityInfo);
			criteria.RelationshipDepth = 1;
			criteria.AdditionalEntities = new[] { entityInfo }.ToObservableCollection();
			MessengerInstance.Register<ContextEventArgs>(this,OnSingleEntityRequested);
			IsBusy = true;
			ExpectedEntityInfo = entityInfo;
			notesmgr.FireUpdate(singleEntityRequestContext,entityInfo);
		}

		/// <summary>
		/// Clears IsBusy for any reply in this context but stays subscribed until the reply tagged
		/// with the expected entity arrives.
		/// </summary>
		private void OnSingleEntityRequested( ContextEventArgs ea ) {
			if(!Equals(ea.ContextName,singleEntityRequestContext)) {
				return;
			}
			IsBusy = false;

			var entityInfo = ea.Tag as EntityInfo;
			if(entityInfo != ExpectedEntityInfo) {
				return;
			}
			ExpectedEntityInfo = null;

			MessengerInstance.Unregister<ContextEventArgs>(this,OnSingleEntityRequested);
			var notesmgr = NotesManagerViewModel;
			var ewr = ea.Result;
			// The entity is edited only if the first returned entity maps back to the requested
			// info; an empty or mismatched result closes the editor.
			if(ewr.RequestedEntities != null && ewr.RequestedEntities.Any()
				&& (notesmgr.GetEntityInfo(ewr.RequestedEntities[0]) == entityInfo)
			) {
				// Forces EditObject to also request this entity's relationships.
				ShouldLoadRelationships = true;
				EditObject(ewr.RequestedEntities[0]);
				SetFresh();
			}
			else {
				HideEditor();
			}
		}

		/// <summary>
		/// Sets the account first from EntityT2Extended, so the AccountGuid handler pushes it to
		/// every child before the typed edit runs. Unsupported types return early without loading
		/// relationships or re-registering handlers.
		/// </summary>
		public void EditObject( object entity ) {
			var previousShouldLoadRelationships = ShouldLoadRelationships;


			var entityT2Extended = entity as EntityT2Extended;
			if(entityT2Extended != null) {
				AccountGuid = entityT2Extended.AccountGuid;
			}

			if(entity is Note) {
				EditNote(entity as Note);
			}
			else if(entity is Followup) {
				EditFollowup(entity as Followup);
			}
			else if(entity is SalesCall) {
				EditSalesCall(entity as SalesCall);
			}
			else if(entity is Task) {
				EditTask(entity as Task);
			}
			else if(entity is Opportunity) {
				EditOpportunity(entity as Opportunity);
			}
			else if(entity is Case) {
				EditCase(entity as Case);
			}
			else {
				return;
			}

			// Uses the flag captured before the typed edit, so the decision reflects the state at
			// entry.
			if(previousShouldLoadRelationships) {
				LoadRelationships();
			}

			// Typed edits replace child Values, so handlers are reattached here to reach the new
			// objects.
			RegisterPropertyChanges();
		}

		/// <summary>
		/// Same request pattern as EditEntityInfo but with IncludeOnlyRelated set; a new entity
		/// with empty info has no stored relationships, so nothing is requested.
		/// </summary>
		private void LoadRelationships() {
			var info = EntityInfo;
			if(EntityInfo.IsNullOrEmpty( info )) {
				return;
			}

			var notesmgr = NotesManagerViewModel;
			var criteria = notesmgr.GetSimpleCriteria(relationshipsRequestContext,info);
			criteria.RelationshipDepth = 1;
			criteria.AdditionalEntities = new[] { info }.ToObservableCollection();
			criteria.IncludeOnlyRelated = true;
			MessengerInstance.Register<ContextEventArgs>(this,OnRelationshipsRequested);
			IsBusy = true;
			ExpectedEntityInfo = info;
			notesmgr.FireUpdate(relationshipsRequestContext,info);
		}

		/// <summary>
		/// Re-points the relationship manager at the current entity, then replaces its linked
		/// objects from the result; a null result still ends the subscription but leaves the linked
		/// objects as they were.
		/// </summary>
		private void OnRelationshipsRequested( ContextEventArgs ea ) {
			if(!Equals(ea.ContextName,relationshipsRequestContext)) {
				return;
			}
			IsBusy = false;

			var entityInfo = ea.Tag as EntityInfo;
			if(entityInfo != ExpectedEntityInfo) {
				return;
			}

			RelationshipManagerViewModel.MainEntity = EntityInfo;
			MessengerInstance.Unregister<ContextEventArgs>(this,OnRelationshipsRequested);
			var ewr = ea.Result;
			if(ewr == null) {
				return;
			}

			RelationshipManagerViewModel.UpdateLinkedObjects(ewr);
			SetFresh();
		}

		/// <summary>
		/// The per-type edit methods share one pattern: CreateExecute resets every child (possibly
		/// deferred until start-up data exists), the create permission is read, the kind is forced
		/// into the display set so an existing record shows even without create rights, and
		/// selection is locked. A case is read-only if the user neither owns it nor manages an
		/// owner, its status is not active, or the user cannot create cases; e.g. an owner editing
		/// a case whose status is missing from ActiveStatuses gets a read-only form.
		/// </summary>
		private void EditCase( Case caseItem ) {
			if(caseItem == null) {
				return;
			}

			CreateExecute();
			var canCreateEntity = CheckCanCreateEntity("Case");
			AddEntitySelector("Case");
			SelectedViewModelName = "Case";
			ResetCanCreateViewModel();
			CanSelectViewModel = false;
			CaseViewModel.ActiveUsers = UserPermissionSelector.GetActiveUsers(caseItem.OwnerUserGuids, "RenroMex.Crm.Entity.Case.CanView");
			CaseViewModel.ToEditMode(false);
			CaseViewModel.Value = caseItem;
			CaseViewModel.ToEditMode(true);
			IsReadonly = ((!caseItem.OwnerUserGuids.SafeContains(UserProfile.Id)
					&& !UserSelectorViewModel.HasManagedUsers(caseItem.OwnerUserGuids,"RenroMex.Crm.Case.ViewOtherUserGuids"))
					|| !CaseViewModel.ActiveStatuses.ContainsKey(CaseViewModel.Value.Status)
					|| !canCreateEntity);
		}

		private void EditOpportunity( Opportunity opportunity ) {
			if(opportunity == null) {
				return;
			}

			CreateExecute();
			var canCreateEntity = CheckCanCreateEntity("Opportunity");
			AddEntitySelector("Opportunity");
			SelectedViewModelName = "Opportunity";
			ResetCanCreateViewModel();
			CanSelectViewModel = false;
			OpportunityViewModel.ActiveUsers = UserPermissionSelector.GetActiveUsers(opportunity.OwnerUserGuids, "RenroMex.Crm.Entity.Opportunity.CanView");
			OpportunityViewModel.Value = opportunity;
			// An opportunity is read-only if its status is inactive, the user neither owns nor
			// manages an owner, or the user cannot create opportunities.
			IsReadonly = (!OpportunityViewModel.GetIsStatusActive( opportunity.Status )
					|| (!opportunity.OwnerUserGuids.SafeContains(UserProfile.Id)
					&& !UserSelectorViewModel.HasManagedUsers(opportunity.OwnerUserGuids,"RenroMex.Crm.Opportunity.ViewOtherUserGuids"))
					|| !canCreateEntity);
		}

		private void EditTask( Task entity ) {
			if(entity == null) {
				return;
			}

			CreateExecute();
			var canCreateEntity = CheckCanCreateEntity("Task");
			AddEntitySelector("Task");
			SelectedViewModelName = "Task";
			ResetCanCreateViewModel();
			CanSelectViewModel = false;
			TaskViewModel.ToEditMode(false);
			TaskViewModel.Value = entity;
			TaskViewModel.beginDateTime = TaskViewModel.Value.BeginDateTime;
			TaskViewModel.ToEditMode(true);
			// A task is additionally read-only once it is completed, even for its owner.
			IsReadonly = (!canCreateEntity
					|| entity.IsCompleted
					|| (!entity.OwnerUserGuids.SafeContains(UserProfile.Id)
					&& !UserSelectorViewModel.HasManagedUsers(entity.OwnerUserGuids,"RenroMex.Crm.Task.ViewOtherUserGuids")));
		}

		private void EditSalesCall( SalesCall salesCall ) {
			if(salesCall == null) {
				return;
			}

			CreateExecute();
			var canCreateEntity = CheckCanCreateEntity("Call");
			AddEntitySelector("Call");
			SelectedViewModelName = "Call";
			ResetCanCreateViewModel();
			CanSelectViewModel = false;
			SalesCallViewModel.ToEditMode(false);
			SalesCallViewModel.Value = salesCall;
			SalesCallViewModel.beginDateTime = SalesCallViewModel.Value.BeginDateTime;
			SalesCallViewModel.ToEditMode(true);
			// Calls follow the same rule as tasks: no create permission, completed, or neither
			// owned nor managed makes them read-only.
			IsReadonly = (!canCreateEntity
					|| salesCall.IsCompleted
					|| (!salesCall.OwnerUserGuids.SafeContains(UserProfile.Id)
					&& !UserSelectorViewModel.HasManagedUsers(salesCall.OwnerUserGuids,"RenroMex.Crm.SalesCall.ViewOtherUserGuids")));
		}

		/// <summary>
		/// Followups of any type other than "Alert" or "Notification" are ignored and leave the
		/// editor unchanged.
		/// </summary>
		private void EditFollowup( Followup followup ) {
			if(followup == null) {
				return;
			}

			switch(followup.FollowupType) {
				case "Alert": {
						EditAlert(followup);
						break;
					}
				case "Notification": {
						EditNotification(followup);
						break;
					}
			}
		}

		/// <summary>
		/// The notification itself is not edited. Review permission is computed, the notification
		/// is kept for display, and editing moves to the first object it references. With no
		/// referenced entity, a Note built from the notification's account, time, sender, title and
		/// description is used instead.
		/// </summary>
		private void EditNotification( Followup followup ) {
			if(followup == null) {
				return;
			}

			if(followup.FollowupType != "Notification") {
				return;
			}

			// Review is allowed only while the status is not "Completed" and the user owns the
			// notification or manages one of its owners.
			CanReviewNotification = (followup.Status != "Completed")
				&& (followup.OwnerUserGuids.SafeContains(UserProfile.Id)
				|| UserSelectorViewModel.HasManagedUsers( followup.OwnerUserGuids,"RenroMex.Crm.Notification.ViewOtherUserGuids" ));

			var referencedObject = NotesManagerViewModel.GetReferencedObjects( followup.Id ).FirstOrDefault();
			ReferencingNotificationViewModel = new FollowupViewModel( followup );

			// Anything that is not a Guid entity, including null, falls back to the built note,
			// which gets a fresh Id.
			referencedObject = referencedObject as Kernel.Domain.Entity<Guid> ?? new Note {
				Id = Guid.NewGuid(),
				AccountGuid = followup.AccountGuid,
				NoteDateTime = followup.EffectiveDateTime,
				CreateUserGuid = followup.SenderGuid,
				Description = followup.Description,
				Title = followup.Title,
				OwnerUserGuids = new[] { followup.SenderGuid }.ToObservableCollection()
			};


			EditObject( referencedObject as Kernel.Domain.Entity<Guid> );
		}

		/// <summary>
		/// Rebuilds the menu from backup entries whose description is allowed, in the backup's
		/// enumeration order, then enables creation only if at least one entry remains.
		/// </summary>
		private void ResetCanCreateViewModel() {
			DisplayViewModelsMenuKeys.Clear();

			foreach(var key in DisplayViewModelsBackup.Keys) {
				if(key == null) {
					return;
				}

				var value = DisplayViewModelsBackup.SafeGetValue( key );
				if(value == null) {
					continue;
				}
				if(!value.IsAllowed()) {
					continue;
				}
				DisplayViewModelsMenuKeys.Add( new KeyValuePair<string, ViewModelDescription>( key, value ) );
			}

			CanCreateViewModel = (DisplayViewModelsMenuKeys.Any());
		}

		public ObservableCollection<KeyValuePair<string, ViewModelDescription>> DisplayViewModelsMenuKeys {
			get { return displayViewModelsMenuKeys; }
			set {
				if(displayViewModelsMenuKeys == value) {
					return;
				}

				displayViewModelsMenuKeys = value;
				RaisePropertyChanged(() => DisplayViewModelsMenuKeys);
			}
		}

		/// <summary>
		/// When opened from an editable parent editor, the parent is saved first so the new entity
		/// can link to it. If the parent fails validation, it shows its errors and this editor
		/// closes. Otherwise this editor is reset with handlers detached, the parent is told to
		/// stay open, and creation continues once, through a one-shot handler, when the parent's
		/// Saved fires. With no parent or a read-only parent, creation runs at once.
		/// </summary>
		public void CreateEntity( CreateEntityRequest obj ) {
			ParentEditor = GetOpenerOption<FollowupEditorViewModel>("ParentEditor",null);

			if(ParentEditor != null) {
				AccountGuid = ParentEditor.AccountGuid;
				if(!ParentEditor.IsReadonly) {
					var canSaveParentEditor = ParentEditor.CanSaveModel();
					if(!canSaveParentEditor) {
						ParentEditor.ForceShowErrors();
						ParentEditor.KeepEditorAfterSave = false;
						HideEditor();
						return;
					}

					CreateExecute();
					// Handlers stay detached while the parent saves; CreateEntityAfterSaved
					// attaches them again at its end.
					UnregisterPropertyChanges();
					SetFresh();
					ParentEditor.KeepEditorAfterSave = true;

					DispatcherHelper.SubscribeOneShot( h => ParentEditor.Saved += h,h => ParentEditor.Saved -= h,( s,ea ) => CreateEntityAfterSaved(obj) );
					ParentEditor.SaveExecute();
					return;
				}
			}

			CreateEntityAfterSaved(obj);
		}

		private void UnregisterPropertyChanges() {
			foreach(var mv in RelatedViewModels.Values) {
				((INotifyPropertyChanged)mv).PropertyChanged -= OnValueChanged;
				mv.Value.PropertyChanged -= OnCommonDetailsChanged;
				mv.Value.PropertyChanged -= MakeDirty;
			}
			NotificationViewModel.Value.PropertyChanged -= MakeDirty;
		}

		/// <summary>
		/// Limits the selectable kinds to the request's PossibleEntities that are permitted, and
		/// closes the editor if none remain. It links the parent's object, then seeds default
		/// times.
		/// </summary>
		private void CreateEntityAfterSaved( CreateEntityRequest obj ) {
			AccountGuid = GetOpenerOption( "AccountGuid",AccountGuid );

			CreateExecute();
			if(obj.PossibleEntities != null && obj.PossibleEntities.Any()) {
				DisplayViewModels.Clear();
				foreach(var keyValuePair in obj.PossibleEntities) {
					CanCreateEntity(keyValuePair);
				}
				// Selection is offered only when more than one kind survives; e.g. a request for
				// just "Task" and "Note" with both allowed enables it.
				CanSelectViewModel = DisplayViewModels.Count > 1;
				var defaultEntity = GetOpenerOption<string>("DefaultEntity",FindSetting("RenroMex.Crm.Entity.DefaultEntity"));
				// The "DefaultEntity" opener option wins over the module setting; if neither names
				// a present kind, the first present key is used.
				SelectedViewModelName = DisplayViewModels.ContainsKey(defaultEntity) ? defaultEntity : DisplayViewModels.Select(it => it.Key).FirstOrDefault();
				DisplayViewModelsMenuKeys = DisplayViewModels.OrderBy(it => it.Value.DisplayOrder).ToObservableCollection();
				CanCreateViewModel = DisplayViewModels.Any();
			}
			if(!DisplayViewModels.Any()) {
				HideEditor();
				return;
			}
			if(HasParentEditor) {
				RelationshipManagerViewModel.AddLinkedEntity(ParentEditor.ObjectToSave);
			}
			// Missing opener options fall back to now and begin plus one hour, e.g. begin 14:00
			// gives end 15:00 for a call; tasks receive only the begin time.
			var now = Now;
			var begin = GetOpenerOption<DateTime>("BeginDateTime",now);
			var end = GetOpenerOption<DateTime>("EndDateTime",begin.AddHours(1));
			SalesCallViewModel.ToEditMode(false);
			SalesCallViewModel.Value.BeginDateTime = begin;
			SalesCallViewModel.Value.EndDateTime = end;
			SalesCallViewModel.ToEditMode(true);

			TaskViewModel.ToEditMode(false);
			TaskViewModel.Value.BeginDateTime = begin;
			TaskViewModel.ToEditMode(true);

			IsReadonly = false;
			RegisterPropertyChanges();
			SetFresh();
		}

		private void EditAlert( Followup alert ) {
			if(alert == null) {
				return;
			}

			if(alert.FollowupType != "Alert") {
				return;
			}

			CreateExecute();
			var canCreateEntity = CheckCanCreateEntity("Alert");
			AddEntitySelector("Alert");
			SelectedViewModelName = "Alert";
			ResetCanCreateViewModel();
			CanSelectViewModel = false;
			AlertViewModel.ActiveUsers = UserPermissionSelector.GetActiveUsers(alert.SenderGuid);
			AlertViewModel.Value = alert;
			AlertViewModel.AdjustDetails();
			IsReadonly = (!canCreateEntity
					|| (alert.Status == "Completed")
					|| (!alert.OwnerUserGuids.SafeContains(UserProfile.Id)
					&& !UserSelectorViewModel.HasManagedUsers(alert.OwnerUserGuids,"RenroMex.Crm.Alert.ViewOtherUserGuids")));
		}

		private void EditNote( Note entity ) {
			if(entity == null) {
				return;
			}

			CreateExecute();
			var entityKey = "Note";
			var canCreateEntity = CheckCanCreateEntity(entityKey);
			AddEntitySelector(entityKey);
			SelectedViewModelName = entityKey;
			ResetCanCreateViewModel();
			CanSelectViewModel = false;
			NoteViewModel.Value = entity;
			IsReadonly = (!NoteViewModel.GetIsStatusActive( entity.Status )
					|| (!entity.OwnerUserGuids.SafeContains(UserProfile.Id)
					&& !UserSelectorViewModel.HasManagedUsers(entity.OwnerUserGuids,"RenroMex.Crm.Note.ViewOtherUserGuids"))
					|| !canCreateEntity);
		}

		private bool CheckCanCreateEntity(string entityKey) {
			var entity = DisplayViewModelsBackup.SafeGetValue(entityKey);
			return (entity != null && entity.IsAllowed());
		}

		FollowupEditorStackViewModel FollowupEditorStack {
			get { return ModuleState.GetSharedViewModel<FollowupEditorStackViewModel>(); }
		}

		/// <summary>
		/// The relationship difference is saved first. Every stacked editor whose entity is among
		/// the non-empty linked entities then gets the current object added to its own relationship
		/// manager.
		/// </summary>
		void AdjustLinkedEntityEditors(object currentObjectToSave) {
			if (currentObjectToSave==null) return;
			var linkedEntities = RelationshipManagerViewModel.LinkedEntities.Where(it => !EntityInfo.IsNullOrEmpty(it)).ToList();
			RelationshipManagerViewModel.SaveDifference();
			var stackedEntitiesToAdjust = FollowupEditorStack.FindEditorsByFilter( it =>
				it!=null && linkedEntities.Contains( it.EntityInfo ));
			foreach (var editor in stackedEntitiesToAdjust.Where(editor=>editor!=null)) {
				var rmvm = editor.RelationshipManagerViewModel;
				// RealSaveExecute reads this flag to decide whether to send a relationship
				// difference; here it is held off only around AddLinkedEntity and then restored to
				// its earlier value.
				var should = rmvm.ShouldAutoSaveDifferences;
				rmvm.ShouldAutoSaveDifferences = false;
				rmvm.AddLinkedEntity(currentObjectToSave);
				rmvm.ShouldAutoSaveDifferences = should;
			}
		}

		/// <summary>
		/// Hides the editor unless a child editor asked to keep it, locks the kind selector, pushes
		/// the saved object into linked editors on the stack and requests a feed refresh for the
		/// account.
		/// </summary>
		private void OnEntitySaved( object s, EventArgs ea ) {
			if(!KeepEditorAfterSave) {
				HideEditor();
			}
			CanSelectViewModel = false;
			AdjustLinkedEntityEditors(ObjectToSave);
			MessengerInstance.Send( new RefreshAccountFeedMessage( AccountGuid ) );
		}

		/// <summary>
		/// DelayUntil holds the reset until StartUpData is available, since ResetDefaults reads
		/// settings. Every child, the notification included, gets a fresh entity, and the editor
		/// becomes visible unless no kind is permitted.
		/// </summary>
		private void CreateExecute() {
			DelayUntil( () => {
				ResetDefaults();
				NoteViewModel.CreateNewCommand.Execute( null);
				SalesCallViewModel.CreateNewCommand.Execute( null);
				TaskViewModel.CreateNewCommand.Execute( null);
				AlertViewModel.CreateNewCommand.Execute( null);
				OpportunityViewModel.CreateNewCommand.Execute( null);
				CaseViewModel.CreateNewCommand.Execute( null);
				NotificationViewModel.CreateNewCommand.Execute( null);
				IsReadonly = false;
				IsVisible = !IsForbidden;
				SetFresh();
			},() => StartUpData != null );
		}

		/// <summary>
		/// A disallowed kind is removed from the display set. A key with no backup entry reaches
		/// AddEntitySelector, which adds nothing but still rebuilds the sorted list.
		/// </summary>
		private void CanCreateEntity(string entityKey) {
			if(entityKey == null) {
				return;
			}

			var entity = DisplayViewModelsBackup.SafeGetValue(entityKey);
			if(entity != null && !entity.IsAllowed()) {
				DisplayViewModels.Remove(entityKey);
				return;
			}
			AddEntitySelector(entityKey);
		}

		/// <summary>
		/// Adds a kind only if the backup knows it and it is not already present, so duplicates
		/// never occur; the sorted binding list is rebuilt on every call.
		/// </summary>
		private void AddEntitySelector(string entityKey) {
			if(DisplayViewModelsBackup.ContainsKey(entityKey)
					&& !DisplayViewModels.ContainsKey(entityKey)) {
				DisplayViewModels.Add( entityKey,DisplayViewModelsBackup[entityKey] );
			}
			AdjustDisplayViewModels();
		}

		/// <summary>
		/// Re-evaluates permission for every backup kind, which also refills a set narrowed earlier
		/// by CreateEntityAfterSaved. IsForbidden is then computed, and the default-entity setting
		/// is selected when present, otherwise the first key.
		/// </summary>
		private void ResetDefaults() {
			RelationshipManagerViewModel.Clear();
			Message = string.Empty;
			CanSelectViewModel = true;
			IsBusy = false;
			NotificationViewModel.CreateNewCommand.Execute( null);
			foreach(var keyValuePair in DisplayViewModelsBackup.Keys) {
				CanCreateEntity(keyValuePair);
			}

			IsForbidden = DisplayViewModels.Count == 0;

			AdjustDisplayViewModels();
			var defaultEntity = FindSetting("RenroMex.Crm.Entity.DefaultEntity");
			SelectedViewModelName = DisplayViewModels.ContainsKey(defaultEntity) ? defaultEntity : DisplayViewModels.Select( it => it.Key ).FirstOrDefault();
		}

		/// <summary>
		/// The editor's own changes are fanned out to the children, and the children's Value and
		/// detail changes are routed back. Each child handler is removed before it is added, so
		/// repeated calls leave one subscription per handler. A child description edit sets
		/// Message, which writes Description on every child; when they raise again, Message already
		/// holds the value and the setter's equality check ends the loop.
		/// </summary>
		private void RegisterPropertyChanges() {
			PropertyChanged += ( s,ea ) => {
				switch(ea.PropertyName) {
					case "AccountGuid": {
							RelationshipManagerViewModel.AccountGuid = AccountGuid;
							NoteViewModel.AccountGuid = AccountGuid;
							SalesCallViewModel.AccountGuid = AccountGuid;
							AlertViewModel.Value.AccountGuid = AccountGuid;
							NotificationViewModel.Value.AccountGuid = AccountGuid;
							TaskViewModel.AccountGuid = AccountGuid;
							CaseViewModel.AccountGuid = AccountGuid;
							OpportunityViewModel.AccountGuid = AccountGuid;
							break;
						}
					// The description is updated only for a name present in DisplayViewModels; the
					// relationship manager always follows the newly selected child's entity.
					case "SelectedViewModelName": {
							if(!string.IsNullOrEmpty(SelectedViewModelName)) {
								var value = DisplayViewModels.SafeGetValue(SelectedViewModelName);
								if(value != null) {
									SelectedViewModelDescription = value;
								}
								RelationshipManagerViewModel.MainEntity = EntityInfo;
							}
							break;
						}
					case "Message": {
							NoteViewModel.Value.Description = Message;
							SalesCallViewModel.Value.Description = Message;
							AlertViewModel.Value.Description = Message;
							NotificationViewModel.Value.Description = Message;
							TaskViewModel.Value.Description = Message;
							CaseViewModel.Value.Description = Message;
							OpportunityViewModel.Value.Description = Message;
							break;
						}
					case "Title": {
							NoteViewModel.Value.Title = Title;
							SalesCallViewModel.Value.Title = Title;
							TaskViewModel.Value.Title = Title;
							AlertViewModel.Value.Title = Title;
							OpportunityViewModel.Value.Title = Title;
							CaseViewModel.Value.Title = Title;
							NotificationViewModel.Value.Title = Title;
							break;
						}
					case "IsReadonly": {
							NoteViewModel.IsReadonly = IsReadonly;
							SalesCallViewModel.IsReadonly = IsReadonly;
							TaskViewModel.IsReadonly = IsReadonly;
							AlertViewModel.IsReadonly = IsReadonly;
							OpportunityViewModel.IsReadonly = IsReadonly;
							CaseViewModel.IsReadonly = IsReadonly;
							NotificationViewModel.IsReadonly = IsReadonly;
							break;
						}
				}
			};

			foreach(var mv in RelatedViewModels.Values) {
				((INotifyPropertyChanged)mv).PropertyChanged -= OnValueChanged;
				((INotifyPropertyChanged)mv).PropertyChanged += OnValueChanged;
				mv.Value.PropertyChanged -= OnCommonDetailsChanged;
				mv.Value.PropertyChanged += OnCommonDetailsChanged;
				mv.Value.PropertyChanged -= MakeDirty;
				mv.Value.PropertyChanged += MakeDirty;
			}

			NotificationViewModel.Value.PropertyChanged -= MakeDirty;
			NotificationViewModel.Value.PropertyChanged += MakeDirty;

			RelationshipManagerViewModel.PropertyChanged -= OnRelationshipManagerViewModelOnPropertyChanged;
			RelationshipManagerViewModel.PropertyChanged += OnRelationshipManagerViewModelOnPropertyChanged;
		}

		/// <summary>
		/// Notification recipients become the distinct owners of the linked notifications with the
		/// latest EffectiveDateTime; e.g. two at 10:00 owned by {A,B} and {B,C} and one at 09:00
		/// owned by {D} give {A,B,C}. No linked notifications give an empty list.
		/// </summary>
		private void OnRelationshipManagerViewModelOnPropertyChanged(object s, PropertyChangedEventArgs ea) {
			if (ea.PropertyName != "LinkedNotifications") return;
			NotificationViewModel.Value.OwnerUserGuids =
				new ObservableCollection<Guid>( RelationshipManagerViewModel.LinkedNotifications
					.GroupBy( it => it.EffectiveDateTime ).OrderByDescending( gr => gr.Key )
					.Select( gr => gr.SelectMany( it => it.OwnerUserGuids ?? new ObservableCollection<Guid>()).Distinct()).FirstOrDefault() ?? new ObservableCollection<Guid>());
		}

		/// <summary>
		/// Reacts only when a child replaces its Value; handlers on the new Value are attached only
		/// when RegisterPropertyChanges runs again.
		/// </summary>
		private void OnValueChanged( object sender,PropertyChangedEventArgs ea ) {
			if(ea.PropertyName != "Value") {
				return;
			}

			RelationshipManagerViewModel.MainEntity = EntityInfo;
			SetFresh();
		}

		/// <summary>
		/// Only EntityT2 senders are mirrored; description, account and title flow back into this
		/// editor, which then propagates them to the other children.
		/// </summary>
		private void OnCommonDetailsChanged( object s,PropertyChangedEventArgs ea ) {
			var entityT2 = s as Kernel.Domain.EntityT2;
			if(entityT2 == null) {
				return;
			}

			switch(ea.PropertyName) {
				case "Description": {
						Message = entityT2.Description;
						break;
					}
				case "AccountGuid": {
						AccountGuid = entityT2.AccountGuid;
						break;
					}
				case "Title": {
						Title = entityT2.Title;
						break;
					}
			}
		}

		public string Title {
			get { return title; }
			set { Set(() => Title, ref title, value); }
		}

		/// <summary>
		/// With no active child there is nothing to save, so the editor just closes; invalid input
		/// keeps it open with errors shown.
		/// </summary>
		private void SaveExecute() {
			if(SavableViewModel == null) {
				HideEditor();
				return;
			}
			var canSave = CanSaveModel();
			if (!canSave) {
				ForceShowErrors();
				return;
			}

			RealSaveExecute();
		}


		/// <summary>
		/// If the entity already exists in the notes manager, linked editors on the stack are
		/// updated with the stored copy before closing.
		/// </summary>
		private void CancelExecute() {
			var obj = NotesManagerViewModel.GetByEntityInfo(EntityInfo);
			if (obj!=null) AdjustLinkedEntityEditors(obj);
			HideEditor();
		}

		/// <summary>
		/// Releases the parent's keep flag so the parent closes normally on its next save, cleans
		/// up, then asks for this tab to be closed.
		/// </summary>
		private void HideEditor() {
			IsVisible = false;
			if(ParentEditor != null) {
				ParentEditor.KeepEditorAfterSave = false;
			}
			Cleanup();
			MessengerInstance.Send( new CloseTabMessage( this ) );
		}

		private void ForceShowErrors() {
			NoteViewModel.ShowErrors = true;
			SalesCallViewModel.ShowErrors = true;
			TaskViewModel.ShowErrors = true;
			AlertViewModel.ShowErrors = true;
			OpportunityViewModel.ShowErrors = true;
			CaseViewModel.ShowErrors = true;
		}

		/// <summary>
		/// A read-only form saves no entity data, only the relationship difference. Otherwise the
		/// active object is sent, plus a notification when it already has owners or any linked
		/// notification has a non-empty owner Guid.
		/// </summary>
		private void RealSaveExecute() {
			var entities = new List<object>();
			if(!IsReadonly) {
				entities.Add( ObjectToSave );
			}
			
			var notesmgr = NotesManagerViewModel;
			var entityInfo = EntityInfo;
			
			if(!IsReadonly) {
				var shouldAddNotification = (RelationshipManagerViewModel.LinkedNotifications != null)
							&& RelationshipManagerViewModel.LinkedNotifications.SelectMany( it => it.OwnerUserGuids ?? new ObservableCollection<Guid>()).Any( it => it != Guid.Empty);
				// Display name comes from the alert itself for "Alert", else from the selected
				// kind's description, else the raw key; e.g. "Call" uses the Call description's
				// DisplayName.
				NotificationViewModel.Value.DisplayName = (SelectedViewModelName == "Alert") ? AlertViewModel.Value.DisplayName : DisplayViewModels.SafeGetValue(SelectedViewModelName) != null ? DisplayViewModels.SafeGetValue(SelectedViewModelName).DisplayName : SelectedViewModelName;
				NotificationViewModel.Value.Description = Message;
				if(NotificationViewModel.Value.OwnerUserGuids == null) {
					NotificationViewModel.Value.OwnerUserGuids = new ObservableCollection<Guid>();
				}
				
				if(NotificationViewModel.Value.OwnerUserGuids.Any() || shouldAddNotification) {
					entities.Add( new EntityInfoWithNotification { EntityInfo = entityInfo, Notification = NotificationViewModel.Value } );
				}
			}

			var entity = notesmgr.GetByEntityInfo(entityInfo);
			
			
			// A null difference is sent when auto-saving is off, and the cache update below is
			// then skipped.
			var relationshipDiff = RelationshipManagerViewModel.ShouldAutoSaveDifferences ? RelationshipManagerViewModel.GetDifference() : null;

			// An error is rethrown before the editor is reset, so a failed save keeps the editor
			// open with its edits; only a save that succeeds updates the relationship cache and
			// raises Saved.
			notesmgr.SaveDifferences(new Kernel.Differences.Difference( null,entities ),relationshipDiff,err => {
				if(err != null) {
					throw err;
				}
				SetFresh();
				if(relationshipDiff != null) {
					notesmgr.Update( relationshipDiff );
				}
				OnSaved();
			});
		}

		/// <summary>
		/// Sorts by DisplayOrder, e.g. Note (0) before Call (1) regardless of insertion order.
		/// </summary>
		private void AdjustDisplayViewModels() {
			DisplayViewModelsObservable = new ObservableCollection<KeyValuePair<string,ViewModelDescription>>(DisplayViewModels.OrderBy(it => it.Value.DisplayOrder));
		}

		/// <summary>
		/// Not savable when no kind is selected; otherwise validation is delegated to the active
		/// child.
		/// </summary>
		public override bool CanSaveModel() {
			return (SavableViewModel != null) && SavableViewModel.CanSaveModel();
		}

		/// <summary>
		/// Defines every kind the editor supports. Keys must match RelatedViewModels, and
		/// EntityType is what GetPossibleLinkedEntityTypes matches against, so "Alert" is listed
		/// under "Followup".
		/// </summary>
		private void ResetPossibleViewModels() {
			DisplayViewModels = new Dictionary<string,ViewModelDescription>();
			DisplayViewModelsBackup = new Dictionary<string, ViewModelDescription>
				{
					{
						"Note", new ViewModelDescription
							{
								ContentId = "RenroMex.Crm.Notes.Editor.Selector.Label.Note",
								EntityIcon = new Kernel.UI.EntityIcon("NoteIcon"),
								PermissionName = "RenroMex.Crm.Entity.Note.CanCreate",
								DisplayOrder = 0,
								EntityType = "Note"
							}
					},
					{
						"Call", new ViewModelDescription {
							ContentId = "RenroMex.Crm.Notes.Editor.Selector.Label.SalesCall",
							EntityIcon = new Kernel.UI.EntityIcon("SalesCallIcon"),
							PermissionName = "RenroMex.Crm.Entity.SalesCall.CanCreate",
							DisplayOrder = 1,
							EntityType = "SalesCall"
						}
					},
					{
						"Task", new ViewModelDescription {
							ContentId = "RenroMex.Crm.Notes.Editor.Selector.Label.Task",
							EntityIcon = new Kernel.UI.EntityIcon("TaskIcon"),
							PermissionName = "RenroMex.Crm.Entity.Task.CanCreate",
							DisplayOrder = 2,
							EntityType = "Task"
						}
					},
					{
						"Alert", new ViewModelDescription {
							ContentId = "RenroMex.Crm.Notes.Editor.Selector.Label.Alert",
							EntityIcon = new Kernel.UI.EntityIcon("AlertIcon"),
							PermissionName = "RenroMex.Crm.Entity.Alert.CanCreate",
							DisplayOrder = 3,
							EntityType = "Followup"
						}
					},
					{
						"Opportunity", new ViewModelDescription
							{
								ContentId = "RenroMex.Crm.Notes.Editor.Selector.Label.Opportunity",
								EntityIcon = new Kernel.UI.EntityIcon("OpportunityIcon"),
								PermissionName = "RenroMex.Crm.Entity.Opportunity.CanCreate",
								DisplayOrder = 4,
								EntityType = "Opportunity"
							}
					},
					{
						"Case", new ViewModelDescription
							{
								ContentId = "RenroMex.Crm.Notes.Editor.Selector.Label.Case",
								EntityIcon = new Kernel.UI.EntityIcon("CaseIcon"),
								PermissionName = "RenroMex.Crm.Entity.Case.CanCreate",
								DisplayOrder = 5,
								EntityType = "Case"
							}
					}
				};
		}
	}
}
