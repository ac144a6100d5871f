namespace RenroMex.Crm.Core.Wpf.CoreBootStrapperReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StartUpData", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Core.Model.Capability")]
    [System.SerializableAttribute()]
    public partial class StartUpData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.BusinessSystems.BusinessSystem> BusinessSystemsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Relationships.EntityType> EntitiesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, string> EventTypesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Relationships.RelationshipType> RelationshipTypesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, string> SettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Account.UserBase> UsersField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.BusinessSystems.BusinessSystem> BusinessSystems {
            get {
                return this.BusinessSystemsField;
            }
            set {
                if ((object.ReferenceEquals(this.BusinessSystemsField, value) != true)) {
                    this.BusinessSystemsField = value;
                    this.RaisePropertyChanged("BusinessSystems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Relationships.EntityType> Entities {
            get {
                return this.EntitiesField;
            }
            set {
                if ((object.ReferenceEquals(this.EntitiesField, value) != true)) {
                    this.EntitiesField = value;
                    this.RaisePropertyChanged("Entities");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> EventTypes {
            get {
                return this.EventTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.EventTypesField, value) != true)) {
                    this.EventTypesField = value;
                    this.RaisePropertyChanged("EventTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Relationships.RelationshipType> RelationshipTypes {
            get {
                return this.RelationshipTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.RelationshipTypesField, value) != true)) {
                    this.RelationshipTypesField = value;
                    this.RaisePropertyChanged("RelationshipTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Settings {
            get {
                return this.SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SettingsField, value) != true)) {
                    this.SettingsField = value;
                    this.RaisePropertyChanged("Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Account.UserBase> Users {
            get {
                return this.UsersField;
            }
            set {
                if ((object.ReferenceEquals(this.UsersField, value) != true)) {
                    this.UsersField = value;
                    this.RaisePropertyChanged("Users");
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
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CoreBootStrapperReference.MyCoreBootStrapper")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface MyCoreBootStrapper {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyCoreBootStrapper/LoadStartUpData", ReplyAction="http://tempuri.org/MyCoreBootStrapper/LoadStartUpDataResponse")]
        RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.StartUpData LoadStartUpData(System.Guid userGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyCoreBootStrapper/LoadStartUpData", ReplyAction="http://tempuri.org/MyCoreBootStrapper/LoadStartUpDataResponse")]
        System.IAsyncResult BeginLoadStartUpData(System.Guid userGuid, System.AsyncCallback callback, object asyncState);
        
        RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.StartUpData EndLoadStartUpData(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LoadStartUpDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public LoadStartUpDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.StartUpData Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.StartUpData)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MyCoreBootStrapperClient : System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.MyCoreBootStrapper>, RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.MyCoreBootStrapper {
        
        private System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.MyCoreBootStrapper>.BeginOperationDelegate onBeginLoadStartUpDataDelegate;
        
        private System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.MyCoreBootStrapper>.EndOperationDelegate onEndLoadStartUpDataDelegate;
        
        private System.Threading.SendOrPostCallback onLoadStartUpDataCompletedDelegate;
        
        public MyCoreBootStrapperClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MyCoreBootStrapperClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MyCoreBootStrapperClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<LoadStartUpDataCompletedEventArgs> LoadStartUpDataCompleted;
        
        public RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.StartUpData LoadStartUpData(System.Guid userGuid) {
            return base.Channel.LoadStartUpData(userGuid);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadStartUpData(System.Guid userGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadStartUpData(userGuid, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.StartUpData EndLoadStartUpData(System.IAsyncResult result) {
            return base.Channel.EndLoadStartUpData(result);
        }
        
        private System.IAsyncResult OnBeginLoadStartUpData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid userGuid = ((System.Guid)(inValues[0]));
            return this.BeginLoadStartUpData(userGuid, callback, asyncState);
        }
        
        private object[] OnEndLoadStartUpData(System.IAsyncResult result) {
            RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.StartUpData retVal = this.EndLoadStartUpData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoadStartUpDataCompleted(object state) {
            if ((this.LoadStartUpDataCompleted != null)) {
                System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.MyCoreBootStrapper>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.MyCoreBootStrapper>.InvokeAsyncCompletedEventArgs)(state));
                this.LoadStartUpDataCompleted(this, new LoadStartUpDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadStartUpDataAsync(System.Guid userGuid) {
            this.LoadStartUpDataAsync(userGuid, null);
        }
        
        public void LoadStartUpDataAsync(System.Guid userGuid, object userState) {
            if ((this.onBeginLoadStartUpDataDelegate == null)) {
                this.onBeginLoadStartUpDataDelegate = new System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.MyCoreBootStrapper>.BeginOperationDelegate(this.OnBeginLoadStartUpData);
            }
            if ((this.onEndLoadStartUpDataDelegate == null)) {
                this.onEndLoadStartUpDataDelegate = new System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.MyCoreBootStrapper>.EndOperationDelegate(this.OnEndLoadStartUpData);
            }
            if ((this.onLoadStartUpDataCompletedDelegate == null)) {
                this.onLoadStartUpDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadStartUpDataCompleted);
            }
            base.InvokeAsync(this.onBeginLoadStartUpDataDelegate, new object[] {
                        userGuid}, this.onEndLoadStartUpDataDelegate, this.onLoadStartUpDataCompletedDelegate, userState);
        }
    }
}
