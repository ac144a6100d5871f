namespace RenroMex.Crm.Notes.Wpf.ViewModel.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
    using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;
    using RenroMex.Kernel.Extensions;
    using RenroMex.Wpf.Infrastructure;
    using RenroMex.Wpf.Infrastructure.Mvvm;
    using GalaSoft.MvvmLight.Command;
    using Zalsania.Kernel.Extensions;

    /// <summary>
    /// View model of a note.
    /// </summary>
    public class NoteViewModel : BaseValidatingViewModel<Note>
    {
        #region Fields

        /// <summary>
        /// Stores a set of Statuses for the note
        /// </summary>
        private readonly Dictionary<string, string> statuses;

        /// <summary>
        /// Identifier of the selected status
        /// </summary>
        private string status;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NoteViewModel"/> class.
        /// </summary>
        public NoteViewModel()
            : this(new Note())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoteViewModel" /> class.
        /// </summary>
        /// <param name="note">The note task.</param>
        public NoteViewModel(Note note)
            : base(note, "Note")
        {
            // Both collections exist before RefreshStatuses, as its delayed action may run at once
            // and write into them.
            activeStatuses = new ObservableCollection<string>();
            statuses = new Dictionary<string, string>();

            RefreshStatuses();
            SetValues();

            SaveCommand = new RelayCommand(() => { }, CanSave);
            CreateNewCommand = new RelayCommand(CreateNewNote);
            // CreateNewNote moves this handler to the new object when it replaces Value.
            Value.PropertyChanged += OnValuePropertyChanged;
        }

        private void OnValuePropertyChanged(object s, PropertyChangedEventArgs ea)
        {
            switch (ea.PropertyName)
            {
                case "Status":
                    // A status that is empty or not among the known statuses is replaced with
                    // the first known one.
                    if (string.IsNullOrEmpty(Value.Status) || !Statuses.ContainsKey(Value.Status))
                    {
                        // First throws when no statuses are loaded, so this assumes the Note
                        // status list is not empty.
                        Value.Status = Statuses.First().Key;
                    }
                    break;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the account GUID.
        /// </summary>
        /// <value>
        /// The account GUID.
        /// </value>
        public Guid AccountGuid
        {
            get
            {
                return Value.AccountGuid;
            }

            set
            {
                Value.AccountGuid = value;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Refreshes the statuses/
        /// </summary>
        private void RefreshStatuses()
        {
            IsBusy = true;
            // The load waits until StartUpData is set; IsBusy stays true until then.
            DelayUntil(
            () =>
            {
                IsBusy = false;
                // A missing "Note" entry gives an empty list, so Statuses and ActiveStatuses both
                // end up empty instead of failing.
                var allStatuses = StartUpData.EntityStatuses.SafeGetValue("Note", new ObservableCollection<Status>());          
                Statuses = allStatuses.ToDictionary(s => s.Key, s => s.Value.Localized());
                ActiveStatuses = new ObservableCollection<string>(allStatuses.Where(s => s.IsActive).Select(it=>it.Key));
            }, () => StartUpData != null);
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        private void SetValues()
        {
            // Status holds the localized description, not the key, and stays unset when the key is
            // unknown.
            if (Value.Status != null && Statuses.ContainsKey(Value.Status)) Status = Statuses[Value.Status];
        }

        #endregion

        /// <summary>
        /// Stores note statuses. (Key - Status id, Value - Status description)
        /// </summary>
        public const string StatusesPropertyName = "Statuses";

        /// <summary>
        /// Gets or sets the note statuses.
        /// </summary>
        /// <value>
        /// The note statuses.
        /// </value>
        public IDictionary<string, string> Statuses
        {
            get
            {
                return statuses;
            }

            set
            {
                // The setter copies entries into the same dictionary instance, so references held
                // by bindings stay valid.
                if (statuses == value) return;

                statuses.Clear();
                foreach (var item in value)
                {
                    statuses.Add(item.Key, item.Value);
                }

                RaisePropertyChanged(StatusesPropertyName);
            }
        }

        #region ActiveStatuses

        /// <summary>
        /// Backing field for ActiveStatuses property
        /// </summary>
        private ObservableCollection<string> activeStatuses;

        /// <summary>
        /// Gets boolean value that indicates if specified note status
        /// is active one or not.
        /// </summary>
        /// <param name="statusKey">note status</param>
        /// <returns>boolean value that indicates weather note status is active one</returns>
        public bool GetIsStatusActive(string statusKey)
        {
            return ActiveStatuses.Contains(statusKey);
        }
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public string Status
        {
            get
            {
                return status;
            }

            set
            {
                Set(() => Status, ref status, value);
            }
        }

        /// <summary>
        /// Gets or sets the available statuses.
        /// </summary>
        /// <value>
        /// The available statuses.
        /// </value>
        public ObservableCollection<string> ActiveStatuses
        {
            get
            {
                return activeStatuses;
            }

            private set
            {
                Set(() => ActiveStatuses, ref activeStatuses, value);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Creates a new note.
        /// </summary>
        private void CreateNewNote()
        {
            SetFresh();
            //Create new note
            Value.PropertyChanged -= OnValuePropertyChanged;
            Value = new Note
            {
                Id = Guid.NewGuid(),
                Description = String.Empty,
                EditUserGuid = UserProfile.Id,
                CreateUserGuid = UserProfile.Id,
                OwnerUserGuids = new[] { UserProfile.Id }.ToObservableCollection(),
                AccountGuid = AccountGuid,
                NoteDateTime = Now,
                Status = ActiveStatuses.FirstOrDefault(),
                CreateDateTime = DateTime.UtcNow
                
            };
            Value.PropertyChanged += OnValuePropertyChanged;
            // Errors stay hidden on a fresh note until the next save attempt.
            ShowErrors = false;
        }

        /// <summary>
        /// Returns a value indicating whether the note can be saved.
        /// </summary>
        /// <returns>True if the note can be saved, false otherwise.</returns>
        public override bool CanSaveModel()
        {
            // The error list is rebuilt on each check, so fixed problems disappear and none
            // repeat.
            Errors.Clear();
            var logic1 = String.IsNullOrEmpty(Value.Description);
            if (IsDescriptionRequired)
            {
                if (logic1)
                    Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Note.EmptyMessage"));
            }
            
            var logic2 = String.IsNullOrEmpty(Value.Title);
            if (IsTitleRequired)
            {
                if (logic2)
                    Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Note.EmptyTitle"));
            }

            // An account is always required, unlike description and title, which depend on their
            // flags.
            var logic3 = Value.AccountGuid == Guid.Empty;
            if (logic3)
                Errors.Add(FindContent("RenroMex.Crm.Notes.Errors.Account.Empty"));
            
            ReactOnErrors();
            return !Errors.Any();
        }

        #endregion

        /// <summary>
        /// Gets the object to save.
        /// </summary>
        /// <value>
        /// The object to save.
        /// </value>
        public override object ObjectToSave
        {
            get { return Value; }
        }

        /// <summary>
        /// Parses the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static NoteViewModel Parse(Note value)
        {
            return new NoteViewModel(value);
        }
    }
}
