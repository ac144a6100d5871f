/*
 * Wraps a raw ObjectMetadata with property, nested-object and group metadata for a CRM notes view,
 * and builds a grid layout from it. The constructor marks fields listed in an application setting
 * as hidden from the user, keys properties and groups by case-insensitive name, recurses into
 * nested metadata and ranks calculated fields by dependency depth. Layout is filled only by
 * CreateLayout, which first reapplies per-item settings from the layout config setting. Configure
 * returns transformed copies cached per type pair, and these copies share any part they do not
 * replace with the source.
 */
namespace RenroMex.Crm.Model.Notes {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using RenroMex.Crm.Notes.Wpf;
  using RenroMex.Crm.Notes.Wpf.Model;
  using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;
  using RenroMex.Kernel.Extensions;
  using RenroMex.Wpf.Infrastructure.Caching;
  using Zalsania.Kernel.Extensions;
  using Zalsania.Kernel.Layout;

  public class ExtendedObjectMetadata {
    /// <summary>
    /// Cache for Configure, keyed by the (TValue, TTarget) pair. The copy constructor does not
    /// touch it, so every instance, copies included, starts with its own empty cache.
    /// </summary>
    private readonly IDictionary<Tuple<Type, Type>, ExtendedObjectMetadata> configuredCopies =
      new Dictionary<Tuple<Type, Type>, ExtendedObjectMetadata>();

    private IList<ExtendedPropertyMetadata> propertyMetadatas;

    /// <summary>
    /// Shallow copy: the copy points at the same lists, dictionaries, groups and layout as the
    /// source. Only the PropertyMetadatas setter builds a new map, and it holds the same property
    /// objects.
    /// </summary>
    protected ExtendedObjectMetadata(ExtendedObjectMetadata extendedObjectMetadata) {
      this.Metadata = extendedObjectMetadata.Metadata;
      this.AdditionalProperties = extendedObjectMetadata.AdditionalProperties;
      this.PropertyMetadatas = extendedObjectMetadata.PropertyMetadatas;
      this.NestedMetadatas = extendedObjectMetadata.NestedMetadatas;
      this.HasCalculatableFields = extendedObjectMetadata.HasCalculatableFields;
      this.PropertyGroups = extendedObjectMetadata.PropertyGroups;
      this.Layout = extendedObjectMetadata.Layout;
    }

    public ExtendedObjectMetadata(ObjectMetadata metadata) {
      this.Metadata = metadata;
      this.AdditionalProperties = this.Metadata.AdditionalPropertiesMap != null
                                    ? this.Metadata.AdditionalPropertiesMap.ToDictionary(StringComparer.InvariantCultureIgnoreCase)
                                    : null;

      // The hidden-field list is read once and used for every base property. The property list
      // then goes through a case-insensitive dictionary, so it holds one entry per key ignoring
      // case.
      var hiddenFields = this.GetHiddenFields();

      // base properties
      this.PropertyMetadatas =
        (this.Metadata.PropertyMetadatas ?? Enumerable.Empty<PropertyMetadata>()).Select(it =>
                                                                                         this.CreatePropertyMetadata(it, hiddenFields)).
          Select(it => new KeyValuePair<String, ExtendedPropertyMetadata>(it.Key, it)).
          ToDictionary(StringComparer.InvariantCultureIgnoreCase).Values.ToList(); // to list for performance reason

      // Each nested ObjectMetadata is wrapped recursively, so its hidden fields, calculation order
      // and groups are set up in the same way, keyed by its ObjectType.
      this.NestedMetadatas = (this.Metadata.NestedMetadatas ?? Enumerable.Empty<ObjectMetadata>()).Select(it => new
        ExtendedObjectMetadata
          (it)).
        Select(it => new KeyValuePair<string, ExtendedObjectMetadata>(it.ObjectType, it)).
        ToDictionary(StringComparer.InvariantCultureIgnoreCase);

      // This is true if any property here is calculatable, or any nested metadata (checked
      // recursively) reports the same.
      this.HasCalculatableFields = this.PropertyMetadatas.Any(it => it.IsCalculatable) ||
                                   this.NestedMetadatas.Values.Any(it => it.HasCalculatableFields);

      // This needs PropertyMetadatas to be set already, because it reads the calculatable
      // properties and their dependencies from that list.
      this.NormalizePropertyOrder();

      this.PropertyGroups = this.CreatePropertyGroups();
    }

