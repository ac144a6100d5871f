namespace RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ObjectMetadata", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Dto")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.EntityMetadata))]
    public partial class ObjectMetadata : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, string> AdditionalPropertiesMapField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCustomField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.ObjectMetadata> NestedMetadatasField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.PropertyGroup> PropertyGroupsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.PropertyMetadata> PropertyMetadatasField;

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
        public System.Collections.Generic.Dictionary<string, string> AdditionalPropertiesMap {
            get {
                return this.AdditionalPropertiesMapField;
            }
            set {
                if ((object.ReferenceEquals(this.AdditionalPropertiesMapField, value) != true)) {
                    this.AdditionalPropertiesMapField = value;
                    this.RaisePropertyChanged("AdditionalPropertiesMap");
                }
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
        public bool IsCustom {
            get {
                return this.IsCustomField;
            }
            set {
                if ((this.IsCustomField.Equals(value) != true)) {
                    this.IsCustomField = value;
                    this.RaisePropertyChanged("IsCustom");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.ObjectMetadata> NestedMetadatas {
            get {
                return this.NestedMetadatasField;
            }
            set {
                if ((object.ReferenceEquals(this.NestedMetadatasField, value) != true)) {
                    this.NestedMetadatasField = value;
                    this.RaisePropertyChanged("NestedMetadatas");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectType {
            get {
                return this.ObjectTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ObjectTypeField, value) != true)) {
                    this.ObjectTypeField = value;
                    this.RaisePropertyChanged("ObjectType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.PropertyGroup> PropertyGroups {
            get {
                return this.PropertyGroupsField;
            }
            set {
                if ((object.ReferenceEquals(this.PropertyGroupsField, value) != true)) {
                    this.PropertyGroupsField = value;
                    this.RaisePropertyChanged("PropertyGroups");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.PropertyMetadata> PropertyMetadatas {
            get {
                return this.PropertyMetadatasField;
            }
            set {
                if ((object.ReferenceEquals(this.PropertyMetadatasField, value) != true)) {
                    this.PropertyMetadatasField = value;
                    this.RaisePropertyChanged("PropertyMetadatas");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityMetadata", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Dto")]
    [System.SerializableAttribute()]
    public partial class EntityMetadata : RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.ObjectMetadata {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EntityLevelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IconNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityLevel {
            get {
                return this.EntityLevelField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityLevelField, value) != true)) {
                    this.EntityLevelField = value;
                    this.RaisePropertyChanged("EntityLevel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IconName {
            get {
                return this.IconNameField;
            }
            set {
                if ((object.ReferenceEquals(this.IconNameField, value) != true)) {
                    this.IconNameField = value;
                    this.RaisePropertyChanged("IconName");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PropertyMetadata", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Dto")]
    [System.SerializableAttribute()]
    public partial class PropertyMetadata : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DisplayOrderField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InputMetadataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAttachedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCalculatableField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPredefinedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReadOnlyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRequiredField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsVisibleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.PropertyPossibleValue> PossibleValuesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScriptField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StyleField;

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
        public int DisplayOrder {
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
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true)) {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InputMetadata {
            get {
                return this.InputMetadataField;
            }
            set {
                if ((object.ReferenceEquals(this.InputMetadataField, value) != true)) {
                    this.InputMetadataField = value;
                    this.RaisePropertyChanged("InputMetadata");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAttached {
            get {
                return this.IsAttachedField;
            }
            set {
                if ((this.IsAttachedField.Equals(value) != true)) {
                    this.IsAttachedField = value;
                    this.RaisePropertyChanged("IsAttached");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCalculatable {
            get {
                return this.IsCalculatableField;
            }
            set {
                if ((this.IsCalculatableField.Equals(value) != true)) {
                    this.IsCalculatableField = value;
                    this.RaisePropertyChanged("IsCalculatable");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPredefined {
            get {
                return this.IsPredefinedField;
            }
            set {
                if ((this.IsPredefinedField.Equals(value) != true)) {
                    this.IsPredefinedField = value;
                    this.RaisePropertyChanged("IsPredefined");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReadOnly {
            get {
                return this.IsReadOnlyField;
            }
            set {
                if ((this.IsReadOnlyField.Equals(value) != true)) {
                    this.IsReadOnlyField = value;
                    this.RaisePropertyChanged("IsReadOnly");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRequired {
            get {
                return this.IsRequiredField;
            }
            set {
                if ((this.IsRequiredField.Equals(value) != true)) {
                    this.IsRequiredField = value;
                    this.RaisePropertyChanged("IsRequired");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVisible {
            get {
                return this.IsVisibleField;
            }
            set {
                if ((this.IsVisibleField.Equals(value) != true)) {
                    this.IsVisibleField = value;
                    this.RaisePropertyChanged("IsVisible");
                }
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
        public System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.PropertyPossibleValue> PossibleValues {
            get {
                return this.PossibleValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.PossibleValuesField, value) != true)) {
                    this.PossibleValuesField = value;
                    this.RaisePropertyChanged("PossibleValues");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Script {
            get {
                return this.ScriptField;
            }
            set {
                if ((object.ReferenceEquals(this.ScriptField, value) != true)) {
                    this.ScriptField = value;
                    this.RaisePropertyChanged("Script");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Style {
            get {
                return this.StyleField;
            }
            set {
                if ((object.ReferenceEquals(this.StyleField, value) != true)) {
                    this.StyleField = value;
                    this.RaisePropertyChanged("Style");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PropertyGroup", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Dto")]
    [System.SerializableAttribute()]
    public partial class PropertyGroup : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DisplayOrderField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ParentGroupNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StyleField;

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
        public int DisplayOrder {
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
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true)) {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentGroupName {
            get {
                return this.ParentGroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ParentGroupNameField, value) != true)) {
                    this.ParentGroupNameField = value;
                    this.RaisePropertyChanged("ParentGroupName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Style {
            get {
                return this.StyleField;
            }
            set {
                if ((object.ReferenceEquals(this.StyleField, value) != true)) {
                    this.StyleField = value;
                    this.RaisePropertyChanged("Style");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PropertyPossibleValue", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Dto")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.ReplacementPropertyPossibleValue))]
    public partial class PropertyPossibleValue : RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.KeyValuePair {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<string> TagsField;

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
    [System.Runtime.Serialization.DataContractAttribute(Name="ReplacementPropertyPossibleValue", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Dto")]
    [System.SerializableAttribute()]
    public partial class ReplacementPropertyPossibleValue : RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference.PropertyPossibleValue {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JdQuoteType", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Dto")]
    [System.SerializableAttribute()]
    public partial class JdQuoteType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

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
    [System.Runtime.Serialization.DataContractAttribute(Name="JdQuoteStatus", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Dto")]
    [System.SerializableAttribute()]
    public partial class JdQuoteStatus : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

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
    [System.Runtime.Serialization.DataContractAttribute(Name="PossibleValueDifference", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Dto")]
    [System.SerializableAttribute()]
    public partial class PossibleValueDifference : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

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
