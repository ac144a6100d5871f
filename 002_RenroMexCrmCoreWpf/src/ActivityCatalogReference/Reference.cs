namespace RenroMex.Crm.Core.Wpf.ActivityCatalogReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityCriteria", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Core.Model.Capability")]
    [System.SerializableAttribute()]
    public partial class ActivityCriteria : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> AccountGuidsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenroMex.Kernel.Ranges.Range<System.DateTime> EditIntervalField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EditOrderAscendingField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo> EntitiesT1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo> EntitiesToExcludeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> EntityGuidsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<string> EntityKeysField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ExcludeCompletedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeOnlyCompletedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeOnlyOnceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenroMex.Kernel.Ranges.Range<System.DateTime> IntervalField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LimitField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OrderAscendingField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SearchForUsersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> UserGuidsField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> AccountGuids {
            get {
                return this.AccountGuidsField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountGuidsField, value) != true)) {
                    this.AccountGuidsField = value;
                    this.RaisePropertyChanged("AccountGuids");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RenroMex.Kernel.Ranges.Range<System.DateTime> EditInterval {
            get {
                return this.EditIntervalField;
            }
            set {
                if ((object.ReferenceEquals(this.EditIntervalField, value) != true)) {
                    this.EditIntervalField = value;
                    this.RaisePropertyChanged("EditInterval");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EditOrderAscending {
            get {
                return this.EditOrderAscendingField;
            }
            set {
                if ((this.EditOrderAscendingField.Equals(value) != true)) {
                    this.EditOrderAscendingField = value;
                    this.RaisePropertyChanged("EditOrderAscending");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo> EntitiesT1 {
            get {
                return this.EntitiesT1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EntitiesT1Field, value) != true)) {
                    this.EntitiesT1Field = value;
                    this.RaisePropertyChanged("EntitiesT1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo> EntitiesToExclude {
            get {
                return this.EntitiesToExcludeField;
            }
            set {
                if ((object.ReferenceEquals(this.EntitiesToExcludeField, value) != true)) {
                    this.EntitiesToExcludeField = value;
                    this.RaisePropertyChanged("EntitiesToExclude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> EntityGuids {
            get {
                return this.EntityGuidsField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityGuidsField, value) != true)) {
                    this.EntityGuidsField = value;
                    this.RaisePropertyChanged("EntityGuids");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> EntityKeys {
            get {
                return this.EntityKeysField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityKeysField, value) != true)) {
                    this.EntityKeysField = value;
                    this.RaisePropertyChanged("EntityKeys");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExcludeCompleted {
            get {
                return this.ExcludeCompletedField;
            }
            set {
                if ((this.ExcludeCompletedField.Equals(value) != true)) {
                    this.ExcludeCompletedField = value;
                    this.RaisePropertyChanged("ExcludeCompleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludeOnlyCompleted {
            get {
                return this.IncludeOnlyCompletedField;
            }
            set {
                if ((this.IncludeOnlyCompletedField.Equals(value) != true)) {
                    this.IncludeOnlyCompletedField = value;
                    this.RaisePropertyChanged("IncludeOnlyCompleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludeOnlyOnce {
            get {
                return this.IncludeOnlyOnceField;
            }
            set {
                if ((this.IncludeOnlyOnceField.Equals(value) != true)) {
                    this.IncludeOnlyOnceField = value;
                    this.RaisePropertyChanged("IncludeOnlyOnce");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RenroMex.Kernel.Ranges.Range<System.DateTime> Interval {
            get {
                return this.IntervalField;
            }
            set {
                if ((object.ReferenceEquals(this.IntervalField, value) != true)) {
                    this.IntervalField = value;
                    this.RaisePropertyChanged("Interval");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Limit {
            get {
                return this.LimitField;
            }
            set {
                if ((this.LimitField.Equals(value) != true)) {
                    this.LimitField = value;
                    this.RaisePropertyChanged("Limit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OrderAscending {
            get {
                return this.OrderAscendingField;
            }
            set {
                if ((this.OrderAscendingField.Equals(value) != true)) {
                    this.OrderAscendingField = value;
                    this.RaisePropertyChanged("OrderAscending");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SearchForUsers {
            get {
                return this.SearchForUsersField;
            }
            set {
                if ((this.SearchForUsersField.Equals(value) != true)) {
                    this.SearchForUsersField = value;
                    this.RaisePropertyChanged("SearchForUsers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> UserGuids {
            get {
                return this.UserGuidsField;
            }
            set {
                if ((object.ReferenceEquals(this.UserGuidsField, value) != true)) {
                    this.UserGuidsField = value;
                    this.RaisePropertyChanged("UserGuids");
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
}


namespace RenroMex.Crm.Core.Wpf.ActivityCatalogReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Activity", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Core.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class Activity : RenroMex.Kernel.Domain.Entity<System.Guid>, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid AccountIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EditDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EffectiveDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenroMex.Kernel.UI.EntityIcon EntityIconField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid EntityIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EntityKeyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EventKeyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> OwnerIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XmlField;
        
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
        public System.Guid AccountId {
            get {
                return this.AccountIdField;
            }
            set {
                if ((this.AccountIdField.Equals(value) != true)) {
                    this.AccountIdField = value;
                    this.RaisePropertyChanged("AccountId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EditDateTime {
            get {
                return this.EditDateTimeField;
            }
            set {
                if ((this.EditDateTimeField.Equals(value) != true)) {
                    this.EditDateTimeField = value;
                    this.RaisePropertyChanged("EditDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EffectiveDateTime {
            get {
                return this.EffectiveDateTimeField;
            }
            set {
                if ((this.EffectiveDateTimeField.Equals(value) != true)) {
                    this.EffectiveDateTimeField = value;
                    this.RaisePropertyChanged("EffectiveDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RenroMex.Kernel.UI.EntityIcon EntityIcon {
            get {
                return this.EntityIconField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityIconField, value) != true)) {
                    this.EntityIconField = value;
                    this.RaisePropertyChanged("EntityIcon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid EntityId {
            get {
                return this.EntityIdField;
            }
            set {
                if ((this.EntityIdField.Equals(value) != true)) {
                    this.EntityIdField = value;
                    this.RaisePropertyChanged("EntityId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityKey {
            get {
                return this.EntityKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityKeyField, value) != true)) {
                    this.EntityKeyField = value;
                    this.RaisePropertyChanged("EntityKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventKey {
            get {
                return this.EventKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.EventKeyField, value) != true)) {
                    this.EventKeyField = value;
                    this.RaisePropertyChanged("EventKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> OwnerId {
            get {
                return this.OwnerIdField;
            }
            set {
                if ((this.OwnerIdField.Equals(value) != true)) {
                    this.OwnerIdField = value;
                    this.RaisePropertyChanged("OwnerId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Xml {
            get {
                return this.XmlField;
            }
            set {
                if ((object.ReferenceEquals(this.XmlField, value) != true)) {
                    this.XmlField = value;
                    this.RaisePropertyChanged("Xml");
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
}


namespace RenroMex.Crm.Core.Wpf.ActivityCatalogReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ListActivitiesByCriteriaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ListActivitiesByCriteriaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.Activity> Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.Activity>)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MyActivityCatalogClient : System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.MyActivityCatalog>, RenroMex.Crm.Core.Wpf.ActivityCatalogReference.MyActivityCatalog {
        
        private System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.MyActivityCatalog>.BeginOperationDelegate onBeginListActivitiesByCriteriaDelegate;
        
        private System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.MyActivityCatalog>.EndOperationDelegate onEndListActivitiesByCriteriaDelegate;
        
        private System.Threading.SendOrPostCallback onListActivitiesByCriteriaCompletedDelegate;
        
        public MyActivityCatalogClient() {
        }
        
        public MyActivityCatalogClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MyActivityCatalogClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MyActivityCatalogClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MyActivityCatalogClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ListActivitiesByCriteriaCompletedEventArgs> ListActivitiesByCriteriaCompleted;
        
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.Activity> ListActivitiesByCriteria(RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ActivityCriteria criteria) {
            return base.Channel.ListActivitiesByCriteria(criteria);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginListActivitiesByCriteria(RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ActivityCriteria criteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListActivitiesByCriteria(criteria, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.Activity> EndListActivitiesByCriteria(System.IAsyncResult result) {
            return base.Channel.EndListActivitiesByCriteria(result);
        }
        
        private System.IAsyncResult OnBeginListActivitiesByCriteria(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ActivityCriteria criteria = ((RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ActivityCriteria)(inValues[0]));
            return this.BeginListActivitiesByCriteria(criteria, callback, asyncState);
        }
        
        private object[] OnEndListActivitiesByCriteria(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.Activity> retVal = this.EndListActivitiesByCriteria(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListActivitiesByCriteriaCompleted(object state) {
            if ((this.ListActivitiesByCriteriaCompleted != null)) {
                System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.MyActivityCatalog>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.MyActivityCatalog>.InvokeAsyncCompletedEventArgs)(state));
                this.ListActivitiesByCriteriaCompleted(this, new RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ListActivitiesByCriteriaCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListActivitiesByCriteriaAsync(RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ActivityCriteria criteria) {
            this.ListActivitiesByCriteriaAsync(criteria, null);
        }
        
        public void ListActivitiesByCriteriaAsync(RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ActivityCriteria criteria, object userState) {
            if ((this.onBeginListActivitiesByCriteriaDelegate == null)) {
                this.onBeginListActivitiesByCriteriaDelegate = new System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.MyActivityCatalog>.BeginOperationDelegate(this.OnBeginListActivitiesByCriteria);
            }
            if ((this.onEndListActivitiesByCriteriaDelegate == null)) {
                this.onEndListActivitiesByCriteriaDelegate = new System.ServiceModel.ClientBase<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.MyActivityCatalog>.EndOperationDelegate(this.OnEndListActivitiesByCriteria);
            }
            if ((this.onListActivitiesByCriteriaCompletedDelegate == null)) {
                this.onListActivitiesByCriteriaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListActivitiesByCriteriaCompleted);
            }
            base.InvokeAsync(this.onBeginListActivitiesByCriteriaDelegate, new object[] {
                        criteria}, this.onEndListActivitiesByCriteriaDelegate, this.onListActivitiesByCriteriaCompletedDelegate, userState);
        }
    }
}


namespace RenroMex.Crm.Core.Wpf.ActivityCatalogReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ActivityCatalogReference.MyActivityCatalog")]
    public interface MyActivityCatalog {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyActivityCatalog/ListActivitiesByCriteria", ReplyAction="http://tempuri.org/MyActivityCatalog/ListActivitiesByCriteriaResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.Activity> ListActivitiesByCriteria(RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ActivityCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyActivityCatalog/ListActivitiesByCriteria", ReplyAction="http://tempuri.org/MyActivityCatalog/ListActivitiesByCriteriaResponse")]
        System.IAsyncResult BeginListActivitiesByCriteria(RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ActivityCriteria criteria, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.Activity> EndListActivitiesByCriteria(System.IAsyncResult result);
    }
}