    /// <summary>
    /// New group objects from the raw metadata. A group with a null name is keyed as the empty
    /// string, which is the same parent name given to ungrouped items.
    /// </summary>
    private IDictionary<string, ExtendedPropertyGroup> CreatePropertyGroups() {
      // Each call builds new ExtendedPropertyGroup objects, so a caller gets groups whose layout
      // state is separate from any earlier set.
      return (this.Metadata.PropertyGroups ?? Enumerable.Empty<PropertyGroup>()).
        Select(it =>
               new KeyValuePair<string, ExtendedPropertyGroup>(it.GroupName ?? "",
                                                               new ExtendedPropertyGroup(it))).
        ToDictionary(StringComparer.InvariantCultureIgnoreCase);
    }

    public IDictionary<string, string> AdditionalProperties { get; private set; }

    public String DisplayName {
      // Falls back to ObjectType when no display name is set, and localizes whichever value is
      // used.
      get { return (this.Metadata.DisplayName ?? this.Metadata.ObjectType).Localized(); }
    }

    private Boolean HasCalculatableFields { get; set; }

    public Boolean IsCustom {
      get { return this.Metadata.IsCustom; }
    }

    public IGridLayout<IGridLayoutItem<String>, String> Layout { get; private set; }

    public ObjectMetadata Metadata { get; private set; }

    public IDictionary<string, ExtendedObjectMetadata> NestedMetadatas { get; private set; }

    public String ObjectType {
      get { return this.Metadata.ObjectType; }
    }

    public IDictionary<string, ExtendedPropertyGroup> PropertyGroups { get; private set; }

    public IList<ExtendedPropertyMetadata> PropertyMetadatas {
      get { return this.propertyMetadatas; }
      private set {
        this.propertyMetadatas = value;
        // The map is rebuilt on every non-null assignment, so lookups by key always match the
        // current list. A null assignment leaves the old map in place.
        if (value != null) {
          this.PropertyMetadatasMap = value.Select(it => new KeyValuePair<string, ExtendedPropertyMetadata>(it.Key, it)).
            ToDictionary(StringComparer.InvariantCultureIgnoreCase);
        }
      }
    }

    /// <remarks> For internal use </remarks>
    public IDictionary<string, ExtendedPropertyMetadata> PropertyMetadatasMap { get; private set; }

    private IList<String> GetHiddenFields() {
      // The setting name is built from the object type. The setting holds a comma-separated list
      // of field keys.
      String settingName = String.Format("RenroMex.Crm.Entity.{0}.HiddenFields", this.Metadata.ObjectType);

      // Each entry is trimmed and has its spaces and hyphens removed, so " Due-Date" becomes
      // "DueDate" before it is compared, ignoring case, against property keys.
      return this.FindSetting(settingName, ",").Select(it => it.Trim().Replace(" ", "").Replace("-", "")).ToList();
    }

    virtual protected ExtendedObjectMetadata Copy() {
      return new ExtendedObjectMetadata(this);
    }

    private ExtendedPropertyMetadata CreatePropertyMetadata(PropertyMetadata it, IEnumerable<string> hiddenFields) {
      // A property counts as visible to the user unless its key is on the hidden list.
      return ExtendedPropertyMetadata.Create(this.Metadata, it, isVisibleForUser: !hiddenFields.Contains(it.Key, StringComparer.InvariantCultureIgnoreCase));
    }

