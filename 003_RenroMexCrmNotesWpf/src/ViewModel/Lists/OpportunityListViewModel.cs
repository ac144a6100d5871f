/*
 * Loads one account's opportunities and splits them into the current user's own list and a team
 * list. Refresh sets a single criterion for active opportunities of AccountGuid and fires an
 * update. OnUpdateFinished handles only this list's contexts: it keeps same-account results and
 * fills both lists through FilterAcceptable. It then asks, under a separate outdated context, for
 * cached opportunities of the account that the result left out.
 */
namespace RenroMex.Crm.Notes.Wpf.ViewModel.Lists {
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
  using RenroMex.Crm.Notes.Wpf.ViewModel.Entities;
  using GalaSoft.MvvmLight.Command;
  using Zalsania.Kernel.Extensions;

  public class OpportunityListViewModel : BaseListViewModel {
    /// <summary>
    /// Neither collection instance is ever replaced; the setters clear and refill them so bound
    /// views keep the same object.
    /// </summary>
    private readonly ObservableCollection<OpportunityViewModel> items = new ObservableCollection<OpportunityViewModel>();
    private readonly ObservableCollection<OpportunityViewModel> itemsForTeam = new ObservableCollection<OpportunityViewModel>();

    public OpportunityListViewModel() {
      ActiveStatuses = new ObservableCollection<string> { "Active", "Searching" };
      RefreshCommand = new RelayCommand(Refresh);
    }

    public IEnumerable<OpportunityViewModel> Items {
      get {
        return items;
      }
      private set {
        items.Clear();
        foreach (var it in value)
          items.Add(it);
        RaisePropertyChanged("Items");
      }
    }

    public IEnumerable<OpportunityViewModel> ItemsForTeam {
      get {
        return itemsForTeam;
      }
      private set {
        itemsForTeam.Clear();
        foreach (var it in value)
          itemsForTeam.Add(it);
        RaisePropertyChanged("ItemsForTeam");
      }
    }

    protected ObservableCollection<string> ActiveStatuses { get; set; }
    public RelayCommand RefreshCommand { get; private set; }
    protected override string EntityType { get { return "Opportunity"; } }

    private string RequestOutdatedContext {
      get { return RequestContexts.GetFollowupListContext(AccountGuid, "Outdated/Opportunity"); }
    }

    public override void Cleanup() {
      OnRefresh();
      base.Cleanup();
    }

    private void OnRefresh() {
      Items = new Collection<OpportunityViewModel>();
    }

    public void OnUpdateFinished(ContextEventArgs ea) {
      var requestContext = ea.ContextName;
      var notesManager = NotesManagerViewModel;
      // Results for other contexts skip all processing and only clear IsBusy at the end.
      if (Equals(requestContext, RequestContext) || Equals(requestContext, RefreshRequestContext)) {
        if (ea.Criteria != null) {
          var opportunities = ea.Result;
          if(opportunities != null) {
            var aItems = opportunities.RequestedEntities.OfType<Opportunity>().Where(FilterMineAccount).ToList();
            FilterAcceptable(aItems);
            IsBusy = false;
            var updatedIds = aItems.Select(it => it.Id).ToList();
            // Cached opportunities of this account missing from the result count as outdated; if
            // the cache holds A, B and C and the result returns A and B, C is requested again.
            var outdatedOpportunities = new ObservableCollection<Kernel.Relationships.EntityInfo>(notesManager.GetEntityInfoByFilter<Opportunity>(it => FilterMineAccount(it) && !updatedIds.Contains(it.Id)));
            if (outdatedOpportunities.Any()) {
              var criteria = notesManager.GetSimpleCriteria(RequestOutdatedContext);
              criteria.AdditionalEntities = outdatedOpportunities;
              // Depth 0 with the outdated entities attached is set before FireUpdate sends the
              // request under RequestOutdatedContext.
              criteria.RelationshipDepth = 0;
              notesManager.FireUpdate(RequestOutdatedContext);
            }
          }
        }
      }
      // Cleared on every call, including for unrelated contexts.
      IsBusy = false;
    }
       
       

    private void Refresh() {
      if (IsInDesignMode) {
        return;
      }
      // With no account selected or no view permission, the own list and the team list are emptied
      // and no request is sent.
      if (AccountGuid == Guid.Empty || !CanView()) {
        items.Clear();
        itemsForTeam.Clear();
        return;
      }
      // Replaces any earlier criteria with one criterion: active opportunities of the current
      // account.
      Criteria.Criterias = new[]{new EntityT2Criteria {
          EntityType = "Opportunity", AccountGuids = new[] {AccountGuid}.ToObservableCollection(),
          IsActive = true}}.ToObservableCollection();
      IsBusy = true;
      FireUpdate();
    }

    private bool CanView() {
      return IsAllowed("RenroMex.Crm.Entity.Opportunity.CanView");
    }

    /// <summary>
    /// Opportunities whose OwnerUserGuids include the current user go to Items, all others go to
    /// ItemsForTeam, and each is wrapped in a new OpportunityViewModel.
    /// </summary>
    private void FilterAcceptable(IEnumerable<Opportunity> itemsParam) {
      var aItems = itemsParam.Where(FilterMineAccount).ToList();
      Items = new ObservableCollection<OpportunityViewModel>(aItems.Where(FilterMine).Select(OpportunityViewModel.Parse));
      ItemsForTeam = new ObservableCollection<OpportunityViewModel>(aItems.Where(FilterNotMine).Select(OpportunityViewModel.Parse));
    }

    private bool FilterMineAccount(Opportunity opportunity) {
      return opportunity.AccountGuid == AccountGuid;
    }

    private bool FilterMine(Opportunity opportunity) {
      return opportunity.OwnerUserGuids.SafeContains(UserProfile.Id);
    }

    private bool FilterNotMine(Opportunity opportunity) {
      return !FilterMine(opportunity);
    }
  }
}
