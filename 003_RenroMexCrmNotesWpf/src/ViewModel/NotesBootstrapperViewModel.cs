/*
 * Loads the notes startup data and, once it arrives, builds per-entity metadata and registers
 * lists and permissions in the application state. LoadStartupData clears IsConfigured and requests
 * the data from NotesBootStrapper. Its callback assigns StartUpData, and the PropertyChanged
 * handler wired in the constructor reacts to that by running Configure. Configure pairs each
 * entity type with its statuses and locations, stores quote-type and salesman lists, and adds view
 * and create permissions for creatable types plus a combined inventory permission. It then
 * publishes the permission keys to load and sets IsConfigured.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using RenroMex.Crm.Model.Notes;
using RenroMex.Crm.Notes.Wpf.Model;
using RenroMex.Crm.Notes.Wpf.Model.Calculator;
using RenroMex.Kernel.Permissions;
using RenroMex.Wpf.Infrastructure;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.ViewModel
{
    using NotesBootStrapperReference;

    public class NotesBootStrapperViewModel : BaseViewModel
    {
        public NotesBootStrapperViewModel()
        {
            // The subscription comes before the design-time assignment below, so that assignment
            // can also reach OnStartUpDataChanged.
            this.PropertyChanged += OnStartUpDataChanged;

            if (this.IsInDesignMode)
            {
                this.StartUpData = new StartUpData
                {
                    EntityLocationTypes = new Dictionary<int, string> { { 1, "Followup" }, { 2, "SalesCall" } },
                    EntityLocations = new ObservableCollection<EntityLocation>
                    {
                        new EntityLocation{LocationId =1,Description="loc 1",EntityLocationTypeId=1},
                        new EntityLocation{LocationId =2,Description="loc 2",EntityLocationTypeId=1},
                        new EntityLocation{LocationId =3,Description="loc 3",EntityLocationTypeId=2},
                        new EntityLocation{LocationId =4,Description="loc 4",EntityLocationTypeId=2}
                    },
                    AlertTemplates = new ObservableCollection<AlertTemplate>
                    {
                        new AlertTemplate
                        {
                            DisplayName="template 1",
                            TemplateAction="template action 1",
                            TemplateDescription="template description 1",
                            TemplateName="template 1"
                        }
                    }
                };
            }
        }

        private void OnStartUpDataChanged(object s, PropertyChangedEventArgs ea)
        {
            // Null is skipped, so the error path in LoadStartupData, which clears StartUpData,
            // never runs Configure.
            if (ea.PropertyName != "StartUpData" || this.StartUpData == null) return;
            this.Configure();
        }

        private StartUpData startUpData;
        public StartUpData StartUpData
        {
            get { return this.startUpData; }
            private set
            {
                // This is a reference comparison: assigning the same instance again raises nothing
                // and does not reconfigure, while a different but equal instance does.
                if ((object)this.startUpData == (object)value) return;
                this.startUpData = value;
                this.RaisePropertyChanged(() => this.StartUpData);
            }
        }

        public void LoadStartupData(Action<StartUpData> callback = null)
        {
            if (this.IsInDesignMode) return;
            // IsConfigured is reset before the request so observers see an unconfigured state
            // while loading; only the end of Configure sets it back to true.
            this.IsConfigured = false;
            NotesBootStrapper.LoadStartUpData((res, err) =>
            {
                if (err != null)
                {
                    // StartUpData is cleared and the error is rethrown inside the completion
                    // delegate, so the caller's callback is not invoked on failure.
                    this.StartUpData = null;
                    throw err;
                }
                // This assignment raises the change that runs Configure, and the callback is only
                // invoked after that assignment returns.
                this.StartUpData = res;
                if (callback != null)
                    callback(this.StartUpData);
            });
        }

        private bool isConfigured;
        public bool IsConfigured
        {
            get { return this.isConfigured; }
            private set
            {
                this.Set(() => this.IsConfigured, ref this.isConfigured, value);
            }
        }

        private void Configure()
        {
            this.CalculatorFactory = new CalculatorFactory();

            var equalityComparer = StringComparer.InvariantCultureIgnoreCase;
            // The dictionary is keyed by ObjectType with a case-insensitive comparer, so two
            // metadata entries whose types differ only in case make ToDictionary throw.
            this.EntityMetadatas = (
               (
                this.StartUpData.EntityMetadatas ?? Enumerable.Empty<EntityMetadata>()
               )
               .Select(it => 
               {
                   var statuses = this.StartUpData.EntityStatuses.SafeGetValue(it.ObjectType);
                   
                   // Alert entities take their locations from the location type named Followup.
                   // With the design data, "alert" maps to "Followup", which is key 1, giving loc
                   // 1 and loc 2.
                   string objectTypeModified = (equalityComparer.Equals(it.ObjectType, "Alert") ? "Followup" : it.ObjectType);

                   // When no location type name matches, FirstOrDefault yields 0, and only
                   // locations whose EntityLocationTypeId is 0 are kept.
                   int locationTypeId = (this.StartUpData.EntityLocationTypes ?? new Dictionary<int, string>())
                                   .Where(it1 => equalityComparer.Equals(it1.Value, objectTypeModified))
                                   .Select(it1 => it1.Key)
                                   .FirstOrDefault();
                   var locations = (this.StartUpData.EntityLocations??Enumerable.Empty<EntityLocation>())
                                   .Where(it1 => it1.EntityLocationTypeId == locationTypeId)
                                   .ToList();

                   return new ExtendedEntityMetadata(it, statuses,locations);
               })
               .Select(it => new KeyValuePair<string, ExtendedEntityMetadata>(it.ObjectType, it))
            ).ToDictionary(equalityComparer);

            // This runs only after the dictionary is complete, so each entity is configured
            // against the full set of type keys.
            foreach (var entity in this.EntityMetadatas.Values)
                entity.Configure(this.EntityMetadatas.Keys);

            if (this.StartUpData.JdQuoteTypes != null)
                this.ApplicationState.AddList("JdQuoteTypes", this.StartUpData.JdQuoteTypes);

            if (this.StartUpData.SalesMen != null)
                this.ApplicationState.AddList("SalesMen", this.StartUpData.SalesMen);
            if (this.StartUpData.MasterSalesMen != null)
                this.ApplicationState.AddList("MasterSalesMen", this.StartUpData.MasterSalesMen);

            var additionalUserSettings = new List<string>();
            // These are the built-in types. Types chosen below are appended, so built-in types
            // appear twice until the Distinct in the inventory permission removes the duplicates.
            var creatableTypes = new List<string>()
            {
                "Alert", "Case", "Note", "Opportunity", 
                "SalesCall", "Task"};
            
            // Only custom entities and built-in types that actually have metadata get permissions.
            // A built-in type without metadata still counts toward the inventory permission.
            var additionalCreatableTypes = this.EntityMetadatas.Values
                       .Where(it => it.IsCustom || 
                              creatableTypes.Contains(it.ObjectType, 
                              StringComparer.InvariantCultureIgnoreCase))
                       .Select(entityMatadata => entityMatadata.ObjectType);
            
            foreach (var type in additionalCreatableTypes)
            {
                creatableTypes.Add(type);
                // For the type Task this gives RenroMex.Crm.Entity.Task.CanView,
                // RenroMex.Crm.Entity.Task.CanCreate and RenroMex.Crm.Entity.Task.CanCreate.Voip.
                var viewPermissionKey = string.Format("RenroMex.Crm.Entity.{0}.CanView", type);
                var createPermissionKey = string.Format("RenroMex.Crm.Entity.{0}.CanCreate", type);
                var createVoipPermissionKey = createPermissionKey + ".Voip";

                // View is granted by either the view key or the strict Voip create key. Create is
                // decided by the strict Voip key alone.
                var viewPermission = new NamedPermission(
                    viewPermissionKey,
                    new Or(
                        new BooleanPermission(viewPermissionKey),
                        new BooleanStrictPermission(createVoipPermissionKey)
                    )
                );
                var createPermission = new NamedPermission(
                    createPermissionKey,
                    new BooleanStrictPermission(createVoipPermissionKey)
                );
                this.ApplicationState.AddPermissions(
                    viewPermission,
                    createPermission
                    );

                // Only the view and create keys are queued as user settings to load; the Voip key
                // is not.
                additionalUserSettings.AddRange(new[] { viewPermissionKey, createPermissionKey });
            }

            var inventoryPermissionKey = "RenroMex.Crm.Inventory.CreateEntity.IsEnabled";
            // Inventory creation needs its own strict flag and at least one creatable type whose
            // CanCreate key holds.
            var inventoryPermission = new NamedPermission(
                inventoryPermissionKey,
                new And(new IPermission[] 
                { 
                    new BooleanStrictPermission(inventoryPermissionKey),
                    new Or(creatableTypes.Distinct(StringComparer.InvariantCultureIgnoreCase)
                        .Select(type=> new BooleanStrictPermission(string.Format("RenroMex.Crm.Entity.{0}.CanCreate", type))))
                })
            );
            this.ApplicationState.AddPermission(inventoryPermission);

            // The settings list is published before IsConfigured turns true, so anything reacting
            // to IsConfigured already finds it set.
            this.AdditionalUserSettingsToLoad = additionalUserSettings;
            this.IsConfigured = true;
        }

        private IList<string> additionalUserSettingsToLoad;
        public IList<string> AdditionalUserSettingsToLoad
        {
            get { return this.additionalUserSettingsToLoad; }
            private set
            {
                this.Set(() => this.AdditionalUserSettingsToLoad, ref this.additionalUserSettingsToLoad, value);
            }
        }

        /// <summary>
        /// This stays null until Configure runs and is replaced on each reconfiguration.
        /// </summary>
        public IDictionary<string, ExtendedEntityMetadata> EntityMetadatas { get; private set; }

        /// <summary>
        /// A new factory is created each time Configure runs.
        /// </summary>
        private ICalculatorFactory CalculatorFactory { get; set; }
    }
}
