/*
 * Wraps one Opportunity for editing and keeps its status, completion fields and lookup tables
 * consistent. The constructor first fills the status, source and type lookups with fixed values,
 * then hands DelayUntil a reload from StartUpData and ModuleState, guarded by StartUpData != null.
 * A handler on the model's PropertyChanged forces Status onto a known key and then stamps or
 * clears the completion fields, depending on whether that key is in ActiveStatuses. The
 * parameterless constructor runs all of this setup first, then swaps in a fresh Opportunity and
 * moves the handler onto it. CanSaveModel rebuilds Errors from localized messages before a save.
 */
namespace RenroMex.Crm.Notes.Wpf.ViewModel.Entities {
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows;
  using RenroMex.Crm.Notes.Wpf.Model;
  using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
  using RenroMex.Kernel.Account;
  using RenroMex.Kernel.Extensions;
  using GalaSoft.MvvmLight.Command;
  using Zalsania.Kernel.Extensions;

  public class OpportunityViewModel : BaseValidatingViewModel<Opportunity> {
    public OpportunityViewModel()
      : this(new Opportunity()) {
      // Runs only after the chained constructor has finished, so the lookups and the handler
      // already exist when CreateNewExecute moves the handler from the empty Opportunity to the
      // new one.
      CreateNewExecute();
    }

    public OpportunityViewModel(Opportunity opportunity)
      : base(opportunity, "Opportunity") {
      categories = new Dictionary<string, string>();
      activeStatuses = new ObservableCollection<string>();
      statuses = new Dictionary<string, string>();
      opportunitySources = new Dictionary<string, string>();
      opportunityStates = new Dictionary<string, string>();

      // Must come before SetValues, which reads Statuses and OpportunityCategories to turn the
      // model's keys into display text.
      RefreshPossibleCategories();
      SetValues();
      DisplayAccount = true;
      SaveCommand = new RelayCommand(() => { }, CanSave);
      CreateNewCommand = new RelayCommand(CreateNewExecute);
      ChangeCommand = new RelayCommand(OnChangeOpportunityExecute);

      // Attached only after the lookups are filled, so the handler's Statuses.First() has entries
      // to choose from.
      Value.PropertyChanged += OnValuePropertyChanged;
    }

    private void OnValuePropertyChanged(object s, PropertyChangedEventArgs ea) {
        switch(ea.PropertyName) {
        case "Status":
          // An empty or unknown key is replaced by the first key Statuses yields, e.g. "Pending"
          // becomes "Active" with the fixed table. That assignment raises Status again, and the
          // nested pass finds a valid key. First() throws InvalidOperationException if Statuses is
          // empty.
          if(string.IsNullOrEmpty(Value.Status) || !Statuses.ContainsKey(Value.Status)) {
            Value.Status = Statuses.First().Key;
          }
          break;
        }

        // Called for every property name, but Revalidate only acts on "Status"; after a correction
        // it runs in both the nested and the outer call, with the same outcome.
        Revalidate(ea.PropertyName);
    }

    /// <summary>
    /// Active statuses clear the completion date and user; any other known status records Now and
    /// the current user. For example, "Won" is not in the active list, so CompletedDateTime becomes
    /// Now.
    /// </summary>
    private void Revalidate(string propertyName) {
      switch(propertyName) {
      case "Status":
        if(string.IsNullOrEmpty(Value.Status)) {
          return;
        }
        // Unknown keys leave the completion fields as they were.
        if(!Statuses.ContainsKey(Value.Status)) {
          return;
        }
        // The comparison ignores case, so "active" counts as active; ContainsKey above uses the
        // dictionary's default, case-sensitive comparer.
        if(ActiveStatuses.Contains(Value.Status, StringComparer.InvariantCultureIgnoreCase)) {
          Value.CompletedDateTime = null;
          Value.CompletedByUserGuid = null;
        }
        else {
          Value.CompletedDateTime = Now;
          Value.CompletedByUserGuid = UserProfile.Id;
        }
        break;
      }
    }


    public Guid AccountGuid {
      get { return Value.AccountGuid; }
      set { Value.AccountGuid = value; }
    }

    private string accountName;

    public string AccountName {
      get { return accountName; }
      set {
        if(accountName == value) {
          return;
        }
        accountName = value;
        RaisePropertyChanged("AccountName");
      }
    }

    public const string OpportunityCategoriesPropertyName = "OpportunityCategories";

    public const string OpportunityStatesPropertyName = "OpportunityStates";

    public const string StatusesPropertyName = "Statuses";