    private void NormalizePropertyOrder() {
      IDictionary<string, IList<string>> dependencyMap =
        this.PropertyMetadatas.Where(it => it.IsCalculatable).
          ToDictionary(it => it.Key, it => it.CalculatableDependencies,
                       StringComparer.InvariantCultureIgnoreCase);
      // Every calculatable property gets a level. Properties outside this set never get a
      // calculation order.
      var levelDict = dependencyMap.ToDictionary(it => it.Key, it => 0, StringComparer.InvariantCultureIgnoreCase);
      // Only the dependencies that are themselves calculatable are kept, since only these affect
      // ordering.
      var preparedData = dependencyMap.ToDictionary(it => it.Key,
                                                    it =>
                                                    it.Value.Where(dependencyMap.ContainsKey).ToList(),
                                                    StringComparer.InvariantCultureIgnoreCase);

      // The starting level is the number of calculatable dependencies, so a field that has none
      // stays at 0.
      foreach (var pair in preparedData) {
        levelDict[pair.Key] = pair.Value.Count;
      }

      var step = dependencyMap.Count;
      // The loop makes count-1 passes, and each pass adds the current levels of the dependencies.
      // Example with A→B→C, visited in the order A, B, C: the start values are A=1, B=1, C=0.
      // After pass 1, A=2 and B=1. After pass 2, A=3. The resulting order is C(0), B(1), A(3).
      while (--step > 0) {
        foreach (var pair in preparedData) {
          foreach (var item in pair.Value) {
            // A dependency is always a key of levelDict here, because preparedData was filtered by
            // dependencyMap.
            levelDict[pair.Key] = levelDict[pair.Key] + levelDict.SafeGetValue(item);
          }
        }
      }

      IDictionary<String, ExtendedPropertyMetadata> propDict =
        this.PropertyMetadatas.Where(it => it.IsCalculatable).
          ToDictionary(it => it.Key, it => it, StringComparer.InvariantCultureIgnoreCase);

      // The order passed on is the level value itself, not a position. Properties that share a
      // level get equal orders.
      var order = (from item in levelDict.OrderBy(it => it.Value)
                   select new { prop = propDict.SafeGetValue(item.Key), index = item.Value }).Where(it => it.prop != null);

      foreach (var obj in order) {
        obj.prop.SetCalculationOrder(obj.index);
      }
    }

    public String LayoutConfigKey {
      get {
        return String.Format("LordaVio.Crm.Entity.{0}.LayoutConfig", this.ObjectType);
      }
    }

    /// <summary>
    /// Every property and group layout is reset first, so settings from an earlier config never
    /// survive when the setting is empty or names fewer items.
    /// </summary>
    private void Reconfigure() {
      //Clear all previous configurations
      foreach (var pm in this.PropertyMetadatas) {
        pm.ResetLayout();
      }

      foreach (var pg in this.PropertyGroups.Values) {
        pg.ResetLayout();
      }

      // A missing or empty setting leaves all items at their reset defaults.
      var clusterLayout = this.FindSetting(this.LayoutConfigKey);
      if (String.IsNullOrEmpty(clusterLayout))
        return;

      var configs = LayoutConfig.Parse(clusterLayout);

      // Each setting goes to a group or a property by name, ignoring case. Names that match
      // nothing are skipped.
      foreach (var settings in configs.Settings) {
        if (settings.IsGroup) {
          var pg = this.PropertyGroups.SafeGetValue(settings.Name);
          if (pg != null)
            pg.ResetLayout(settings);
        } else {
          var pm = this.PropertyMetadatasMap.SafeGetValue(settings.Name);
          if (pm != null)
            pm.ResetLayout(settings);
        }
      }
    }

