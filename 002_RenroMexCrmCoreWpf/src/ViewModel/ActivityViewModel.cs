/*
 * Wraps an Activity for a notification feed, turning its entity and event keys into localized text
 * and offering a command that opens the related entity. Both lookup tables are static: the first
 * instance fills them from ApplicationState lists, and later instances reuse them. A
 * ContentChangedMessage makes the view refresh the edit time and entity description. Saving is
 * turned off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenroMex.Crm.Core.Wpf.ActivityCatalogReference;
using RenroMex.Kernel.Extensions;
using RenroMex.Kernel.Relationships;
using RenroMex.Kernel.UI;
using RenroMex.Wpf.Infrastructure.Messaging;
using RenroMex.Wpf.Infrastructure.Mvvm.Savable;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Core.Wpf.ViewModel
{
    public class ActivityViewModel : BaseSavableViewModel<Activity>
    {
        public ActivityViewModel(Activity value)
            : base(value)
        {
            // Fills the shared tables before EntityDescription or EventDescription can read them.
            Initialize();
            EntityInfo = new EntityInfo { Id = Value.EntityId, Type = EntityType };
            OpenCommand = new RelayCommand(() => Open(EntityInfo));
            MessengerInstance.Register<ContentChangedMessage>(this,
              msg =>
              {
                  // The edit time passes through MinValue and back, so it ends unchanged but
                  // changes twice, letting change-driven bindings on it refresh.
                  DateTime dt = Value.EditDateTime;
                  Value.EditDateTime = DateTime.MinValue;
                  Value.EditDateTime = dt;
                  RaisePropertyChanged("EntityDescription");
              });
        }

        /// <summary>
        /// Shared by all instances and keyed without regard to case; null until the first
        /// Initialize runs.
        /// </summary>
        private static IDictionary<string, string> EntityTypes { get; set; }

        public string EntityDescription
        {
            get
            {
                if (IsInDesignMode)
                    return Value.EntityKey;


                if (Value.EntityKey == "Opportunity")
                {
                    // Any icon style other than the plain OpportunityIcon style counts as a quoted
                    // opportunity.
                    if (!Value.EntityIcon.Style.Equals(new EntityIcon("OpportunityIcon").Style))
                        return FindContent(
                            "RenroMex.Crm.Notes.NotificationFeed.EntityDescription.QuotedOpportunity");
                    else
                        return FindContent(
                            "RenroMex.Crm.Notes.NotificationFeed.EntityDescription.UnquotedOpportunity");
                }

                // The raw key is passed as the fallback for unlisted entity types, then localized.
                return EntityTypes.SafeGetValue(Value.EntityKey, Value.EntityKey).Localized();
            }
        }

        private string EntityType
        {
            // Alert activities open as Followup entities; other keys pass through.
            get { return Value.EntityKey == "Alert" ? "Followup" : Value.EntityKey; }
        }

        public EntityInfo EntityInfo { get; private set; }

        public RelayCommand OpenCommand { get; private set; }

        public string EventDescription
        {
            get { return EventTypes.SafeGetValue(Value.EventKey, Value.EventKey).Localized(); }
        }

        private void Initialize()
        {
            // EventTypes marks whether both tables are filled, so only the first instance builds
            // them.
            if (EventTypes != null)
                return;

            // OfType drops list items that are not string pairs; a repeated key makes ToDictionary
            // throw.
            EventTypes =
              ApplicationState.FindList("RenroMex.Crm.Core.EventTypes").OfType<KeyValuePair<string, string>>().
                ToDictionary(it => it.Key, it => it.Value);

            EntityTypes = ApplicationState.FindList<EntityType>("RenroMex.Crm.Core.Entities").
              Select(
                it => new KeyValuePair<string, string>(it.Type, it.DisplayName ?? it.Type)).
              ToDictionary(StringComparer.InvariantCultureIgnoreCase);
        }

        public static ActivityViewModel Parse(Activity value)
        {
            return new ActivityViewModel(value);
        }

        public override bool CanSaveModel()
        {
            return false;
        }

        /// <summary>
        /// Uses the default comparer, so unlike EntityTypes its lookups are case-sensitive.
        /// </summary>
        private static IDictionary<string, string> EventTypes { get; set; }
    }
}
