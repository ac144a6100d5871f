/*
 * Keeps the notes of one account in two lists: notes the current user owns and notes owned by
 * others, the team list. Refresh sets a criterion for active notes of the account, marks the list
 * busy and fires an update. OnUpdateFinished takes results for this list's request contexts,
 * filters them into the two collections, and then asks for an update of notes the manager already
 * knows for the account but the result left out. Both collections are created once and refilled in
 * place, so views bound to them keep the same instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Crm.Notes.Wpf.ViewModel.Entities;
using RenroMex.Kernel.Relationships;
using GalaSoft.MvvmLight.Command;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Lists
{
    public class NoteListViewModel : BaseListViewModel
    {
        /// <summary>
        /// Filled only through the Items setter, which clears it and copies the new notes in, so
        /// its reference never changes.
        /// </summary>
        private readonly ObservableCollection<NoteViewModel> items = new ObservableCollection<NoteViewModel>();

        private readonly ObservableCollection<NoteViewModel> itemsForTeam = new ObservableCollection<NoteViewModel>();

        public NoteListViewModel()
        {
            RefreshCommand = new RelayCommand(Refresh);
        }

        public RelayCommand RefreshCommand { get; private set; }

        protected override string EntityType
        {
            get { return "Note"; }
        }

        public IEnumerable<NoteViewModel> Items
        {
            get { return this.items; }
            private set
            {
                items.Clear();
                foreach (var item in value)
                    items.Add(item);
                RaisePropertyChanged("Items");
            }
        }
        public IEnumerable<NoteViewModel> ItemsForTeam
        {
            get { return this.itemsForTeam; }
            private set
            {
                itemsForTeam.Clear();
                foreach (var item in value)
                    itemsForTeam.Add(item);
                RaisePropertyChanged("ItemsForTeam");
            }
        }

        /// <summary>
        /// Context for the follow-up request about notes missing from the latest result, built from
        /// the account and "Outdated/" plus the entity type.
        /// </summary>
        private string RequestOutdatedContext
        {
            get
            {
                return RequestContexts.GetFollowupListContext(AccountGuid, "Outdated/" + EntityType);
            }
        }

        /// <summary>
        /// Only Items is emptied here; ItemsForTeam keeps its contents.
        /// </summary>
        private void OnRefresh()
        {
            Items = new Collection<NoteViewModel>();
        }

        public override void Cleanup()
        {
            OnRefresh();
            base.Cleanup();
        }

        public void OnUpdateFinished(ContextEventArgs ea)
        {
            var context = ea.ContextName;
            var manager = NotesManagerViewModel;
            // Results for any other context skip the processing below and only clear IsBusy.
            if (Equals(context, RequestContext) || Equals(context, RefreshRequestContext))
            {
                if (ea.Criteria != null)
                {
                    var result = ea.Result;
                    if (result != null)
                    {
                        // Notes for other accounts are dropped before the split; FilterAcceptable
                        // applies the same account filter again.
                        var filtered = result.RequestedEntities.OfType<Note>().Where(FilterMineAccount).ToList();
                        FilterAcceptable(filtered);

                        IsBusy = false;

                        // If the manager knows notes 1, 2 and 3 for this account and the update
                        // returned 1 and 2, note 3 is outdated and gets requested again.
                        var updatedIds = filtered.Select(it => it.Id).ToList();
                        var outdatedEntities = new ObservableCollection<EntityInfo>(
                            manager.GetEntityInfoByFilter<Note>(it =>
                                                                FilterMineAccount(it) && !updatedIds.Contains(it.Id))
                            );

                        if (outdatedEntities.Any())
                        {
                            // Criteria for the outdated context carry the missing notes as
                            // additional entities with relationship depth zero before that context
                            // is fired.
                            var outdatedCriteria = manager.GetSimpleCriteria(RequestOutdatedContext, null);
                            outdatedCriteria.AdditionalEntities = outdatedEntities;
                            outdatedCriteria.RelationshipDepth = 0;
                            manager.FireUpdate(RequestOutdatedContext, null);
                        }
                    }
                }
            }
            IsBusy = false;
        }

        private void Refresh()
        {
            // In the designer nothing is loaded.
            if (IsInDesignMode)
                return;
            // With no account or no view permission, both the own-notes list and the team list
            // are emptied.
            if (AccountGuid == Guid.Empty || !CanView())
            {
                items.Clear();
                itemsForTeam.Clear();
                return;
            }
            // Replaces any earlier criteria with one criterion: active Note entities of this
            // single account.
            Criteria.Criterias = new[] {
                                    new EntityT2Criteria
                                        {
                                            EntityType = EntityType,
                                            AccountGuids = new Guid[] {AccountGuid}.ToObservableCollection(),
                                            IsActive = true
                                        }
                                }.ToObservableCollection();
            IsBusy = true;
            // IsBusy stays true until OnUpdateFinished sets it back to false.
            FireUpdate();
        }

        private bool CanView()
        {
            return IsAllowed("RenroMex.Crm.Entity.Note.CanView");
        }

        private bool FilterMineAccount(Note note)
        {
            return note.AccountGuid == AccountGuid;
        }

        /// <summary>
        /// With note A owned by the user, note B owned by others and note C from another account, A
        /// goes to Items, B to ItemsForTeam and C to neither.
        /// </summary>
        private void FilterAcceptable(IEnumerable<Note> itemsParam)
        {
            var filteredItems = itemsParam.Where(FilterMineAccount).ToList();
            Items = new ObservableCollection<NoteViewModel>(filteredItems.Where(FilterMine).Select(NoteViewModel.Parse));
            ItemsForTeam = new ObservableCollection<NoteViewModel>(filteredItems.Where(FilterNotMine).Select(NoteViewModel.Parse));
        }

        private bool FilterMine(Note note)
        {
            // A note is mine when the current user's id is among its owner ids; every other note
            // of the account is a team note.
            return note.OwnerUserGuids.SafeContains(UserProfile.Id);
        }
        private bool FilterNotMine(Note note)
        {
            return !FilterMine(note);
        }
    }
}
