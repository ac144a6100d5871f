namespace RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MyDifference", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Applicati" +
        "on.Services")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Search.SearchCriteriaItem))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<System.Guid>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<int, System.Collections.ObjectModel.ObservableCollection<string>>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Search.SearchCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteriaItem>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<Opportunity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Search.SearchCriteria>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Search.SearchCriteriaParameter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Differences.Difference))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Differences.Difference<object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Differences.Difference<RenroMex.Kernel.Relationships.RelationshipInfo>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SimpleCompoundCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<EntityT2Criteria>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityT2Criteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<OrderParameter>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrderParameter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchTextCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityT2SearchTextCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchScheduleSaveParameter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Note))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityT2Extended))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CustomObject>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SalesCall))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Followup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Opportunity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Case))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Task))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Attachment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Quote))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenbeFenWorksheet))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityInfoWithNotification))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityInfoWithEquipments))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Appointment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomEntityT1))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<EquipmentBase>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EquipmentBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Target))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<Target>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<Case>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TargetCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CustomEntity>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CustomEntityT1>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<Appointment>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<SearchSchedule>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchSchedule))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntitiesWithRelations))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Domain.EntityInfoHolder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Domain.Entity<System.Guid>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Domain.ObservableObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Domain.Entity<string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SimpleCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Relationships.EntityInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Relationships.RelationshipInfo>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Relationships.RelationshipInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Ranges.Range<System.DateTime>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExternalCalendarSettings))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Domain.EntityT1))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExternalCalendarResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Kernel.Domain.EntityT2))]
    public class MyDifference : RenroMex.Kernel.Differences.Difference, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<object> HelperListField;
        
        public MyDifference() {
        }
        
        public MyDifference(System.Collections.Generic.IList<object> toDelete, System.Collections.Generic.IList<object> toAdd) : 
                base(toDelete, toAdd) {
        }
        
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
        public System.Collections.ObjectModel.ObservableCollection<object> HelperList {
            get {
                return this.HelperListField;
            }
            set {
                if ((System.Object.ReferenceEquals(this.HelperListField, value) != true)) {
                    this.HelperListField = value;
                    this.RaisePropertyChanged("HelperList");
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
