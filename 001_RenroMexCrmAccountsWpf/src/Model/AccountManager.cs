/*
 * Turns the account manager service's event-based calls into callback methods for the view models.
 * Each public method hands AddNewTask a lambda that receives a client and a task id. The lambda
 * subscribes to that operation's Completed event and only then starts the call, so the reply
 * cannot arrive before the handler exists. Every handler goes through one of the two Complete
 * helpers, which close the task by that id and then call back. Operations that return data pass a
 * value and an error; the rest pass only the error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RenroMex.Crm.Accounts.Wpf.AccountManagerReference;
using RenroMex.Wpf.Infrastructure.ServiceProxy;

namespace RenroMex.Crm.Accounts.Wpf.Model
{
	/// <summary>
	/// Each member starts the service operation of the same name (FindAccountsByPhone starts
	/// FindByPhoneCriteria) on a new client and hands its result or error to the callback.
	/// </summary>
	public class AccountManager :
		ServiceProxyBase<MyAccountManager, MyAccountManagerClient>, IAccountManager
	{
		/// <summary>
		/// Both constructors pass the same endpoint name. RepositoryFactory uses this one when no
		/// host Uri was set and the Uri overload when one was.
		/// </summary>
		public AccountManager() : base("BasicHttpBinding_MyAccountManager")
		{
		}

		public AccountManager(Uri hostUri) : base("BasicHttpBinding_MyAccountManager", hostUri)
		{
		}

		public void FindAccountsByPhone(PhoneCriteria criteria, Action<IList<Account>, Exception> callback)
		{
			// The taskId given to the lambda is captured by the handler, so CompleteTask later
			// closes the task opened for this very call, even when several searches are running at
			// once.
			AddNewTask((client, taskId) =>
				{
					// ea.Result is wrapped in a lambda rather than read here, so Complete can skip
					// it on a failed or cancelled call and hand the callback a null list instead.
					client.FindByPhoneCriteriaCompleted += (s, ea) => Complete(taskId, ea, () => ea.Result, callback);
					client.FindByPhoneCriteriaAsync(criteria);
				});
		}

		public void LoadAccountDetails(Guid accountGuid, Action<Account, Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.LoadAccountDetailsCompleted += (s, ea) => Complete(taskId, ea, () => ea.Result, callback);
					client.LoadAccountDetailsAsync(accountGuid);
				});
		}

		public void FindByIds(ObservableCollection<Guid> accountGuids, Action<IList<Account>, Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.FindByIdsCompleted += (s, ea) => Complete(taskId, ea, () => ea.Result, callback);
					client.FindByIdsAsync(accountGuids);
				});
		}

		public void FindMergeableAccounts(string accountCode, Action<IList<Account>, Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.FindMergeableAccountsCompleted += (s, ea) => Complete(taskId, ea, () => ea.Result, callback);
					client.FindMergeableAccountsAsync(accountCode);
				});
		}

		public void FindByCriteria(AccountCriteria criteria, Action<IList<Account>, Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.FindByCriteriaCompleted += (s, ea) => Complete(taskId, ea, () => ea.Result, callback);
					client.FindByCriteriaAsync(criteria);
				});
		}

		public void SaveAccountDetails(Account account, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.SaveAccountDetailsCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.SaveAccountDetailsAsync(account);
				});
		}

		/// <summary>
		/// The three Guids go to MergeAccountAsync in this order. Swapping accountGuid and
		/// prospectGuid still compiles, since all three are Guid, so the argument order has to be
		/// kept by hand.
		/// </summary>
		public void MergeAccount(Guid accountGuid, Guid prospectGuid, Guid updatedBy, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.MergeAccountCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.MergeAccountAsync(accountGuid, prospectGuid, updatedBy);
				});
		}

		public void AddSecondaryContact(SecondaryContact contact, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.AddSecondaryContactCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.AddSecondaryContactAsync(contact);
				});
		}

		public void UpdateSecondaryContact(SecondaryContact contact, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.UpdateSecondaryContactCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.UpdateSecondaryContactAsync(contact);
				});
		}

		public void SaveEquipments(Account account, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.SaveEquipmentsCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.SaveEquipmentsAsync(account);
				});
		}

		public void SaveMarketSegments(Account account, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.SaveMarketSegmentsCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.SaveMarketSegmentsAsync(account);
				});
		}

		public void SaveQualifiers(Account account, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.SaveQualifiersCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.SaveQualifiersAsync(account);
				});
		}

		public void AddCropMix(CropMix cropMix, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.AddCropMixCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.AddCropMixAsync(cropMix);
				});
		}

		public void UpdateCropMix(CropMix cropMix, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.UpdateCropMixCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.UpdateCropMixAsync(cropMix);
				});
		}

		public void DeleteCropMix(CropMix cropMix, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.DeleteCropMixCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.DeleteCropMixAsync(cropMix);
				});
		}

		public void AddBudget(Budget budget, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.AddBudgetCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.AddBudgetAsync(budget);
				});
		}

		public void UpdateBudget(Budget budget, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.UpdateBudgetCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.UpdateBudgetAsync(budget);
				});
		}

		public void DeleteBudget(Budget budget, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.DeleteBudgetCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.DeleteBudgetAsync(budget);
				});
		}

		public void SaveAddressDetails(Account account, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.SaveAddressDetailsCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.SaveAddressDetailsAsync(account);
				});
		}

		public void SaveRecordManagers(Account account, Action<Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.SaveRecordManagersCompleted += (s, ea) => Complete(taskId, ea, callback);
					client.SaveRecordManagersAsync(account);
				});
		}

		/// <summary>
		/// On a failed or cancelled call, Complete hands the callback default(bool), which is
		/// false, together with the error. A failed call therefore arrives as (false, error), so a
		/// caller must check the error before reading false as the service's answer.
		/// </summary>
		public void CanAddRegNo(int businessSystemId, string reqNo, Action<bool, Exception> callback)
		{
			AddNewTask((client, taskId) =>
				{
					client.CanAddRegNoCompleted += (s, ea) => Complete(taskId, ea, () => ea.Result, callback);
					client.CanAddRegNoAsync(businessSystemId, reqNo);
				});
		}

		/// <summary>
		/// The task is closed before the callback runs, so a throwing callback does not leave it open.
		/// Result throws on a failed or cancelled call, so it is read only after a good one.
		/// </summary>
		private void Complete<T>(Guid taskId, AsyncCompletedEventArgs ea, Func<T> result, Action<T, Exception> callback)
		{
			// Worked case: a cancelled call with no error gives callback(default(T), null), which
			// is (null, null) for IList<Account> or Account. A null result with no error can
			// therefore mean the call was cancelled, not only that nothing came back.
			CompleteTask(taskId);
			// A null callback is allowed; the task is still closed above, so calls made without a
			// callback do not leave it open.
			if(callback != null)
				callback(ea.Cancelled || ea.Error != null ? default(T) : result(), ea.Error);
		}

		/// <summary>
		/// Cancellation is not checked here: a cancelled call that carries no error reaches the
		/// callback as null, the same value a successful save, add, update, delete or merge gives.
		/// </summary>
		private void Complete(Guid taskId, AsyncCompletedEventArgs ea, Action<Exception> callback)
		{
			CompleteTask(taskId);
			if(callback != null)
				callback(ea.Error);
		}
	}
}
