namespace RenroMex.Portal.Security.Wpf.UserSettingsManager {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UserSettingsManagerClient : System.ServiceModel.ClientBase<UserSettingsManager>, UserSettingsManager {
        
        private BeginOperationDelegate onBeginFindSettingsDelegate;
        
        private EndOperationDelegate onEndFindSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onFindSettingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginFindSettingsByNameDelegate;
        
        private EndOperationDelegate onEndFindSettingsByNameDelegate;
        
        private System.Threading.SendOrPostCallback onFindSettingsByNameCompletedDelegate;
        
        private BeginOperationDelegate onBeginSaveSettingDelegate;
        
        private EndOperationDelegate onEndSaveSettingDelegate;
        
        private System.Threading.SendOrPostCallback onSaveSettingCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetStartUpDataDelegate;
        
        private EndOperationDelegate onEndGetStartUpDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetStartUpDataCompletedDelegate;
        
        private BeginOperationDelegate onBeginFindOpenIdsForUserDelegate;
        
        private EndOperationDelegate onEndFindOpenIdsForUserDelegate;
        
        private System.Threading.SendOrPostCallback onFindOpenIdsForUserCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteOpenIdFromUserDelegate;
        
        private EndOperationDelegate onEndDeleteOpenIdFromUserDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteOpenIdFromUserCompletedDelegate;
        
        public UserSettingsManagerClient() {
        }
        
        public UserSettingsManagerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UserSettingsManagerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserSettingsManagerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserSettingsManagerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<FindSettingsCompletedEventArgs> FindSettingsCompleted;
        
        public event System.EventHandler<FindSettingsByNameCompletedEventArgs> FindSettingsByNameCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveSettingCompleted;
        
        public event System.EventHandler<GetStartUpDataCompletedEventArgs> GetStartUpDataCompleted;

        public event System.EventHandler<FindOpenIdsForUserCompletedEventArgs> FindOpenIdsForUserCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteOpenIdFromUserCompleted;

