/*
 * Lists the selected account's active cases in two collections: Items holds cases the current user
 * owns and ItemsForTeam holds the rest. Refresh sets one criterion for active Case entities of the
 * account and fires an update through the shared NotesManagerViewModel. OnUpdateFinished then
 * handles the result for either of this list's two request contexts. Cases the manager knows for
 * the account but that were not in the result are sent in a further request under a separate
 * outdated context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Crm.Notes.Wpf.ViewModel.Entities;
using RenroMex.Kernel.Relationships;
using RenroMex.Wpf.Infrastructure.Mvvm;
using GalaSoft.MvvmLight.Command;
using Zalsania.Kernel.Extensions;
using Case = RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Case;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Lists
{
    public class CaseListViewModel : BaseListViewModel
    {
        private string RequestOutdatedContext => RequestContexts.GetFollowupListContext(AccountGuid, "Outdated/Case");

        public RelayCommand RefreshCommand { get; private set; }

        protected override string EntityType => "Case";

        /// <summary>
        /// A fixed instance that the setter clears and refills, so bindings keep the same
        /// collection and see the changes.
        /// </summary>
        private readonly ObservableCollection<CaseViewModel> items = new ObservableCollection<CaseViewModel>();
        public IEnumerable<CaseViewModel> Items
        {
            get => items;
            private set
            {
                items.Clear();
                foreach (var model in value)
                {
                    items.Add(model);
                }
                RaisePropertyChanged(() => Items); 
            }
        }

        private readonly ObservableCollection<CaseViewModel> itemsForTeam = new ObservableCollection<CaseViewModel>();
        public IEnumerable<CaseViewModel> ItemsForTeam
        {
            get => itemsForTeam;
            private set
            {
                itemsForTeam.Clear();
                foreach (CaseViewModel model in value)
                {
                    itemsForTeam.Add(model);
                }
                RaisePropertyChanged(() => ItemsForTeam);
            }
        }

        public CaseListViewModel()
        {
            RefreshCommand = new RelayCommand(Refresh);
        }

        /// <summary>
        /// Results for other contexts are ignored, except that IsBusy is still cleared. Received
        /// cases are limited to this account before they are split between the two collections.
        /// </summary>
        public void OnUpdateFinished(ContextEventArgs ea)
        {
            var requestContext = ea.ContextName;
            var nmvm = NotesManagerViewModel;
            if (Equals(requestContext, RequestContext) || Equals(requestContext, RefreshRequestContext))
            {
                if (ea.Criteria != null)
                {
                    var response = ea.Result;
                    if (response != null)
                    {
                        var objects = response.RequestedEntities
                            .OfType<Case>()
                            .Where(FilterMineAccount)
                            .ToList();
                        FilterAcceptable(objects);
                        IsBusy = false;
                        // Ids of the cases in this response; the manager's entities for this
                        // account that fall outside this set make up the follow-up request.
                        var updatedIds = objects.Select(it => it.Id).ToList();
                        var outOfFilterObjects =
                            new ObservableCollection<EntityInfo>(
                                nmvm.GetEntityInfoByFilter<Case>(it => FilterMineAccount(it) && !updatedIds.Contains(it.Id)));
                        if (outOfFilterObjects.Any())
                        {
                            // The follow-up criteria for the outdated context carry those entities
                            // as AdditionalEntities with relationship depth zero, and the update
                            // is fired for that same context.
                            var newRequest = nmvm.GetSimpleCriteria(RequestOutdatedContext,
                                AccountGuid);
                            newRequest.AdditionalEntities = outOfFilterObjects;
                            newRequest.RelationshipDepth = 0;
                            nmvm.FireUpdate(RequestOutdatedContext, AccountGuid);
                        }
                    }
                }
            }
            IsBusy = false;
        }

        private void Refresh()
        {
            if (IsInDesignMode) { return; }
            // With no account or no view permission both Items and ItemsForTeam are cleared.
            if (AccountGuid == Guid.Empty || !CanView())
            {
                items.Clear();
                itemsForTeam.Clear();
                return;
            }

            // Replaces any earlier criteria with a single one for active Case entities of this
            // account. It then marks the list busy, and OnUpdateFinished clears that flag.
            Criteria.Criterias = new EntityT2Criteria[]
            {
                new EntityT2Criteria
                {
                    EntityType = EntityType,
                    AccountGuids = new[] { AccountGuid }.ToObservableCollection(),
                    IsActive = true
                }
            }.ToObservableCollection();
            IsBusy = true;
            FireUpdate();
        }

        private bool CanView()
        {
            return IsAllowed("RenroMex.Crm.Entity.Case.CanView");
        }

        /// <summary>
        /// The caller has already applied FilterMineAccount, so the first filter removes nothing
        /// there. Each case is wrapped in a new CaseViewModel and kept only if its status is active
        /// under the lookups that view model holds once built. For example, a case owned by both
        /// the current user and a colleague goes to Items, since ownership only needs the current
        /// user to be in the owner list.
        /// </summary>
        private void FilterAcceptable(IEnumerable<Case> newItems)
        {
            var filteredItems = newItems.Where(FilterMineAccount).ToList();
            Items = new ObservableCollection<CaseViewModel>(
                filteredItems.Where(FilterMine).Select(CaseViewModel.Parse).Where(item => item.IsActive)
                );
            ItemsForTeam = new ObservableCollection<CaseViewModel>(
                filteredItems.Where(FilterNotMine).Select(CaseViewModel.Parse).Where(item => item.IsActive));
        }

        private bool FilterMineAccount(Case caseItem) => caseItem.AccountGuid == AccountGuid;

        private bool FilterMine(Case caseItem) =>
            caseItem.OwnerUserGuids.SafeContains(UserProfile.Id);

        private bool FilterNotMine(Case caseItem) => !FilterMine(caseItem);
    }
}
