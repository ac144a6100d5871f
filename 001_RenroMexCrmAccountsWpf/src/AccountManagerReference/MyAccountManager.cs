namespace RenroMex.Crm.Accounts.Wpf.AccountManagerReference {
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AccountManagerReference.MyAccountManager")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface MyAccountManager {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/FindByIds", ReplyAction="http://tempuri.org/MyAccountManager/FindByIdsResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> FindByIds(System.Collections.ObjectModel.ObservableCollection<System.Guid> accountGuids);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/FindByIds", ReplyAction="http://tempuri.org/MyAccountManager/FindByIdsResponse")]
        System.IAsyncResult BeginFindByIds(System.Collections.ObjectModel.ObservableCollection<System.Guid> accountGuids, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> EndFindByIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/FindByCriteria", ReplyAction="http://tempuri.org/MyAccountManager/FindByCriteriaResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> FindByCriteria(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.AccountCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/FindByCriteria", ReplyAction="http://tempuri.org/MyAccountManager/FindByCriteriaResponse")]
        System.IAsyncResult BeginFindByCriteria(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.AccountCriteria criteria, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> EndFindByCriteria(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/FindBySearchCriteria", ReplyAction="http://tempuri.org/MyAccountManager/FindBySearchCriteriaResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> FindBySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, System.Nullable<System.Guid> targetId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/FindBySearchCriteria", ReplyAction="http://tempuri.org/MyAccountManager/FindBySearchCriteriaResponse")]
        System.IAsyncResult BeginFindBySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, System.Nullable<System.Guid> targetId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> EndFindBySearchCriteria(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/FindByPhoneCriteria", ReplyAction="http://tempuri.org/MyAccountManager/FindByPhoneCriteriaResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> FindByPhoneCriteria(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.PhoneCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/FindByPhoneCriteria", ReplyAction="http://tempuri.org/MyAccountManager/FindByPhoneCriteriaResponse")]
        System.IAsyncResult BeginFindByPhoneCriteria(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.PhoneCriteria criteria, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> EndFindByPhoneCriteria(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/FindByPriorities", ReplyAction="http://tempuri.org/MyAccountManager/FindByPrioritiesResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> FindByPriorities(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.AccountPriorityCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/FindByPriorities", ReplyAction="http://tempuri.org/MyAccountManager/FindByPrioritiesResponse")]
        System.IAsyncResult BeginFindByPriorities(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.AccountPriorityCriteria criteria, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> EndFindByPriorities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/LoadAccountDetails", ReplyAction="http://tempuri.org/MyAccountManager/LoadAccountDetailsResponse")]
        RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account LoadAccountDetails(System.Guid accountGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/LoadAccountDetails", ReplyAction="http://tempuri.org/MyAccountManager/LoadAccountDetailsResponse")]
        System.IAsyncResult BeginLoadAccountDetails(System.Guid accountGuid, System.AsyncCallback callback, object asyncState);
        
        RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account EndLoadAccountDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/SaveAccountDetails", ReplyAction="http://tempuri.org/MyAccountManager/SaveAccountDetailsResponse")]
        void SaveAccountDetails(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/SaveAccountDetails", ReplyAction="http://tempuri.org/MyAccountManager/SaveAccountDetailsResponse")]
        System.IAsyncResult BeginSaveAccountDetails(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account, System.AsyncCallback callback, object asyncState);
        
        void EndSaveAccountDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/SaveAddressDetails", ReplyAction="http://tempuri.org/MyAccountManager/SaveAddressDetailsResponse")]
        void SaveAddressDetails(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/SaveAddressDetails", ReplyAction="http://tempuri.org/MyAccountManager/SaveAddressDetailsResponse")]
        System.IAsyncResult BeginSaveAddressDetails(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account, System.AsyncCallback callback, object asyncState);
        
        void EndSaveAddressDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/SaveGeoLocationDetails", ReplyAction="http://tempuri.org/MyAccountManager/SaveGeoLocationDetailsResponse")]
        void SaveGeoLocationDetails(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.AccountGeoLocation accountGeoLocation);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/SaveGeoLocationDetails", ReplyAction="http://tempuri.org/MyAccountManager/SaveGeoLocationDetailsResponse")]
        System.IAsyncResult BeginSaveGeoLocationDetails(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.AccountGeoLocation accountGeoLocation, System.AsyncCallback callback, object asyncState);
        
        void EndSaveGeoLocationDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/FindMergeableAccounts", ReplyAction="http://tempuri.org/MyAccountManager/FindMergeableAccountsResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> FindMergeableAccounts(string accountCode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/FindMergeableAccounts", ReplyAction="http://tempuri.org/MyAccountManager/FindMergeableAccountsResponse")]
        System.IAsyncResult BeginFindMergeableAccounts(string accountCode, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account> EndFindMergeableAccounts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/MergeAccount", ReplyAction="http://tempuri.org/MyAccountManager/MergeAccountResponse")]
        void MergeAccount(System.Guid accountGuid, System.Guid prospectGuid, System.Guid updatedBy);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/MergeAccount", ReplyAction="http://tempuri.org/MyAccountManager/MergeAccountResponse")]
        System.IAsyncResult BeginMergeAccount(System.Guid accountGuid, System.Guid prospectGuid, System.Guid updatedBy, System.AsyncCallback callback, object asyncState);
        
        void EndMergeAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/SaveSecondaryContacts", ReplyAction="http://tempuri.org/MyAccountManager/SaveSecondaryContactsResponse")]
        void SaveSecondaryContacts(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/SaveSecondaryContacts", ReplyAction="http://tempuri.org/MyAccountManager/SaveSecondaryContactsResponse")]
        System.IAsyncResult BeginSaveSecondaryContacts(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account, System.AsyncCallback callback, object asyncState);
        
        void EndSaveSecondaryContacts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/CalculateExtendedInfo", ReplyAction="http://tempuri.org/MyAccountManager/CalculateExtendedInfoResponse")]
        System.Collections.Generic.Dictionary<System.Guid, RenroMex.Crm.Accounts.Wpf.AccountManagerReference.AccountExtendedInfo> CalculateExtendedInfo(System.Collections.ObjectModel.ObservableCollection<System.Guid> ids, System.Collections.ObjectModel.ObservableCollection<System.Guid> recordManagersIds);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/CalculateExtendedInfo", ReplyAction="http://tempuri.org/MyAccountManager/CalculateExtendedInfoResponse")]
        System.IAsyncResult BeginCalculateExtendedInfo(System.Collections.ObjectModel.ObservableCollection<System.Guid> ids, System.Collections.ObjectModel.ObservableCollection<System.Guid> recordManagersIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<System.Guid, RenroMex.Crm.Accounts.Wpf.AccountManagerReference.AccountExtendedInfo> EndCalculateExtendedInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/AddSecondaryContact", ReplyAction="http://tempuri.org/MyAccountManager/AddSecondaryContactResponse")]
        void AddSecondaryContact(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.SecondaryContact contact);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/AddSecondaryContact", ReplyAction="http://tempuri.org/MyAccountManager/AddSecondaryContactResponse")]
        System.IAsyncResult BeginAddSecondaryContact(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.SecondaryContact contact, System.AsyncCallback callback, object asyncState);
        
        void EndAddSecondaryContact(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/UpdateSecondaryContact", ReplyAction="http://tempuri.org/MyAccountManager/UpdateSecondaryContactResponse")]
        void UpdateSecondaryContact(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.SecondaryContact contact);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/UpdateSecondaryContact", ReplyAction="http://tempuri.org/MyAccountManager/UpdateSecondaryContactResponse")]
        System.IAsyncResult BeginUpdateSecondaryContact(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.SecondaryContact contact, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateSecondaryContact(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/DeleteSecondaryContact", ReplyAction="http://tempuri.org/MyAccountManager/DeleteSecondaryContactResponse")]
        void DeleteSecondaryContact(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.SecondaryContact contact);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/DeleteSecondaryContact", ReplyAction="http://tempuri.org/MyAccountManager/DeleteSecondaryContactResponse")]
        System.IAsyncResult BeginDeleteSecondaryContact(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.SecondaryContact contact, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteSecondaryContact(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/SaveMarketSegments", ReplyAction="http://tempuri.org/MyAccountManager/SaveMarketSegmentsResponse")]
        void SaveMarketSegments(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/SaveMarketSegments", ReplyAction="http://tempuri.org/MyAccountManager/SaveMarketSegmentsResponse")]
        System.IAsyncResult BeginSaveMarketSegments(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account, System.AsyncCallback callback, object asyncState);
        
        void EndSaveMarketSegments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/SaveBudgets", ReplyAction="http://tempuri.org/MyAccountManager/SaveBudgetsResponse")]
        void SaveBudgets(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/SaveBudgets", ReplyAction="http://tempuri.org/MyAccountManager/SaveBudgetsResponse")]
        System.IAsyncResult BeginSaveBudgets(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account, System.AsyncCallback callback, object asyncState);
        
        void EndSaveBudgets(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/AddBudget", ReplyAction="http://tempuri.org/MyAccountManager/AddBudgetResponse")]
        void AddBudget(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Budget budget);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/AddBudget", ReplyAction="http://tempuri.org/MyAccountManager/AddBudgetResponse")]
        System.IAsyncResult BeginAddBudget(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Budget budget, System.AsyncCallback callback, object asyncState);
        
        void EndAddBudget(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/UpdateBudget", ReplyAction="http://tempuri.org/MyAccountManager/UpdateBudgetResponse")]
        void UpdateBudget(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Budget budget);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/UpdateBudget", ReplyAction="http://tempuri.org/MyAccountManager/UpdateBudgetResponse")]
        System.IAsyncResult BeginUpdateBudget(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Budget budget, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateBudget(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/DeleteBudget", ReplyAction="http://tempuri.org/MyAccountManager/DeleteBudgetResponse")]
        void DeleteBudget(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Budget budget);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/DeleteBudget", ReplyAction="http://tempuri.org/MyAccountManager/DeleteBudgetResponse")]
        System.IAsyncResult BeginDeleteBudget(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Budget budget, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteBudget(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/SaveCropMixes", ReplyAction="http://tempuri.org/MyAccountManager/SaveCropMixesResponse")]
        void SaveCropMixes(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/SaveCropMixes", ReplyAction="http://tempuri.org/MyAccountManager/SaveCropMixesResponse")]
        System.IAsyncResult BeginSaveCropMixes(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account, System.AsyncCallback callback, object asyncState);
        
        void EndSaveCropMixes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/AddCropMix", ReplyAction="http://tempuri.org/MyAccountManager/AddCropMixResponse")]
        void AddCropMix(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.CropMix cropMix);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/AddCropMix", ReplyAction="http://tempuri.org/MyAccountManager/AddCropMixResponse")]
        System.IAsyncResult BeginAddCropMix(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.CropMix cropMix, System.AsyncCallback callback, object asyncState);
        
        void EndAddCropMix(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/UpdateCropMix", ReplyAction="http://tempuri.org/MyAccountManager/UpdateCropMixResponse")]
        void UpdateCropMix(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.CropMix cropMix);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/UpdateCropMix", ReplyAction="http://tempuri.org/MyAccountManager/UpdateCropMixResponse")]
        System.IAsyncResult BeginUpdateCropMix(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.CropMix cropMix, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateCropMix(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/DeleteCropMix", ReplyAction="http://tempuri.org/MyAccountManager/DeleteCropMixResponse")]
        void DeleteCropMix(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.CropMix cropMix);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/DeleteCropMix", ReplyAction="http://tempuri.org/MyAccountManager/DeleteCropMixResponse")]
        System.IAsyncResult BeginDeleteCropMix(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.CropMix cropMix, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteCropMix(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/SaveRecordManagers", ReplyAction="http://tempuri.org/MyAccountManager/SaveRecordManagersResponse")]
        void SaveRecordManagers(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/SaveRecordManagers", ReplyAction="http://tempuri.org/MyAccountManager/SaveRecordManagersResponse")]
        System.IAsyncResult BeginSaveRecordManagers(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account, System.AsyncCallback callback, object asyncState);
        
        void EndSaveRecordManagers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/SaveEquipments", ReplyAction="http://tempuri.org/MyAccountManager/SaveEquipmentsResponse")]
        void SaveEquipments(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/SaveEquipments", ReplyAction="http://tempuri.org/MyAccountManager/SaveEquipmentsResponse")]
        System.IAsyncResult BeginSaveEquipments(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account, System.AsyncCallback callback, object asyncState);
        
        void EndSaveEquipments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/SaveQualifiers", ReplyAction="http://tempuri.org/MyAccountManager/SaveQualifiersResponse")]
        void SaveQualifiers(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/SaveQualifiers", ReplyAction="http://tempuri.org/MyAccountManager/SaveQualifiersResponse")]
        System.IAsyncResult BeginSaveQualifiers(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.Account account, System.AsyncCallback callback, object asyncState);
        
        void EndSaveQualifiers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/FindTradeInEquipment", ReplyAction="http://tempuri.org/MyAccountManager/FindTradeInEquipmentResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.EquipmentTradeIn> FindTradeInEquipment(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.EquipmentTradeInCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/FindTradeInEquipment", ReplyAction="http://tempuri.org/MyAccountManager/FindTradeInEquipmentResponse")]
        System.IAsyncResult BeginFindTradeInEquipment(RenroMex.Crm.Accounts.Wpf.AccountManagerReference.EquipmentTradeInCriteria criteria, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountManagerReference.EquipmentTradeIn> EndFindTradeInEquipment(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/FindAllCriteriaByUserId", ReplyAction="http://tempuri.org/MyAccountManager/FindAllCriteriaByUserIdResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> FindAllCriteriaByUserId(System.Guid userId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/FindAllCriteriaByUserId", ReplyAction="http://tempuri.org/MyAccountManager/FindAllCriteriaByUserIdResponse")]
        System.IAsyncResult BeginFindAllCriteriaByUserId(System.Guid userId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> EndFindAllCriteriaByUserId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/FindCriteriaByParameter", ReplyAction="http://tempuri.org/MyAccountManager/FindCriteriaByParameterResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> FindCriteriaByParameter(RenroMex.Kernel.Search.SearchCriteriaParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/FindCriteriaByParameter", ReplyAction="http://tempuri.org/MyAccountManager/FindCriteriaByParameterResponse")]
        System.IAsyncResult BeginFindCriteriaByParameter(RenroMex.Kernel.Search.SearchCriteriaParameter parameter, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> EndFindCriteriaByParameter(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/SaveCriteria", ReplyAction="http://tempuri.org/MyAccountManager/SaveCriteriaResponse")]
        void SaveCriteria(RenroMex.Kernel.Search.SearchCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/SaveCriteria", ReplyAction="http://tempuri.org/MyAccountManager/SaveCriteriaResponse")]
        System.IAsyncResult BeginSaveCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, System.AsyncCallback callback, object asyncState);
        
        void EndSaveCriteria(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/DeleteCriteria", ReplyAction="http://tempuri.org/MyAccountManager/DeleteCriteriaResponse")]
        void DeleteCriteria(System.Guid criteriaId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/DeleteCriteria", ReplyAction="http://tempuri.org/MyAccountManager/DeleteCriteriaResponse")]
        System.IAsyncResult BeginDeleteCriteria(System.Guid criteriaId, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteCriteria(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/CanAddRegNo", ReplyAction="http://tempuri.org/MyAccountManager/CanAddRegNoResponse")]
        bool CanAddRegNo(int businessSystemId, string regNo);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/CanAddRegNo", ReplyAction="http://tempuri.org/MyAccountManager/CanAddRegNoResponse")]
        System.IAsyncResult BeginCanAddRegNo(int businessSystemId, string regNo, System.AsyncCallback callback, object asyncState);
        
        bool EndCanAddRegNo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyAccountManager/FindAccountGuidByAccountCode", ReplyAction="http://tempuri.org/MyAccountManager/FindAccountGuidByAccountCodeResponse")]
        System.Nullable<System.Guid> FindAccountGuidByAccountCode(string accountCode, int businessSystemId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyAccountManager/FindAccountGuidByAccountCode", ReplyAction="http://tempuri.org/MyAccountManager/FindAccountGuidByAccountCodeResponse")]
        System.IAsyncResult BeginFindAccountGuidByAccountCode(string accountCode, int businessSystemId, System.AsyncCallback callback, object asyncState);
        
        System.Nullable<System.Guid> EndFindAccountGuidByAccountCode(System.IAsyncResult result);
    }
}
