namespace RenroMex.Crm.Accounts.Wpf.AccountManagerReference {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MyAccountManagerClient : System.ServiceModel.ClientBase<MyAccountManager>, MyAccountManager {
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginFindByIdsDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndFindByIdsDelegate;
        
        private System.Threading.SendOrPostCallback onFindByIdsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginFindByCriteriaDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndFindByCriteriaDelegate;
        
        private System.Threading.SendOrPostCallback onFindByCriteriaCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginFindBySearchCriteriaDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndFindBySearchCriteriaDelegate;
        
        private System.Threading.SendOrPostCallback onFindBySearchCriteriaCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginFindByPhoneCriteriaDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndFindByPhoneCriteriaDelegate;
        
        private System.Threading.SendOrPostCallback onFindByPhoneCriteriaCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginFindByPrioritiesDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndFindByPrioritiesDelegate;
        
        private System.Threading.SendOrPostCallback onFindByPrioritiesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginLoadAccountDetailsDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndLoadAccountDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onLoadAccountDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginSaveAccountDetailsDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndSaveAccountDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveAccountDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginSaveAddressDetailsDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndSaveAddressDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveAddressDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginSaveGeoLocationDetailsDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndSaveGeoLocationDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveGeoLocationDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginFindMergeableAccountsDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndFindMergeableAccountsDelegate;
        
        private System.Threading.SendOrPostCallback onFindMergeableAccountsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginMergeAccountDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndMergeAccountDelegate;
        
        private System.Threading.SendOrPostCallback onMergeAccountCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginSaveSecondaryContactsDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndSaveSecondaryContactsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveSecondaryContactsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginCalculateExtendedInfoDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndCalculateExtendedInfoDelegate;
        
        private System.Threading.SendOrPostCallback onCalculateExtendedInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginAddSecondaryContactDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndAddSecondaryContactDelegate;
        
        private System.Threading.SendOrPostCallback onAddSecondaryContactCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginUpdateSecondaryContactDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndUpdateSecondaryContactDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateSecondaryContactCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginDeleteSecondaryContactDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndDeleteSecondaryContactDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteSecondaryContactCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginSaveMarketSegmentsDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndSaveMarketSegmentsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveMarketSegmentsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginSaveBudgetsDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndSaveBudgetsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveBudgetsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginAddBudgetDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndAddBudgetDelegate;
        
        private System.Threading.SendOrPostCallback onAddBudgetCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginUpdateBudgetDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndUpdateBudgetDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateBudgetCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginDeleteBudgetDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndDeleteBudgetDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteBudgetCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginSaveCropMixesDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndSaveCropMixesDelegate;
        
        private System.Threading.SendOrPostCallback onSaveCropMixesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginAddCropMixDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndAddCropMixDelegate;
        
        private System.Threading.SendOrPostCallback onAddCropMixCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginUpdateCropMixDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndUpdateCropMixDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateCropMixCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginDeleteCropMixDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndDeleteCropMixDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteCropMixCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginSaveRecordManagersDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndSaveRecordManagersDelegate;
        
        private System.Threading.SendOrPostCallback onSaveRecordManagersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginSaveEquipmentsDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndSaveEquipmentsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveEquipmentsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginSaveQualifiersDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndSaveQualifiersDelegate;
        
        private System.Threading.SendOrPostCallback onSaveQualifiersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginFindTradeInEquipmentDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndFindTradeInEquipmentDelegate;
        
        private System.Threading.SendOrPostCallback onFindTradeInEquipmentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginFindAllCriteriaByUserIdDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndFindAllCriteriaByUserIdDelegate;
        
        private System.Threading.SendOrPostCallback onFindAllCriteriaByUserIdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginFindCriteriaByParameterDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndFindCriteriaByParameterDelegate;
        
        private System.Threading.SendOrPostCallback onFindCriteriaByParameterCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginSaveCriteriaDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndSaveCriteriaDelegate;
        
        private System.Threading.SendOrPostCallback onSaveCriteriaCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginDeleteCriteriaDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndDeleteCriteriaDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteCriteriaCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginCanAddRegNoDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndCanAddRegNoDelegate;
        
        private System.Threading.SendOrPostCallback onCanAddRegNoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate onBeginFindAccountGuidByAccountCodeDelegate;
        
        private System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate onEndFindAccountGuidByAccountCodeDelegate;
        
        private System.Threading.SendOrPostCallback onFindAccountGuidByAccountCodeCompletedDelegate;
        
        public MyAccountManagerClient() {
        }
        
        public MyAccountManagerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MyAccountManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MyAccountManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MyAccountManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<FindByIdsCompletedEventArgs> FindByIdsCompleted;
        
        public event System.EventHandler<FindByCriteriaCompletedEventArgs> FindByCriteriaCompleted;
        
        public event System.EventHandler<FindBySearchCriteriaCompletedEventArgs> FindBySearchCriteriaCompleted;
        
        public event System.EventHandler<FindByPhoneCriteriaCompletedEventArgs> FindByPhoneCriteriaCompleted;
        
        public event System.EventHandler<FindByPrioritiesCompletedEventArgs> FindByPrioritiesCompleted;
        
        public event System.EventHandler<LoadAccountDetailsCompletedEventArgs> LoadAccountDetailsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveAccountDetailsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveAddressDetailsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveGeoLocationDetailsCompleted;
        
        public event System.EventHandler<FindMergeableAccountsCompletedEventArgs> FindMergeableAccountsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> MergeAccountCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveSecondaryContactsCompleted;
        
        public event System.EventHandler<CalculateExtendedInfoCompletedEventArgs> CalculateExtendedInfoCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AddSecondaryContactCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateSecondaryContactCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteSecondaryContactCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveMarketSegmentsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveBudgetsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AddBudgetCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateBudgetCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteBudgetCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveCropMixesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AddCropMixCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateCropMixCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteCropMixCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveRecordManagersCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveEquipmentsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveQualifiersCompleted;
        
        public event System.EventHandler<FindTradeInEquipmentCompletedEventArgs> FindTradeInEquipmentCompleted;
        
        public event System.EventHandler<FindAllCriteriaByUserIdCompletedEventArgs> FindAllCriteriaByUserIdCompleted;
        
        public event System.EventHandler<FindCriteriaByParameterCompletedEventArgs> FindCriteriaByParameterCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveCriteriaCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteCriteriaCompleted;
        
        public event System.EventHandler<CanAddRegNoCompletedEventArgs> CanAddRegNoCompleted;
        
