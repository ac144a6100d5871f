using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RenroMex.Crm.Notes.Wpf.Model;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Crm.Notes.Wpf.ViewModel.Entities;
using RenroMex.Crm.Notes.Wpf.ViewModel.Storages;
using RenroMex.Kernel.Relationships;
using GalaSoft.MvvmLight.Command;
using Zalsania.Kernel.Extensions;
using Task = RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Task;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Lists {
	/// <summary>
	/// Visual model for displaying followups
	/// </summary>
	public class FollowupListViewModel : BaseListViewModel {

		/// <summary>
		/// The context is per account, so outdated-followup requests for different accounts do not
		/// share criteria.
		/// </summary>
		string RequestOutdatedContext { get { return RequestContexts.GetFollowupListContext(AccountGuid,"Outdated/Followup"); } }
		ObservableCollection<FollowupViewModel> items = new ObservableCollection<FollowupViewModel>();
		ObservableCollection<FollowupViewModel> itemsForTeam = new ObservableCollection<FollowupViewModel>();

		/// <summary>
		/// Initializes a new instance of the <see cref="FollowupListViewModel" /> class.
		/// </summary>
		public FollowupListViewModel() {
			RefreshCommand = new RelayCommand(Refresh);
			RedisplayCommand= new RelayCommand(Redisplay);
		}

		/// <summary>
		/// Gets the refresh command.
		/// </summary>
		/// <value>The refresh command.</value>
		public RelayCommand RefreshCommand { get; private set; }


		/// <summary>
		/// Gets the redisplay command.
		/// </summary>
		/// <value>The redisplay command.</value>
		public RelayCommand RedisplayCommand { get; private set; }


		/// <summary>
		/// Gets the type of the entity.
		/// </summary>
		/// <value>The type of the entity.</value>
		protected override string EntityType { get { return "Alert"; } }

		/// <summary>
		/// Re-raises Items without replacing the collection, so bindings re-read the same instance.
		/// </summary>
		void Redisplay() {
			RaisePropertyChanged("Items");
		}

		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <value>The items.</value>
		public ObservableCollection<FollowupViewModel> Items {
			get { return items; }
			set {
				if (items == value) {
					return;
				}
				items = value;
				RaisePropertyChanged("Items");
			}
		}

		/// <summary>
		/// Gets the items for team.
		/// </summary>
		/// <value>The items.</value>
		public ObservableCollection<FollowupViewModel> ItemsForTeam {
			get { return itemsForTeam; }
			private set {
				if (itemsForTeam == value) {
					return;
				}
				itemsForTeam = value;
				RaisePropertyChanged("ItemsForTeam");
			}
		}

		/// <summary>
		/// Called when [update finished].
		/// </summary>
		/// <param name="ea">The <see cref="ContextEventArgs" /> instance containing the event data.</param>
		public void OnUpdateFinished(ContextEventArgs ea) {
			string ctx = ea.ContextName;
			var manager = NotesManagerViewModel;
			// Only responses to this list's own request or refresh contexts are processed.
			// Anything else just clears IsBusy below.
			if (Equals(ctx, RequestContext) || Equals(ctx, RefreshRequestContext)) {
				if (ea.Criteria != null) {
					var response = ea.Result;
					if (response != null) {
						// Keeps only Followups of the current account whose Status is exactly
						// "Open".
						var items = response.RequestedEntities.OfType<Followup>().Where(FilterMineAccount).ToList();
						// Replaces both Items and ItemsForTeam with new collections, which raises
						// their change notifications.
						FilterAcceptable(items);
						IsBusy = false;
						var updatedIds = items.Select(it => it.Id).ToList();
						// Cached open followups of this account that the response did not return
						// are treated as stale. For example, with response ids {A, B} and cached
						// {A, B, C}, only C is requested.
						var entityInfos = new ObservableCollection<EntityInfo>(manager.GetEntityInfoByFilter<Followup>(it => FilterMineAccount(it) && !updatedIds.Contains(it.Id)));
						if (entityInfos.Any()) {
							var old = manager.GetSimpleCriteria(RequestOutdatedContext);
							// Stale entities are requested by identity alone. Depth 0 means no
							// related entities are fetched.
							old.AdditionalEntities = entityInfos;
							old.RelationshipDepth = 0;
							manager.FireUpdate(RequestOutdatedContext);
						}
					}
				}
			}

			// Cleared for every finished context, including ones this list did not start.
			IsBusy = false;
		}

		void Refresh() {
			if (IsInDesignMode) {
				return;
			}
			// Without an account or view permission both the user's own list and ItemsForTeam
			// are cleared.
			if (AccountGuid == Guid.Empty || !CanView()) {
				items.Clear();
				itemsForTeam.Clear();
				return;
			}

			// The criteria are replaced on each refresh, requesting active Alert entities for this
			// one account only.
			Criteria.Criterias = new EntityT2Criteria[] { new EntityT2Criteria {
					EntityType = "Alert",
					AccountGuids = new[]{AccountGuid}.ToObservableCollection(),
					IsActive=true,
				} }.ToObservableCollection();

			IsBusy = true;
			FireUpdate();
		}

		bool CanView() {
			return IsAllowed("RenroMex.Crm.Entity.Alert.CanView");
		}

		bool FilterMine(Followup followup) {
			// A followup is the user's when the user's Id is among its owners. All others go to
			// the team list.
			return followup.OwnerUserGuids.SafeContains(UserProfile.Id);
		}

		bool FilterNotMine(Followup followup) {
			return !FilterMine(followup);
		}

		void FilterAcceptable(IEnumerable<Followup> items) {
			var array = items.Where(FilterMineAccount).ToList();
			Items = new ObservableCollection<FollowupViewModel>(array.Where(FilterMine).Select(FollowupViewModel.Parse));

			// Team followups are de-duplicated with NotificationsForUserTeam before being wrapped,
			// so equal ones under that comparer appear once.
			ItemsForTeam = new ObservableCollection<FollowupViewModel>(array.Where(FilterNotMine).Distinct(NotificationsForUserTeam.Instance).Select(FollowupViewModel.Parse));
		}

		bool FilterMineAccount(Followup followup) {
			return followup.AccountGuid==AccountGuid && followup.Status=="Open";
		}

	}
}
