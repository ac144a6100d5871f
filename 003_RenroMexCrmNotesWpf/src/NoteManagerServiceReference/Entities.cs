namespace RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Note", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class Note : RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.EntityT2Extended {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime NoteDateTimeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NoteDateTime {
            get {
                return this.NoteDateTimeField;
            }
            set {
                if ((this.NoteDateTimeField.Equals(value) != true)) {
                    this.NoteDateTimeField = value;
                    this.RaisePropertyChanged("NoteDateTime");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Task", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class Task : RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.EntityT2Extended {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime BeginDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CompletedByUserGuidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> CompletedDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCompletedField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BeginDateTime {
            get {
                return this.BeginDateTimeField;
            }
            set {
                if ((this.BeginDateTimeField.Equals(value) != true)) {
                    this.BeginDateTimeField = value;
                    this.RaisePropertyChanged("BeginDateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CompletedByUserGuid {
            get {
                return this.CompletedByUserGuidField;
            }
            set {
                if ((this.CompletedByUserGuidField.Equals(value) != true)) {
                    this.CompletedByUserGuidField = value;
                    this.RaisePropertyChanged("CompletedByUserGuid");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CompletedDateTime {
            get {
                return this.CompletedDateTimeField;
            }
            set {
                if ((this.CompletedDateTimeField.Equals(value) != true)) {
                    this.CompletedDateTimeField = value;
                    this.RaisePropertyChanged("CompletedDateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCompleted {
            get {
                return this.IsCompletedField;
            }
            set {
                if ((this.IsCompletedField.Equals(value) != true)) {
                    this.IsCompletedField = value;
                    this.RaisePropertyChanged("IsCompleted");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Case", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class Case : RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.EntityT2Extended {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CategoryKeyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> CloseDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CompletedByUserGuidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> CompletedDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long DurationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HorsepowerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsBillableField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MakeModelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResolutionField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CategoryKey {
            get {
                return this.CategoryKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.CategoryKeyField, value) != true)) {
                    this.CategoryKeyField = value;
                    this.RaisePropertyChanged("CategoryKey");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CloseDateTime {
            get {
                return this.CloseDateTimeField;
            }
            set {
                if ((this.CloseDateTimeField.Equals(value) != true)) {
                    this.CloseDateTimeField = value;
                    this.RaisePropertyChanged("CloseDateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CompletedByUserGuid {
            get {
                return this.CompletedByUserGuidField;
            }
            set {
                if ((this.CompletedByUserGuidField.Equals(value) != true)) {
                    this.CompletedByUserGuidField = value;
                    this.RaisePropertyChanged("CompletedByUserGuid");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CompletedDateTime {
            get {
                return this.CompletedDateTimeField;
            }
            set {
                if ((this.CompletedDateTimeField.Equals(value) != true)) {
                    this.CompletedDateTimeField = value;
                    this.RaisePropertyChanged("CompletedDateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Duration {
            get {
                return this.DurationField;
            }
            set {
                if ((this.DurationField.Equals(value) != true)) {
                    this.DurationField = value;
                    this.RaisePropertyChanged("Duration");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Horsepower {
            get {
                return this.HorsepowerField;
            }
            set {
                if ((object.ReferenceEquals(this.HorsepowerField, value) != true)) {
                    this.HorsepowerField = value;
                    this.RaisePropertyChanged("Horsepower");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsBillable {
            get {
                return this.IsBillableField;
            }
            set {
                if ((this.IsBillableField.Equals(value) != true)) {
                    this.IsBillableField = value;
                    this.RaisePropertyChanged("IsBillable");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MakeModel {
            get {
                return this.MakeModelField;
            }
            set {
                if ((object.ReferenceEquals(this.MakeModelField, value) != true)) {
                    this.MakeModelField = value;
                    this.RaisePropertyChanged("MakeModel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Resolution {
            get {
                return this.ResolutionField;
            }
            set {
                if ((object.ReferenceEquals(this.ResolutionField, value) != true)) {
                    this.ResolutionField = value;
                    this.RaisePropertyChanged("Resolution");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Opportunity", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class Opportunity : RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.EntityT2Extended {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AmountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> CloseDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CompletedByUserGuidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> CompletedDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EquipmentCategoryKeyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasQuotesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MakeModelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ProbabilityField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CloseDateTime {
            get {
                return this.CloseDateTimeField;
            }
            set {
                if ((this.CloseDateTimeField.Equals(value) != true)) {
                    this.CloseDateTimeField = value;
                    this.RaisePropertyChanged("CloseDateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CompletedByUserGuid {
            get {
                return this.CompletedByUserGuidField;
            }
            set {
                if ((this.CompletedByUserGuidField.Equals(value) != true)) {
                    this.CompletedByUserGuidField = value;
                    this.RaisePropertyChanged("CompletedByUserGuid");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CompletedDateTime {
            get {
                return this.CompletedDateTimeField;
            }
            set {
                if ((this.CompletedDateTimeField.Equals(value) != true)) {
                    this.CompletedDateTimeField = value;
                    this.RaisePropertyChanged("CompletedDateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EquipmentCategoryKey {
            get {
                return this.EquipmentCategoryKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.EquipmentCategoryKeyField, value) != true)) {
                    this.EquipmentCategoryKeyField = value;
                    this.RaisePropertyChanged("EquipmentCategoryKey");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasQuotes {
            get {
                return this.HasQuotesField;
            }
            set {
                if ((this.HasQuotesField.Equals(value) != true)) {
                    this.HasQuotesField = value;
                    this.RaisePropertyChanged("HasQuotes");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MakeModel {
            get {
                return this.MakeModelField;
            }
            set {
                if ((object.ReferenceEquals(this.MakeModelField, value) != true)) {
                    this.MakeModelField = value;
                    this.RaisePropertyChanged("MakeModel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Probability {
            get {
                return this.ProbabilityField;
            }
            set {
                if ((this.ProbabilityField.Equals(value) != true)) {
                    this.ProbabilityField = value;
                    this.RaisePropertyChanged("Probability");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Source {
            get {
                return this.SourceField;
            }
            set {
                if ((object.ReferenceEquals(this.SourceField, value) != true)) {
                    this.SourceField = value;
                    this.RaisePropertyChanged("Source");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SalesCall", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class SalesCall : RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.EntityT2Extended {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime BeginDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> CompletedByUserGuidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> CompletedDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EndDateTimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCompletedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> LocationIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OfferField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BeginDateTime {
            get {
                return this.BeginDateTimeField;
            }
            set {
                if ((this.BeginDateTimeField.Equals(value) != true)) {
                    this.BeginDateTimeField = value;
                    this.RaisePropertyChanged("BeginDateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CompletedByUserGuid {
            get {
                return this.CompletedByUserGuidField;
            }
            set {
                if ((this.CompletedByUserGuidField.Equals(value) != true)) {
                    this.CompletedByUserGuidField = value;
                    this.RaisePropertyChanged("CompletedByUserGuid");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CompletedDateTime {
            get {
                return this.CompletedDateTimeField;
            }
            set {
                if ((this.CompletedDateTimeField.Equals(value) != true)) {
                    this.CompletedDateTimeField = value;
                    this.RaisePropertyChanged("CompletedDateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndDateTime {
            get {
                return this.EndDateTimeField;
            }
            set {
                if ((this.EndDateTimeField.Equals(value) != true)) {
                    this.EndDateTimeField = value;
                    this.RaisePropertyChanged("EndDateTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCompleted {
            get {
                return this.IsCompletedField;
            }
            set {
                if ((this.IsCompletedField.Equals(value) != true)) {
                    this.IsCompletedField = value;
                    this.RaisePropertyChanged("IsCompleted");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> LocationId {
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Offer {
            get {
                return this.OfferField;
            }
            set {
                if ((object.ReferenceEquals(this.OfferField, value) != true)) {
                    this.OfferField = value;
                    this.RaisePropertyChanged("Offer");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Quote", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class Quote : RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.EntityT2Extended {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Attachment", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class Attachment : RenroMex.Kernel.Domain.Entity<System.Guid>, System.Runtime.Serialization.IExtensibleDataObject {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomObject", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class CustomObject : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, object> PropertiesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;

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
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, object> Properties {
            get {
                return this.PropertiesField;
            }
            set {
                if ((object.ReferenceEquals(this.PropertiesField, value) != true)) {
                    this.PropertiesField = value;
                    this.RaisePropertyChanged("Properties");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Target", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class Target : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Appointment", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class Appointment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="EquipmentBase", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class EquipmentBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchSchedule", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation")]
    [System.SerializableAttribute()]
    public partial class SearchSchedule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
