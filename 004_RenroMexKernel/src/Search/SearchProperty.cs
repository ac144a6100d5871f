/*
 * Describes one searchable property of an entity as a data contract: its key, display name, type,
 * default operation, possible values and two visibility flags. Every setter goes through the
 * inherited ObservableObject Set helper, passing a lambda that names the property. The copy
 * constructor reads each public property of another instance and assigns it through those same
 * setters. A new instance starts with IsKeyVisible true and every other member at its type
 * default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using RenroMex.Kernel.Domain;

namespace RenroMex.Kernel.Search
{
    [DataContract]
    public class SearchProperty : ObservableObject
    {
        private string defaultOperation;

        private string displayName;

        private string entityName;

        private bool isFixed;

        /// <summary>
        /// Starts true, so the parameterless constructor leaves keys visible unless a caller turns
        /// them off.
        /// </summary>
        private bool isKeyVisible = true;

        private IDictionary<string, string> possibleValues;

        private string propertyKey;

        private string type;

        public SearchProperty()
        {
        }

        /// <summary>
        /// Copies through the setters rather than the fields, so the Set helper runs for each of
        /// the eight values. A null argument throws on the first property read.
        /// </summary>
        public SearchProperty(SearchProperty searchProperty)
        {
            DefaultOperation = searchProperty.DefaultOperation;
            DisplayName = searchProperty.DisplayName;
            EntityName = searchProperty.EntityName;
            IsKeyVisible = searchProperty.IsKeyVisible;
            IsFixed = searchProperty.IsFixed;
            PropertyKey = searchProperty.PropertyKey;
            PossibleValues = searchProperty.PossibleValues;
            Type = searchProperty.Type;
        }

        [DataMember]
        public string DefaultOperation
        {
            get { return defaultOperation; }
            set { Set(() => DefaultOperation, ref defaultOperation, value); }
        }
        [DataMember]
        public string DisplayName
        {
            get { return displayName; }
            set { Set(() => DisplayName, ref displayName, value); }
        }
        [DataMember]
        public string EntityName
        {
            get { return entityName; }
            set { Set(() => EntityName, ref entityName, value); }
        }

        [DataMember]
        public bool IsKeyVisible
        {
            get { return isKeyVisible; }
            set { Set(() => IsKeyVisible, ref isKeyVisible, value); }
        }

        [DataMember]
        public bool IsFixed
        {
            get { return isFixed; }
            set { Set(() => IsFixed, ref isFixed, value); }
        }

        [DataMember]
        public IDictionary<string, string> PossibleValues
        {
            get { return possibleValues; }
            set { Set(() => PossibleValues, ref possibleValues, value); }
        }

        [DataMember]
        public string PropertyKey
        {
            get { return propertyKey; }
            set { Set(() => PropertyKey, ref propertyKey, value); }
        }
        [DataMember]
        public string Type
        {
            get { return type; }
            set { Set(() => Type, ref type, value); }
        }
    }
}
