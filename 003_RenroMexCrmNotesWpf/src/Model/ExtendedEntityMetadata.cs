/*
 * Wraps entity metadata with the extra data the notes UI needs: an icon, localized copies of the
 * entity's statuses and locations, a default status and a default location id taken from an
 * application setting. The three-argument constructor derives all of these. The copy constructor,
 * which Copy uses, assigns the same list and dictionary references, so the original and the copy
 * share those collections. IsActiveStatus and IsActive look statuses up by key, ignoring case.
 */
using System.Collections.Generic;
using System.Linq;
using RenroMex.Crm.Model.Notes;
using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;
using RenroMex.Kernel.Domain;
using RenroMex.Kernel.Extensions;
using RenroMex.Kernel.UI;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.Model
{
    public class ExtendedEntityMetadata : ExtendedObjectMetadata
    {
        /// <summary>
        /// Copies references only, so the Locations, StatusList and Statuses collections are shared
        /// with the source object.
        /// </summary>
        public ExtendedEntityMetadata(ExtendedEntityMetadata extendedEntityMetadata)
            : base(extendedEntityMetadata)
        {
            EntityIcon          = extendedEntityMetadata.EntityIcon;
            Locations           = extendedEntityMetadata.Locations;
            Statuses            = extendedEntityMetadata.Statuses;
            StatusList          = extendedEntityMetadata.StatusList;
            DefaultStatus       = extendedEntityMetadata.DefaultStatus;
            DefaultLocationId   = extendedEntityMetadata.DefaultLocationId;
        }

        /// <summary>
        /// Sets only base state. The icon, the collections and the defaults stay unset until the
        /// three-argument constructor fills them.
        /// </summary>
        public ExtendedEntityMetadata(EntityMetadata metadata)
            : base(metadata)
        { }

        public ExtendedEntityMetadata(EntityMetadata metadata, IEnumerable<Status> statuses, IEnumerable<EntityLocation> locations)
            : this(metadata)
        {
            // A null or empty IconName falls back to "CustomEntityIcon".
            var iconName    = string.IsNullOrEmpty(metadata.IconName)
                              ? "CustomEntityIcon"
                              : metadata.IconName;
        
            EntityIcon      = new EntityIcon(iconName);

            // A null input is treated as empty. Each item is rebuilt through Localized, so the
            // caller's objects are not changed.
            Locations       = (locations ?? new EntityLocation[0]).Select(Localized).ToList();
            // Keys are compared ignoring case, so "Open" and "OPEN" find the same status. Two keys
            // that differ only by case make ToDictionary throw an ArgumentException.
            Statuses        = (statuses ?? new Status[0]).Select(Localized).Select(it => new KeyValuePair<string, Status>(it.Key, it)).ToDictionary(System.StringComparer.InvariantCultureIgnoreCase);
            StatusList      = Statuses.Values.ToList();
            // Takes the key of the first status in StatusList, or null when there are no statuses.
            DefaultStatus   = StatusList.Select(it => it.Key).FirstOrDefault();

            // The setting name is built per object type, for example
            // "RenroMex.Crm.Entity.Note.DefaultLocation" when ObjectType is Note.
            var defaultLocationSetting  = FindSetting("RenroMex.Crm.Entity." + ObjectType + ".DefaultLocation");
            
            // DefaultLocationId stays null when the setting is blank, is not an integer, or names
            // no loaded location. For example, "7" with locations 3 and 7 gives 7, but with only
            // location 3 it gives null.
            if (string.IsNullOrWhiteSpace(defaultLocationSetting))
                return;

            int defaultLocationId;
            if (!int.TryParse(defaultLocationSetting, out defaultLocationId))
                return;

            var defaultLocation = Locations.FirstOrDefault(it => it.LocationId == defaultLocationId);

            if (defaultLocation != null)
                DefaultLocationId   = defaultLocationId;
        }

        public string                   EntityLevel                     { get { return EntityMetadata.EntityLevel; }}
        public int?                     DefaultLocationId               { get; private set; }
        public string                   DefaultStatus                   { get; private set; }
        public EntityIcon               EntityIcon                      { get; private set; }
        public EntityMetadata           EntityMetadata                  { get { return Metadata as EntityMetadata; }}
        public IList<EntityLocation>    Locations                       { get; private set; }
        public IList<Status>            StatusList                      { get; private set; }
        public IDictionary<string,Status> Statuses                      { get; private set; }
        
        protected override ExtendedObjectMetadata Copy() { return new ExtendedEntityMetadata(this); }

        /// <summary>
        /// Returns false for an unknown key as well as for a status whose IsActive is false.
        /// </summary>
        public bool IsActiveStatus(string statusKey) {
            var status = Statuses.SafeGetValue(statusKey);
            return (status != null) && status.IsActive;
        }

        /// <summary>
        /// Builds a new location with a localized Description. The type and location ids are copied
        /// unchanged.
        /// </summary>
        EntityLocation Localized(EntityLocation entityLocation) { return new EntityLocation { EntityLocationTypeId = entityLocation.EntityLocationTypeId, LocationId = entityLocation.LocationId, Description = entityLocation.Description.Localized() }; }

        /// <summary>
        /// Builds a new status with a localized Value. Key, IsActive and IsActionable are copied
        /// unchanged.
        /// </summary>
        Status Localized(Status status) { return new Status { Key = status.Key, Value = status.Value.Localized(), IsActive = status.IsActive, IsActionable = status.IsActionable }; }

        /// <summary>
        /// A null entity counts as inactive.
        /// </summary>
        public bool IsActive<T>(T entity)
            where T : EntityT2 { return (entity != null) && IsActiveStatus(entity.Status); }
        
        /// <summary>
        /// Hides the base Configure so callers get the derived type back. The "as" cast yields null
        /// if the base result is not an ExtendedEntityMetadata.
        /// </summary>
        public new ExtendedEntityMetadata Configure<TValue, TTarget>(System.Func<ExtendedPropertyMetadata, ExtendedPropertyMetadata> transformProperty, System.Func<IEnumerable<PropertyMetadata>> additionalPropertiesFactory = null, System.Func<IEnumerable<PropertyGroup>> additionalPropertyGroupFactory = null, ICollection<string> entityTypes = null) {
            return base.Configure<TValue, TTarget>(transformProperty, additionalPropertiesFactory, additionalPropertyGroupFactory, entityTypes) as ExtendedEntityMetadata;
        }
    }
}
