/*
 * Lists the current account's active, uncompleted sales calls, split into those owned by the
 * current user and those of the team. Refresh either clears both lists or sets a single criterion
 * and fires an update. OnUpdateFinished handles only its own request contexts: it rebuilds both
 * lists from the result, then asks for the account's known entities that the result left out under
 * a separate outdated context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Crm.Notes.Wpf.ViewModel.Entities;
using RenroMex.Kernel.Extensions;
using RenroMex.Kernel.Relationships;
using RenroMex.Wpf.Infrastructure.Mvvm;
using GalaSoft.MvvmLight.Command;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Lists {

	public class SalesCallListViewModel : BaseListViewModel {
		#region Private Members

		private string RequestOutdatedContext
		{
			// The context name depends on AccountGuid, so each account gets its own outdated
			// request.
			get { return RequestContexts.GetFollowupListContext(AccountGuid, "Outdated/SalesCall"); }
		}

		private ObservableCollection<SalesCallViewModel> items = new ObservableCollection<SalesCallViewModel>();
		private ObservableCollection<SalesCallViewModel> itemsForTeam = new ObservableCollection<SalesCallViewModel>();

		#endregion

		#region Public Members

		public ObservableCollection<SalesCallViewModel> Items {
			get { return items; }
			private set {
				if (items == value) {
					return;
				}

				items = value;
				RaisePropertyChanged("Items");
			}
		}

		public ObservableCollection<SalesCallViewModel> ItemsForTeam {
			get { return itemsForTeam; }
			private set {
				if (itemsForTeam == value) {
					return;
				}

				itemsForTeam = value;
				RaisePropertyChanged("ItemsForTeam");
			}
		}

		public RelayCommand RefreshCommand { get; private set; }

		protected override string EntityType {
			get { return "SalesCall"; }
		}

		#endregion
	
		public SalesCallListViewModel() {
			RefreshCommand = new RelayCommand(Refresh);
		}

		private void Refresh() {
			if (IsInDesignMode) {
				return;
			}

			// With no account or no view permission both Items and ItemsForTeam are cleared.
			if (AccountGuid == Guid.Empty || !CanView()) {
				items.Clear();
				itemsForTeam.Clear();
				return;
			}

			// One criterion: active sales calls of this account only.
			Criteria.Criterias = new[] { new EntityT2Criteria { EntityType = "SalesCall", AccountGuids = new ObservableCollection<Guid> { AccountGuid }, IsActive = true } }.ToObservableCollection();
			IsBusy = true;

			FireUpdate();
		}

		private bool CanView() {
			return IsAllowed("RenroMex.Crm.Entity.SalesCall.CanView");
		}

		public void OnUpdateFinished(ContextEventArgs ea) {
			var name = ea.ContextName;
			var vm = NotesManagerViewModel;

			// Results for other contexts only clear the busy flag.
			if (!Equals(name, RequestContext) && !Equals(name, RefreshRequestContext)) {
				IsBusy = false;
				return;
			}

			if(ea.Criteria != null) {
				var result = ea.Result;
				if (result != null) {
					var data = result.RequestedEntities.OfType<SalesCall>();

					var salesCalls = data.Where(FilterMineAccount).ToList();

					// Replaces both collections outright, so calls missing from the result drop
					// out of the lists.
					FilterAcceptable(salesCalls);
					IsBusy = false;

					var updatedIds = salesCalls.Select(it => it.Id).ToList();
					// Entities the manager already knows for this account that the result didn't
					// include.
					var relationships = new ObservableCollection<EntityInfo>(vm.GetEntityInfoByFilter<SalesCall>(it => FilterMineAccount(it) && !updatedIds.Contains(it.Id)));

					// Request relations by filter also for values without nightly updates
					if (relationships.Any()) {
						var simpleCriteria = vm.GetSimpleCriteria(RequestOutdatedContext);
						simpleCriteria.AdditionalEntities = relationships;
						simpleCriteria.RelationshipDepth = 0;
						vm.FireUpdate(RequestOutdatedContext);
					}
				}
			}

			// Reached on every path that gets past the context check, so busy is cleared even with
			// no criteria or result.
			IsBusy = false;
		}

		private bool FilterMineAccount(SalesCall salesCall) {
			// Completed calls are excluded, so both lists show open calls only.
			return salesCall.AccountGuid == AccountGuid && !salesCall.IsCompleted;
		}

		private void FilterAcceptable(IEnumerable<SalesCall> newItems) {
			var salesCalls = newItems.Where(FilterMineAccount).ToList();
			
			Items = new ObservableCollection<SalesCallViewModel>(salesCalls.Where(FilterMine).Select(SalesCallViewModel.Parse));
			ItemsForTeam = new ObservableCollection<SalesCallViewModel>(salesCalls.Where(FilterNotMine).Select(SalesCallViewModel.Parse));
		}

		private bool FilterMine(SalesCall salesCall) {
			// FilterNotMine is its exact negation, so each call lands in exactly one of the two
			// lists.
			return salesCall.OwnerUserGuids.SafeContains(UserProfile.Id);
		}

		private bool FilterNotMine(SalesCall salesCall) {
			return !FilterMine(salesCall);
		}
	}
}