        public System.Collections.Generic.Dictionary<string, string> FindSettings(System.Guid userId) {
            return base.Channel.FindSettings(userId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindSettings(System.Guid userId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindSettings(userId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.Dictionary<string, string> EndFindSettings(System.IAsyncResult result) {
            return base.Channel.EndFindSettings(result);
        }
        private System.IAsyncResult OnBeginFindSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid userId = ((System.Guid)(inValues[0]));
            return this.BeginFindSettings(userId, callback, asyncState);
        }
        
        private object[] OnEndFindSettings(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<string, string> retVal = this.EndFindSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindSettingsCompleted(object state) {
            if ((this.FindSettingsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.FindSettingsCompleted(this, new FindSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindSettingsAsync(System.Guid userId) {
            this.FindSettingsAsync(userId, null);
        }
        
        public void FindSettingsAsync(System.Guid userId, object userState) {
            if ((this.onBeginFindSettingsDelegate == null)) {
                this.onBeginFindSettingsDelegate = new BeginOperationDelegate(this.OnBeginFindSettings);
            }
            if ((this.onEndFindSettingsDelegate == null)) {
                this.onEndFindSettingsDelegate = new EndOperationDelegate(this.OnEndFindSettings);
            }
            if ((this.onFindSettingsCompletedDelegate == null)) {
                this.onFindSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginFindSettingsDelegate, new object[] {
                        userId}, this.onEndFindSettingsDelegate, this.onFindSettingsCompletedDelegate, userState);
        }
        
        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<string, string>> FindSettingsByName(System.Collections.ObjectModel.ObservableCollection<string> settingNames) {
            return base.Channel.FindSettingsByName(settingNames);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindSettingsByName(System.Collections.ObjectModel.ObservableCollection<string> settingNames, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindSettingsByName(settingNames, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<string, string>> EndFindSettingsByName(System.IAsyncResult result) {
            return base.Channel.EndFindSettingsByName(result);
        }
        private System.IAsyncResult OnBeginFindSettingsByName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<string> settingNames = ((System.Collections.ObjectModel.ObservableCollection<string>)(inValues[0]));
            return this.BeginFindSettingsByName(settingNames, callback, asyncState);
        }
        
        private object[] OnEndFindSettingsByName(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<string, string>> retVal = this.EndFindSettingsByName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindSettingsByNameCompleted(object state) {
            if ((this.FindSettingsByNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.FindSettingsByNameCompleted(this, new FindSettingsByNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindSettingsByNameAsync(System.Collections.ObjectModel.ObservableCollection<string> settingNames) {
            this.FindSettingsByNameAsync(settingNames, null);
        }
        
        public void FindSettingsByNameAsync(System.Collections.ObjectModel.ObservableCollection<string> settingNames, object userState) {
            if ((this.onBeginFindSettingsByNameDelegate == null)) {
                this.onBeginFindSettingsByNameDelegate = new BeginOperationDelegate(this.OnBeginFindSettingsByName);
            }
            if ((this.onEndFindSettingsByNameDelegate == null)) {
                this.onEndFindSettingsByNameDelegate = new EndOperationDelegate(this.OnEndFindSettingsByName);
            }
            if ((this.onFindSettingsByNameCompletedDelegate == null)) {
                this.onFindSettingsByNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindSettingsByNameCompleted);
            }
            base.InvokeAsync(this.onBeginFindSettingsByNameDelegate, new object[] {
                        settingNames}, this.onEndFindSettingsByNameDelegate, this.onFindSettingsByNameCompletedDelegate, userState);
        }
        
        public void SaveSetting(System.Guid userId, string key, string value) {
            base.Channel.SaveSetting(userId, key, value);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSaveSetting(System.Guid userId, string key, string value, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveSetting(userId, key, value, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveSetting(System.IAsyncResult result) {
            base.Channel.EndSaveSetting(result);
        }
        private System.IAsyncResult OnBeginSaveSetting(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid userId = ((System.Guid)(inValues[0]));
            string key = ((string)(inValues[1]));
            string value = ((string)(inValues[2]));
            return this.BeginSaveSetting(userId, key, value, callback, asyncState);
        }
        
        private object[] OnEndSaveSetting(System.IAsyncResult result) {
            this.EndSaveSetting(result);
            return null;
        }
        
        private void OnSaveSettingCompleted(object state) {
            if ((this.SaveSettingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveSettingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveSettingAsync(System.Guid userId, string key, string value) {
            this.SaveSettingAsync(userId, key, value, null);
        }
        
        public void SaveSettingAsync(System.Guid userId, string key, string value, object userState) {
            if ((this.onBeginSaveSettingDelegate == null)) {
                this.onBeginSaveSettingDelegate = new BeginOperationDelegate(this.OnBeginSaveSetting);
            }
            if ((this.onEndSaveSettingDelegate == null)) {
                this.onEndSaveSettingDelegate = new EndOperationDelegate(this.OnEndSaveSetting);
            }
            if ((this.onSaveSettingCompletedDelegate == null)) {
                this.onSaveSettingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveSettingCompleted);
            }
            base.InvokeAsync(this.onBeginSaveSettingDelegate, new object[] {
                        userId,
                        key,
                        value}, this.onEndSaveSettingDelegate, this.onSaveSettingCompletedDelegate, userState);
        }
        
        public StartUpData GetStartUpData() {
            return base.Channel.GetStartUpData();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetStartUpData(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStartUpData(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StartUpData EndGetStartUpData(System.IAsyncResult result) {
            return base.Channel.EndGetStartUpData(result);
        }
        private System.IAsyncResult OnBeginGetStartUpData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetStartUpData(callback, asyncState);
        }
        
        private object[] OnEndGetStartUpData(System.IAsyncResult result) {
            StartUpData retVal = this.EndGetStartUpData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetStartUpDataCompleted(object state) {
            if ((this.GetStartUpDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetStartUpDataCompleted(this, new GetStartUpDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetStartUpDataAsync() {
            this.GetStartUpDataAsync(null);
        }
        
        public void GetStartUpDataAsync(object userState) {
            if ((this.onBeginGetStartUpDataDelegate == null)) {
                this.onBeginGetStartUpDataDelegate = new BeginOperationDelegate(this.OnBeginGetStartUpData);
            }
            if ((this.onEndGetStartUpDataDelegate == null)) {
                this.onEndGetStartUpDataDelegate = new EndOperationDelegate(this.OnEndGetStartUpData);
            }
            if ((this.onGetStartUpDataCompletedDelegate == null)) {
                this.onGetStartUpDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStartUpDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetStartUpDataDelegate, null, this.onEndGetStartUpDataDelegate, this.onGetStartUpDataCompletedDelegate, userState);
        }

        public System.Collections.ObjectModel.ObservableCollection<OpenId> FindOpenIdsForUser(System.Guid userId)
        {
            return base.Channel.FindOpenIdsForUser(userId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginFindOpenIdsForUser(System.Guid userId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginFindOpenIdsForUser(userId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.ObjectModel.ObservableCollection<OpenId> EndFindOpenIdsForUser(System.IAsyncResult result)
        {
            return base.Channel.EndFindOpenIdsForUser(result);
        }
        private System.IAsyncResult OnBeginFindOpenIdsForUser(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            System.Guid userId = ((System.Guid)(inValues[0]));
            return this.BeginFindOpenIdsForUser(userId, callback, asyncState);
        }

        private object[] OnEndFindOpenIdsForUser(System.IAsyncResult result)
        {
            System.Collections.ObjectModel.ObservableCollection<OpenId> retVal = this.EndFindOpenIdsForUser(result);
            return new object[] {
                    retVal};
        }

        private void OnFindOpenIdsForUserCompleted(object state)
        {
            if ((this.FindOpenIdsForUserCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.FindOpenIdsForUserCompleted(this, new FindOpenIdsForUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void FindOpenIdsForUserAsync(System.Guid userId)
        {
            this.FindOpenIdsForUserAsync(userId, null);
        }

        public void FindOpenIdsForUserAsync(System.Guid userId, object userState)
        {
            if ((this.onBeginFindOpenIdsForUserDelegate == null))
            {
                this.onBeginFindOpenIdsForUserDelegate = new BeginOperationDelegate(this.OnBeginFindOpenIdsForUser);
            }
            if ((this.onEndFindOpenIdsForUserDelegate == null))
            {
                this.onEndFindOpenIdsForUserDelegate = new EndOperationDelegate(this.OnEndFindOpenIdsForUser);
            }
            if ((this.onFindOpenIdsForUserCompletedDelegate == null))
            {
                this.onFindOpenIdsForUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindOpenIdsForUserCompleted);
            }
            base.InvokeAsync(this.onBeginFindOpenIdsForUserDelegate, new object[] {
                        userId}, this.onEndFindOpenIdsForUserDelegate, this.onFindOpenIdsForUserCompletedDelegate, userState);
        }

        public void DeleteOpenIdFromUser(string openId, System.Guid userId)
        {
            base.Channel.DeleteOpenIdFromUser(openId, userId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteOpenIdFromUser(string openId, System.Guid userId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteOpenIdFromUser(openId, userId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDeleteOpenIdFromUser(System.IAsyncResult result)
        {
            base.Channel.EndDeleteOpenIdFromUser(result);
        }
        private System.IAsyncResult OnBeginDeleteOpenIdFromUser(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string openId = ((string)(inValues[0]));
            System.Guid userId = ((System.Guid)(inValues[1]));
            return this.BeginDeleteOpenIdFromUser(openId, userId, callback, asyncState);
        }

        private object[] OnEndDeleteOpenIdFromUser(System.IAsyncResult result)
        {
            this.EndDeleteOpenIdFromUser(result);
            return null;
        }

        private void OnDeleteOpenIdFromUserCompleted(object state)
        {
            if ((this.DeleteOpenIdFromUserCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteOpenIdFromUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DeleteOpenIdFromUserAsync(string openId, System.Guid userId)
        {
            this.DeleteOpenIdFromUserAsync(openId, userId, null);
        }

        public void DeleteOpenIdFromUserAsync(string openId, System.Guid userId, object userState)
        {
            if ((this.onBeginDeleteOpenIdFromUserDelegate == null))
            {
                this.onBeginDeleteOpenIdFromUserDelegate = new BeginOperationDelegate(this.OnBeginDeleteOpenIdFromUser);
            }
            if ((this.onEndDeleteOpenIdFromUserDelegate == null))
            {
                this.onEndDeleteOpenIdFromUserDelegate = new EndOperationDelegate(this.OnEndDeleteOpenIdFromUser);
            }
            if ((this.onDeleteOpenIdFromUserCompletedDelegate == null))
            {
                this.onDeleteOpenIdFromUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteOpenIdFromUserCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteOpenIdFromUserDelegate, new object[] {
                        openId,
                        userId}, this.onEndDeleteOpenIdFromUserDelegate, this.onDeleteOpenIdFromUserCompletedDelegate, userState);
        }
    }
}
