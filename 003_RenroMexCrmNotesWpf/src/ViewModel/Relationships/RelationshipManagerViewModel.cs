/*
 * Tracks which entities are linked to a main entity and turns edits into relationship changes.
 * LinkedObjects holds full entity objects; its collection-changed handler maps them to EntityInfo
 * and patches LinkedEntities. Changes to LinkedEntities call SaveDifference while
 * ShouldAutoSaveDifferences is true. SaveDifference compares the current links with
 * OriginalLinkedEntities and hands the result to NotesManagerViewModel. UpdateLinkedObjects and
 * Clear detach the handlers during bulk reloads, so reloading neither patches links twice nor
 * saves anything.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Kernel.Differences;
using RenroMex.Kernel.Relationships;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Relationships
{
    public class RelationshipManagerViewModel : BaseViewModel
    {
        /// <summary>
        /// Never replaced: the LinkedEntities setter patches this instance, so the handlers
        /// attached in the constructor stay attached.
        /// </summary>
        private readonly ObservableCollection<EntityInfo> linkedEntities = new ObservableCollection<EntityInfo>();
        private Guid accountGuid;
        private ObservableCollection<Attachment> linkedAttachments;
        private ObservableCollection<Followup> linkedNotifications;
        private EntityInfo mainEntity;
        private readonly ObservableCollection<object> linkedObjects = new ObservableCollection<object>();
        private bool shouldAutoSaveDifferences;

        public RelationshipManagerViewModel()
        {
            PropertyChanged += OnPropertyChanged;
            LinkedEntities.CollectionChanged += OnLinkedEntitiesOnCollectionChanged;
            LinkedObjects.CollectionChanged += OnLinkedObjectsOnCollectionChanged;

            // The selector is given this LinkedEntities instance itself.
            ActivityLogEntitySelectorViewModel = new ActivityLogEntitySelectorViewModel(LinkedEntities);

            // RelationshipTypes stays null when the lookup in Initialize finds nothing.
            Initialize();
            
        }

        public ActivityLogEntitySelectorViewModel ActivityLogEntitySelectorViewModel { get; private set; }

        private void OnLinkedEntitiesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to LinkedEntities, including patches coming from LinkedObjects, is pushed
            // at once while auto-save is on.
            if (ShouldAutoSaveDifferences) SaveDifference();
        }

        #region Properties

        public Guid AccountGuid
        {
            get { return accountGuid; }
            set { Set(() => AccountGuid, ref accountGuid, value); }
        }

        /// <summary>
        /// Linked attachments
        /// </summary>
        public ObservableCollection<Attachment> LinkedAttachments
        {
            get { return linkedAttachments; }
            private set { Set(() => LinkedAttachments, ref linkedAttachments, value); }
        }

        /// <summary>
        /// Linked entities.
        /// </summary>
        public ObservableCollection<EntityInfo> LinkedEntities
        {
            get { return linkedEntities; }
            set
            {
                // Computes the difference from the current contents and applies it in place
                // instead of swapping the instance; an empty difference returns without raising a
                // property change.
                Difference<EntityInfo> diff = Difference<EntityInfo>.Calculate(linkedEntities, value);
                if (diff.IsNullOrEmpty()) return;
                linkedEntities.ApplyPatch(diff);

                RaisePropertyChanged(() => LinkedEntities);
            }
        }

        /// <summary>
        /// Linked notification events.
        /// </summary>
        public ObservableCollection<Followup> LinkedNotifications
        {
            get { return linkedNotifications; }
            private set { Set(() => LinkedNotifications, ref linkedNotifications, value); }
        }

        /// <summary>
        /// 关联实体详细描述
        /// </summary>
        public ObservableCollection<object> LinkedObjects
        {
            get { return linkedObjects; }
        }

        /// <summary>
        /// Main entity.
        /// </summary>
        public EntityInfo MainEntity
        {
            get { return mainEntity; }
            set { Set(() => MainEntity, ref mainEntity, value); }
        }

        /// <summary>
        /// Baseline that GetDifference compares against; it is set on load and advanced only when a
        /// save callback reports no error.
        /// </summary>
        private List<EntityInfo> OriginalLinkedEntities { get; set; }

        public IList<RelationshipType> RelationshipTypes { get; private set; }

        /// <summary>
        /// All relationships.
        /// </summary>
        public ObservableCollection<RelationshipInfo> Relationships { get; private set; }

        public bool ShouldAutoSaveDifferences
        {
            get { return shouldAutoSaveDifferences; }
            set { Set(() => ShouldAutoSaveDifferences, ref shouldAutoSaveDifferences, value); }
        }

        #endregion

        #region event Handlers

        private void OnPropertyChanged(object s, PropertyChangedEventArgs ea)
        {
            switch (ea.PropertyName)
            {
                case "AccountGuid":
                    ActivityLogEntitySelectorViewModel.AccountGuid = AccountGuid;
                    break;
                case "MainEntity":
                    ActivityLogEntitySelectorViewModel.MainEntity = MainEntity;
                    // Auto-save is on only when NotesManagerViewModel returns a record for the new
                    // main entity; setting it to true then reaches the case below and saves at
                    // once.
                    ShouldAutoSaveDifferences = NotesManagerViewModel.GetByEntityInfo(MainEntity) != null;
                    break;
                case "ShouldAutoSaveDifferences":
                    // Turning auto-save on flushes whatever difference has built up since the
                    // baseline.
                    if (ShouldAutoSaveDifferences) SaveDifference();
                    break;
            }
        }

        public void SaveDifference()
        {
            Difference<RelationshipInfo> diffInfo = GetDifference();
            if (diffInfo.IsNullOrEmpty()) return;
            // Copied before the call so the new baseline records what was sent, even if
            // LinkedEntities changes before the callback runs.
            var oldLinkedEntities = new List<EntityInfo>(LinkedEntities);
            NotesManagerViewModel.SaveDifferences(null, diffInfo,
                                              err =>
                                              {
                                                  // On error the exception is rethrown and the
                                                  // baseline is left as it was.
                                                  if (err != null) throw err;
                                                  OriginalLinkedEntities = oldLinkedEntities;
                                              });
        }

        /// <summary>
        /// Handle changes in LinkedObjects and refine LinkedEntities.
        /// </summary>
        /// <param name="s"> </param>
        /// <param name="ea"> </param>
        private void OnLinkedObjectsOnCollectionChanged(object s, NotifyCollectionChangedEventArgs ea)
        {
            NotesManagerViewModel vm = NotesManagerViewModel;
            // On an Add event OldItems is null, and on a Remove event NewItems is null, so one
            // side of the difference is null. Objects that map to the same EntityInfo are
            // collapsed by Distinct.
            List<EntityInfo> oldLinkedEntities = ea.OldItems == null
                                                     ? null
                                                     : ea.OldItems.Cast<object>().Select(vm.GetEntityInfo).Distinct()
                                                           .ToList();
            List<EntityInfo> newLinkedEntities = ea.NewItems == null
                                                     ? null
                                                     : ea.NewItems.Cast<object>().Select(vm.GetEntityInfo).Distinct()
                                                           .ToList();

            var diff = new Difference<EntityInfo>(oldLinkedEntities, newLinkedEntities);
            // Patching LinkedEntities raises its CollectionChanged, which can trigger auto-save.
            lock (LinkedEntities) LinkedEntities.ApplyPatch(diff, null, false);
        }

        #endregion

        #region Public Methods

        public void AddLinkedEntity(object entity)
        {
            NotesManagerViewModel vm = NotesManagerViewModel;
            EntityInfo entityInfo = vm.GetEntityInfo(entity);

            // Objects with no usable EntityInfo are ignored.
            if (EntityInfo.IsNullOrEmpty(entityInfo)) return;
            lock (LinkedObjects)
            {
                // Match by EntityInfo, not by reference. Example: if the list holds an older copy
                // of entity X, the new object replaces it at the same index, which raises a
                // Replace rather than an Add.
                object obj = LinkedObjects.FirstOrDefault(it => vm.GetEntityInfo(it) == entityInfo);
                if (obj != null)
                {
                    int idx = LinkedObjects.IndexOf(obj);
                    LinkedObjects[idx] = entity;
                    return;
                }
                LinkedObjects.Add(entity);
            }
        }

        public void Clear()
        {
            // Setting MainEntity to null runs the MainEntity case of OnPropertyChanged, which also
            // recomputes auto-save.
            MainEntity = null;
            Relationships = new ObservableCollection<RelationshipInfo>();
            // The handler is detached around the clear so that emptying the links does not save
            // removals.
            LinkedEntities.CollectionChanged -= OnLinkedEntitiesOnCollectionChanged;
            LinkedEntities.Clear();
            LinkedEntities.CollectionChanged += OnLinkedEntitiesOnCollectionChanged;
            // The LinkedObjects handler stays detached until the end, so clearing does not patch
            // LinkedEntities through it.
            LinkedObjects.CollectionChanged -= OnLinkedObjectsOnCollectionChanged;
            LinkedObjects.Clear();
            LinkedNotifications = new ObservableCollection<Followup>();
            LinkedAttachments = new ObservableCollection<Attachment>();

            LinkedObjects.CollectionChanged += OnLinkedObjectsOnCollectionChanged;
        }

        public void UpdateLinkedObjects(EntitiesWithRelations res)
        {
            Relationships = res.Relationships ?? new ObservableCollection<RelationshipInfo>();
            LinkedEntities.CollectionChanged -= OnLinkedEntitiesOnCollectionChanged;
            // Links are collected from both ends of every relationship, dropping the main entity
            // and empty infos. Example: with relationships (Main, X), (Y, Main) and (X, Main), the
            // links are {X, Y}. The auto-save handler is off so this reload is not saved.
            LinkedEntities =
                new ObservableCollection<EntityInfo>(
                    Relationships.SelectMany(it => new[] {it.FirstEntity, it.SecondEntity}).Where(
                        it => it != MainEntity && !EntityInfo.IsNullOrEmpty(it)).Distinct());
            LinkedEntities.CollectionChanged += OnLinkedEntitiesOnCollectionChanged;
            // The freshly loaded links become the baseline, so GetDifference is empty until the
            // user edits them.
            OriginalLinkedEntities = new List<EntityInfo>(LinkedEntities);
            LinkedObjects.CollectionChanged -= OnLinkedObjectsOnCollectionChanged;
            // LinkedObjects is refilled with its handler detached because LinkedEntities was
            // already rebuilt from Relationships.
            LinkedObjects.Clear();
            if (res.RelatedEntities != null) LinkedObjects.AddOrReplaceRange(res.RelatedEntities);
            // Notifications and attachments are snapshots taken from LinkedObjects and are not
            // kept in sync with later edits to it.
            LinkedNotifications = new ObservableCollection<Followup>(LinkedObjects.Where(IsNotification).OfType<Followup>());
            LinkedAttachments = new ObservableCollection<Attachment>(LinkedObjects.OfType<Attachment>());
            LinkedObjects.CollectionChanged += OnLinkedObjectsOnCollectionChanged;
        }

        private bool IsNotification(object obj)
        {
            var n = obj as Followup;
            // Only Followup objects whose FollowupType is exactly "Notification" count as
            // notifications.
            return n != null && n.FollowupType == "Notification";
        }

        private void Initialize()
        {
            IEnumerable<RelationshipType> relationshipTypes = FindList<RelationshipType>(
                "RenroMex.Crm.Core.RelationshipTypes");
            if (relationshipTypes != null) RelationshipTypes = relationshipTypes.ToList();
        }

        /// <summary>
        /// 获取所有与主实体有关的实体类型。
        /// </summary>
        /// <returns> 返回与主实体关联的实体类型。 </returns>
        public IList<string> GetPossibleLinkedEntityTypes()
        {
            if (EntityInfo.IsNullOrEmpty(MainEntity)) return new List<string>();
            // Each relationship type that involves the main entity's type contributes its other
            // side. Example: with main type Note and types (Note, Account) and (Contact, Note),
            // the result is [Account, Contact]. A (Note, Note) type yields Note, and empty names
            // are dropped.
            List<string> types = RelationshipTypes.Where(
                rl => rl.FirstType == MainEntity.Type || rl.SecondType == MainEntity.Type).Select(
                    rl => rl.FirstType == MainEntity.Type ? rl.SecondType : rl.FirstType).Distinct().Where(
                        it => !string.IsNullOrEmpty(it)).ToList();
            return types;
        }

        /// <summary>
        /// Calculate difference from original relationships.
        /// </summary>
        /// <returns> Return RelationshipInfo difference. </returns>
        public Difference<RelationshipInfo> GetDifference()
        {
            // The entity-level difference between the baseline and the current links is passed,
            // together with the main entity and the relationship types, to Relationships.Diff to
            // produce the relationship difference.
            Difference<RelationshipInfo> diff = Relationships.Diff(MainEntity,
                                                                   Difference<EntityInfo>.Calculate(OriginalLinkedEntities,
                                                                                                    LinkedEntities),
                                                                   RelationshipTypes);
            return diff;
        }

        #endregion
    }
}
