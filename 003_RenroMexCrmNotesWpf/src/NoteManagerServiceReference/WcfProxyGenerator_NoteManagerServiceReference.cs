using System;
using System.Collections.Generic;
using System.Linq;
using RenroMex.Wpf.Infrastructure.Extensions;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference {
    /// <summary>
    /// Implementation of the RenroMex.Crm.Notes.Model.Operation.CustomEntityT1 type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomEntityT1", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation" +
        "")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CustomObject>))]
    public class CustomEntityT1 : RenroMex.Kernel.Domain.EntityT1, RenroMex.Wpf.Infrastructure.Extensions.ICopy<RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.CustomEntityT1>, RenroMex.Crm.Notes.Wpf.Model.ICustomObject, RenroMex.Crm.Notes.Wpf.Model.ICustomObjectHolder, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, object> PropertiesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        /// <summary>
        /// The static solution-defined properties of the entity.
        /// </summary>
        static CustomEntityT1()
        {
            PredefinedProperties = Kernel.Common.TypeHelper.GetPublicPropertyInfos(typeof(RenroMex.Kernel.Domain.EntityT1), new string[0]);
        }
        
        /// <summary>
        /// The default implementation of the constructor
        /// </summary>
        public CustomEntityT1() : 
                base(new System.Guid())
        {
        }
        
        public CustomEntityT1(System.Guid id, string type) : 
                base(id)
        {
            Type = type;
        }
        
        protected override System.ComponentModel.PropertyChangedEventHandler GetPropertyChanged()
        {
            return this.propertyChangedHandler;
        }
        
        public override RenroMex.Kernel.Relationships.EntityInfo EntityInfo
        {
            get
            {
                return new RenroMex.Kernel.Relationships.EntityInfo(this.Id, this.Type);
            }
        }
        
        public object this[string propertyKey]
        {
            get
            {
                var property = PredefinedProperties.SafeGetValue(propertyKey);
                return property == null ?
                           Properties.SafeGetValue(propertyKey) :
                           property.GetValue(this, null);
            }
            set
            {
                var property = PredefinedProperties.SafeGetValue(propertyKey);
                if (property != null)
                    property.SetValue(this, value, null);
                else
                {
                    EnsureProperties();
                    Properties[propertyKey] = value;
                    RaisePropertyChanged(propertyKey);
                }
            }
        }
        
        private static System.Collections.Generic.IDictionary<string, System.Reflection.PropertyInfo> PredefinedProperties
        {
            get;
            set;
        }
        
        private void EnsureProperties()
        {
            if (Properties == null) Properties = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
        }
        
        public T Get<T>(string propertyKey)
        {
            object value = this[propertyKey];
            return value is T ? (T) value : default(T);
        }
        
        public CustomEntityT1 Copy()
        {
            return this.DeepClone();
        }
        
        public CustomObject CustomValue
        {
            get
            {
                return new CustomObject()
                {
                    Id = this.Id,
                    Type = this.Type,
                    Properties = PredefinedProperties.Select(kv => new KeyValuePair<string, object>(kv.Key, kv.Value.GetValue(this, null))).Concat(Properties ?? new Dictionary<string, object>()).ToDictionary(StringComparer.InvariantCultureIgnoreCase) as Dictionary<string, object>,
                };
            }
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, object> Properties
        {
            get
            {
                return this.PropertiesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PropertiesField, value) != true))
                {
                    this.PropertiesField = value;
                    this.RaisePropertyChanged("Properties");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TypeField, value) != true))
                {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                }
                while ((current != previous));
            }
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <summary>
        /// Raises the PropertyChanged event for the specified property.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
            if ((handler != null))
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Implementation of the RenroMex.Crm.Notes.Model.Operation.EntityT2Extended type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityT2Extended", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation" +
        "")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Case))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.CustomEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Followup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Note))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.SalesCall))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Opportunity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Task))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Quote))]
    public class EntityT2Extended : RenroMex.Kernel.Domain.EntityT2, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> LinkedEquipmentGuidsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, object> PropertiesField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        /// <summary>
        /// The default implementation of the constructor
        /// </summary>
        public EntityT2Extended() : 
                base(new System.Guid())
        {
        }
        
        public EntityT2Extended(System.Guid id) : 
                base(new System.Guid())
        {
            this.Id = id;
        }
        
        protected override System.ComponentModel.PropertyChangedEventHandler GetPropertyChanged()
        {
            return this.propertyChangedHandler;
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> LinkedEquipmentGuids
        {
            get
            {
                return this.LinkedEquipmentGuidsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LinkedEquipmentGuidsField, value) != true))
                {
                    this.LinkedEquipmentGuidsField = value;
                    this.RaisePropertyChanged("LinkedEquipmentGuids");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, object> Properties
        {
            get
            {
                return this.PropertiesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PropertiesField, value) != true))
                {
                    this.PropertiesField = value;
                    this.RaisePropertyChanged("Properties");
                }
            }
        }
        
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                }
                while ((current != previous));
            }
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <summary>
        /// Raises the PropertyChanged event for the specified property.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
            if ((handler != null))
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Implementation of the RenroMex.Crm.Notes.Model.Operation.RenbeFenWorksheet type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RenbeFenWorksheet", Namespace="http://schemas.datacontract.org/2004/07/RenroMex.Crm.Notes.Model.Operation" +
        "")]
    [System.SerializableAttribute()]
    public class RenbeFenWorksheet : RenroMex.Kernel.Domain.EntityT2, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        /// <summary>
        /// The default implementation of the constructor
        /// </summary>
        public RenbeFenWorksheet() : 
                base(new System.Guid())
        {
        }
        
        protected override System.ComponentModel.PropertyChangedEventHandler GetPropertyChanged()
        {
            return this.propertyChangedHandler;
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                }
                while ((current != previous));
            }
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler current = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <summary>
        /// Raises the PropertyChanged event for the specified property.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
            if ((handler != null))
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