    /// <summary>
    /// Reconfigure runs first, so DisplayOrderByConfig and the other per-item settings reflect the
    /// current config.
    /// </summary>
    public void CreateLayout() {
      this.Reconfigure();
      
      //fill dummyLayout, according to ViewOrder and ViewConfig
      IEnumerable<DummyLayoutItem<String>> dummyItem =
        this.PropertyMetadatas.Where(it => it.IsVisible).
          Select(
                 it =>
                 new DummyLayoutItem<string>(it.Key, it.GroupName ?? "", displayOrder: it.DisplayOrderByConfig, isVisible: true)).
          Concat(this.PropertyGroups.Values.Select(it => new DummyLayoutItem<string>(it.GroupName, it.ParentGroupName ?? "", true, it.DisplayOrderByConfig, true)));
       

      // Dummy items link each visible property to its group name, using "" when it has none, and
      // each group to its parent group. All groups go in, whether visible or not. ToLayout builds
      // the tree from these links.
      DummyLayoutItem<String> layout = DummyLayoutItem<String>.ToLayout(dummyItem, StringComparer.InvariantCultureIgnoreCase);
      
      // When a group is keyed by the root's key (for example the "" group), it is reset to a fixed
      // config with order 0.
      var rootGroup = this.PropertyGroups.SafeGetValue(layout.Key);
      if(rootGroup != null)
        rootGroup.ResetLayout(new LayoutItemConfig(rootGroup.GroupName, true, true, 0));

      //Remember display order from dummy layout
      foreach (var x in layout.PlainView.Select((it, ind) => new { it, ind })) {
        // The position in the flattened tree becomes the new DisplayOrderByConfig, replacing the
        // configured value with a plain 0-based sequence.
        if (x.it.IsLayout) {
          var groupMetadata = this.PropertyGroups.SafeGetValue(x.it.Key);
          if (groupMetadata != null)
            groupMetadata.DisplayOrderByConfig = x.ind;
        } else {
          var metadata = this.PropertyMetadatasMap.SafeGetValue(x.it.Key);
          if (metadata != null)
            metadata.DisplayOrderByConfig = x.ind;
        }
      }
      
      //Create a layout with exact rows and columns
      var gridLayoutItems = layout.CreateLayout((item) => {
        // Hidden or unknown properties return null, so they get no grid cell.
        var metadataProp = this.PropertyMetadatasMap.SafeGetValue(item);
        if (metadataProp == null || !metadataProp.IsVisible)
          return null;

        return new DummyGridLayoutItem<String>(item, 0, metadataProp.RowSpan, metadataProp.Column, metadataProp.ColumnSpan, false);
      }, (item, items) => {
        var metadataProp = this.PropertyGroups.SafeGetValue(item);
        // A group with no metadata gets default sizes: row span 1, column 0, column span 1.
        var resultItem = metadataProp != null
                     ? new DummyGridLayoutItem<String>(item, 0, metadataProp.RowSpan, metadataProp.Column, metadataProp.ColumnSpan, items)
                     : new DummyGridLayoutItem<String>(item, 0, 1, 0, 1, items);

        return resultItem;
      });

      // Rows, and for groups also row and column counts, are copied back from the computed grid
      // onto the metadata objects.
      foreach (var item in gridLayoutItems.PlainView) {
        if (item.IsLayout) {
          var metadataGroup = this.PropertyGroups.SafeGetValue(item.Key);
          if (metadataGroup != null) {
            metadataGroup.Row = item.Row; //According to row set by layout. 
            metadataGroup.RowCount = item.RowCount; //Row count set by layout.
            metadataGroup.ColumnCount = item.ColumnCount; //Real column count.
          }
        } else {
          var metadataProp = this.PropertyMetadatasMap.SafeGetValue(item.Key);
          if (metadataProp != null) {
            metadataProp.Row = item.Row; //According to row set by layout. 
          }
        }
      }

      // The layout is assigned only after all metadata has been updated.
      this.Layout = gridLayoutItems;
    }

    #region Configure

    /// <summary>
    /// Walks the nested metadata recursively, so attached-object checks reach every level.
    /// </summary>
    private void CheckAttachedProperties(ICollection<string> entityTypes) {
      foreach (var prop in this.PropertyMetadatas) {
        prop.CheckIsAttachedObject(entityTypes);
      }

      if (this.NestedMetadatas == null)
        return;

      foreach (var nm in this.NestedMetadatas.Values) {
        nm.CheckAttachedProperties(entityTypes);
      }
    }

    /// <summary>
    /// Runs attached-object checks on this instance and all nested ones, and on nothing else.
    /// </summary>
    public void Configure(ICollection<string> entityTypes) {
      this.CheckAttachedProperties(entityTypes);
    }