        public event System.EventHandler<FindAccountGuidByAccountCodeCompletedEventArgs> FindAccountGuidByAccountCodeCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindByIds(System.Collections.ObjectModel.ObservableCollection<System.Guid> accountGuids, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindByIds(accountGuids, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.ObjectModel.ObservableCollection<Account> EndFindByIds(System.IAsyncResult result) {
            return base.Channel.EndFindByIds(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindByCriteria(AccountCriteria criteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindByCriteria(criteria, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.ObjectModel.ObservableCollection<Account> EndFindByCriteria(System.IAsyncResult result) {
            return base.Channel.EndFindByCriteria(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindBySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, System.Nullable<System.Guid> targetId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindBySearchCriteria(criteria, targetId, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.ObjectModel.ObservableCollection<Account> EndFindBySearchCriteria(System.IAsyncResult result) {
            return base.Channel.EndFindBySearchCriteria(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindByPhoneCriteria(PhoneCriteria criteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindByPhoneCriteria(criteria, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.ObjectModel.ObservableCollection<Account> EndFindByPhoneCriteria(System.IAsyncResult result) {
            return base.Channel.EndFindByPhoneCriteria(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindByPriorities(AccountPriorityCriteria criteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindByPriorities(criteria, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.ObjectModel.ObservableCollection<Account> EndFindByPriorities(System.IAsyncResult result) {
            return base.Channel.EndFindByPriorities(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadAccountDetails(System.Guid accountGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadAccountDetails(accountGuid, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Account EndLoadAccountDetails(System.IAsyncResult result) {
            return base.Channel.EndLoadAccountDetails(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveAccountDetails(Account account, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveAccountDetails(account, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveAccountDetails(System.IAsyncResult result) {
            base.Channel.EndSaveAccountDetails(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveAddressDetails(Account account, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveAddressDetails(account, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveAddressDetails(System.IAsyncResult result) {
            base.Channel.EndSaveAddressDetails(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveGeoLocationDetails(AccountGeoLocation accountGeoLocation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveGeoLocationDetails(accountGeoLocation, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveGeoLocationDetails(System.IAsyncResult result) {
            base.Channel.EndSaveGeoLocationDetails(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindMergeableAccounts(string accountCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindMergeableAccounts(accountCode, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.ObjectModel.ObservableCollection<Account> EndFindMergeableAccounts(System.IAsyncResult result) {
            return base.Channel.EndFindMergeableAccounts(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMergeAccount(System.Guid accountGuid, System.Guid prospectGuid, System.Guid updatedBy, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMergeAccount(accountGuid, prospectGuid, updatedBy, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndMergeAccount(System.IAsyncResult result) {
            base.Channel.EndMergeAccount(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveSecondaryContacts(Account account, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveSecondaryContacts(account, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveSecondaryContacts(System.IAsyncResult result) {
            base.Channel.EndSaveSecondaryContacts(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCalculateExtendedInfo(System.Collections.ObjectModel.ObservableCollection<System.Guid> ids, System.Collections.ObjectModel.ObservableCollection<System.Guid> recordManagersIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCalculateExtendedInfo(ids, recordManagersIds, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.Dictionary<System.Guid, AccountExtendedInfo> EndCalculateExtendedInfo(System.IAsyncResult result) {
            return base.Channel.EndCalculateExtendedInfo(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddSecondaryContact(SecondaryContact contact, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddSecondaryContact(contact, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndAddSecondaryContact(System.IAsyncResult result) {
            base.Channel.EndAddSecondaryContact(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateSecondaryContact(SecondaryContact contact, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateSecondaryContact(contact, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndUpdateSecondaryContact(System.IAsyncResult result) {
            base.Channel.EndUpdateSecondaryContact(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteSecondaryContact(SecondaryContact contact, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteSecondaryContact(contact, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDeleteSecondaryContact(System.IAsyncResult result) {
            base.Channel.EndDeleteSecondaryContact(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveMarketSegments(Account account, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveMarketSegments(account, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveMarketSegments(System.IAsyncResult result) {
            base.Channel.EndSaveMarketSegments(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveBudgets(Account account, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveBudgets(account, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveBudgets(System.IAsyncResult result) {
            base.Channel.EndSaveBudgets(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddBudget(Budget budget, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddBudget(budget, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndAddBudget(System.IAsyncResult result) {
            base.Channel.EndAddBudget(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateBudget(Budget budget, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateBudget(budget, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndUpdateBudget(System.IAsyncResult result) {
            base.Channel.EndUpdateBudget(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteBudget(Budget budget, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteBudget(budget, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDeleteBudget(System.IAsyncResult result) {
            base.Channel.EndDeleteBudget(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveCropMixes(Account account, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveCropMixes(account, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveCropMixes(System.IAsyncResult result) {
            base.Channel.EndSaveCropMixes(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddCropMix(CropMix cropMix, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddCropMix(cropMix, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndAddCropMix(System.IAsyncResult result) {
            base.Channel.EndAddCropMix(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateCropMix(CropMix cropMix, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateCropMix(cropMix, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndUpdateCropMix(System.IAsyncResult result) {
            base.Channel.EndUpdateCropMix(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteCropMix(CropMix cropMix, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteCropMix(cropMix, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDeleteCropMix(System.IAsyncResult result) {
            base.Channel.EndDeleteCropMix(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveRecordManagers(Account account, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveRecordManagers(account, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveRecordManagers(System.IAsyncResult result) {
            base.Channel.EndSaveRecordManagers(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveEquipments(Account account, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveEquipments(account, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveEquipments(System.IAsyncResult result) {
            base.Channel.EndSaveEquipments(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveQualifiers(Account account, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveQualifiers(account, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveQualifiers(System.IAsyncResult result) {
            base.Channel.EndSaveQualifiers(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindTradeInEquipment(EquipmentTradeInCriteria criteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindTradeInEquipment(criteria, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.ObjectModel.ObservableCollection<EquipmentTradeIn> EndFindTradeInEquipment(System.IAsyncResult result) {
            return base.Channel.EndFindTradeInEquipment(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindAllCriteriaByUserId(System.Guid userId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindAllCriteriaByUserId(userId, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> EndFindAllCriteriaByUserId(System.IAsyncResult result) {
            return base.Channel.EndFindAllCriteriaByUserId(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindCriteriaByParameter(RenroMex.Kernel.Search.SearchCriteriaParameter parameter, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindCriteriaByParameter(parameter, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> EndFindCriteriaByParameter(System.IAsyncResult result) {
            return base.Channel.EndFindCriteriaByParameter(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveCriteria(criteria, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveCriteria(System.IAsyncResult result) {
            base.Channel.EndSaveCriteria(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteCriteria(System.Guid criteriaId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteCriteria(criteriaId, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDeleteCriteria(System.IAsyncResult result) {
            base.Channel.EndDeleteCriteria(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCanAddRegNo(int businessSystemId, string regNo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCanAddRegNo(businessSystemId, regNo, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndCanAddRegNo(System.IAsyncResult result) {
            return base.Channel.EndCanAddRegNo(result);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindAccountGuidByAccountCode(string accountCode, int businessSystemId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindAccountGuidByAccountCode(accountCode, businessSystemId, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Nullable<System.Guid> EndFindAccountGuidByAccountCode(System.IAsyncResult result) {
            return base.Channel.EndFindAccountGuidByAccountCode(result);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<Account> FindByIds(System.Collections.ObjectModel.ObservableCollection<System.Guid> accountGuids) {
            return base.Channel.FindByIds(accountGuids);
        }
        
        private System.IAsyncResult OnBeginFindByIds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<System.Guid> accountGuids = ((System.Collections.ObjectModel.ObservableCollection<System.Guid>)(inValues[0]));
            return ((MyAccountManager)(this)).BeginFindByIds(accountGuids, callback, asyncState);
        }
        
        private object[] OnEndFindByIds(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Account> retVal = ((MyAccountManager)(this)).EndFindByIds(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindByIdsCompleted(object state) {
            if ((this.FindByIdsCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.FindByIdsCompleted(this, new FindByIdsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindByIdsAsync(System.Collections.ObjectModel.ObservableCollection<System.Guid> accountGuids) {
            this.FindByIdsAsync(accountGuids, null);
        }
        
        public void FindByIdsAsync(System.Collections.ObjectModel.ObservableCollection<System.Guid> accountGuids, object userState) {
            if ((this.onBeginFindByIdsDelegate == null)) {
                this.onBeginFindByIdsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginFindByIds);
            }
            if ((this.onEndFindByIdsDelegate == null)) {
                this.onEndFindByIdsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndFindByIds);
            }
            if ((this.onFindByIdsCompletedDelegate == null)) {
                this.onFindByIdsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindByIdsCompleted);
            }
            base.InvokeAsync(this.onBeginFindByIdsDelegate, new object[] {
                        accountGuids}, this.onEndFindByIdsDelegate, this.onFindByIdsCompletedDelegate, userState);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<Account> FindByCriteria(AccountCriteria criteria) {
            return base.Channel.FindByCriteria(criteria);
        }
        
        private System.IAsyncResult OnBeginFindByCriteria(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountCriteria criteria = ((AccountCriteria)(inValues[0]));
            return ((MyAccountManager)(this)).BeginFindByCriteria(criteria, callback, asyncState);
        }
        
        private object[] OnEndFindByCriteria(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Account> retVal = ((MyAccountManager)(this)).EndFindByCriteria(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindByCriteriaCompleted(object state) {
            if ((this.FindByCriteriaCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.FindByCriteriaCompleted(this, new FindByCriteriaCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindByCriteriaAsync(AccountCriteria criteria) {
            this.FindByCriteriaAsync(criteria, null);
        }
        
        public void FindByCriteriaAsync(AccountCriteria criteria, object userState) {
            if ((this.onBeginFindByCriteriaDelegate == null)) {
                this.onBeginFindByCriteriaDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginFindByCriteria);
            }
            if ((this.onEndFindByCriteriaDelegate == null)) {
                this.onEndFindByCriteriaDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndFindByCriteria);
            }
            if ((this.onFindByCriteriaCompletedDelegate == null)) {
                this.onFindByCriteriaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindByCriteriaCompleted);
            }
            base.InvokeAsync(this.onBeginFindByCriteriaDelegate, new object[] {
                        criteria}, this.onEndFindByCriteriaDelegate, this.onFindByCriteriaCompletedDelegate, userState);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<Account> FindBySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, System.Nullable<System.Guid> targetId) {
            return base.Channel.FindBySearchCriteria(criteria, targetId);
        }
        
        private System.IAsyncResult OnBeginFindBySearchCriteria(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RenroMex.Kernel.Search.SearchCriteria criteria = ((RenroMex.Kernel.Search.SearchCriteria)(inValues[0]));
            System.Nullable<System.Guid> targetId = ((System.Nullable<System.Guid>)(inValues[1]));
            return ((MyAccountManager)(this)).BeginFindBySearchCriteria(criteria, targetId, callback, asyncState);
        }
        
        private object[] OnEndFindBySearchCriteria(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Account> retVal = ((MyAccountManager)(this)).EndFindBySearchCriteria(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindBySearchCriteriaCompleted(object state) {
            if ((this.FindBySearchCriteriaCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.FindBySearchCriteriaCompleted(this, new FindBySearchCriteriaCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindBySearchCriteriaAsync(RenroMex.Kernel.Search.SearchCriteria criteria, System.Nullable<System.Guid> targetId) {
            this.FindBySearchCriteriaAsync(criteria, targetId, null);
        }
        
        public void FindBySearchCriteriaAsync(RenroMex.Kernel.Search.SearchCriteria criteria, System.Nullable<System.Guid> targetId, object userState) {
            if ((this.onBeginFindBySearchCriteriaDelegate == null)) {
                this.onBeginFindBySearchCriteriaDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginFindBySearchCriteria);
            }
            if ((this.onEndFindBySearchCriteriaDelegate == null)) {
                this.onEndFindBySearchCriteriaDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndFindBySearchCriteria);
            }
            if ((this.onFindBySearchCriteriaCompletedDelegate == null)) {
                this.onFindBySearchCriteriaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindBySearchCriteriaCompleted);
            }
            base.InvokeAsync(this.onBeginFindBySearchCriteriaDelegate, new object[] {
                        criteria,
                        targetId}, this.onEndFindBySearchCriteriaDelegate, this.onFindBySearchCriteriaCompletedDelegate, userState);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<Account> FindByPhoneCriteria(PhoneCriteria criteria) {
            return base.Channel.FindByPhoneCriteria(criteria);
        }
        
        private System.IAsyncResult OnBeginFindByPhoneCriteria(object[] inValues, System.AsyncCallback callback, object asyncState) {
            PhoneCriteria criteria = ((PhoneCriteria)(inValues[0]));
            return ((MyAccountManager)(this)).BeginFindByPhoneCriteria(criteria, callback, asyncState);
        }
        
        private object[] OnEndFindByPhoneCriteria(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Account> retVal = ((MyAccountManager)(this)).EndFindByPhoneCriteria(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindByPhoneCriteriaCompleted(object state) {
            if ((this.FindByPhoneCriteriaCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.FindByPhoneCriteriaCompleted(this, new FindByPhoneCriteriaCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindByPhoneCriteriaAsync(PhoneCriteria criteria) {
            this.FindByPhoneCriteriaAsync(criteria, null);
        }
        
        public void FindByPhoneCriteriaAsync(PhoneCriteria criteria, object userState) {
            if ((this.onBeginFindByPhoneCriteriaDelegate == null)) {
                this.onBeginFindByPhoneCriteriaDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginFindByPhoneCriteria);
            }
            if ((this.onEndFindByPhoneCriteriaDelegate == null)) {
                this.onEndFindByPhoneCriteriaDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndFindByPhoneCriteria);
            }
            if ((this.onFindByPhoneCriteriaCompletedDelegate == null)) {
                this.onFindByPhoneCriteriaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindByPhoneCriteriaCompleted);
            }
            base.InvokeAsync(this.onBeginFindByPhoneCriteriaDelegate, new object[] {
                        criteria}, this.onEndFindByPhoneCriteriaDelegate, this.onFindByPhoneCriteriaCompletedDelegate, userState);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<Account> FindByPriorities(AccountPriorityCriteria criteria) {
            return base.Channel.FindByPriorities(criteria);
        }
        
        private System.IAsyncResult OnBeginFindByPriorities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountPriorityCriteria criteria = ((AccountPriorityCriteria)(inValues[0]));
            return ((MyAccountManager)(this)).BeginFindByPriorities(criteria, callback, asyncState);
        }
        
        private object[] OnEndFindByPriorities(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Account> retVal = ((MyAccountManager)(this)).EndFindByPriorities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindByPrioritiesCompleted(object state) {
            if ((this.FindByPrioritiesCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.FindByPrioritiesCompleted(this, new FindByPrioritiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindByPrioritiesAsync(AccountPriorityCriteria criteria) {
            this.FindByPrioritiesAsync(criteria, null);
        }
        
        public void FindByPrioritiesAsync(AccountPriorityCriteria criteria, object userState) {
            if ((this.onBeginFindByPrioritiesDelegate == null)) {
                this.onBeginFindByPrioritiesDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginFindByPriorities);
            }
            if ((this.onEndFindByPrioritiesDelegate == null)) {
                this.onEndFindByPrioritiesDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndFindByPriorities);
            }
            if ((this.onFindByPrioritiesCompletedDelegate == null)) {
                this.onFindByPrioritiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindByPrioritiesCompleted);
            }
            base.InvokeAsync(this.onBeginFindByPrioritiesDelegate, new object[] {
                        criteria}, this.onEndFindByPrioritiesDelegate, this.onFindByPrioritiesCompletedDelegate, userState);
        }
        
        public Account LoadAccountDetails(System.Guid accountGuid) {
            return base.Channel.LoadAccountDetails(accountGuid);
        }
        
        private System.IAsyncResult OnBeginLoadAccountDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid accountGuid = ((System.Guid)(inValues[0]));
            return ((MyAccountManager)(this)).BeginLoadAccountDetails(accountGuid, callback, asyncState);
        }
        
        private object[] OnEndLoadAccountDetails(System.IAsyncResult result) {
            Account retVal = ((MyAccountManager)(this)).EndLoadAccountDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoadAccountDetailsCompleted(object state) {
            if ((this.LoadAccountDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.LoadAccountDetailsCompleted(this, new LoadAccountDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadAccountDetailsAsync(System.Guid accountGuid) {
            this.LoadAccountDetailsAsync(accountGuid, null);
        }
        
        public void LoadAccountDetailsAsync(System.Guid accountGuid, object userState) {
            if ((this.onBeginLoadAccountDetailsDelegate == null)) {
                this.onBeginLoadAccountDetailsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginLoadAccountDetails);
            }
            if ((this.onEndLoadAccountDetailsDelegate == null)) {
                this.onEndLoadAccountDetailsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndLoadAccountDetails);
            }
            if ((this.onLoadAccountDetailsCompletedDelegate == null)) {
                this.onLoadAccountDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadAccountDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginLoadAccountDetailsDelegate, new object[] {
                        accountGuid}, this.onEndLoadAccountDetailsDelegate, this.onLoadAccountDetailsCompletedDelegate, userState);
        }
        
        public void SaveAccountDetails(Account account) {
            base.Channel.SaveAccountDetails(account);
        }
        
        private System.IAsyncResult OnBeginSaveAccountDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Account account = ((Account)(inValues[0]));
            return ((MyAccountManager)(this)).BeginSaveAccountDetails(account, callback, asyncState);
        }
        
        private object[] OnEndSaveAccountDetails(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndSaveAccountDetails(result);
            return null;
        }
        
        private void OnSaveAccountDetailsCompleted(object state) {
            if ((this.SaveAccountDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveAccountDetailsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveAccountDetailsAsync(Account account) {
            this.SaveAccountDetailsAsync(account, null);
        }
        
        public void SaveAccountDetailsAsync(Account account, object userState) {
            if ((this.onBeginSaveAccountDetailsDelegate == null)) {
                this.onBeginSaveAccountDetailsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginSaveAccountDetails);
            }
            if ((this.onEndSaveAccountDetailsDelegate == null)) {
                this.onEndSaveAccountDetailsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndSaveAccountDetails);
            }
            if ((this.onSaveAccountDetailsCompletedDelegate == null)) {
                this.onSaveAccountDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveAccountDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveAccountDetailsDelegate, new object[] {
                        account}, this.onEndSaveAccountDetailsDelegate, this.onSaveAccountDetailsCompletedDelegate, userState);
        }
        
        public void SaveAddressDetails(Account account) {
            base.Channel.SaveAddressDetails(account);
        }
        
        private System.IAsyncResult OnBeginSaveAddressDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Account account = ((Account)(inValues[0]));
            return ((MyAccountManager)(this)).BeginSaveAddressDetails(account, callback, asyncState);
        }
        
        private object[] OnEndSaveAddressDetails(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndSaveAddressDetails(result);
            return null;
        }
        
        private void OnSaveAddressDetailsCompleted(object state) {
            if ((this.SaveAddressDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveAddressDetailsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveAddressDetailsAsync(Account account) {
            this.SaveAddressDetailsAsync(account, null);
        }
        
        public void SaveAddressDetailsAsync(Account account, object userState) {
            if ((this.onBeginSaveAddressDetailsDelegate == null)) {
                this.onBeginSaveAddressDetailsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginSaveAddressDetails);
            }
            if ((this.onEndSaveAddressDetailsDelegate == null)) {
                this.onEndSaveAddressDetailsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndSaveAddressDetails);
            }
            if ((this.onSaveAddressDetailsCompletedDelegate == null)) {
                this.onSaveAddressDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveAddressDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveAddressDetailsDelegate, new object[] {
                        account}, this.onEndSaveAddressDetailsDelegate, this.onSaveAddressDetailsCompletedDelegate, userState);
        }
        
        public void SaveGeoLocationDetails(AccountGeoLocation accountGeoLocation) {
            base.Channel.SaveGeoLocationDetails(accountGeoLocation);
        }
        
        private System.IAsyncResult OnBeginSaveGeoLocationDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            AccountGeoLocation accountGeoLocation = ((AccountGeoLocation)(inValues[0]));
            return ((MyAccountManager)(this)).BeginSaveGeoLocationDetails(accountGeoLocation, callback, asyncState);
        }
        
        private object[] OnEndSaveGeoLocationDetails(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndSaveGeoLocationDetails(result);
            return null;
        }
        
        private void OnSaveGeoLocationDetailsCompleted(object state) {
            if ((this.SaveGeoLocationDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveGeoLocationDetailsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveGeoLocationDetailsAsync(AccountGeoLocation accountGeoLocation) {
            this.SaveGeoLocationDetailsAsync(accountGeoLocation, null);
        }
        
        public void SaveGeoLocationDetailsAsync(AccountGeoLocation accountGeoLocation, object userState) {
            if ((this.onBeginSaveGeoLocationDetailsDelegate == null)) {
                this.onBeginSaveGeoLocationDetailsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginSaveGeoLocationDetails);
            }
            if ((this.onEndSaveGeoLocationDetailsDelegate == null)) {
                this.onEndSaveGeoLocationDetailsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndSaveGeoLocationDetails);
            }
            if ((this.onSaveGeoLocationDetailsCompletedDelegate == null)) {
                this.onSaveGeoLocationDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveGeoLocationDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveGeoLocationDetailsDelegate, new object[] {
                        accountGeoLocation}, this.onEndSaveGeoLocationDetailsDelegate, this.onSaveGeoLocationDetailsCompletedDelegate, userState);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<Account> FindMergeableAccounts(string accountCode) {
            return base.Channel.FindMergeableAccounts(accountCode);
        }
        
        private System.IAsyncResult OnBeginFindMergeableAccounts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountCode = ((string)(inValues[0]));
            return ((MyAccountManager)(this)).BeginFindMergeableAccounts(accountCode, callback, asyncState);
        }
        
        private object[] OnEndFindMergeableAccounts(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Account> retVal = ((MyAccountManager)(this)).EndFindMergeableAccounts(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindMergeableAccountsCompleted(object state) {
            if ((this.FindMergeableAccountsCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.FindMergeableAccountsCompleted(this, new FindMergeableAccountsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindMergeableAccountsAsync(string accountCode) {
            this.FindMergeableAccountsAsync(accountCode, null);
        }
        
        public void FindMergeableAccountsAsync(string accountCode, object userState) {
            if ((this.onBeginFindMergeableAccountsDelegate == null)) {
                this.onBeginFindMergeableAccountsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginFindMergeableAccounts);
            }
            if ((this.onEndFindMergeableAccountsDelegate == null)) {
                this.onEndFindMergeableAccountsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndFindMergeableAccounts);
            }
            if ((this.onFindMergeableAccountsCompletedDelegate == null)) {
                this.onFindMergeableAccountsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindMergeableAccountsCompleted);
            }
            base.InvokeAsync(this.onBeginFindMergeableAccountsDelegate, new object[] {
                        accountCode}, this.onEndFindMergeableAccountsDelegate, this.onFindMergeableAccountsCompletedDelegate, userState);
        }
        
        public void MergeAccount(System.Guid accountGuid, System.Guid prospectGuid, System.Guid updatedBy) {
            base.Channel.MergeAccount(accountGuid, prospectGuid, updatedBy);
        }
        
        private System.IAsyncResult OnBeginMergeAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid accountGuid = ((System.Guid)(inValues[0]));
            System.Guid prospectGuid = ((System.Guid)(inValues[1]));
            System.Guid updatedBy = ((System.Guid)(inValues[2]));
            return ((MyAccountManager)(this)).BeginMergeAccount(accountGuid, prospectGuid, updatedBy, callback, asyncState);
        }
        
        private object[] OnEndMergeAccount(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndMergeAccount(result);
            return null;
        }
        
        private void OnMergeAccountCompleted(object state) {
            if ((this.MergeAccountCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.MergeAccountCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void MergeAccountAsync(System.Guid accountGuid, System.Guid prospectGuid, System.Guid updatedBy) {
            this.MergeAccountAsync(accountGuid, prospectGuid, updatedBy, null);
        }
        
        public void MergeAccountAsync(System.Guid accountGuid, System.Guid prospectGuid, System.Guid updatedBy, object userState) {
            if ((this.onBeginMergeAccountDelegate == null)) {
                this.onBeginMergeAccountDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginMergeAccount);
            }
            if ((this.onEndMergeAccountDelegate == null)) {
                this.onEndMergeAccountDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndMergeAccount);
            }
            if ((this.onMergeAccountCompletedDelegate == null)) {
                this.onMergeAccountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMergeAccountCompleted);
            }
            base.InvokeAsync(this.onBeginMergeAccountDelegate, new object[] {
                        accountGuid,
                        prospectGuid,
                        updatedBy}, this.onEndMergeAccountDelegate, this.onMergeAccountCompletedDelegate, userState);
        }
        
        public void SaveSecondaryContacts(Account account) {
            base.Channel.SaveSecondaryContacts(account);
        }
        
        private System.IAsyncResult OnBeginSaveSecondaryContacts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Account account = ((Account)(inValues[0]));
            return ((MyAccountManager)(this)).BeginSaveSecondaryContacts(account, callback, asyncState);
        }
        
        private object[] OnEndSaveSecondaryContacts(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndSaveSecondaryContacts(result);
            return null;
        }
        
        private void OnSaveSecondaryContactsCompleted(object state) {
            if ((this.SaveSecondaryContactsCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveSecondaryContactsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveSecondaryContactsAsync(Account account) {
            this.SaveSecondaryContactsAsync(account, null);
        }
        
        public void SaveSecondaryContactsAsync(Account account, object userState) {
            if ((this.onBeginSaveSecondaryContactsDelegate == null)) {
                this.onBeginSaveSecondaryContactsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginSaveSecondaryContacts);
            }
            if ((this.onEndSaveSecondaryContactsDelegate == null)) {
                this.onEndSaveSecondaryContactsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndSaveSecondaryContacts);
            }
            if ((this.onSaveSecondaryContactsCompletedDelegate == null)) {
                this.onSaveSecondaryContactsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveSecondaryContactsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveSecondaryContactsDelegate, new object[] {
                        account}, this.onEndSaveSecondaryContactsDelegate, this.onSaveSecondaryContactsCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.Dictionary<System.Guid, AccountExtendedInfo> CalculateExtendedInfo(System.Collections.ObjectModel.ObservableCollection<System.Guid> ids, System.Collections.ObjectModel.ObservableCollection<System.Guid> recordManagersIds) {
            return base.Channel.CalculateExtendedInfo(ids, recordManagersIds);
        }
        
        private System.IAsyncResult OnBeginCalculateExtendedInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<System.Guid> ids = ((System.Collections.ObjectModel.ObservableCollection<System.Guid>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<System.Guid> recordManagersIds = ((System.Collections.ObjectModel.ObservableCollection<System.Guid>)(inValues[1]));
            return ((MyAccountManager)(this)).BeginCalculateExtendedInfo(ids, recordManagersIds, callback, asyncState);
        }
        
        private object[] OnEndCalculateExtendedInfo(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<System.Guid, AccountExtendedInfo> retVal = ((MyAccountManager)(this)).EndCalculateExtendedInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCalculateExtendedInfoCompleted(object state) {
            if ((this.CalculateExtendedInfoCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.CalculateExtendedInfoCompleted(this, new CalculateExtendedInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CalculateExtendedInfoAsync(System.Collections.ObjectModel.ObservableCollection<System.Guid> ids, System.Collections.ObjectModel.ObservableCollection<System.Guid> recordManagersIds) {
            this.CalculateExtendedInfoAsync(ids, recordManagersIds, null);
        }
        
        public void CalculateExtendedInfoAsync(System.Collections.ObjectModel.ObservableCollection<System.Guid> ids, System.Collections.ObjectModel.ObservableCollection<System.Guid> recordManagersIds, object userState) {
            if ((this.onBeginCalculateExtendedInfoDelegate == null)) {
                this.onBeginCalculateExtendedInfoDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginCalculateExtendedInfo);
            }
            if ((this.onEndCalculateExtendedInfoDelegate == null)) {
                this.onEndCalculateExtendedInfoDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndCalculateExtendedInfo);
            }
            if ((this.onCalculateExtendedInfoCompletedDelegate == null)) {
                this.onCalculateExtendedInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCalculateExtendedInfoCompleted);
            }
            base.InvokeAsync(this.onBeginCalculateExtendedInfoDelegate, new object[] {
                        ids,
                        recordManagersIds}, this.onEndCalculateExtendedInfoDelegate, this.onCalculateExtendedInfoCompletedDelegate, userState);
        }
        
        public void AddSecondaryContact(SecondaryContact contact) {
            base.Channel.AddSecondaryContact(contact);
        }
        
        private System.IAsyncResult OnBeginAddSecondaryContact(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SecondaryContact contact = ((SecondaryContact)(inValues[0]));
            return ((MyAccountManager)(this)).BeginAddSecondaryContact(contact, callback, asyncState);
        }
        
        private object[] OnEndAddSecondaryContact(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndAddSecondaryContact(result);
            return null;
        }
        
        private void OnAddSecondaryContactCompleted(object state) {
            if ((this.AddSecondaryContactCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.AddSecondaryContactCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddSecondaryContactAsync(SecondaryContact contact) {
            this.AddSecondaryContactAsync(contact, null);
        }
        
        public void AddSecondaryContactAsync(SecondaryContact contact, object userState) {
            if ((this.onBeginAddSecondaryContactDelegate == null)) {
                this.onBeginAddSecondaryContactDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginAddSecondaryContact);
            }
            if ((this.onEndAddSecondaryContactDelegate == null)) {
                this.onEndAddSecondaryContactDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndAddSecondaryContact);
            }
            if ((this.onAddSecondaryContactCompletedDelegate == null)) {
                this.onAddSecondaryContactCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddSecondaryContactCompleted);
            }
            base.InvokeAsync(this.onBeginAddSecondaryContactDelegate, new object[] {
                        contact}, this.onEndAddSecondaryContactDelegate, this.onAddSecondaryContactCompletedDelegate, userState);
        }
        
        public void UpdateSecondaryContact(SecondaryContact contact) {
            base.Channel.UpdateSecondaryContact(contact);
        }
        
        private System.IAsyncResult OnBeginUpdateSecondaryContact(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SecondaryContact contact = ((SecondaryContact)(inValues[0]));
            return ((MyAccountManager)(this)).BeginUpdateSecondaryContact(contact, callback, asyncState);
        }
        
        private object[] OnEndUpdateSecondaryContact(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndUpdateSecondaryContact(result);
            return null;
        }
        
        private void OnUpdateSecondaryContactCompleted(object state) {
            if ((this.UpdateSecondaryContactCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateSecondaryContactCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateSecondaryContactAsync(SecondaryContact contact) {
            this.UpdateSecondaryContactAsync(contact, null);
        }
        
        public void UpdateSecondaryContactAsync(SecondaryContact contact, object userState) {
            if ((this.onBeginUpdateSecondaryContactDelegate == null)) {
                this.onBeginUpdateSecondaryContactDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginUpdateSecondaryContact);
            }
            if ((this.onEndUpdateSecondaryContactDelegate == null)) {
                this.onEndUpdateSecondaryContactDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndUpdateSecondaryContact);
            }
            if ((this.onUpdateSecondaryContactCompletedDelegate == null)) {
                this.onUpdateSecondaryContactCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateSecondaryContactCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateSecondaryContactDelegate, new object[] {
                        contact}, this.onEndUpdateSecondaryContactDelegate, this.onUpdateSecondaryContactCompletedDelegate, userState);
        }
        
        public void DeleteSecondaryContact(SecondaryContact contact) {
            base.Channel.DeleteSecondaryContact(contact);
        }
        
        private System.IAsyncResult OnBeginDeleteSecondaryContact(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SecondaryContact contact = ((SecondaryContact)(inValues[0]));
            return ((MyAccountManager)(this)).BeginDeleteSecondaryContact(contact, callback, asyncState);
        }
        
        private object[] OnEndDeleteSecondaryContact(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndDeleteSecondaryContact(result);
            return null;
        }
        
        private void OnDeleteSecondaryContactCompleted(object state) {
            if ((this.DeleteSecondaryContactCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteSecondaryContactCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteSecondaryContactAsync(SecondaryContact contact) {
            this.DeleteSecondaryContactAsync(contact, null);
        }
        
        public void DeleteSecondaryContactAsync(SecondaryContact contact, object userState) {
            if ((this.onBeginDeleteSecondaryContactDelegate == null)) {
                this.onBeginDeleteSecondaryContactDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginDeleteSecondaryContact);
            }
            if ((this.onEndDeleteSecondaryContactDelegate == null)) {
                this.onEndDeleteSecondaryContactDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndDeleteSecondaryContact);
            }
            if ((this.onDeleteSecondaryContactCompletedDelegate == null)) {
                this.onDeleteSecondaryContactCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteSecondaryContactCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteSecondaryContactDelegate, new object[] {
                        contact}, this.onEndDeleteSecondaryContactDelegate, this.onDeleteSecondaryContactCompletedDelegate, userState);
        }
        
        public void SaveMarketSegments(Account account) {
            base.Channel.SaveMarketSegments(account);
        }
        
        private System.IAsyncResult OnBeginSaveMarketSegments(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Account account = ((Account)(inValues[0]));
            return ((MyAccountManager)(this)).BeginSaveMarketSegments(account, callback, asyncState);
        }
        
        private object[] OnEndSaveMarketSegments(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndSaveMarketSegments(result);
            return null;
        }
        
        private void OnSaveMarketSegmentsCompleted(object state) {
            if ((this.SaveMarketSegmentsCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveMarketSegmentsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveMarketSegmentsAsync(Account account) {
            this.SaveMarketSegmentsAsync(account, null);
        }
        
        public void SaveMarketSegmentsAsync(Account account, object userState) {
            if ((this.onBeginSaveMarketSegmentsDelegate == null)) {
                this.onBeginSaveMarketSegmentsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginSaveMarketSegments);
            }
            if ((this.onEndSaveMarketSegmentsDelegate == null)) {
                this.onEndSaveMarketSegmentsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndSaveMarketSegments);
            }
            if ((this.onSaveMarketSegmentsCompletedDelegate == null)) {
                this.onSaveMarketSegmentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveMarketSegmentsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveMarketSegmentsDelegate, new object[] {
                        account}, this.onEndSaveMarketSegmentsDelegate, this.onSaveMarketSegmentsCompletedDelegate, userState);
        }
        
        public void SaveBudgets(Account account) {
            base.Channel.SaveBudgets(account);
        }
        
        private System.IAsyncResult OnBeginSaveBudgets(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Account account = ((Account)(inValues[0]));
            return ((MyAccountManager)(this)).BeginSaveBudgets(account, callback, asyncState);
        }
        
        private object[] OnEndSaveBudgets(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndSaveBudgets(result);
            return null;
        }
        
        private void OnSaveBudgetsCompleted(object state) {
            if ((this.SaveBudgetsCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveBudgetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveBudgetsAsync(Account account) {
            this.SaveBudgetsAsync(account, null);
        }
        
        public void SaveBudgetsAsync(Account account, object userState) {
            if ((this.onBeginSaveBudgetsDelegate == null)) {
                this.onBeginSaveBudgetsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginSaveBudgets);
            }
            if ((this.onEndSaveBudgetsDelegate == null)) {
                this.onEndSaveBudgetsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndSaveBudgets);
            }
            if ((this.onSaveBudgetsCompletedDelegate == null)) {
                this.onSaveBudgetsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveBudgetsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveBudgetsDelegate, new object[] {
                        account}, this.onEndSaveBudgetsDelegate, this.onSaveBudgetsCompletedDelegate, userState);
        }
        
        public void AddBudget(Budget budget) {
            base.Channel.AddBudget(budget);
        }
        
        private System.IAsyncResult OnBeginAddBudget(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Budget budget = ((Budget)(inValues[0]));
            return ((MyAccountManager)(this)).BeginAddBudget(budget, callback, asyncState);
        }
        
        private object[] OnEndAddBudget(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndAddBudget(result);
            return null;
        }
        
        private void OnAddBudgetCompleted(object state) {
            if ((this.AddBudgetCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.AddBudgetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddBudgetAsync(Budget budget) {
            this.AddBudgetAsync(budget, null);
        }
        
        public void AddBudgetAsync(Budget budget, object userState) {
            if ((this.onBeginAddBudgetDelegate == null)) {
                this.onBeginAddBudgetDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginAddBudget);
            }
            if ((this.onEndAddBudgetDelegate == null)) {
                this.onEndAddBudgetDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndAddBudget);
            }
            if ((this.onAddBudgetCompletedDelegate == null)) {
                this.onAddBudgetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddBudgetCompleted);
            }
            base.InvokeAsync(this.onBeginAddBudgetDelegate, new object[] {
                        budget}, this.onEndAddBudgetDelegate, this.onAddBudgetCompletedDelegate, userState);
        }
        
        public void UpdateBudget(Budget budget) {
            base.Channel.UpdateBudget(budget);
        }
        
        private System.IAsyncResult OnBeginUpdateBudget(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Budget budget = ((Budget)(inValues[0]));
            return ((MyAccountManager)(this)).BeginUpdateBudget(budget, callback, asyncState);
        }
        
        private object[] OnEndUpdateBudget(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndUpdateBudget(result);
            return null;
        }
        
        private void OnUpdateBudgetCompleted(object state) {
            if ((this.UpdateBudgetCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateBudgetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateBudgetAsync(Budget budget) {
            this.UpdateBudgetAsync(budget, null);
        }
        
        public void UpdateBudgetAsync(Budget budget, object userState) {
            if ((this.onBeginUpdateBudgetDelegate == null)) {
                this.onBeginUpdateBudgetDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginUpdateBudget);
            }
            if ((this.onEndUpdateBudgetDelegate == null)) {
                this.onEndUpdateBudgetDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndUpdateBudget);
            }
            if ((this.onUpdateBudgetCompletedDelegate == null)) {
                this.onUpdateBudgetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateBudgetCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateBudgetDelegate, new object[] {
                        budget}, this.onEndUpdateBudgetDelegate, this.onUpdateBudgetCompletedDelegate, userState);
        }
        
        public void DeleteBudget(Budget budget) {
            base.Channel.DeleteBudget(budget);
        }
        
        private System.IAsyncResult OnBeginDeleteBudget(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Budget budget = ((Budget)(inValues[0]));
            return ((MyAccountManager)(this)).BeginDeleteBudget(budget, callback, asyncState);
        }
        
        private object[] OnEndDeleteBudget(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndDeleteBudget(result);
            return null;
        }
        
        private void OnDeleteBudgetCompleted(object state) {
            if ((this.DeleteBudgetCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteBudgetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteBudgetAsync(Budget budget) {
            this.DeleteBudgetAsync(budget, null);
        }
        
        public void DeleteBudgetAsync(Budget budget, object userState) {
            if ((this.onBeginDeleteBudgetDelegate == null)) {
                this.onBeginDeleteBudgetDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginDeleteBudget);
            }
            if ((this.onEndDeleteBudgetDelegate == null)) {
                this.onEndDeleteBudgetDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndDeleteBudget);
            }
            if ((this.onDeleteBudgetCompletedDelegate == null)) {
                this.onDeleteBudgetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteBudgetCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteBudgetDelegate, new object[] {
                        budget}, this.onEndDeleteBudgetDelegate, this.onDeleteBudgetCompletedDelegate, userState);
        }
        
        public void SaveCropMixes(Account account) {
            base.Channel.SaveCropMixes(account);
        }
        
        private System.IAsyncResult OnBeginSaveCropMixes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Account account = ((Account)(inValues[0]));
            return ((MyAccountManager)(this)).BeginSaveCropMixes(account, callback, asyncState);
        }
        
        private object[] OnEndSaveCropMixes(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndSaveCropMixes(result);
            return null;
        }
        
        private void OnSaveCropMixesCompleted(object state) {
            if ((this.SaveCropMixesCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveCropMixesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveCropMixesAsync(Account account) {
            this.SaveCropMixesAsync(account, null);
        }
        
        public void SaveCropMixesAsync(Account account, object userState) {
            if ((this.onBeginSaveCropMixesDelegate == null)) {
                this.onBeginSaveCropMixesDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginSaveCropMixes);
            }
            if ((this.onEndSaveCropMixesDelegate == null)) {
                this.onEndSaveCropMixesDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndSaveCropMixes);
            }
            if ((this.onSaveCropMixesCompletedDelegate == null)) {
                this.onSaveCropMixesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveCropMixesCompleted);
            }
            base.InvokeAsync(this.onBeginSaveCropMixesDelegate, new object[] {
                        account}, this.onEndSaveCropMixesDelegate, this.onSaveCropMixesCompletedDelegate, userState);
        }
        
        public void AddCropMix(CropMix cropMix) {
            base.Channel.AddCropMix(cropMix);
        }
        
        private System.IAsyncResult OnBeginAddCropMix(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CropMix cropMix = ((CropMix)(inValues[0]));
            return ((MyAccountManager)(this)).BeginAddCropMix(cropMix, callback, asyncState);
        }
        
        private object[] OnEndAddCropMix(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndAddCropMix(result);
            return null;
        }
        
        private void OnAddCropMixCompleted(object state) {
            if ((this.AddCropMixCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.AddCropMixCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddCropMixAsync(CropMix cropMix) {
            this.AddCropMixAsync(cropMix, null);
        }
        
        public void AddCropMixAsync(CropMix cropMix, object userState) {
            if ((this.onBeginAddCropMixDelegate == null)) {
                this.onBeginAddCropMixDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginAddCropMix);
            }
            if ((this.onEndAddCropMixDelegate == null)) {
                this.onEndAddCropMixDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndAddCropMix);
            }
            if ((this.onAddCropMixCompletedDelegate == null)) {
                this.onAddCropMixCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddCropMixCompleted);
            }
            base.InvokeAsync(this.onBeginAddCropMixDelegate, new object[] {
                        cropMix}, this.onEndAddCropMixDelegate, this.onAddCropMixCompletedDelegate, userState);
        }
        
        public void UpdateCropMix(CropMix cropMix) {
            base.Channel.UpdateCropMix(cropMix);
        }
        
        private System.IAsyncResult OnBeginUpdateCropMix(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CropMix cropMix = ((CropMix)(inValues[0]));
            return ((MyAccountManager)(this)).BeginUpdateCropMix(cropMix, callback, asyncState);
        }
        
        private object[] OnEndUpdateCropMix(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndUpdateCropMix(result);
            return null;
        }
        
        private void OnUpdateCropMixCompleted(object state) {
            if ((this.UpdateCropMixCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateCropMixCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateCropMixAsync(CropMix cropMix) {
            this.UpdateCropMixAsync(cropMix, null);
        }
        
        public void UpdateCropMixAsync(CropMix cropMix, object userState) {
            if ((this.onBeginUpdateCropMixDelegate == null)) {
                this.onBeginUpdateCropMixDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginUpdateCropMix);
            }
            if ((this.onEndUpdateCropMixDelegate == null)) {
                this.onEndUpdateCropMixDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndUpdateCropMix);
            }
            if ((this.onUpdateCropMixCompletedDelegate == null)) {
                this.onUpdateCropMixCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateCropMixCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateCropMixDelegate, new object[] {
                        cropMix}, this.onEndUpdateCropMixDelegate, this.onUpdateCropMixCompletedDelegate, userState);
        }
        
        public void DeleteCropMix(CropMix cropMix) {
            base.Channel.DeleteCropMix(cropMix);
        }
        
        private System.IAsyncResult OnBeginDeleteCropMix(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CropMix cropMix = ((CropMix)(inValues[0]));
            return ((MyAccountManager)(this)).BeginDeleteCropMix(cropMix, callback, asyncState);
        }
        
        private object[] OnEndDeleteCropMix(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndDeleteCropMix(result);
            return null;
        }
        
        private void OnDeleteCropMixCompleted(object state) {
            if ((this.DeleteCropMixCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteCropMixCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteCropMixAsync(CropMix cropMix) {
            this.DeleteCropMixAsync(cropMix, null);
        }
        
        public void DeleteCropMixAsync(CropMix cropMix, object userState) {
            if ((this.onBeginDeleteCropMixDelegate == null)) {
                this.onBeginDeleteCropMixDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginDeleteCropMix);
            }
            if ((this.onEndDeleteCropMixDelegate == null)) {
                this.onEndDeleteCropMixDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndDeleteCropMix);
            }
            if ((this.onDeleteCropMixCompletedDelegate == null)) {
                this.onDeleteCropMixCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteCropMixCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteCropMixDelegate, new object[] {
                        cropMix}, this.onEndDeleteCropMixDelegate, this.onDeleteCropMixCompletedDelegate, userState);
        }
        
        public void SaveRecordManagers(Account account) {
            base.Channel.SaveRecordManagers(account);
        }
        
        private System.IAsyncResult OnBeginSaveRecordManagers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Account account = ((Account)(inValues[0]));
            return ((MyAccountManager)(this)).BeginSaveRecordManagers(account, callback, asyncState);
        }
        
        private object[] OnEndSaveRecordManagers(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndSaveRecordManagers(result);
            return null;
        }
        
        private void OnSaveRecordManagersCompleted(object state) {
            if ((this.SaveRecordManagersCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveRecordManagersCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveRecordManagersAsync(Account account) {
            this.SaveRecordManagersAsync(account, null);
        }
        
        public void SaveRecordManagersAsync(Account account, object userState) {
            if ((this.onBeginSaveRecordManagersDelegate == null)) {
                this.onBeginSaveRecordManagersDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginSaveRecordManagers);
            }
            if ((this.onEndSaveRecordManagersDelegate == null)) {
                this.onEndSaveRecordManagersDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndSaveRecordManagers);
            }
            if ((this.onSaveRecordManagersCompletedDelegate == null)) {
                this.onSaveRecordManagersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveRecordManagersCompleted);
            }
            base.InvokeAsync(this.onBeginSaveRecordManagersDelegate, new object[] {
                        account}, this.onEndSaveRecordManagersDelegate, this.onSaveRecordManagersCompletedDelegate, userState);
        }
        
        public void SaveEquipments(Account account) {
            base.Channel.SaveEquipments(account);
        }
        
        private System.IAsyncResult OnBeginSaveEquipments(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Account account = ((Account)(inValues[0]));
            return ((MyAccountManager)(this)).BeginSaveEquipments(account, callback, asyncState);
        }
        
        private object[] OnEndSaveEquipments(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndSaveEquipments(result);
            return null;
        }
        
        private void OnSaveEquipmentsCompleted(object state) {
            if ((this.SaveEquipmentsCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveEquipmentsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveEquipmentsAsync(Account account) {
            this.SaveEquipmentsAsync(account, null);
        }
        
        public void SaveEquipmentsAsync(Account account, object userState) {
            if ((this.onBeginSaveEquipmentsDelegate == null)) {
                this.onBeginSaveEquipmentsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginSaveEquipments);
            }
            if ((this.onEndSaveEquipmentsDelegate == null)) {
                this.onEndSaveEquipmentsDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndSaveEquipments);
            }
            if ((this.onSaveEquipmentsCompletedDelegate == null)) {
                this.onSaveEquipmentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveEquipmentsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveEquipmentsDelegate, new object[] {
                        account}, this.onEndSaveEquipmentsDelegate, this.onSaveEquipmentsCompletedDelegate, userState);
        }
        
        public void SaveQualifiers(Account account) {
            base.Channel.SaveQualifiers(account);
        }
        
        private System.IAsyncResult OnBeginSaveQualifiers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Account account = ((Account)(inValues[0]));
            return ((MyAccountManager)(this)).BeginSaveQualifiers(account, callback, asyncState);
        }
        
        private object[] OnEndSaveQualifiers(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndSaveQualifiers(result);
            return null;
        }
        
        private void OnSaveQualifiersCompleted(object state) {
            if ((this.SaveQualifiersCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveQualifiersCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveQualifiersAsync(Account account) {
            this.SaveQualifiersAsync(account, null);
        }
        
        public void SaveQualifiersAsync(Account account, object userState) {
            if ((this.onBeginSaveQualifiersDelegate == null)) {
                this.onBeginSaveQualifiersDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginSaveQualifiers);
            }
            if ((this.onEndSaveQualifiersDelegate == null)) {
                this.onEndSaveQualifiersDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndSaveQualifiers);
            }
            if ((this.onSaveQualifiersCompletedDelegate == null)) {
                this.onSaveQualifiersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveQualifiersCompleted);
            }
            base.InvokeAsync(this.onBeginSaveQualifiersDelegate, new object[] {
                        account}, this.onEndSaveQualifiersDelegate, this.onSaveQualifiersCompletedDelegate, userState);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<EquipmentTradeIn> FindTradeInEquipment(EquipmentTradeInCriteria criteria) {
            return base.Channel.FindTradeInEquipment(criteria);
        }
        
        private System.IAsyncResult OnBeginFindTradeInEquipment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            EquipmentTradeInCriteria criteria = ((EquipmentTradeInCriteria)(inValues[0]));
            return ((MyAccountManager)(this)).BeginFindTradeInEquipment(criteria, callback, asyncState);
        }
        
        private object[] OnEndFindTradeInEquipment(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<EquipmentTradeIn> retVal = ((MyAccountManager)(this)).EndFindTradeInEquipment(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindTradeInEquipmentCompleted(object state) {
            if ((this.FindTradeInEquipmentCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.FindTradeInEquipmentCompleted(this, new FindTradeInEquipmentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindTradeInEquipmentAsync(EquipmentTradeInCriteria criteria) {
            this.FindTradeInEquipmentAsync(criteria, null);
        }
        
        public void FindTradeInEquipmentAsync(EquipmentTradeInCriteria criteria, object userState) {
            if ((this.onBeginFindTradeInEquipmentDelegate == null)) {
                this.onBeginFindTradeInEquipmentDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginFindTradeInEquipment);
            }
            if ((this.onEndFindTradeInEquipmentDelegate == null)) {
                this.onEndFindTradeInEquipmentDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndFindTradeInEquipment);
            }
            if ((this.onFindTradeInEquipmentCompletedDelegate == null)) {
                this.onFindTradeInEquipmentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindTradeInEquipmentCompleted);
            }
            base.InvokeAsync(this.onBeginFindTradeInEquipmentDelegate, new object[] {
                        criteria}, this.onEndFindTradeInEquipmentDelegate, this.onFindTradeInEquipmentCompletedDelegate, userState);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> FindAllCriteriaByUserId(System.Guid userId) {
            return base.Channel.FindAllCriteriaByUserId(userId);
        }
        
        private System.IAsyncResult OnBeginFindAllCriteriaByUserId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid userId = ((System.Guid)(inValues[0]));
            return ((MyAccountManager)(this)).BeginFindAllCriteriaByUserId(userId, callback, asyncState);
        }
        
        private object[] OnEndFindAllCriteriaByUserId(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> retVal = ((MyAccountManager)(this)).EndFindAllCriteriaByUserId(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindAllCriteriaByUserIdCompleted(object state) {
            if ((this.FindAllCriteriaByUserIdCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.FindAllCriteriaByUserIdCompleted(this, new FindAllCriteriaByUserIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindAllCriteriaByUserIdAsync(System.Guid userId) {
            this.FindAllCriteriaByUserIdAsync(userId, null);
        }
        
        public void FindAllCriteriaByUserIdAsync(System.Guid userId, object userState) {
            if ((this.onBeginFindAllCriteriaByUserIdDelegate == null)) {
                this.onBeginFindAllCriteriaByUserIdDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginFindAllCriteriaByUserId);
            }
            if ((this.onEndFindAllCriteriaByUserIdDelegate == null)) {
                this.onEndFindAllCriteriaByUserIdDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndFindAllCriteriaByUserId);
            }
            if ((this.onFindAllCriteriaByUserIdCompletedDelegate == null)) {
                this.onFindAllCriteriaByUserIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindAllCriteriaByUserIdCompleted);
            }
            base.InvokeAsync(this.onBeginFindAllCriteriaByUserIdDelegate, new object[] {
                        userId}, this.onEndFindAllCriteriaByUserIdDelegate, this.onFindAllCriteriaByUserIdCompletedDelegate, userState);
        }
        
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> FindCriteriaByParameter(RenroMex.Kernel.Search.SearchCriteriaParameter parameter) {
            return base.Channel.FindCriteriaByParameter(parameter);
        }
        
        private System.IAsyncResult OnBeginFindCriteriaByParameter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RenroMex.Kernel.Search.SearchCriteriaParameter parameter = ((RenroMex.Kernel.Search.SearchCriteriaParameter)(inValues[0]));
            return ((MyAccountManager)(this)).BeginFindCriteriaByParameter(parameter, callback, asyncState);
        }
        
        private object[] OnEndFindCriteriaByParameter(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> retVal = ((MyAccountManager)(this)).EndFindCriteriaByParameter(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindCriteriaByParameterCompleted(object state) {
            if ((this.FindCriteriaByParameterCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.FindCriteriaByParameterCompleted(this, new FindCriteriaByParameterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindCriteriaByParameterAsync(RenroMex.Kernel.Search.SearchCriteriaParameter parameter) {
            this.FindCriteriaByParameterAsync(parameter, null);
        }
        
        public void FindCriteriaByParameterAsync(RenroMex.Kernel.Search.SearchCriteriaParameter parameter, object userState) {
            if ((this.onBeginFindCriteriaByParameterDelegate == null)) {
                this.onBeginFindCriteriaByParameterDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginFindCriteriaByParameter);
            }
            if ((this.onEndFindCriteriaByParameterDelegate == null)) {
                this.onEndFindCriteriaByParameterDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndFindCriteriaByParameter);
            }
            if ((this.onFindCriteriaByParameterCompletedDelegate == null)) {
                this.onFindCriteriaByParameterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindCriteriaByParameterCompleted);
            }
            base.InvokeAsync(this.onBeginFindCriteriaByParameterDelegate, new object[] {
                        parameter}, this.onEndFindCriteriaByParameterDelegate, this.onFindCriteriaByParameterCompletedDelegate, userState);
        }
        
        public void SaveCriteria(RenroMex.Kernel.Search.SearchCriteria criteria) {
            base.Channel.SaveCriteria(criteria);
        }
        
        private System.IAsyncResult OnBeginSaveCriteria(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RenroMex.Kernel.Search.SearchCriteria criteria = ((RenroMex.Kernel.Search.SearchCriteria)(inValues[0]));
            return ((MyAccountManager)(this)).BeginSaveCriteria(criteria, callback, asyncState);
        }
        
        private object[] OnEndSaveCriteria(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndSaveCriteria(result);
            return null;
        }
        
        private void OnSaveCriteriaCompleted(object state) {
            if ((this.SaveCriteriaCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveCriteriaCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveCriteriaAsync(RenroMex.Kernel.Search.SearchCriteria criteria) {
            this.SaveCriteriaAsync(criteria, null);
        }
        
        public void SaveCriteriaAsync(RenroMex.Kernel.Search.SearchCriteria criteria, object userState) {
            if ((this.onBeginSaveCriteriaDelegate == null)) {
                this.onBeginSaveCriteriaDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginSaveCriteria);
            }
            if ((this.onEndSaveCriteriaDelegate == null)) {
                this.onEndSaveCriteriaDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndSaveCriteria);
            }
            if ((this.onSaveCriteriaCompletedDelegate == null)) {
                this.onSaveCriteriaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveCriteriaCompleted);
            }
            base.InvokeAsync(this.onBeginSaveCriteriaDelegate, new object[] {
                        criteria}, this.onEndSaveCriteriaDelegate, this.onSaveCriteriaCompletedDelegate, userState);
        }
        
        public void DeleteCriteria(System.Guid criteriaId) {
            base.Channel.DeleteCriteria(criteriaId);
        }
        
        private System.IAsyncResult OnBeginDeleteCriteria(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid criteriaId = ((System.Guid)(inValues[0]));
            return ((MyAccountManager)(this)).BeginDeleteCriteria(criteriaId, callback, asyncState);
        }
        
        private object[] OnEndDeleteCriteria(System.IAsyncResult result) {
            ((MyAccountManager)(this)).EndDeleteCriteria(result);
            return null;
        }
        
        private void OnDeleteCriteriaCompleted(object state) {
            if ((this.DeleteCriteriaCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteCriteriaCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteCriteriaAsync(System.Guid criteriaId) {
            this.DeleteCriteriaAsync(criteriaId, null);
        }
        
        public void DeleteCriteriaAsync(System.Guid criteriaId, object userState) {
            if ((this.onBeginDeleteCriteriaDelegate == null)) {
                this.onBeginDeleteCriteriaDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginDeleteCriteria);
            }
            if ((this.onEndDeleteCriteriaDelegate == null)) {
                this.onEndDeleteCriteriaDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndDeleteCriteria);
            }
            if ((this.onDeleteCriteriaCompletedDelegate == null)) {
                this.onDeleteCriteriaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteCriteriaCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteCriteriaDelegate, new object[] {
                        criteriaId}, this.onEndDeleteCriteriaDelegate, this.onDeleteCriteriaCompletedDelegate, userState);
        }
        
        public bool CanAddRegNo(int businessSystemId, string regNo) {
            return base.Channel.CanAddRegNo(businessSystemId, regNo);
        }
        
        private System.IAsyncResult OnBeginCanAddRegNo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int businessSystemId = ((int)(inValues[0]));
            string regNo = ((string)(inValues[1]));
            return ((MyAccountManager)(this)).BeginCanAddRegNo(businessSystemId, regNo, callback, asyncState);
        }
        
        private object[] OnEndCanAddRegNo(System.IAsyncResult result) {
            bool retVal = ((MyAccountManager)(this)).EndCanAddRegNo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCanAddRegNoCompleted(object state) {
            if ((this.CanAddRegNoCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.CanAddRegNoCompleted(this, new CanAddRegNoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CanAddRegNoAsync(int businessSystemId, string regNo) {
            this.CanAddRegNoAsync(businessSystemId, regNo, null);
        }
        
        public void CanAddRegNoAsync(int businessSystemId, string regNo, object userState) {
            if ((this.onBeginCanAddRegNoDelegate == null)) {
                this.onBeginCanAddRegNoDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginCanAddRegNo);
            }
            if ((this.onEndCanAddRegNoDelegate == null)) {
                this.onEndCanAddRegNoDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndCanAddRegNo);
            }
            if ((this.onCanAddRegNoCompletedDelegate == null)) {
                this.onCanAddRegNoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCanAddRegNoCompleted);
            }
            base.InvokeAsync(this.onBeginCanAddRegNoDelegate, new object[] {
                        businessSystemId,
                        regNo}, this.onEndCanAddRegNoDelegate, this.onCanAddRegNoCompletedDelegate, userState);
        }
        
        public System.Nullable<System.Guid> FindAccountGuidByAccountCode(string accountCode, int businessSystemId) {
            return base.Channel.FindAccountGuidByAccountCode(accountCode, businessSystemId);
        }
        
        private System.IAsyncResult OnBeginFindAccountGuidByAccountCode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string accountCode = ((string)(inValues[0]));
            int businessSystemId = ((int)(inValues[1]));
            return ((MyAccountManager)(this)).BeginFindAccountGuidByAccountCode(accountCode, businessSystemId, callback, asyncState);
        }
        
        private object[] OnEndFindAccountGuidByAccountCode(System.IAsyncResult result) {
            System.Nullable<System.Guid> retVal = ((MyAccountManager)(this)).EndFindAccountGuidByAccountCode(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindAccountGuidByAccountCodeCompleted(object state) {
            if ((this.FindAccountGuidByAccountCodeCompleted != null)) {
                System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MyAccountManager>.InvokeAsyncCompletedEventArgs)(state));
                this.FindAccountGuidByAccountCodeCompleted(this, new FindAccountGuidByAccountCodeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindAccountGuidByAccountCodeAsync(string accountCode, int businessSystemId) {
            this.FindAccountGuidByAccountCodeAsync(accountCode, businessSystemId, null);
        }
        
        public void FindAccountGuidByAccountCodeAsync(string accountCode, int businessSystemId, object userState) {
            if ((this.onBeginFindAccountGuidByAccountCodeDelegate == null)) {
                this.onBeginFindAccountGuidByAccountCodeDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.BeginOperationDelegate(this.OnBeginFindAccountGuidByAccountCode);
            }
            if ((this.onEndFindAccountGuidByAccountCodeDelegate == null)) {
                this.onEndFindAccountGuidByAccountCodeDelegate = new System.ServiceModel.ClientBase<MyAccountManager>.EndOperationDelegate(this.OnEndFindAccountGuidByAccountCode);
            }
            if ((this.onFindAccountGuidByAccountCodeCompletedDelegate == null)) {
                this.onFindAccountGuidByAccountCodeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindAccountGuidByAccountCodeCompleted);
            }
            base.InvokeAsync(this.onBeginFindAccountGuidByAccountCodeDelegate, new object[] {
                        accountCode,
                        businessSystemId}, this.onEndFindAccountGuidByAccountCodeDelegate, this.onFindAccountGuidByAccountCodeCompletedDelegate, userState);
        }
    }
}