    public const string OpportunitySourcesName = "OpportunitySources";

    private readonly IDictionary<string, string> categories;
    private ObservableCollection<string> activeStatuses;
    /// <summary>
    /// Kept readonly; the Statuses setter copies entries into this same instance, so anything
    /// holding it sees the new content.
    /// </summary>
    private readonly Dictionary<string, string> statuses;
    private ObservableCollection<UserBase> activeUsers;
    private IDictionary<string, string> opportunitySources;
    private IDictionary<string, string> opportunityStates;
    private IDictionary<string, string> opportunityTypes;
    public ObservableCollection<string> ActiveStatuses {
      get { return activeStatuses; }
      private set { Set(() => ActiveStatuses, ref activeStatuses, value); }
    }

    public IDictionary<string, string> Statuses {
      get { return statuses; }
      // Assigning the same instance returns early, which also prevents Clear from emptying the
      // source before it is copied.
      set {
        if(ReferenceEquals(statuses, value)) {
          return;
        }
        statuses.Clear();
        foreach(var it in value)
          statuses.Add(it.Key, it.Value);
        RaisePropertyChanged(StatusesPropertyName);
      }
    }

    public ObservableCollection<UserBase> ActiveUsers {
      get { return activeUsers; }
      set {
        if(Equals(value, activeUsers)) {
          return;
        }
        activeUsers = value;
        RaisePropertyChanged("ActiveUsers");
      }
    }

    public RelayCommand CreateWorksheetCommand { get; private set; }
    public bool DisplayAccount { get; set; }
    public RelayCommand NavigateToAccountCommand { get; private set; }

    public override object ObjectToSave {
      get {
        return Value;
      }
    }

    public IDictionary<string, string> OpportunityCategories {
      get { return categories; }
      set {
        // Same copy-in-place pattern as Statuses, keeping the readonly categories instance.
        if(ReferenceEquals(categories, value)) {
          return;
        }
        categories.Clear();
        foreach(var it in value)
          categories.Add(it.Key, it.Value);
        RaisePropertyChanged(OpportunityCategoriesPropertyName);
      }
    }

    public IDictionary<string, string> OpportunitySources {
      get { return opportunitySources; }
      // Unlike Statuses and OpportunityCategories, this replaces the reference rather than copying
      // the entries.
      private set {
        if(ReferenceEquals(opportunitySources, value)) {
          return;
        }
        opportunitySources = value;
        RaisePropertyChanged(OpportunitySourcesName);
      }
    }

    public IDictionary<string, string> OpportunityTypes {
      get { return opportunityTypes; }
      private set { Set(() => OpportunityTypes, ref opportunityTypes, value); }
    }

    public IDictionary<string, string> OpportunityStatesMap {
      get { return opportunityStates; }
      private set {
        if(ReferenceEquals(opportunityStates, value)) {
          return;
        }
        opportunityStates = value;
        RaisePropertyChanged(OpportunityStatesPropertyName);
      }
    }

    private string status;

    /// <summary>
    /// Holds the display text from Statuses, not the key stored in Value.Status; only SetValues
    /// assigns it here.
    /// </summary>
    public string Status {
      get { return status; }
      set { Set(() => Status, ref status, value); }
    }

    private string category;

    public string Category {
      get { return category; }
      set { Set(() => Category, ref category, value); }
    }

    /// <summary>
    /// Maps model keys to display values. A null or missing key leaves Status or Category
    /// unchanged.
    /// </summary>
    private void SetValues() {
      if(Value.Status != null && Statuses.ContainsKey(Value.Status)) {
        Status = Statuses[Value.Status];
      }
      if(Value.EquipmentCategoryKey != null && OpportunityCategories.ContainsKey(Value.EquipmentCategoryKey)) {
        Category = OpportunityCategories[Value.EquipmentCategoryKey];
      }
    }

    /// <summary>
    /// Exact-case match, unlike the case-insensitive check in Revalidate.
    /// </summary>
    public bool GetIsStatusActive(string statusKey) {
      return ActiveStatuses.Contains(statusKey);
    }

