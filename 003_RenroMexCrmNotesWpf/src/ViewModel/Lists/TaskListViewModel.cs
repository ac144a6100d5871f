/*
 * Loads the active tasks of the current account and splits them into the user's own (Items) and
 * everyone else's (ItemsForTeam). Refresh sets the criteria, marks the list busy and fires an
 * update. OnUpdateFinished handles replies for this list's contexts and filters them. It also
 * fires a further update under the outdated context when GetEntityInfoByFilter still returns
 * matching tasks missing from the reply.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using Zalsania.Kernel.Extensions;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Crm.Notes.Wpf.ViewModel.Entities;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Lists
{
	public class TaskListViewModel : BaseListViewModel
	{
		#region Fields
		/// <summary>
		/// Replaced wholesale by FilterAcceptable but cleared in place by Refresh.
		/// </summary>
		ObservableCollection<TaskViewModel> items = new ObservableCollection<TaskViewModel>();
		private ObservableCollection<TaskViewModel> itemsForTeam = new ObservableCollection<TaskViewModel>();
		#endregion


		#region .ctor

		public TaskListViewModel()
		{
			RefreshCommand = new RelayCommand(Refresh);
		}

		#endregion


		#region Command properties

		public RelayCommand RefreshCommand { get; private set; }

		#endregion


		#region Property RequestOutdatedContext
		private string RequestOutdatedContext
		{
			get { return RequestContexts.GetFollowupListContext(AccountGuid, "Outdated/Task"); }
		} 
		#endregion


		#region Collection properties

		public ObservableCollection<TaskViewModel> Items
		{
			get { return items; }
			private set
			{
				// Reference comparison, so each new collection from FilterAcceptable raises a
				// notification.
				if (items == value) return;
				items = value;
				RaisePropertyChanged("Items");
			}
		}

		public ObservableCollection<TaskViewModel> ItemsForTeam
		{
			get { return itemsForTeam; }
			private set
			{
				if (itemsForTeam == value) return;
				itemsForTeam = value;
				RaisePropertyChanged("ItemsForTeam");
			}
		}

		#endregion


		#region Properties

		protected override string EntityType
		{
			get { return "Task"; }
		}

		#endregion


		#region Method OnUpdateFinished

		public void OnUpdateFinished(ContextEventArgs ea)
		{
			var contextName = ea.ContextName;
			var nmvm = NotesManagerViewModel;
			// Replies for other contexts are ignored here, but IsBusy is still cleared at the end.
			if (Equals(contextName, RequestContext) || Equals(contextName, RefreshRequestContext))
			{
				if (ea.Criteria != null)
				{
					var result = ea.Result;
					if (result != null)
					{
						var list = result.RequestedEntities.OfType<Task>().ToList();
                        FilterAcceptable(list);
                        IsBusy = false;

                        // For example, if the filter returns tasks A, B and C for this account and
                        // the reply holds A and B, then C alone goes into backLinks and triggers
                        // the outdated update.
                        var updatedIds = list.Select(it => it.Id).ToList();
                        var all_tasks = nmvm.GetEntityInfoByFilter<Task>(
                            it => FilterMineAccount(it) && !updatedIds.Contains(it.Id));

                        var backLinks = new ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo>(all_tasks);
                        var needsRefresh = backLinks.Any();

                        if (needsRefresh)
                        {
                            var sc = nmvm.GetSimpleCriteria(RequestOutdatedContext, null);
                            sc.AdditionalEntities = backLinks;
                            sc.RelationshipDepth = 0;
                            nmvm.FireUpdate(RequestOutdatedContext, null);
                        }
					}
				}
			}
			IsBusy = false;
		}

		private void Refresh()
		{
			// No service request is made in the designer.
			if (IsInDesignMode) { return; }
			// With no account or no view permission both lists are emptied instead of querying.
			if (AccountGuid == Guid.Empty || !CanView())
			{
				items.Clear();
				itemsForTeam.Clear();
				return;
			}

			// Exactly one criterion: active tasks belonging to this account.
			Criteria.Criterias = new[]{ new EntityT2Criteria
			                            {
			                            	EntityType = "Task",
			                            	AccountGuids = new[] {AccountGuid}.ToObservableCollection(),
			                            	IsActive = true,
			                            }}.ToObservableCollection();
			IsBusy = true;
			FireUpdate();
		}
		#endregion


		#region Method CanView

		private bool CanView()
		{
			return IsAllowed("RenroMex.Crm.Entity.Task.CanView");
		}
		#endregion


		#region Method FilterAcceptable

		private void FilterAcceptable(IEnumerable<Task> newItems)
		{
            // Completed tasks and other accounts' tasks are dropped before splitting.
            var tasks = newItems.Where(FilterMineAccount).ToList();
			Items = new ObservableCollection<TaskViewModel>(tasks.Where(FilterMine).Select(TaskViewModel.Parse));
			ItemsForTeam = new ObservableCollection<TaskViewModel>(tasks.Where(FilterNotMine).Select(TaskViewModel.Parse));
		}
		bool FilterMineAccount(Task task)
		{
			return task.AccountGuid == AccountGuid && !task.IsCompleted;
		}

        bool FilterMine(Task task)
        {
            // A task counts as mine when its owner list contains the current user's id.
            return task.OwnerUserGuids.SafeContains(UserProfile.Id);
        }

		bool FilterNotMine(Task task)
		{
            // Defined as the exact negation, so each accepted task lands in exactly one of the two
            // lists.
            return !FilterMine(task);
		}
		#endregion

	}
}
