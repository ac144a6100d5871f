namespace RenroMex.Crm.Notes.Wpf.ViewModel
{
    using System;
    using System.Collections.Generic;
    using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
    using RenroMex.Crm.Notes.Wpf.ViewModel.Storages;
    using RenroMex.Kernel.Differences;
    using RenroMex.Kernel.Relationships;
    using RenroMex.Crm.Notes.Wpf.Caching;
    using System.Linq;
    using RenroMex.Wpf.Infrastructure.Extensions;
    using Zalsania.Kernel.Extensions;

    ///<summary>
    ///<c>ViewModel</c> of notes manager.
    ///This model have all entities in DefaultContext
    ///</summary>
    public class NotesManagerViewModel : BaseViewModel
    {
        #region Constants
        /// <summary>
        /// Name of default context
        /// </summary>
        public const string DefaultContextName = "DefaultContext";
        #endregion

        #region Fields

        /// <summary>
        /// Contains map of context names and informations about that context
        /// </summary>
        private readonly Dictionary<string, Dictionary<object,ContextInformation>> contextInformationMap = 
            new Dictionary<String,Dictionary<object,ContextInformation>>();

        /// <summary>
        /// Tag for default context information
        /// </summary>
        private readonly object defaultContextTag = Guid.NewGuid();
        /// <summary>
        /// Entity storage
        /// </summary>
        private readonly EntityStorageViewModel entityStorage = new EntityStorageViewModel();

        /// <summary>
        /// Queue of data patches to commit into service. Only the first one should submitted.
        /// </summary>
        private readonly Queue<DataPatch> saveQueue = new Queue<DataPatch>();

        /// <summary>
        /// Relationships storage
        /// </summary>
        private readonly RelationshipStorageViewModel relationshipStorage = new RelationshipStorageViewModel();

        #endregion

        #region Properties

        /// <summary>
        /// Storage with all entities
        /// </summary>
        public EntityStorageViewModel EntityStorage
        {
            get
            {
                return entityStorage;
            }
        }

        /// <summary>
        /// Relationships storage
        /// </summary>
        public RelationshipStorageViewModel RelationshipStorage
        {
            get
            {
                return relationshipStorage;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a data patch is being saved.
        /// </summary>
        protected bool IsSaving { get; set; }
        #endregion
        #region Private methods

        /// <summary>
        ///  Get or add context informations for specific context by context name and tag
        /// </summary>
        /// <param name="contextName">Context name. By default use DefaultContext name</param>
        /// <param name="tag">Context Tag. If null is specified, use context for DefaultContextTag</param>
        /// <returns>Context informations</returns>
        private ContextInformation GetContext(string contextName = DefaultContextName, object tag = null)
        {
            // A blank or whitespace name falls back to the default context, so "" and null share
            // one slot with DefaultContextName.
            if (string.IsNullOrWhiteSpace(contextName)) contextName = DefaultContextName;
            // A null tag maps to a per-instance Guid, so each view model has its own default
            // sub-context that no caller can pass by accident.
            tag = tag ?? defaultContextTag;
            

            var existingMap = contextInformationMap.SafeGetValue(contextName);
            
            // The first request for a context name creates both the inner map and its first entry
            // in one step.
            if (existingMap == null)
            {
                //Create new context information for specified contextName and tag
                var newContextInformation = new ContextInformation();
                existingMap = new Dictionary<Object, ContextInformation> { { tag, newContextInformation } };
                contextInformationMap[contextName] = existingMap;

                return newContextInformation;
            }
            else
            {
                // Each (name, tag) pair owns exactly one ContextInformation, so criteria gathered
                // under it accumulate until the next fetch for that pair.
                var existingContextInformation = existingMap.SafeGetValue(tag);
                if(existingContextInformation == null)
                {
                    //Create new context information for specified tag
                    existingContextInformation = new ContextInformation();
                    existingMap[tag] = existingContextInformation;
                }
                return existingContextInformation;
            }
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Gets the simple criteria.
        /// </summary>
        /// <param name="contextName">Name of the context to use.</param>
        /// <param name="tag">Sub-context tag in specified context</param>
        /// <returns>SimpleCompoundCriteria</returns>
        public SimpleCompoundCriteria GetSimpleCriteria(String contextName, Object tag = null)
        {
            return GetContext(contextName, tag).SimpleCompoundCriteria;
        }

        /// <summary>
        /// Gets the entity information by filter.
        /// </summary>
        /// <typeparam name="T">Type of entities</typeparam>
        /// <param name="filter">Filter to select only a portion of entities</param>
        /// <returns>Collection of entity information</returns>
        public IEnumerable<EntityInfo> GetEntityInfoByFilter<T>(Func<T,Boolean> filter)
        {
            return EntityStorage.GetEntityInfoByFilter(filter);
        }

        /// <summary>
        /// Gets the entity info by the object value.
        /// </summary>
        /// <param name="entity">The object.</param>
        /// <returns>Retrieved entity info.</returns>
        public EntityInfo GetEntityInfo(Object entity)
        {
            return EntityStorage.GetEntityInfo(entity);
        }

        /// <summary>
        /// Gets the object by the entity info.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns>Retrieved object.</returns>
        public Object GetByEntityInfo(EntityInfo info)
        {
            return EntityStorage.GetByEntityInfo(info);
        }

        /// <summary>
        /// Fires the notes manager update.
        /// </summary>
        /// <param name="contextName">Name of update context.</param>
        /// <param name="tag">Custom user tag</param>
        public void FireUpdate(String contextName = DefaultContextName, Object tag = null)
        {
            // Only one fetch per context runs at a time; a call while a fetch is pending is
            // dropped, and a context with empty criteria never fetches or reports.
            GetContext(contextName, tag).FireUpdate((res, simpleCriteria, err) =>
                {
                    // An error from the fetch is rethrown inside the service callback, so the
                    // stores are left untouched and no finished notice is sent.
                    if (err != null) throw err;

                    // Requested and related entities go into the entity store, and only after that
                    // the links, so listeners reached from the relationship update can resolve
                    // both ends.
                    Update(new Difference(null, res.RequestedEntities));
                    Update(new Difference(null, res.RelatedEntities));
                    Update(new Difference<RelationshipInfo>(null, res.Relationships));
                   
                    // Listeners get the criteria copied before the fetch, because the context's
                    // own criteria are already reset for the next batch by now.
                    FireFinished(contextName, tag, res, simpleCriteria);
                });
        }

        /// <summary>
        /// Updates the entity storage.
        /// </summary>
        /// <param name="diff">Account or entity difference.</param>
        public void Update(Difference diff)
        {
            EntityStorage.Update(diff);
        }

        /// <summary>
        /// Updates the relationship storage.
        /// </summary>
        /// <param name="diff">Relationship difference.</param>
        public void Update(Difference<RelationshipInfo> diff)
        {
            RelationshipStorage.Update(diff);
        }

        /// <summary>
        /// Saves the differences.
        /// </summary>
        /// <param name="dataDiff">Account difference.</param>
        /// <param name="relationshipDiff">Relationship difference.</param>
        /// <param name="callback">Callback of saving process.</param>
        public void SaveDifferences(Difference dataDiff, Difference<RelationshipInfo> relationshipDiff, Action<Exception> callback)
        {
            // Every patch is queued first, so saves reach the service strictly in call order even
            // when several arrive while one is running.
            saveQueue.Enqueue(new DataPatch { DataDifference = dataDiff, RelationshipDifference = relationshipDiff, Callback = callback });

            SaveNextInQueue();
        }

        /// <summary>
        /// Saves the next in queue.
        /// </summary>
        private void SaveNextInQueue()
        {
            DataPatch dataPatch;

            // The check of IsSaving and the dequeue happen under one lock, so two callers cannot
            // both start a save.
            lock (saveQueue)
            {
                // With a save running, the new patch waits; it is picked up when the running
                // save's callback calls this method again.
                if (IsSaving || !saveQueue.Any()) return;
                IsSaving = true;
                dataPatch = saveQueue.Dequeue();
            }

            var callback = dataPatch.Callback;

            NotesManager.SaveDifferences(
                dataPatch.DataDifference,
                dataPatch.RelationshipDifference,
                error =>
                {
                    // The flag is released before the caller's callback so that work done inside
                    // that callback may enqueue and start another save.
                    IsSaving = false;

                    if (callback != null)
                    {
                        try
                        {
                            callback(error);
                        }
                        catch
                        {
                            // If a callback throws, all pending patches are dropped before the
                            // exception goes on, so later saves do not run on top of a failed
                            // step.
                            ClearSaveQueue();
                            throw;
                        }
                    }

                    // A failed save passes its error to the callback but still lets the queue go
                    // on with the next patch.
                    SaveNextInQueue();
                });
        }

        /// <summary>
        /// Clears the save queue.
        /// </summary>
        private void ClearSaveQueue()
        {
            saveQueue.Clear();
            IsSaving = false;
        }

        /// <summary>
        /// Gets the referenced objects.
        /// </summary>
        /// <param name="entityId">The entity identifier.</param>
        /// <returns>Collection of referenced objects.</returns>
        public IEnumerable<Object> GetReferencedObjects(Guid entityId)
        {
            // Referenced objects are the first ends of links whose second end is this id; ends
            // missing from the entity store are skipped.
            return
                RelationshipStorage.GetRelationships(rel => rel.SecondEntity.Id == entityId).Select(
                    relationshipInfo => EntityStorage.GetByEntityInfo(relationshipInfo.FirstEntity)).Where(ret => ret != null);
        }

        /// <summary>
        /// Gets the referencing objects.
        /// </summary>
        /// <param name="entityId">The entity identifier.</param>
        /// <returns>Collection of referencing objects.</returns>
        public IEnumerable<Object> GetReferencingObjects(Guid entityId)
        {
            // Referencing objects are the second ends of links whose first end is this id; ends
            // missing from the entity store are skipped.
            return
                RelationshipStorage.GetRelationships(rel => rel.FirstEntity.Id == entityId).Select(
                    relationshipInfo => EntityStorage.GetByEntityInfo(relationshipInfo.SecondEntity)).Where(ret => ret != null);
        }

        /// <summary>
        /// Fires the update finished event.
        /// </summary>
        /// <param name="contextName">Name of update context.</param>
        /// <param name="tag">Sub-context tag of context</param>
        /// <param name="res">Simple compound result</param>
        /// <param name="criteria">Used criteria</param>
        private void FireFinished(String contextName = DefaultContextName, Object tag = null,EntitiesWithRelations res = null, SimpleCompoundCriteria criteria = null)
        {
            //Notify about update
            OnUpdateFinished(new ContextEventArgs(contextName, tag,res, criteria));
        }

        /// <summary>
        /// Sends the update finished notification.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        private void OnUpdateFinished(ContextEventArgs e)
        {
            MessengerInstance.Send(e);
        }
        #region Nested classes
      
        /// <summary>
        /// Information about specific context.
        /// </summary>
        private class ContextInformation
        {
            /// <summary>
            /// Criterias
            /// </summary>
            private static readonly IList<String> criteriaProperties = new List<String>
                                                                              {
                                                                                  "FollowupCriteria",
                                                                                  "OpportunityCriteria",
                                                                                  "SalesCallCriteria",
                                                                                  "AttachmentCriteria",
                                                                                  "TaskCriteria",
                                                                                  "CaseCriteria",
                                                                                  "CustomEntityCriterias",
                                                                                  "AdditionalEntities",
                                                                              };

            /// <summary>
            /// Initializes a new instance of the <see cref="NotesManagerViewModel.ContextInformation"/> class.
            /// </summary>
            public ContextInformation()
            {
                SimpleCompoundCriteria = new SimpleCompoundCriteria();
            }

            /// <summary>
            /// Gets or sets the simple compound criteria.
            /// </summary>
            /// <value>
            /// The simple compound criteria.
            /// </value>
            public SimpleCompoundCriteria SimpleCompoundCriteria { get; private set; }

            /// <summary>
            /// Gets or sets a value indicating whether this instance is busy.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance is busy; otherwise, <c>false</c>.
            /// </value>
            private bool IsBusy { get; set; }

            /// <summary>
            /// Note manager
            /// </summary>
            /// <value>
            /// The note manager.
            /// </value>
            private RenroMex.Crm.Notes.Wpf.Model.INotesManager NoteManager
            {
                get { return ModuleState.Instance.NotesManager; }
            }

            /// <summary>
            /// Determines whether the specified  criteria is empty.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <returns>
            ///   <c>true</c> if the specified criteria is empty; otherwise, <c>false</c>.
            /// </returns>
            private Boolean IsEmpty(RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.SimpleCompoundCriteria criteria)
            {
                // Criteria count as empty when null or when both Criterias and AdditionalEntities
                // are null or empty.
                return (criteria == null)
                    || !((criteria.Criterias != null && criteria.Criterias.Any())
                    || (criteria.AdditionalEntities != null && criteria.AdditionalEntities.Any()));
            }

            /// <summary>
            /// Clears the simple compound criteria.
            /// </summary>
            private void ClearCriteria()
            {
                SimpleCompoundCriteria = new SimpleCompoundCriteria();
            }

            /// <summary>
            /// Fires the update.
            /// </summary>
            /// <param name="callback">The callback.</param>
            public void FireUpdate(Action<EntitiesWithRelations, SimpleCompoundCriteria, Exception> callback)
            {
                // A second request while a fetch is pending is ignored rather than queued; its
                // criteria stay and go with a later fetch.
                if (IsBusy) return;
                if (!IsEmpty(SimpleCompoundCriteria))
                {
                    IsBusy = true;

                    // A deep copy keeps the criteria as sent, since the live object is replaced
                    // as the fetch starts.
                    var lastCriteria = SimpleCompoundCriteria.DeepClone();
                    var sentCriteria = SimpleCompoundCriteria;
                    // Criteria are reset before the fetch, so anything added while it is pending
                    // or during the callback belongs to the next fetch.
                    ClearCriteria();

                    NoteManager.FindBySimpleCompoundCriteria(sentCriteria, (res, err) =>
                    {
                        // The busy flag clears on error as well as on success, so a failed fetch
                        // does not block the context.
                        IsBusy = false;
                        if (callback != null) callback(res,lastCriteria, err);
                    });
                }
            }
        }

        #endregion
        #endregion  
    }
}
