/*
 * Combines six per-entity list view models (cases, follow-ups, opportunities, sales calls, tasks
 * and notes) into one feed for an account. A change to AccountGuid, or a refresh message for the
 * same account, clears the merged lists. It then copies the account to every child and runs each
 * child's refresh command. When a ContextEventArgs message is accepted, each child handles it
 * first, and then Items and ItemsForTeam are rebuilt from the children for the entity types that
 * are both selected and allowed. IsBusy stays true while any child is busy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RenroMex.Crm.Notes.Wpf.ViewModel.Entities;
using RenroMex.Kernel.Extensions;
using RenroMex.Kernel.Relationships;
using RenroMex.Wpf.Infrastructure.Messaging;
using RenroMex.Wpf.Infrastructure.Properties;
using GalaSoft.MvvmLight.Command;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Lists
{
    public class EntityListViewModel : BaseListViewModel
    {
        /// <summary>
        /// Each child is created once and exposed through a getter-only property, so the handlers
        /// the constructor attaches to them stay attached for this instance's lifetime.
        /// </summary>
        readonly CaseListViewModel caseListViewModel = new CaseListViewModel();
        readonly FollowupListViewModel followupListViewModel = new FollowupListViewModel();
        readonly OpportunityListViewModel opportunityListViewModel = new OpportunityListViewModel();
        readonly SalesCallListViewModel salesCallListViewModel = new SalesCallListViewModel();
        readonly TaskListViewModel taskListViewModel = new TaskListViewModel();
        readonly NoteListViewModel noteListViewModel = new NoteListViewModel();

        public EntityListViewModel()
        {
            // The view model listens to its own PropertyChanged, so setting AccountGuid on it is
            // enough to start a full Refresh.
            PropertyChanged += OnAccountGuidChanged;
            MessengerInstance.Register<ContextEventArgs>(this, OnUpdateFinished);

            MessengerInstance.Register<RefreshAccountFeedMessage>(this, OnRefreshFeed);

            FilterCommand = new RelayCommand<ObservableCollection<String>>(OnFilter);

            // Only IsBusy changes from the children matter; the handler ignores every other
            // property name.
            SalesCallList.PropertyChanged += OnChildIsBusyChanged;
            FollowupList.PropertyChanged += OnChildIsBusyChanged;
            OpportunityList.PropertyChanged += OnChildIsBusyChanged;
            CaseList.PropertyChanged += OnChildIsBusyChanged;
            TaskList.PropertyChanged += OnChildIsBusyChanged;
            NoteList.PropertyChanged += OnChildIsBusyChanged;

            // An empty Selection is read by UpdateItems as "show every allowed type".
            Selection = new ObservableCollection<String>();
        }

        void OnChildIsBusyChanged(Object s, PropertyChangedEventArgs ea)
        {
            if (ea.PropertyName == "IsBusy")
            {
                // The value is recomputed from all six children rather than copied from the
                // sender. If notes finish while tasks still load, IsBusy stays true.
                IsBusy = SalesCallList.IsBusy || FollowupList.IsBusy || OpportunityList.IsBusy || CaseList.IsBusy || TaskList.IsBusy || NoteList.IsBusy;
            }
        }

        void OnFilter(ObservableCollection<String> obj)
        {
            // An empty filter reloads all children through Refresh. Any other filter only regroups
            // the data the children already hold and starts no reload.
            if (!obj.Any())
            {
                Refresh();
                return;
            }

            SetItems(obj);
        }

        public RelayCommand<ObservableCollection<String>> FilterCommand { get; set; }

        private void OnRefreshFeed(RefreshAccountFeedMessage msg)
        {
            // Refresh messages for other accounts are ignored.
            if(msg.AccountGuid == AccountGuid)
            {
                Refresh();
            }
        }

        public CaseListViewModel CaseList { get { return caseListViewModel; } }
        public FollowupListViewModel FollowupList { get { return followupListViewModel; } }
        public NoteListViewModel NoteList { get { return noteListViewModel; } }

        List<Object> items;
        /// <summary>
        /// Items and ItemsForTeam are always replaced by a new list, never changed in place, so
        /// each rebuild reaches bindings as one property change.
        /// </summary>
        public List<Object> Items
        {
            get { return items; }
            private set { Set(() => Items, ref items, value); }
        }

        List<Object> itemsForTeam;
        public List<Object> ItemsForTeam
        {
            get { return itemsForTeam; }
            private set { Set(() => ItemsForTeam, ref itemsForTeam, value); }
        }

        public OpportunityListViewModel OpportunityList { get { return opportunityListViewModel; } }
        public SalesCallListViewModel SalesCallList { get { return salesCallListViewModel; } }
        public TaskListViewModel TaskList { get { return taskListViewModel; } }

        void OnAccountGuidChanged(Object s, PropertyChangedEventArgs ea)
        {
            switch (ea.PropertyName)
            {
                // Only a change to AccountGuid triggers a refresh; other property names fall
                // through the switch.
                case "AccountGuid":
                    Refresh();
                    break;
            }
        }

        public void Refresh()
        {
            // Clearing first drops the previous account's entries at once. ResetAccountGuid must
            // come before the refresh commands so that every child already holds the current
            // account when it reloads.
            Clear();

            ResetAccountGuid();

            // Permissions can differ after a refresh, so bindings are told to read AllowedEntities
            // again.
            RaisePropertyChanged("AllowedEntities");

            OnSalesCallListRefresh();
            OnFollowupListRefresh();
            OnOpportunityListRefresh();
            OnCaseListRefresh();
            OnTaskListRefresh();
            OnNoteListRefresh();
        }

        /// <summary>
        /// Each helper runs one child's RefreshCommand with a null parameter; the optional argument
        /// is not used.
        /// </summary>
        void OnNoteListRefresh(Object o = null)
        {
            NoteList.RefreshCommand.Execute(null);
        }

        void OnCaseListRefresh(Object o = null)
        {
            CaseList.RefreshCommand.Execute(null);
        }

        void OnOpportunityListRefresh(Object o = null)
        {
            OpportunityList.RefreshCommand.Execute(null);
        }

        void OnSalesCallListRefresh(Object o = null)
        {
            SalesCallList.RefreshCommand.Execute(null);
        }

        void OnFollowupListRefresh(Object o = null)
        {
            FollowupList.RefreshCommand.Execute(null);
        }

        void OnTaskListRefresh(Object o = null)
        {
            TaskList.RefreshCommand.Execute(null);
        }

        void OnUpdateFinished(ContextEventArgs ea)
        {
            if (!ShouldUpdateItems(ea))
                return;
            
            UpdateItems(ea);
        }

        /// <summary>
        /// Accepts an event in two cases. The first is when its ContextName equals any child's
        /// RefreshRequestContext, whatever the Tag. The second is when ContextName equals this
        /// list's own RequestContext and the Tag equals AccountGuid. Any other context is rejected.
        /// </summary>
        protected bool ShouldUpdateItems(ContextEventArgs ea)
        {
            BaseListViewModel[] listViewModels = new BaseListViewModel[]
                                      {
                                        CaseList, OpportunityList, SalesCallList, 
                                        FollowupList, TaskList, NoteList
                                      };

            if (listViewModels.Any(listViewModel => Equals(ea.ContextName, listViewModel.RefreshRequestContext)))
                return true;

            if (Equals(ea.ContextName, RequestContext))
                return AccountGuid.Equals(ea.Tag);

            return false;
        }

        void ResetAccountGuid()
        {
            FollowupList.AccountGuid = AccountGuid;
            SalesCallList.AccountGuid = AccountGuid;
            TaskList.AccountGuid = AccountGuid;
            CaseList.AccountGuid = AccountGuid;
            OpportunityList.AccountGuid = AccountGuid;
            NoteList.AccountGuid = AccountGuid;
        }

        void FireUpdate()
        {
            // Sets RelationshipDepth to zero, then passes the same RequestContext and AccountGuid
            // pair that ShouldUpdateItems compares with ContextName and Tag.
            Criteria.RelationshipDepth = 0;
            NotesManagerViewModel.FireUpdate(RequestContext, AccountGuid);
        }

        void Clear()
        {
            Items = new List<Object>();
            ItemsForTeam = new List<Object>();
        }

        void UpdateItems(ContextEventArgs ea)
        {
            // Every child handles the event before the merge below, so the child lists read by
            // SetItems are already updated.
            FollowupList.OnUpdateFinished(ea);
            SalesCallList.OnUpdateFinished(ea);
            TaskList.OnUpdateFinished(ea);
            OpportunityList.OnUpdateFinished(ea);
            CaseList.OnUpdateFinished(ea);
            NoteList.OnUpdateFinished(ea);
            
            List<String> allowedEntityIds = GetAllowedEntities().Select(it => it.Type).ToList();

            // A null Selection counts as empty. For example, Selection {"Task","Note"} with
            // allowed types {"Task","Case"} gives {"Task"}. Selection {"Note"} alone gives an
            // empty set, which falls back to every allowed type.
            var entityKeys = new ObservableCollection<String>((Selection ?? new ObservableCollection<String>()).Intersect(allowedEntityIds));

            if (!entityKeys.Any())
                entityKeys = new ObservableCollection<String>(allowedEntityIds);

            SetItems(entityKeys);
        }

        /// <summary>
        /// Keys are matched as exact strings, and unknown keys are ignored. Entries are always
        /// appended in the fixed order follow-ups, sales calls, tasks, opportunities, cases, notes,
        /// whatever order the keys come in.
        /// </summary>
        void SetItems(ObservableCollection<String> entityKeys)
        {
            var newItems = new List<Object>();
            var newItemsForTeam = new List<Object>();

            // The key "Alert" selects the follow-up list.
            if (entityKeys.Contains("Alert"))
            {
                AddToList(newItems, FollowupList.Items);
                AddToList(newItemsForTeam, FollowupList.ItemsForTeam);
            }

            if (entityKeys.Contains("SalesCall"))
            {
                AddToList(newItems, SalesCallList.Items);
                AddToList(newItemsForTeam, SalesCallList.ItemsForTeam);
            }

            if (entityKeys.Contains("Task"))
            {
                AddToList(newItems, TaskList.Items);
                AddToList(newItemsForTeam, TaskList.ItemsForTeam);
            }

            if (entityKeys.Contains("Opportunity"))
            {
                AddToList(newItems, OpportunityList.Items);
                AddToList(newItemsForTeam, OpportunityList.ItemsForTeam);
            }

            if (entityKeys.Contains("Case"))
            {
                AddToList(newItems, CaseList.Items);
                AddToList(newItemsForTeam, CaseList.ItemsForTeam);
            }

            if (entityKeys.Contains("Note"))
            {
                AddToList(newItems, NoteList.Items);
                AddToList(newItemsForTeam, NoteList.ItemsForTeam);
            }

            Items = newItems;
            ItemsForTeam = newItemsForTeam;
        }

        /// <summary>
        /// The types the list's filter offers: the same allowed types that UpdateItems narrows
        /// Selection to. Raised again by Refresh, so a new account or sign-in reads them anew.
        /// </summary>
        public IEnumerable<EntityType> AllowedEntities { get { return GetAllowedEntities(); } }

        /// <summary>
        /// Permissions and the type list are read on every call, not cached. For example, a type
        /// "Case" is kept only when "RenroMex.Crm.Entity.Case.CanView" is allowed.
        /// </summary>
        IEnumerable<EntityType> GetAllowedEntities()
        {
            var entityTypes = FindList<EntityType>("RenroMex.Crm.Core.Entities").ToList();
            var allowedEntityTypes = (from entity in entityTypes let canViewEntity = IsAllowed(String.Format("RenroMex.Crm.Entity.{0}.CanView", entity.Type)) where canViewEntity select entity).Select(Localized).ToList();

            return allowedEntityTypes;
        }

        EntityType Localized(EntityType entity)
        {
            // Builds a new EntityType with a localized DisplayName instead of changing the entry
            // returned by FindList.
            return new EntityType { Type = entity.Type, DisplayName = entity.DisplayName.Localized(), AdditionalProperties = entity.AdditionalProperties };
        }

        void AddToList<T>(List<Object> newItems, IEnumerable<T> itemsToAdd)
        {
            // A child whose list is still null contributes nothing.
            if (itemsToAdd == null)
                return;

            newItems.AddRange(itemsToAdd.Cast<Object>());
        }

        void Redisplay()
        {
            // Notifies bindings that Items changed without replacing the list.
            RaisePropertyChanged("Items");
        }

        ObservableCollection<String> selection;
        public ObservableCollection<String> Selection
        {
            get { return selection; }
            set
            {
                // ObservableCollection does not override Equals, so this is a reference
                // comparison. Assigning the same collection raises nothing, and changes to its
                // contents are not raised here.
                if (Equals(selection, value))
                    return;

                selection = value;
                RaisePropertyChanged("Selection");
            }
        }

        /// <summary>
        /// The text shown while IsBusy is true is looked up by key on every read.
        /// </summary>
        public String BusyContent { get { return FindContent("RenroMex.Crm.Accounts.Feeds.LoadingActiveMessage"); } }
    }
}