    /// <param name="transformProperty"> transform base property </param>
    public ExtendedObjectMetadata Configure<TValue, TTarget>(
      Func<ExtendedPropertyMetadata, ExtendedPropertyMetadata> transformProperty,
      Func<IEnumerable<PropertyMetadata>> additionalPropertiesFactory = null,
      Func<IEnumerable<PropertyGroup>> additionalPropertyGroupFactory = null,
      ICollection<String> entityTypes = null) {
      // The transform is required because it is applied to every base and additional property.
      if (transformProperty == null) {
        throw new ArgumentNullException("transformProperty");
      }

      ExtendedObjectMetadata result;
      // The lock covers the cache lookup and the whole build, so each type pair is built once per
      // instance even when calls run at the same time.
      lock (((ICollection)this.configuredCopies).SyncRoot) {
        var key = Tuple.Create(typeof (TValue), typeof (TTarget));
        result = this.configuredCopies.SafeGetValue(key);
        if (result != null) {
          return result;
        }

        // The source's own properties are checked too, before they are transformed.
        this.CheckAttachedProperties(entityTypes);
        // The copy starts out sharing every part with this instance. The steps below replace only
        // what they change.
        result = this.Copy();

      //transform base props
      result.PropertyMetadatas = this.PropertyMetadatas.Select(prop => {
        // Whatever the transform returns goes into the copy and is checked against entityTypes.
        ExtendedPropertyMetadata transformed = transformProperty(prop);

        transformed.CheckIsAttachedObject(entityTypes);
        return transformed;
      }).ToList();

      // A factory result of null counts as no additional groups.
      IEnumerable<PropertyGroup> additionalPropertyGroups = additionalPropertyGroupFactory != null
                                                              ? additionalPropertyGroupFactory()
                                                              : null;

      var addtionalGroups = new List<ExtendedPropertyGroup>();
      if (additionalPropertyGroups != null) {
        addtionalGroups.AddRange(additionalPropertyGroups.Select(it => new ExtendedPropertyGroup(it)));
      }

      var additionalProperties = new List<ExtendedPropertyMetadata>();
      if (additionalPropertiesFactory != null) {
        IEnumerable<PropertyMetadata> additionalPropertyMetadatas = additionalPropertiesFactory();
        if (additionalPropertyMetadatas != null) {
          // Hidden fields are read again here, so extra properties follow the same visibility rule
          // as base ones.
          var hiddenFields = this.GetHiddenFields();
          additionalProperties.AddRange(
            additionalPropertyMetadatas.
              Select(it => this.CreatePropertyMetadata(it, hiddenFields)).
              Select(
                     it => {
                       // Each extra property is checked before and after the transform, because
                       // the transform may return a different instance.
                       it.CheckIsAttachedObject(entityTypes);
                       ExtendedPropertyMetadata r = transformProperty(it);
                       r.CheckIsAttachedObject(entityTypes);
                       return r;
                     }));
        }
      }

      // Merged through a case-insensitive dictionary, so an extra property whose key matches an
      // existing one ignoring case does not add a second entry.
      if (additionalProperties.Any()) {
        result.PropertyMetadatas =
          result.PropertyMetadatas.Concat(additionalProperties).Select(it => new KeyValuePair<String, ExtendedPropertyMetadata>(it.Key, it)).
            ToDictionary(StringComparer.InvariantCultureIgnoreCase).Values.ToList();
      }

      if (additionalProperties.Any() || addtionalGroups.Any()) {
        // The copy gets its own group objects, because its layout is rebuilt below.
        result.PropertyGroups = this.CreatePropertyGroups();
      }

      // Raw groups are keyed by "", but additional groups are keyed by their GroupName as it
      // stands. Entries with a null name are then dropped.
      if (addtionalGroups.Any()) {
        result.PropertyGroups = result.PropertyGroups.Values.Concat(addtionalGroups).Select(
          it =>
          new KeyValuePair<String, ExtendedPropertyGroup>(it.GroupName, it)).
          Where(kv => kv.Key != null).
          ToDictionary(StringComparer.InvariantCultureIgnoreCase);
      }

      // Calculation order is recomputed so that transformed and added properties are ranked.
      if (result.PropertyMetadatas != null) {
        result.NormalizePropertyOrder();
      }

      // With nothing added, the copy keeps the source's Layout reference instead of building its
      // own.
      if (additionalProperties.Any() || addtionalGroups.Any()) {
        result.CreateLayout();
      }

      // The copy is cached only after it is fully built. An exception before this point leaves
      // nothing cached.
      this.configuredCopies[key] = result;
      }

      return result;
    }
    #endregion

    /// <summary>
    /// Reads a single setting value from the application state.
    /// </summary>
    protected String FindSetting(String settingName) {
      return ApplicationState.Instance.FindSetting(settingName);
    }

    /// <summary>
    /// Reads a setting split on the separator into a list, through the application state.
    /// </summary>
    private IList<string> FindSetting(string settingName, string separator) {
      return ApplicationState.Instance.FindSetting(settingName, separator);
    }
  }
}
