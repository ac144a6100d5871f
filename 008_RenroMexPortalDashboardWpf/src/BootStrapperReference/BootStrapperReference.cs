namespace RenroMex.Portal.Dashboard.Wpf.BootStrapperReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="RenroMex.Portal.Services", ConfigurationName="BootStrapperReference.BootStrapper")]
    public interface BootStrapper {
        
        [System.ServiceModel.OperationContractAttribute(Action="RenroMex.Portal.Services/BootStrapper/GetStartUpData", ReplyAction="RenroMex.Portal.Services/BootStrapper/GetStartUpDataResponse")]
        RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpData GetStartUpData();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="RenroMex.Portal.Services/BootStrapper/GetStartUpData", ReplyAction="RenroMex.Portal.Services/BootStrapper/GetStartUpDataResponse")]
        System.IAsyncResult BeginGetStartUpData(System.AsyncCallback callback, object asyncState);
        
        RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpData EndGetStartUpData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="RenroMex.Portal.Services/BootStrapper/GetStartUpDataMinimal", ReplyAction="RenroMex.Portal.Services/BootStrapper/GetStartUpDataMinimalResponse")]
        RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpDataMinimal GetStartUpDataMinimal();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="RenroMex.Portal.Services/BootStrapper/GetStartUpDataMinimal", ReplyAction="RenroMex.Portal.Services/BootStrapper/GetStartUpDataMinimalResponse")]
        System.IAsyncResult BeginGetStartUpDataMinimal(System.AsyncCallback callback, object asyncState);
        
        RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpDataMinimal EndGetStartUpDataMinimal(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="RenroMex.Portal.Services/BootStrapper/GetStartUpDataForLanguage", ReplyAction="RenroMex.Portal.Services/BootStrapper/GetStartUpDataForLanguageResponse")]
        RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpData GetStartUpDataForLanguage(string language);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="RenroMex.Portal.Services/BootStrapper/GetStartUpDataForLanguage", ReplyAction="RenroMex.Portal.Services/BootStrapper/GetStartUpDataForLanguageResponse")]
        System.IAsyncResult BeginGetStartUpDataForLanguage(string language, System.AsyncCallback callback, object asyncState);
        
        RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpData EndGetStartUpDataForLanguage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="RenroMex.Portal.Services/BootStrapper/GetStartUpDateTime", ReplyAction="RenroMex.Portal.Services/BootStrapper/GetStartUpDateTimeResponse")]
        System.DateTime GetStartUpDateTime();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="RenroMex.Portal.Services/BootStrapper/GetStartUpDateTime", ReplyAction="RenroMex.Portal.Services/BootStrapper/GetStartUpDateTimeResponse")]
        System.IAsyncResult BeginGetStartUpDateTime(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndGetStartUpDateTime(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BootStrapperClient : System.ServiceModel.ClientBase<RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.BootStrapper>, RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.BootStrapper {
        
        private BeginOperationDelegate onBeginGetStartUpDataDelegate;
        
        private EndOperationDelegate onEndGetStartUpDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetStartUpDataCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetStartUpDataMinimalDelegate;
        
        private EndOperationDelegate onEndGetStartUpDataMinimalDelegate;
        
        private System.Threading.SendOrPostCallback onGetStartUpDataMinimalCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetStartUpDataForLanguageDelegate;
        
        private EndOperationDelegate onEndGetStartUpDataForLanguageDelegate;
        
        private System.Threading.SendOrPostCallback onGetStartUpDataForLanguageCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetStartUpDateTimeDelegate;
        
        private EndOperationDelegate onEndGetStartUpDateTimeDelegate;
        
        private System.Threading.SendOrPostCallback onGetStartUpDateTimeCompletedDelegate;
        
        public event System.EventHandler<GetStartUpDataCompletedEventArgs> GetStartUpDataCompleted;
        
        public event System.EventHandler<GetStartUpDataMinimalCompletedEventArgs> GetStartUpDataMinimalCompleted;
        
        public event System.EventHandler<GetStartUpDataForLanguageCompletedEventArgs> GetStartUpDataForLanguageCompleted;
        
        public event System.EventHandler<GetStartUpDateTimeCompletedEventArgs> GetStartUpDateTimeCompleted;
        
        public BootStrapperClient() {
        }
        
        public BootStrapperClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BootStrapperClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BootStrapperClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BootStrapperClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpData GetStartUpData() {
            return base.Channel.GetStartUpData();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetStartUpData(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStartUpData(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpData EndGetStartUpData(System.IAsyncResult result) {
            return base.Channel.EndGetStartUpData(result);
        }
        
        private System.IAsyncResult OnBeginGetStartUpData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetStartUpData(callback, asyncState);
        }
        
        private object[] OnEndGetStartUpData(System.IAsyncResult result) {
            RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpData retVal = this.EndGetStartUpData(result);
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
        
        public RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpDataMinimal GetStartUpDataMinimal() {
            return base.Channel.GetStartUpDataMinimal();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetStartUpDataMinimal(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStartUpDataMinimal(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpDataMinimal EndGetStartUpDataMinimal(System.IAsyncResult result) {
            return base.Channel.EndGetStartUpDataMinimal(result);
        }
        
        private System.IAsyncResult OnBeginGetStartUpDataMinimal(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetStartUpDataMinimal(callback, asyncState);
        }
        
        private object[] OnEndGetStartUpDataMinimal(System.IAsyncResult result) {
            RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpDataMinimal retVal = this.EndGetStartUpDataMinimal(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetStartUpDataMinimalCompleted(object state) {
            if ((this.GetStartUpDataMinimalCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetStartUpDataMinimalCompleted(this, new GetStartUpDataMinimalCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetStartUpDataMinimalAsync() {
            this.GetStartUpDataMinimalAsync(null);
        }
        
        public void GetStartUpDataMinimalAsync(object userState) {
            if ((this.onBeginGetStartUpDataMinimalDelegate == null)) {
                this.onBeginGetStartUpDataMinimalDelegate = new BeginOperationDelegate(this.OnBeginGetStartUpDataMinimal);
            }
            if ((this.onEndGetStartUpDataMinimalDelegate == null)) {
                this.onEndGetStartUpDataMinimalDelegate = new EndOperationDelegate(this.OnEndGetStartUpDataMinimal);
            }
            if ((this.onGetStartUpDataMinimalCompletedDelegate == null)) {
                this.onGetStartUpDataMinimalCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStartUpDataMinimalCompleted);
            }
            base.InvokeAsync(this.onBeginGetStartUpDataMinimalDelegate, null, this.onEndGetStartUpDataMinimalDelegate, this.onGetStartUpDataMinimalCompletedDelegate, userState);
        }
        
        public RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpData GetStartUpDataForLanguage(string language) {
            return base.Channel.GetStartUpDataForLanguage(language);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetStartUpDataForLanguage(string language, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStartUpDataForLanguage(language, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpData EndGetStartUpDataForLanguage(System.IAsyncResult result) {
            return base.Channel.EndGetStartUpDataForLanguage(result);
        }
        
        private System.IAsyncResult OnBeginGetStartUpDataForLanguage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string language = ((string)(inValues[0]));
            return this.BeginGetStartUpDataForLanguage(language, callback, asyncState);
        }
        
        private object[] OnEndGetStartUpDataForLanguage(System.IAsyncResult result) {
            RenroMex.Portal.Dashboard.Wpf.BootStrapperReference.StartUpData retVal = this.EndGetStartUpDataForLanguage(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetStartUpDataForLanguageCompleted(object state) {
            if ((this.GetStartUpDataForLanguageCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetStartUpDataForLanguageCompleted(this, new GetStartUpDataForLanguageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetStartUpDataForLanguageAsync(string language) {
            this.GetStartUpDataForLanguageAsync(language, null);
        }
        
        public void GetStartUpDataForLanguageAsync(string language, object userState) {
            if ((this.onBeginGetStartUpDataForLanguageDelegate == null)) {
                this.onBeginGetStartUpDataForLanguageDelegate = new BeginOperationDelegate(this.OnBeginGetStartUpDataForLanguage);
            }
            if ((this.onEndGetStartUpDataForLanguageDelegate == null)) {
                this.onEndGetStartUpDataForLanguageDelegate = new EndOperationDelegate(this.OnEndGetStartUpDataForLanguage);
            }
            if ((this.onGetStartUpDataForLanguageCompletedDelegate == null)) {
                this.onGetStartUpDataForLanguageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStartUpDataForLanguageCompleted);
            }
            base.InvokeAsync(this.onBeginGetStartUpDataForLanguageDelegate, new object[] {
                        language}, this.onEndGetStartUpDataForLanguageDelegate, this.onGetStartUpDataForLanguageCompletedDelegate, userState);
        }
        
        public System.DateTime GetStartUpDateTime() {
            return base.Channel.GetStartUpDateTime();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetStartUpDateTime(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStartUpDateTime(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.DateTime EndGetStartUpDateTime(System.IAsyncResult result) {
            return base.Channel.EndGetStartUpDateTime(result);
        }
        
        private System.IAsyncResult OnBeginGetStartUpDateTime(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetStartUpDateTime(callback, asyncState);
        }
        
        private object[] OnEndGetStartUpDateTime(System.IAsyncResult result) {
            System.DateTime retVal = this.EndGetStartUpDateTime(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetStartUpDateTimeCompleted(object state) {
            if ((this.GetStartUpDateTimeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetStartUpDateTimeCompleted(this, new GetStartUpDateTimeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetStartUpDateTimeAsync() {
            this.GetStartUpDateTimeAsync(null);
        }
        
        public void GetStartUpDateTimeAsync(object userState) {
            if ((this.onBeginGetStartUpDateTimeDelegate == null)) {
                this.onBeginGetStartUpDateTimeDelegate = new BeginOperationDelegate(this.OnBeginGetStartUpDateTime);
            }
            if ((this.onEndGetStartUpDateTimeDelegate == null)) {
                this.onEndGetStartUpDateTimeDelegate = new EndOperationDelegate(this.OnEndGetStartUpDateTime);
            }
            if ((this.onGetStartUpDateTimeCompletedDelegate == null)) {
                this.onGetStartUpDateTimeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStartUpDateTimeCompleted);
            }
            base.InvokeAsync(this.onBeginGetStartUpDateTimeDelegate, null, this.onEndGetStartUpDateTimeDelegate, this.onGetStartUpDateTimeCompletedDelegate, userState);
        }
    }
}
