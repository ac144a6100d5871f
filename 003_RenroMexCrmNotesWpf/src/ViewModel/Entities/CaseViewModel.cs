/*
 * Wraps a single Case for editing. It keeps lookup tables of statuses, active statuses and
 * categories, and shows display texts for the case's keys. A change of Status is turned into a
 * known key, and then the completion date and user are set or cleared depending on whether the
 * status is active. Duration is edited as an "H:MM" string and a TimeSpan that are kept in step
 * and written to Value.Duration as ticks, but only while edit mode has attached those handlers.
 * Creating a new case swaps Value, so each handler is moved from the old object to the new one.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RenroMex.Crm.Notes.Wpf.Model;
using RenroMex.Kernel.Extensions;
using RenroMex.Wpf.Infrastructure.Converters;
using RenroMex.Wpf.Infrastructure.Mvvm;
using GalaSoft.MvvmLight.Command;
using Case = RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Case;
using System.Collections.Generic;
using System.Linq;
using Zalsania.Kernel.Extensions;
using RenroMex.Crm.Notes.Wpf.ViewModel.Lists;
using RenroMex.Kernel.Account;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Entities
{
    public class CaseViewModel : BaseValidatingViewModel<Case>
    {
        public const string CategoriesPropertyName = "Categories";
        public const string StatusesPropertyName = "Statuses";
        public const string ActiveStatusesPropertyName = "ActiveStatuses";

        /// <summary>
        /// The three lookup dictionaries are created once and never replaced; their property
        /// setters copy new entries into these same instances.
        /// </summary>
        private readonly IDictionary<string, string> statuses;
        private readonly IDictionary<string, string> activeStatuses;
        private readonly IDictionary<string, string> categories;
        private string categoryDescription;
        private string status;
        private string accountName;
        private ObservableCollection<UserBase> activeUsers;
        private TimeSpan durationSpan;
        private string durationString;

        /// <summary>
        /// The full constructor first runs on a blank Case. CreateNewExecute then replaces that
        /// Case with a fully set up new one that carries over the blank Case's AccountGuid.
        /// </summary>
        public CaseViewModel()
            : this(new Case())
        {
            CreateNewExecute();
        }

        public CaseViewModel(Case caseItem) : base(caseItem, "Case")
        {
            statuses = new Dictionary<string, string>();
            activeStatuses = new Dictionary<string, string>();
            categories = new Dictionary<string, string>();
            // The lookups are filled before SetDescription so that the display texts for the
            // case's category and status keys can be found. RefreshDuration then loads the
            // duration fields from Value.Duration.
            RefreshPossibleItems();
            SetDescription();
            DisplayAccount = true;
            SaveCommand = new RelayCommand(() => { }, CanSave);
            CreateNewCommand = new RelayCommand(CreateNewExecute);
            ChangeCommand = new RelayCommand(OnChangeCaseExecute);
            RefreshDuration();
            // CreateNewExecute moves this handler to the new object when it replaces Value.
            Value.PropertyChanged += OnValuePropertyChanged;
        }

        /// <summary>
        /// Runs on every property change of the wrapped Case. An empty or unknown status is
        /// replaced by the first key of Statuses, which throws if Statuses is empty. Every change
        /// is then passed to Revalidate.
        /// </summary>
        private void OnValuePropertyChanged(object s, PropertyChangedEventArgs ea)
        {
            switch (ea.PropertyName)
            {
                case nameof(Case.Status):
                    if (string.IsNullOrEmpty(Value.Status) || !Statuses.ContainsKey(Value.Status))
                    {
                        Value.Status = Statuses.First().Key;
                    }
                    break;
            }
            Revalidate(ea.PropertyName);
        }

        /// <summary>
        /// Only Status is acted on. A key missing from Statuses leaves the completion fields
        /// untouched. An active status clears the completion date and user, and any other known
        /// status records Now and the current user. With the default tables every status is also
        /// active, so the completion fields are cleared.
        /// </summary>
        private void Revalidate(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(Value.Status):
                    if (!string.IsNullOrEmpty(Value.Status))
                    {
                        if (!Statuses.ContainsKey(Value.Status)) { break; }
                        if (IsActive)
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
                    break;
            }
        }

        /// <summary>
        /// True when the current Status key is one of the ActiveStatuses keys; CaseListViewModel
        /// uses this to leave out cases whose status is not active.
        /// </summary>
        public bool IsActive => ActiveStatuses.SafeContainsKey(Value.Status);

        /// <summary>
        /// Each display text is updated only when its key is found, so an unknown key leaves the
        /// previous text in place.
        /// </summary>
        private void SetDescription()
        {
            if (Value == null) { return; }
            if (Value.CategoryKey != null && Categories.ContainsKey(Value.CategoryKey))
            {
                CategoryDescription = Categories[Value.CategoryKey];
            }
            if (Value.Status != null && Statuses.ContainsKey(Value.Status))
            {
                Status = Statuses[Value.Status];
            }
        }

        public string CategoryDescription
        {
            get => categoryDescription;
            set
            {
                if (categoryDescription == value)
                {
                    return;
                }
                categoryDescription = value;
                RaisePropertyChanged(() => CategoryDescription);
            }
        }

        public string Status
        {
            get => status;
            set => Set(() => Status, ref status, value);
        }

        public string AccountName
        {
            get => accountName;
            set
            {
                if (accountName == value)
                {
                    return;
                }
                accountName = value;
                RaisePropertyChanged(() => AccountName);
            }
        }

        public RelayCommand NavigateToAccountCommand { get; set; }

        /// <summary>
        /// Assigning a dictionary copies its entries into the existing instance. The reference
        /// check is needed because assigning the dictionary to itself would clear it and then copy
        /// from the now empty collection, leaving it empty.
        /// </summary>
        public IDictionary<string, string> Statuses
        {
            get => statuses;
            set
            {
                if (ReferenceEquals(statuses, value))
                {
                    return;
                }
                statuses.Clear();
                foreach (var kvp in value)
                {
                    statuses.Add(kvp.Key, kvp.Value);
                }
                RaisePropertyChanged(StatusesPropertyName);
            }
        }

        public IDictionary<string, string> ActiveStatuses
        {
            get => activeStatuses;
            set
            {
                if (ReferenceEquals(activeStatuses, value))
                {
                    return;
                }
                activeStatuses.Clear();
                foreach (var kvp in value)
                {
                    activeStatuses.Add(kvp.Key, kvp.Value);
                }
                RaisePropertyChanged(ActiveStatusesPropertyName);
            }
        }

        public IDictionary<string, string> Categories
        {
            get => categories;
            set
            {
                if (ReferenceEquals(categories, value))
                {
                    return;
                }
                categories.Clear();
                foreach (var kvp in value)
                {
                    categories.Add(kvp.Key, kvp.Value);
                }
                RaisePropertyChanged(CategoriesPropertyName);
            }
        }

        /// <summary>
        /// Passes straight through to the wrapped Case, so CreateNewExecute reads the previous
        /// case's account when it builds the new one.
        /// </summary>
        public Guid AccountGuid
        {
            get => Value.AccountGuid;
            set => Value.AccountGuid = value;
        }

        public override object ObjectToSave => Value;


        /// <summary>
        /// Fills the lookups with fixed default entries so they hold entries before startup data is
        /// available. It then passes DelayUntil an action together with the condition that
        /// StartUpData is not null. The action replaces the defaults with the module's category
        /// values and the Case statuses from StartUpData, with values localised. ActiveStatuses
        /// keeps only the statuses flagged IsActive.
        /// </summary>
        private void RefreshPossibleItems()
        {
            IsBusy = true;
            Statuses = new Dictionary<string, string>
            {
                {"status1","Status 1"},
                {"status2","Status 2"},
                {"status3","Status 3"},
            };
            ActiveStatuses = new Dictionary<string, string>
            {
                {"status1","Status 1"},
                {"status2","Status 2"},
                {"status3","Status 3"},
            };
            Categories = new Dictionary<string, string>
            {
                {"category1","Category 1"},
                {"category2","Category 2"},
                {"category3","Category 3"},
            };

            DelayUntil(() =>
            {
                IsBusy = false;
                Categories = ModuleState.GetPossibleValues("Case", nameof(Case.CategoryKey));
                var statuses = StartUpData.EntityStatuses.SafeGetValue("Case", new ObservableCollection<NotesBootStrapperReference.Status>());
                Statuses = statuses.ToDictionary(s => s.Key, s => s.Value.Localized());
                ActiveStatuses = statuses.Where(it => it.IsActive).ToDictionary(a => a.Key, a => a.Value.Localized());
            },()=>StartUpData != null);
        }

        /// <summary>
        /// Edit mode is switched off first so the duration handlers come off the old Value before
        /// it is replaced. ToEditMode(true) at the end attaches them to the new Value and reloads
        /// the duration from it.
        /// </summary>
        private void CreateNewExecute()
        {
            SetFresh();
            ToEditMode(false);
            Value.PropertyChanged -= OnValuePropertyChanged;
            Value = new Case
            {
                Id = Guid.NewGuid(),
                AccountGuid = AccountGuid,
                EditUserGuid = UserProfile.Id,
                CreateUserGuid = UserProfile.Id,
                CloseDateTime = Now,
                MakeModel = string.Empty,
                Description = string.Empty,
                Horsepower = string.Empty,
                Resolution = string.Empty,
                IsBillable = false,
                CategoryKey = Categories.Values.FirstOrDefault(),
                OwnerUserGuids = new ObservableCollection<Guid> { UserProfile.Id },
            };
            Value.PropertyChanged += OnValuePropertyChanged;

            // The owner list starts with only the current user, so ActiveUsers is looked up for
            // that list under the case view permission.
            ActiveUsers = Model.UserPermissionSelector.GetActiveUsers(Value.OwnerUserGuids, "RenroMex.Crm.Entity.Case.CanView");

            // Category and status are set after the change handler is attached. Assigning Status
            // therefore runs Revalidate and sets the completion fields for the first status. The
            // first category key overwrites the value set in the initializer.
            if (Categories.Any())
            {
                Value.CategoryKey = Categories.First().Key;
            }
            if (Statuses.Any())
            {
                Value.Status = Statuses.First().Key;
            }
            ShowErrors = false;
            IsReadonly = false;

            ToEditMode(true);
        }
        

        /// <summary>
        /// Errors is cleared on each call so that messages from an earlier check do not build up.
        /// Description and title are checked only when their required flags are set, while an owner
        /// list that is null or empty always fails. The result is true only when no message was
        /// added.
        /// </summary>
        public override bool CanSaveModel()
        {
            Errors.Clear();

            var isContactEmptyDescription = string.IsNullOrEmpty(Value.Description);
            if (IsDescriptionRequired)
            {
                if (isContactEmptyDescription)
                {
                    Errors.Add(this.FindContent("RenroMex.Crm.Notes.Errors.Case.EmptyDescription"));
                }
            }

            var isTitleEmpty = string.IsNullOrEmpty(Value.Title);
            if (IsTitleRequired)
            {
                if (isTitleEmpty)
                {
                    Errors.Add(this.FindContent("RenroMex.Crm.Notes.Errors.Case.EmptyTitle"));
                }
            }

            var isEmptyOwnerUsers = Value.OwnerUserGuids == null || !Value.OwnerUserGuids.Any();
            if (isEmptyOwnerUsers)
            {
                Errors.Add(this.FindContent("RenroMex.Crm.Notes.Errors.Case.EmptyOwnerUsers"));
            }

            ReactOnErrors();
            return !Errors.Any();
        }

        /// <summary>
        /// Keeps DurationString and DurationSpan in step while edit mode is on. A parsed string is
        /// cut to whole minutes with a minimum of one, so 25 seconds gives 0 minutes and becomes 1,
        /// shown as "0:01". The text is then rewritten from DurationSpan even when parsing failed,
        /// which puts back the last value. That write raises this handler again, and the setter's
        /// equality check ends the loop once the text stops changing.
        /// </summary>
        private void OnDurationChanged(object s, PropertyChangedEventArgs e)
        {
            int minutes;

            switch (e.PropertyName)
            {
                case nameof(DurationString):
                    var converter = new DurationStringToTimeSpanConverter();
                    var durationTime = (TimeSpan?) converter.Convert(DurationString, null, null, null);
                    if (durationTime != null)
                    {
                        minutes = (int) ((TimeSpan) durationTime).TotalMinutes;
                        DurationSpan = TimeSpan.FromMinutes(minutes == 0 ? 1 : minutes);
                    }
                    // Hours come from TotalHours, not Hours, so long durations do not wrap: 26
                    // hours 5 minutes shows as "26:05".
                    DurationString = string.Format("{0}:{1:00}", (int) DurationSpan.TotalHours, DurationSpan.Minutes);
                    break;
                // A zero or negative span is not written back, so Value.Duration keeps its last
                // positive value.
                case nameof(DurationSpan):
                    if (DurationSpan > TimeSpan.Zero)
                    {
                        Value.Duration = DurationSpan.Ticks;
                    }
                    break;
            }
        }

        /// <summary>
        /// The handlers are always removed first so repeated calls never attach them twice.
        /// RefreshDuration runs while they are detached, so loading the text from Value.Duration
        /// does not start the parse and write-back.
        /// </summary>
        public void ToEditMode(bool turnOn)
        {
            PropertyChanged -= OnDurationChanged;
            Value.PropertyChanged -= OnDurationChanged;
            RefreshDuration();
            if (turnOn)
            {
                PropertyChanged += OnDurationChanged;
                Value.PropertyChanged += OnDurationChanged;
            }
        }

        private void RefreshDuration()
        {
            DurationSpan = TimeSpan.FromTicks(Value.Duration);
            DurationString = string.Format("{0}:{1:00}", (int)DurationSpan.TotalHours, DurationSpan.Minutes);
        }

        public bool DisplayAccount { get; set; }

        /// <summary>
        /// Opens the wrapped Case and passes the current DisplayAccount flag under its property
        /// name.
        /// </summary>
        private void OnChangeCaseExecute()
        {
            Open(Value, new Dictionary<string, object>
            {
                {nameof(DisplayAccount), DisplayAccount}
            });
        }

        /// <summary>
        /// Used as a method group in CaseListViewModel to wrap each received Case.
        /// </summary>
        public static CaseViewModel Parse(Case value)
        {
            return new CaseViewModel(value);
        }

        public ObservableCollection<UserBase> ActiveUsers
        {
            get => activeUsers;
            set
            {
                if (Equals(value, activeUsers)) { return; }
                activeUsers = value;
                RaisePropertyChanged(() => ActiveUsers);
            }
        }

        public TimeSpan DurationSpan
        {
            get => durationSpan;
            set
            {
                if (durationSpan == value) { return; }
                durationSpan = value;
                RaisePropertyChanged(() => DurationSpan);
            }
        }

        public string DurationString
        {
            get => durationString;
            set
            {
                if (durationString == value) { return; }
                durationString = value;
                RaisePropertyChanged(() => DurationString);
            }
        }
    }
}
