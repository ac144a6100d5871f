/*
 * Declares a callback-style view of the account service. Every method returns void and hands its
 * outcome to an Action, so callers never wait on a reply. It reuses the generated account service
 * types and covers part of that contract.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using RenroMex.Crm.Accounts.Wpf.AccountManagerReference;

namespace RenroMex.Crm.Accounts.Wpf.Model
{
    public interface IAccountManager
    {
        /// <summary>
        /// Lookups pass both a result and an Exception to the callback, so a caller must check
        /// which one applies.
        /// </summary>
        void FindAccountsByPhone(PhoneCriteria criteria, Action<IList<Account>, Exception> callback);
        void LoadAccountDetails(Guid accountGuid, Action<Account, Exception> callback);
        void FindByIds(ObservableCollection<Guid> accountGuids, Action<IList<Account>, Exception> callback);
        void FindMergeableAccounts(string accountCode, Action<IList<Account>, Exception> callback);
        void FindByCriteria(AccountCriteria criteria, Action<IList<Account>, Exception> callback);

        /// <summary>
        /// Write methods give the callback only an Exception, matching service operations that
        /// return nothing.
        /// </summary>
        void SaveAccountDetails(Account account, Action<Exception> callback);
        void MergeAccount(Guid accountGuid, Guid prospectGuid, Guid updatedBy, Action<Exception> callback);

        void AddSecondaryContact(SecondaryContact contact, Action<Exception> callback);
        void UpdateSecondaryContact(SecondaryContact contact, Action<Exception> callback);

        void SaveEquipments(Account account, Action<Exception> callback);
        void SaveMarketSegments(Account account, Action<Exception> callback);
        void SaveQualifiers(Account account, Action<Exception> callback);

        void AddCropMix(CropMix cropMix, Action<Exception> callback);
        void UpdateCropMix(CropMix cropMix, Action<Exception> callback);
        void DeleteCropMix(CropMix cropMix, Action<Exception> callback);

        void AddBudget(Budget budget, Action<Exception> callback);
        void UpdateBudget(Budget budget, Action<Exception> callback);
        void DeleteBudget(Budget budget, Action<Exception> callback);

        void SaveAddressDetails(Account account, Action<Exception> callback);

        void SaveRecordManagers(Account account, Action<Exception> callback);

        /// <summary>
        /// The callback receives the service's boolean answer for this business system and number,
        /// with an Exception.
        /// </summary>
        void CanAddRegNo(int businessSystemId, string reqNo, Action<bool, Exception> callback);
    }
}
