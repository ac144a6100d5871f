namespace RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Followup", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operatio" +
        "n")]
    [System.SerializableAttribute()]
    public class Followup : RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.EntityT2Extended {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FollowupTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> LocationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OfferField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ReviewDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> ReviewerUserGuidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid SenderGuidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateNameField;
        
        public override System.DateTime EffectiveDateTime {
            get;
            set;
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
        public string FollowupType {
            get {
                return this.FollowupTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.FollowupTypeField, value) != true)) {
                    this.FollowupTypeField = value;
                    this.RaisePropertyChanged("FollowupType");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ReviewDateTime {
            get {
                return this.ReviewDateTimeField;
            }
            set {
                if ((this.ReviewDateTimeField.Equals(value) != true)) {
                    this.ReviewDateTimeField = value;
                    this.RaisePropertyChanged("ReviewDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ReviewerUserGuid {
            get {
                return this.ReviewerUserGuidField;
            }
            set {
                if ((this.ReviewerUserGuidField.Equals(value) != true)) {
                    this.ReviewerUserGuidField = value;
                    this.RaisePropertyChanged("ReviewerUserGuid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SenderGuid {
            get {
                return this.SenderGuidField;
            }
            set {
                if ((this.SenderGuidField.Equals(value) != true)) {
                    this.SenderGuidField = value;
                    this.RaisePropertyChanged("SenderGuid");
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
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomEntity", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operatio" +
        "n")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.CustomObject>))]
    [System.SerializableAttribute()]
    public class CustomEntity : RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.EntityT2Extended, RenroMex.Wpf.Infrastructure.Extensions.ICopy<RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.CustomEntity>, RenroMex.Crm.Notes.Wpf.Model.ICustomObjectHolder {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
        private static System.Collections.Generic.IDictionary<string, System.Reflection.PropertyInfo> PredefinedProperties {
            get;
            set;
        }
        
        static CustomEntity() {
            PredefinedProperties = RenroMex.Kernel.Common.TypeHelper.GetPublicPropertyInfos(typeof(RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.EntityT2Extended), new string[0]);
        }
        
        public CustomEntity() {
        }
        
        public CustomEntity(System.Guid id, string type) : base(id) {
            this.Type = type;
        }
        
        public override RenroMex.Kernel.Relationships.EntityInfo EntityInfo {
            get {
                return new RenroMex.Kernel.Relationships.EntityInfo(this.Id, this.Type);
            }
        }
        
        public object this[string propertyKey] {
            get {
                System.Reflection.PropertyInfo property = Zalsania.Kernel.Extensions.DictionaryExtensions.SafeGetValue<string, System.Reflection.PropertyInfo>(PredefinedProperties, propertyKey, null, null);
                if ((property == null)) {
                    return Zalsania.Kernel.Extensions.DictionaryExtensions.SafeGetValue<string, object>(this.Properties, propertyKey, null, null);
                }
                return property.GetValue(this, null);
            }
            set {
                System.Reflection.PropertyInfo property = Zalsania.Kernel.Extensions.DictionaryExtensions.SafeGetValue<string, System.Reflection.PropertyInfo>(PredefinedProperties, propertyKey, null, null);
                if ((property != null)) {
                    property.SetValue(this, value, null);
                    return;
                }
                this.EnsureProperties();
                this.Properties[propertyKey] = value;
                this.RaisePropertyChanged(propertyKey);
            }
        }
        
        private void EnsureProperties() {
            if ((this.Properties == null)) {
                this.Properties = new System.Collections.Generic.Dictionary<string, object>(System.StringComparer.InvariantCultureIgnoreCase);
            }
        }
        
        public RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.CustomEntity Copy() {
            return RenroMex.Wpf.Infrastructure.Extensions.CopyExtension.DeepClone<RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.CustomEntity>(this);
        }
        
        public RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.CustomObject CustomValue {
            get {
                System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>> predefinedValues = System.Linq.Enumerable.Select<System.Collections.Generic.KeyValuePair<string, System.Reflection.PropertyInfo>, System.Collections.Generic.KeyValuePair<string, object>>(
                    PredefinedProperties,
                    kv => new System.Collections.Generic.KeyValuePair<string, object>(kv.Key, kv.Value.GetValue(this, null)));
                System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>> allValues = System.Linq.Enumerable.Concat<System.Collections.Generic.KeyValuePair<string, object>>(
                    predefinedValues,
                    this.Properties ?? new System.Collections.Generic.Dictionary<string, object>());
                return new RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.CustomObject() {
                    Id = this.Id,
                    Type = this.Type,
                    Properties = Zalsania.Kernel.Extensions.DictionaryExtensions.ToDictionary<string, object>(allValues, System.StringComparer.InvariantCultureIgnoreCase) as System.Collections.Generic.Dictionary<string, object>
                };
            }
        }
        
        public override System.DateTime EffectiveDateTime {
            get {
                return this.CreateDateTime;
            }
        }
        
        public override System.DateTime ActionDateTime {
            get {
                return this.CreateDateTime;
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
    }
}
