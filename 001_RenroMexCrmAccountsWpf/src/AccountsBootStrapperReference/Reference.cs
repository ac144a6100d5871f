namespace RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StartUpData", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Accounts.Model.Capability")]
    [System.SerializableAttribute()]
    public partial class StartUpData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.QualifierMetadata> QualifierMetadataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.QualifierMetadata> QualifierMetadata {
            get {
                return this.QualifierMetadataField;
            }
            set {
                if ((object.ReferenceEquals(this.QualifierMetadataField, value) != true)) {
                    this.QualifierMetadataField = value;
                    this.RaisePropertyChanged("QualifierMetadata");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QualifierMetadata", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Accounts.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class QualifierMetadata : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short DisplayOrderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QualifierNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short DisplayOrder {
            get {
                return this.DisplayOrderField;
            }
            set {
                if ((this.DisplayOrderField.Equals(value) != true)) {
                    this.DisplayOrderField = value;
                    this.RaisePropertyChanged("DisplayOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QualifierName {
            get {
                return this.QualifierNameField;
            }
            set {
                if ((object.ReferenceEquals(this.QualifierNameField, value) != true)) {
                    this.QualifierNameField = value;
                    this.RaisePropertyChanged("QualifierName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetStartUpDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetStartUpDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.StartUpData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.StartUpData)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AccountsBootStrapperClient : System.ServiceModel.ClientBase<RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.AccountsBootStrapper>, RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.AccountsBootStrapper {
        
        private System.ServiceModel.ClientBase<RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.AccountsBootStrapper>.BeginOperationDelegate onBeginGetStartUpDataDelegate;
        
        private System.ServiceModel.ClientBase<RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.AccountsBootStrapper>.EndOperationDelegate onEndGetStartUpDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetStartUpDataCompletedDelegate;
        
        public AccountsBootStrapperClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AccountsBootStrapperClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AccountsBootStrapperClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<GetStartUpDataCompletedEventArgs> GetStartUpDataCompleted;
        
        public RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.StartUpData GetStartUpData() {
            return base.Channel.GetStartUpData();
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetStartUpData(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetStartUpData(callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.StartUpData EndGetStartUpData(System.IAsyncResult result) {
            return base.Channel.EndGetStartUpData(result);
        }
        
        private System.IAsyncResult OnBeginGetStartUpData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetStartUpData(callback, asyncState);
        }
        
        private object[] OnEndGetStartUpData(System.IAsyncResult result) {
            RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.StartUpData retVal = this.EndGetStartUpData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetStartUpDataCompleted(object state) {
            if ((this.GetStartUpDataCompleted != null)) {
                System.ServiceModel.ClientBase<RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.AccountsBootStrapper>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.AccountsBootStrapper>.InvokeAsyncCompletedEventArgs)(state));
                this.GetStartUpDataCompleted(this, new GetStartUpDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetStartUpDataAsync() {
            this.GetStartUpDataAsync(null);
        }
        
        public void GetStartUpDataAsync(object userState) {
            if ((this.onBeginGetStartUpDataDelegate == null)) {
                this.onBeginGetStartUpDataDelegate = new System.ServiceModel.ClientBase<RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.AccountsBootStrapper>.BeginOperationDelegate(this.OnBeginGetStartUpData);
            }
            if ((this.onEndGetStartUpDataDelegate == null)) {
                this.onEndGetStartUpDataDelegate = new System.ServiceModel.ClientBase<RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.AccountsBootStrapper>.EndOperationDelegate(this.OnEndGetStartUpData);
            }
            if ((this.onGetStartUpDataCompletedDelegate == null)) {
                this.onGetStartUpDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStartUpDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetStartUpDataDelegate, null, this.onEndGetStartUpDataDelegate, this.onGetStartUpDataCompletedDelegate, userState);
        }
    }
}
