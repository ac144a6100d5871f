namespace RenroMex.Portal.Security.Wpf.UserSettingsManager {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UserSettingsManager.UserSettingsManager")]
    public interface UserSettingsManager {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserSettingsManager/FindSettings", ReplyAction="http://tempuri.org/UserSettingsManager/FindSettingsResponse")]
        System.Collections.Generic.Dictionary<string, string> FindSettings(System.Guid userId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/UserSettingsManager/FindSettings", ReplyAction="http://tempuri.org/UserSettingsManager/FindSettingsResponse")]
        System.IAsyncResult BeginFindSettings(System.Guid userId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<string, string> EndFindSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserSettingsManager/FindSettingsByName", ReplyAction="http://tempuri.org/UserSettingsManager/FindSettingsByNameResponse")]
        System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<string, string>> FindSettingsByName(System.Collections.ObjectModel.ObservableCollection<string> settingNames);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/UserSettingsManager/FindSettingsByName", ReplyAction="http://tempuri.org/UserSettingsManager/FindSettingsByNameResponse")]
        System.IAsyncResult BeginFindSettingsByName(System.Collections.ObjectModel.ObservableCollection<string> settingNames, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<string, string>> EndFindSettingsByName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserSettingsManager/SaveSetting", ReplyAction="http://tempuri.org/UserSettingsManager/SaveSettingResponse")]
        void SaveSetting(System.Guid userId, string key, string value);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/UserSettingsManager/SaveSetting", ReplyAction="http://tempuri.org/UserSettingsManager/SaveSettingResponse")]
        System.IAsyncResult BeginSaveSetting(System.Guid userId, string key, string value, System.AsyncCallback callback, object asyncState);
        
        void EndSaveSetting(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserSettingsManager/GetStartUpData", ReplyAction="http://tempuri.org/UserSettingsManager/GetStartUpDataResponse")]
        RenroMex.Portal.Security.Wpf.UserSettingsManager.StartUpData GetStartUpData();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/UserSettingsManager/GetStartUpData", ReplyAction="http://tempuri.org/UserSettingsManager/GetStartUpDataResponse")]
        System.IAsyncResult BeginGetStartUpData(System.AsyncCallback callback, object asyncState);
        
        RenroMex.Portal.Security.Wpf.UserSettingsManager.StartUpData EndGetStartUpData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserSettingsManager/FindOpenIdsForUser", ReplyAction="http://tempuri.org/UserSettingsManager/FindOpenIdsForUserResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Portal.Security.Wpf.UserSettingsManager.OpenId> FindOpenIdsForUser(System.Guid userId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/UserSettingsManager/FindOpenIdsForUser", ReplyAction="http://tempuri.org/UserSettingsManager/FindOpenIdsForUserResponse")]
        System.IAsyncResult BeginFindOpenIdsForUser(System.Guid userId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Portal.Security.Wpf.UserSettingsManager.OpenId> EndFindOpenIdsForUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserSettingsManager/DeleteOpenIdFromUser", ReplyAction="http://tempuri.org/UserSettingsManager/DeleteOpenIdFromUserResponse")]
        void DeleteOpenIdFromUser(string openId, System.Guid userId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/UserSettingsManager/DeleteOpenIdFromUser", ReplyAction="http://tempuri.org/UserSettingsManager/DeleteOpenIdFromUserResponse")]
        System.IAsyncResult BeginDeleteOpenIdFromUser(string openId, System.Guid userId, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteOpenIdFromUser(System.IAsyncResult result);
    }
}
