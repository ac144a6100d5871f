namespace RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StartUpData", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Dto")]
    [System.SerializableAttribute()]
    public class StartUpData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.AlertTemplate> AlertTemplatesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AmazonBucketNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.Status> CaseActiveStatusesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<int, string> EntityLocationTypesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.EntityLocation> EntityLocationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.EntityMetadata> EntityMetadatasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.Status>> EntityStatusesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.JdQuoteStatus> JdQuoteStatusesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.JdQuoteType> JdQuoteTypesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<string> MasterSalesMenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.Status> OpportunityActiveStatusesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.Status> OpportunityStatusesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, string> PossibleOperationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchOperatorPossibleValue> PossibleValuesForOperationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<string> SalesMenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<string, string>> SalespersonsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchCriteriaValueDelimiterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchNullValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchProperty> SearchPropertiesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SearchResultLimitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShouldCastToDbTypesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.Status> TargetStatusesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.KeyValuePair> TargetTypesField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.AlertTemplate> AlertTemplates {
            get {
                return this.AlertTemplatesField;
            }
            set {
                if ((object.ReferenceEquals(this.AlertTemplatesField, value) != true)) {
                    this.AlertTemplatesField = value;
                    this.RaisePropertyChanged("AlertTemplates");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AmazonBucketName {
            get {
                return this.AmazonBucketNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AmazonBucketNameField, value) != true)) {
                    this.AmazonBucketNameField = value;
                    this.RaisePropertyChanged("AmazonBucketName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.Status> CaseActiveStatuses {
            get {
                return this.CaseActiveStatusesField;
            }
            set {
                if ((object.ReferenceEquals(this.CaseActiveStatusesField, value) != true)) {
                    this.CaseActiveStatusesField = value;
                    this.RaisePropertyChanged("CaseActiveStatuses");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<int, string> EntityLocationTypes {
            get {
                return this.EntityLocationTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityLocationTypesField, value) != true)) {
                    this.EntityLocationTypesField = value;
                    this.RaisePropertyChanged("EntityLocationTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.EntityLocation> EntityLocations {
            get {
                return this.EntityLocationsField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityLocationsField, value) != true)) {
                    this.EntityLocationsField = value;
                    this.RaisePropertyChanged("EntityLocations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.EntityMetadata> EntityMetadatas {
            get {
                return this.EntityMetadatasField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityMetadatasField, value) != true)) {
                    this.EntityMetadatasField = value;
                    this.RaisePropertyChanged("EntityMetadatas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.Status>> EntityStatuses {
            get {
                return this.EntityStatusesField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityStatusesField, value) != true)) {
                    this.EntityStatusesField = value;
                    this.RaisePropertyChanged("EntityStatuses");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.JdQuoteStatus> JdQuoteStatuses {
            get {
                return this.JdQuoteStatusesField;
            }
            set {
                if ((object.ReferenceEquals(this.JdQuoteStatusesField, value) != true)) {
                    this.JdQuoteStatusesField = value;
                    this.RaisePropertyChanged("JdQuoteStatuses");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.JdQuoteType> JdQuoteTypes {
            get {
                return this.JdQuoteTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.JdQuoteTypesField, value) != true)) {
                    this.JdQuoteTypesField = value;
                    this.RaisePropertyChanged("JdQuoteTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> MasterSalesMen {
            get {
                return this.MasterSalesMenField;
            }
            set {
                if ((object.ReferenceEquals(this.MasterSalesMenField, value) != true)) {
                    this.MasterSalesMenField = value;
                    this.RaisePropertyChanged("MasterSalesMen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.Status> OpportunityActiveStatuses {
            get {
                return this.OpportunityActiveStatusesField;
            }
            set {
                if ((object.ReferenceEquals(this.OpportunityActiveStatusesField, value) != true)) {
                    this.OpportunityActiveStatusesField = value;
                    this.RaisePropertyChanged("OpportunityActiveStatuses");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.Status> OpportunityStatuses {
            get {
                return this.OpportunityStatusesField;
            }
            set {
                if ((object.ReferenceEquals(this.OpportunityStatusesField, value) != true)) {
                    this.OpportunityStatusesField = value;
                    this.RaisePropertyChanged("OpportunityStatuses");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> PossibleOperations {
            get {
                return this.PossibleOperationsField;
            }
            set {
                if ((object.ReferenceEquals(this.PossibleOperationsField, value) != true)) {
                    this.PossibleOperationsField = value;
                    this.RaisePropertyChanged("PossibleOperations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchOperatorPossibleValue> PossibleValuesForOperation {
            get {
                return this.PossibleValuesForOperationField;
            }
            set {
                if ((object.ReferenceEquals(this.PossibleValuesForOperationField, value) != true)) {
                    this.PossibleValuesForOperationField = value;
                    this.RaisePropertyChanged("PossibleValuesForOperation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> SalesMen {
            get {
                return this.SalesMenField;
            }
            set {
                if ((object.ReferenceEquals(this.SalesMenField, value) != true)) {
                    this.SalesMenField = value;
                    this.RaisePropertyChanged("SalesMen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<string, string>> Salespersons {
            get {
                return this.SalespersonsField;
            }
            set {
                if ((object.ReferenceEquals(this.SalespersonsField, value) != true)) {
                    this.SalespersonsField = value;
                    this.RaisePropertyChanged("Salespersons");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchCriteriaValueDelimiter {
            get {
                return this.SearchCriteriaValueDelimiterField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchCriteriaValueDelimiterField, value) != true)) {
                    this.SearchCriteriaValueDelimiterField = value;
                    this.RaisePropertyChanged("SearchCriteriaValueDelimiter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchNullValue {
            get {
                return this.SearchNullValueField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchNullValueField, value) != true)) {
                    this.SearchNullValueField = value;
                    this.RaisePropertyChanged("SearchNullValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchProperty> SearchProperties {
            get {
                return this.SearchPropertiesField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchPropertiesField, value) != true)) {
                    this.SearchPropertiesField = value;
                    this.RaisePropertyChanged("SearchProperties");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SearchResultLimit {
            get {
                return this.SearchResultLimitField;
            }
            set {
                if ((this.SearchResultLimitField.Equals(value) != true)) {
                    this.SearchResultLimitField = value;
                    this.RaisePropertyChanged("SearchResultLimit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShouldCastToDbTypes {
            get {
                return this.ShouldCastToDbTypesField;
            }
            set {
                if ((this.ShouldCastToDbTypesField.Equals(value) != true)) {
                    this.ShouldCastToDbTypesField = value;
                    this.RaisePropertyChanged("ShouldCastToDbTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.Status> TargetStatuses {
            get {
                return this.TargetStatusesField;
            }
            set {
                if ((object.ReferenceEquals(this.TargetStatusesField, value) != true)) {
                    this.TargetStatusesField = value;
                    this.RaisePropertyChanged("TargetStatuses");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.KeyValuePair> TargetTypes {
            get {
                return this.TargetTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.TargetTypesField, value) != true)) {
                    this.TargetTypesField = value;
                    this.RaisePropertyChanged("TargetTypes");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AlertTemplate", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operati" +
        "on")]
    [System.SerializableAttribute()]
    public class AlertTemplate : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid TemplateGuidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateNameField;
        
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
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateAction {
            get {
                return this.TemplateActionField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateActionField, value) != true)) {
                    this.TemplateActionField = value;
                    this.RaisePropertyChanged("TemplateAction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateDescription {
            get {
                return this.TemplateDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateDescriptionField, value) != true)) {
                    this.TemplateDescriptionField = value;
                    this.RaisePropertyChanged("TemplateDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid TemplateGuid {
            get {
                return this.TemplateGuidField;
            }
            set {
                if ((this.TemplateGuidField.Equals(value) != true)) {
                    this.TemplateGuidField = value;
                    this.RaisePropertyChanged("TemplateGuid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateName {
            get {
                return this.TemplateNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateNameField, value) != true)) {
                    this.TemplateNameField = value;
                    this.RaisePropertyChanged("TemplateName");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="KeyValuePair", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operati" +
        "on")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.PropertyPossibleValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.ReplacementPropertyPossibleValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.Status))]
    public class KeyValuePair : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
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
        public string Key {
            get {
                return this.KeyField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyField, value) != true)) {
                    this.KeyField = value;
                    this.RaisePropertyChanged("Key");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Status", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operati" +
        "on")]
    [System.SerializableAttribute()]
    public class Status : RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.KeyValuePair {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActionableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsProtectedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<string> TagsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActionable {
            get {
                return this.IsActionableField;
            }
            set {
                if ((this.IsActionableField.Equals(value) != true)) {
                    this.IsActionableField = value;
                    this.RaisePropertyChanged("IsActionable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                if ((this.IsActiveField.Equals(value) != true)) {
                    this.IsActiveField = value;
                    this.RaisePropertyChanged("IsActive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool IsProtected {
            get {
                return this.IsProtectedField;
            }
            set {
                if ((this.IsProtectedField.Equals(value) != true)) {
                    this.IsProtectedField = value;
                    this.RaisePropertyChanged("IsProtected");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> Tags {
            get {
                return this.TagsField;
            }
            set {
                if ((object.ReferenceEquals(this.TagsField, value) != true)) {
                    this.TagsField = value;
                    this.RaisePropertyChanged("Tags");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityLocation", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operati" +
        "on")]
    [System.SerializableAttribute()]
    public class EntityLocation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EntityLocationTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LocationIdField;
        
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
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EntityLocationTypeId {
            get {
                return this.EntityLocationTypeIdField;
            }
            set {
                if ((this.EntityLocationTypeIdField.Equals(value) != true)) {
                    this.EntityLocationTypeIdField = value;
                    this.RaisePropertyChanged("EntityLocationTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LocationId {
            get {
                return this.LocationIdField;
            }
            set {
                if ((this.LocationIdField.Equals(value) != true)) {
                    this.LocationIdField = value;
                    this.RaisePropertyChanged("LocationId");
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