    private void RefreshPossibleCategories() {
      // Stays true until the deferred action below runs.
      IsBusy = true;

      Statuses = new Dictionary<string, string> {
        {"Active", "Active"},
        {"Searching", "Searching"},
        {"Won", "Won"},
        {"Lost", "Lost"},
        {"Inactive", "Inactive"}
      };

      OpportunitySources = new Dictionary<string, string> {
        {"Test1", "Test1"},
        {"Test2", "Test2"}
      };
      OpportunityTypes = new Dictionary<string, string> {
        {"New", "New"},
        {"Used", "Used"}
      };
      ActiveStatuses = new ObservableCollection<string> { "Active", "Searching" };
      // The action reads StartUpData.EntityStatuses, which is why it is paired with the
      // StartUpData != null condition; it clears IsBusy and reloads every lookup.
      DelayUntil(() => {
        IsBusy = false;
        OpportunityCategories = ModuleState.GetPossibleValues("Opportunity","EquipmentCategoryKey");              
        // An empty collection is supplied as the fallback when startup data has no "Opportunity"
        // entry.
        var statuses = StartUpData.EntityStatuses.SafeGetValue("Opportunity", new ObservableCollection<NotesBootStrapperReference.Status>());
        // Keys stay raw and values are localized; Value.Status stores keys, while Status shows
        // values.
        Statuses = statuses.ToDictionary(s => s.Key, s => s.Value.Localized());
        // Only entries flagged IsActive become active; Revalidate and GetIsStatusActive compare
        // keys against this list.
        ActiveStatuses = new ObservableCollection<string>(statuses.Where(it => it.IsActive).Select(it => it.Key));
        OpportunitySources = ModuleState.GetPossibleValues("Opportunity", "Source");
        OpportunityTypes = ModuleState.GetPossibleValues("Opportunity", "Type");
      },
      () => StartUpData != null);
     
    }

    private void CreateNewExecute() {
      SetFresh();
      // Detached before replacing Value, so changes to the old model no longer reach this view
      // model.
      Value.PropertyChanged -= OnValuePropertyChanged;
      // AccountGuid in the initializer is read from the old Value before the new object is
      // assigned, which carries the account over. Status is the first active key, or null when
      // ActiveStatuses is empty.
      Value = new Opportunity {
        Id = Guid.NewGuid(),
        AccountGuid = AccountGuid,
        EditUserGuid = UserProfile.Id,
        CreateUserGuid = UserProfile.Id,
        Amount = 0,
        CloseDateTime = Now,
        MakeModel = string.Empty,
        Description = string.Empty,
        Status = ActiveStatuses.FirstOrDefault(),
        Probability = 0.5,
        OwnerUserGuids = new ObservableCollection<Guid> { UserProfile.Id }
      };
      // Reattached after construction, so the initializer's Status does not trigger the correction
      // or completion stamping. Later changes raised by the new model reach the handler, which
      // acts only on Status.
      Value.PropertyChanged += OnValuePropertyChanged;
      ActiveUsers = UserPermissionSelector.GetActiveUsers(Value.OwnerUserGuids, "RenroMex.Crm.Entity.Opportunity.CanView");
      // The first source and first category become the defaults; nothing is set when a lookup is
      // empty.
      if(OpportunitySources.Any()) {
        Value.Source = OpportunitySources.First().Key;
      }
      if(OpportunityCategories.Any()) {
        Value.EquipmentCategoryKey = OpportunityCategories.First().Key;
      }
      Value.HasQuotes = false;

      ShowErrors = false;
      IsReadonly = false;
    }

    /// <summary>
    /// Errors is cleared on each call so messages do not pile up. Description and title are checked
    /// only when their flags are set, while owners are always required. For example, an empty title
    /// with IsTitleRequired set and one owner gives a single error and a false result.
    /// </summary>
    public override bool CanSaveModel() {
      Errors.Clear();

      var result1 = string.IsNullOrEmpty(Value.Description);
      if(IsDescriptionRequired) {
        if(result1) {
          Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Opportunity.EmptyDescription"));
        }
      }
      var result2 = string.IsNullOrEmpty(Value.Title);
      if(IsTitleRequired) {
        if(result2) {
          Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Opportunity.EmptyTitle"));
        }
      }
      var result3 = Value.OwnerUserGuids == null || !Value.OwnerUserGuids.Any();
      if(result3) {
        Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Opportunity.EmptyOwnerUsers"));
      }

      ReactOnErrors();
      return !Errors.Any();
    }

    private void OnChangeOpportunityExecute() {
      // DisplayAccount travels to the opened editor in the parameter dictionary.
      Open(Value, new Dictionary<string, object> { { "DisplayAccount", DisplayAccount } });
    }

    /// <summary>
    /// Used as a method group when the list view model wraps each Opportunity it receives.
    /// </summary>
    public static OpportunityViewModel Parse(Opportunity value) {
      return new OpportunityViewModel(value);
    }

  }
}
