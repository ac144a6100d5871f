namespace RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityT2SearchTextCriteria", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Decisions" +
        "")]
    [System.SerializableAttribute()]
    public partial class EntityT2SearchTextCriteria : RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.SearchTextCriteria {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> AccountGuidsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> OwnerUserGuidsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<string> StatusesField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> OwnerUserGuids {
            get {
                return this.OwnerUserGuidsField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerUserGuidsField, value) != true)) {
                    this.OwnerUserGuidsField = value;
                    this.RaisePropertyChanged("OwnerUserGuids");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> Statuses {
            get {
                return this.StatusesField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusesField, value) != true)) {
                    this.StatusesField = value;
                    this.RaisePropertyChanged("Statuses");
                }
            }
        }
    }
}
