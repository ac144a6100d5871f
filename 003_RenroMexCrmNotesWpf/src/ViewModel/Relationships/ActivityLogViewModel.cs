/*
 * Lists an account's activities from the activity catalog in batches and pages through them. Each
 * batch asks for up to CachedPageCount * PageSize + 1 items inside Interval, and a
 * PagedCollectionView shows them PageSize at a time. Moving to the next or previous batch narrows
 * Interval using a stack of boundary dates kept in DatePoints. The IsLinked flag of each row is
 * kept in step with the shared LinkedEntities collection in both directions, and handlers are
 * detached while flags are written so changes do not echo back. The entity types offered for
 * filtering are rebuilt whenever ExcludeCompleted or MainEntity changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using RenroMex.Crm.Core.Wpf.ActivityCatalogReference;
using RenroMex.Crm.Core.Wpf.Caching;
using RenroMex.Crm.Core.Wpf.Model;
using RenroMex.Kernel;
using RenroMex.Kernel.Differences;
using RenroMex.Kernel.Extensions;
using RenroMex.Kernel.Ranges;
using RenroMex.Kernel.Relationships;
using RenroMex.Wpf.Infrastructure;
using GalaSoft.MvvmLight.Command;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Relationships
{
    public class ActivityLogViewModel : BaseViewModel
    {
        /// <summary>
        /// Stack of batch boundaries: UpdateIntervals seeds it with one starting bound, each next
        /// page pushes the date it shifted to, and each previous page pops one; a count above 1
        /// means earlier batches exist.
        /// </summary>
        readonly IList<DateTime> datePoints = new List<DateTime>();
        readonly ObservableCollection<EntityInfo> linkedEntities;
        Guid accountGuid;
        ObservableCollection<ActivityViewModel> activities;
        ObservableCollection<EntityType> allowedEntities;
        int cachedPageCount;
        bool excludeCompleted;
        bool hasPreviousItems;
        EntityInfo mainEntity;
        bool orderAscending;
        int pageSize;
        PagedCollectionView pagedViewOfActivities;
        ObservableCollection<string> selection;
        bool shouldShowPager;

        public ActivityLogViewModel(IList<string> allowedEntityTypes, ObservableCollection<EntityInfo> linkedEntities)
        {
            AllowedEntityTypes = allowedEntityTypes;
            this.linkedEntities = linkedEntities;

            // Loaded before GetAllowedEntities runs below, because that method filters by
            // relationship types whenever a MainEntity is set.
            var relationshipTypes = FindList<RelationshipType>("RenroMex.Crm.Core.RelationshipTypes");
            if (relationshipTypes != null)
            {
                RelationshipTypes = relationshipTypes.ToList();
            }

            ShouldShowPager = false;

            UpdatePageSizes();

            // Listens to this view model's own notifications so AllowedEntities is rebuilt when
            // ExcludeCompleted or MainEntity changes.
            PropertyChanged += OnExcludeCompletedChanged;
            LinkedEntities.CollectionChanged += OnLinkedEntitiesOnCollectionChanged;

            InitializeInterval();

            // Search and FirstPage both reset the interval and reload from the first batch.
            SearchCommand = new RelayCommand(OnFirstPage);
            NextPageCommand = new RelayCommand(OnNextPage);
            PrevPageCommand = new RelayCommand(OnPrevPage);
            FirstPageCommand = new RelayCommand(OnFirstPage);

            // Assigned after the PropertyChanged handler is attached; that handler ignores the
            // AllowedEntities notification, so there is no recursion.
            AllowedEntities = new ObservableCollection<EntityType>(GetAllowedEntities());
            Selection = new ObservableCollection<string>();
        }

        public Guid AccountGuid
        {
            get
            {
                return accountGuid;
            }
            set
            {
                Set(() => AccountGuid, ref accountGuid, value);
            }
        }

        public ObservableCollection<ActivityViewModel> Activities
        {
            get
            {
                return activities;
            }
            // Replacing the collection moves the IsLinked handlers from the old rows to the new
            // ones, syncs their flags with LinkedEntities, and rebuilds the paged view.
            protected set
            {
                if (activities == value)
                {
                    return;
                }

                if (activities != null)
                {
                    foreach (var it in activities)
                    {
                        it.PropertyChanged -= OnItemIsLinkedChanged;
                    }
                }

                activities = value;

                if (activities != null)
                {
                    // SetLinked detaches the handler while it writes each flag, so loading rows
                    // never changes LinkedEntities.
                    UpdateSelection();
                    foreach (var it in activities)
                    {
                        AddSelectionChanged(it);
                    }
                }

                // The pager is shown when earlier batches exist or when this batch spans more than
                // one page; with PageSize 5, six items are enough.
                ShouldShowPager = DatePoints.Count > 1 || (activities != null && activities.Count > PageSize);

                HasPreviousItems = DatePoints.Count > 1;

                PagedViewOfActivities =
                    activities != null
                        ? new PagedCollectionView(activities)
                            {
                                PageSize = PageSize
                            }
                        : null;

                if (PagedViewOfActivities != null)
                {
                    // Set by OnPrevPage so that going back lands on the end of the earlier batch;
                    // with CachedPageCount 10 this is zero-based page 9.
                    if (ShouldMoveToLastPage && CachedPageCount > 1)
                    {
                        PagedViewOfActivities.MoveToPage(CachedPageCount - 1);
                        ShouldMoveToLastPage = false;
                    }
                    else
                    {
                        PagedViewOfActivities.Refresh();
                    }
                }

                RaisePropertyChanged("Activities");
            }
        }

        protected IActivityCatalog ActivityCatalog
        {
            get
            {
                // Yields null when the "Core" module state is missing or is not a ModuleState.
                var core = ApplicationState.ModuleStates["Core"] as ModuleState;
                return core == null ? null : core.ActivityCatalog;
            }
        }

        public ObservableCollection<EntityType> AllowedEntities
        {
            get
            {
                return allowedEntities;
            }
            protected set
            {
                Set(() => AllowedEntities, ref allowedEntities, value);
            }
        }

        public IList<string> AllowedEntityTypes
        {
            get;
            set;
        }

        public int CachedPageCount
        {
            get
            {
                return cachedPageCount;
            }
            set
            {
                if (cachedPageCount == value)
                {
                    return;
                }

                cachedPageCount = value;

                RaisePropertyChanged("CachedPageCount");
            }
        }

        IList<DateTime> DatePoints
        {
            get
            {
                return datePoints;
            }
        }

        public bool ExcludeCompleted
        {
            get
            {
                return excludeCompleted;
            }
            set
            {
                Set(() => ExcludeCompleted, ref excludeCompleted, value);
            }
        }

        public RelayCommand FirstPageCommand
        {
            get;
            private set;
        }

        public bool HasPreviousItems
        {
            get
            {
                return hasPreviousItems;
            }
            set
            {
                if (hasPreviousItems == value)
                {
                    return;
                }

                hasPreviousItems = value;

                RaisePropertyChanged("HasPreviousItems");
            }
        }

        public bool IncludeOnlyCompleted
        {
            get;
            set;
        }

        public Range<DateTime> Interval
        {
            get;
            set;
        }

        public ObservableCollection<EntityInfo> LinkedEntities
        {
            get
            {
                return linkedEntities;
            }
        }

        public EntityInfo MainEntity
        {
            get
            {
                return mainEntity;
            }
            set
            {
                Set(() => MainEntity, ref mainEntity, value);
            }
        }

        public RelayCommand NextPageCommand
        {
            get;
            private set;
        }

        public bool OrderAscending
        {
            get
            {
                return orderAscending;
            }
            set
            {
                if (orderAscending == value)
                {
                    return;
                }

                orderAscending = value;

                RaisePropertyChanged("OrderAscending");
            }
        }

        public int PageSize
        {
            get
            {
                return pageSize;
            }
            set
            {
                if (pageSize == value)
                {
                    return;
                }

                pageSize = value;

                RaisePropertyChanged("PageSize");
            }
        }

        public PagedCollectionView PagedViewOfActivities
        {
            get
            {
                return pagedViewOfActivities;
            }
            private set
            {
                Set(() => PagedViewOfActivities, ref pagedViewOfActivities, value);
            }
        }

        public RelayCommand PrevPageCommand
        {
            get;
            private set;
        }

        IList<RelationshipType> RelationshipTypes
        {
            get;
            set;
        }

        public RelayCommand SearchCommand
        {
            get;
            private set;
        }

        public ObservableCollection<string> Selection
        {
            get
            {
                return selection;
            }
            set
            {
                if (selection == value)
                {
                    return;
                }

                selection = value;

                RaisePropertyChanged("Selection");
            }
        }

        protected bool ShouldMoveToLastPage
        {
            get;
            set;
        }

        public bool ShouldShowPager
        {
            get
            {
                return shouldShowPager;
            }
            private set
            {
                if (shouldShowPager == value)
                {
                    return;
                }

                shouldShowPager = value;

                RaisePropertyChanged("ShouldShowPager");
            }
        }

        public bool UseEditDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// LinkedEntities changed from outside: turns the event into a diff of removed and added
        /// entities and mirrors it onto the rows' IsLinked flags. A Reset carries neither OldItems
        /// nor NewItems, so both lists are null.
        /// </summary>
        void OnLinkedEntitiesOnCollectionChanged(object s, NotifyCollectionChangedEventArgs ea)
        {
            var oldItems = ea.OldItems != null ? ea.OldItems.Cast<object>().OfType<EntityInfo>().Distinct().ToList() : null;
            var newItems = ea.NewItems != null ? ea.NewItems.Cast<object>().OfType<EntityInfo>().Distinct().ToList() : null;

            var diff = new Difference<EntityInfo>(oldItems, newItems);

            ApplySelectionChanged(diff);
        }

        /// <summary>
        /// Runs for every property of this view model, but only ExcludeCompleted and MainEntity
        /// affect the entity-type list.
        /// </summary>
        void OnExcludeCompletedChanged(object s, PropertyChangedEventArgs ea)
        {
            if (ea.PropertyName != "ExcludeCompleted" && ea.PropertyName != "MainEntity")
            {
                return;
            }

            AllowedEntities = new ObservableCollection<EntityType>(GetAllowedEntities());
        }

        /// <summary>
        /// Builds the entity types offered for filtering. It keeps the types the user may view as
        /// localized copies, then applies each active filter in turn: only types that can be
        /// completed when ExcludeCompleted is set, only AllowedEntityTypes when given, and only
        /// types linked to MainEntity's type.
        /// </summary>
        protected IList<EntityType> GetAllowedEntities()
        {
            var result = FindList<EntityType>("RenroMex.Crm.Core.Entities").ToList();
        
            var entitiesSatisfiedForShow =
                result
                    .Select(entity => new { entity, canView = IsAllowed(string.Format("RenroMex.Crm.Entity.{0}.CanView", entity.Type)) })
                    .Where(t => t.canView)
                    .Select(t => t.entity)
                    .Select(Localized)
                    .ToList();
			
			result = entitiesSatisfiedForShow;

            if (ExcludeCompleted)
            {
                result = result.Where(MayBeCompleted).ToList();
            }

            if (AllowedEntityTypes != null)
            {
                result = result.Where(it => AllowedEntityTypes.Contains(it.Type, StringComparer.InvariantCultureIgnoreCase)).ToList();
            }
            
            if (!EntityInfo.IsNullOrEmpty(MainEntity) && RelationshipTypes != null)
            {
                // Linked types are mapped through EntityTypeForActivityLog, so a "Followup" link
                // allows "Alert" entries.
                var allowedTypes = RelationshipTypes.GetLinkedTypes(MainEntity.Type).Select(EntityTypeForActivityLog).Distinct().ToList();

                result = result.Where(it => allowedTypes.Contains(it.Type, StringComparer.InvariantCultureIgnoreCase)).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns a new EntityType and leaves the catalog instance unchanged; only DisplayName is
        /// localized.
        /// </summary>
        EntityType Localized(EntityType entity)
        {
            return new EntityType
            {
                Type = entity.Type,
                DisplayName = entity.DisplayName.Localized(),
                AdditionalProperties = entity.AdditionalProperties
            };
        }

        /// <summary>
        /// Fewer than 3 points means the previous batch is the first one, so the interval is simply
        /// reset. Otherwise the newest point is popped and the interval ends or starts at the one
        /// below it; for example [Max, d1, d2] becomes [Max, d1], and the descending interval's
        /// upper bound becomes d1.
        /// </summary>
        void OnPrevPage()
        {
            // Landing on the last page only makes sense when an earlier batch exists to show its
            // end.
            ShouldMoveToLastPage = DatePoints.Count > 1;

            if (DatePoints.Count < 3)
            {
                UpdateIntervals();
            }
            else
            {
                DatePoints.RemoveAt(DatePoints.Count - 1);

                Interval = OrderAscending ? ShiftFrom(Interval, DatePoints.Last()) : ShiftTo(Interval, DatePoints.Last());
            }

            RefreshActivities();
        }

        /// <summary>
        /// Moves to the next batch by starting the interval at the last loaded activity's date. An
        /// empty or null list does nothing, so no point is pushed.
        /// </summary>
        void OnNextPage()
        {
            ShouldMoveToLastPage = false;
            var lastActivity = Activities == null || Activities.Count == 0 ? null : Activities[Activities.Count - 1].Value;
            if (lastActivity == null)
            {
                return;
            }

            var lastDate = GetDatePoint(lastActivity);
            // When descending, the second-to-last row's date becomes the exclusive upper bound,
            // because the filters treat Interval.To as exclusive.
            if (!OrderAscending && Activities.Count > 1)
            {
                lastActivity = Activities[Activities.Count - 2].Value;
                lastDate = GetDatePoint(lastActivity);
            }

            DatePoints.Add(lastDate);

            Interval = OrderAscending ? ShiftFrom(Interval, lastDate) : ShiftTo(Interval, lastDate);
            RefreshActivities();
        }

        /// <summary>
        /// Chooses which timestamp drives paging; it must match the field the catalog orders and
        /// filters by in LoadActivities.
        /// </summary>
        DateTime GetDatePoint(Activity activity)
        {
            return UseEditDateTime ? activity.EditDateTime : activity.EffectiveDateTime;
        }

        protected virtual void OnFirstPage()
        {
            ShouldMoveToLastPage = false;
            UpdateIntervals();
            RefreshActivities();
        }

        /// <summary>
        /// Moves the lower bound to newFrom. If the range had a finite end, the same width is kept:
        /// [day 1, day 11) shifted to day 5 becomes [day 5, day 15). An open end stays at MaxValue.
        /// The comparison runs before the addition, so newFrom + interval can never pass MaxValue.
        /// </summary>
        static Range<DateTime> ShiftFrom(Range<DateTime> range, DateTime newFrom)
        {
            var newTo = DateTime.MaxValue;

            if (range.To < DateTime.MaxValue)
            {
                var interval = range.To - range.From;

                if (newTo - newFrom > interval)
                {
                    newTo = newFrom + interval;
                }
            }

            return new Range<DateTime>
            {
                From = newFrom,
                To = newTo
            };
        }

        /// <summary>
        /// Mirror of ShiftFrom: moves the upper bound to newTo and keeps the width only when the
        /// lower bound is finite. The check keeps newTo - interval above MinValue, and an open
        /// start stays at MinValue.
        /// </summary>
        static Range<DateTime> ShiftTo(Range<DateTime> range, DateTime newTo)
        {
            var newFrom = DateTime.MinValue;

            if (range.From > DateTime.MinValue)
            {
                var interval = range.To - range.From;

                if (newTo - newFrom > interval)
                {
                    newFrom = newTo - interval;
                }
            }

            return new Range<DateTime>
            {
                From = newFrom,
                To = newTo
            };
        }

        /// <summary>
        /// Any exception while reading the property counts as not completable, so one malformed
        /// type cannot break building the list.
        /// </summary>
        bool MayBeCompleted(EntityType entity)
        {
            try
            {
                return entity.AdditionalProperties.SafeGetValue("maybecompleted") == "true";
            }
            catch 
            {
                return false;
            }
        }

        /// <summary>
        /// Overridable hook; this class's own paging commands reload through it.
        /// </summary>
        protected virtual void RefreshActivities()
        {
            LoadActivities();
        }

        void InitializeInterval()
        {
            Interval = new Range<DateTime>
            {
                To = DateTime.MaxValue
            };
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// 10 cached pages of 5 items each, so every batch shows 50 activities and asks the catalog
        /// for 51.
        /// </summary>
        protected void UpdatePageSizes()
        {
            CachedPageCount = 10;
            PageSize = 5;
        }

        /// <summary>
        /// Returns to the first batch: a fully open interval, edit-time ordering, newest first, and
        /// a single starting point in DatePoints.
        /// </summary>
        void UpdateIntervals()
        {
            Interval = new Range<DateTime>
            {
                From = DateTime.MinValue,
                To = DateTime.MaxValue
            };

            UseEditDateTime = true;
            OrderAscending = false;

            DatePoints.Clear();
            // OrderAscending was just set to false, so the point seeded here is Interval.To, which
            // is MaxValue.
            DatePoints.Add(OrderAscending ? Interval.From : Interval.To);

            HasPreviousItems = false;
        }

        /// <summary>
        /// The activity log stores follow-ups under the "Alert" type; every other type name passes
        /// through unchanged.
        /// </summary>
        string EntityTypeForActivityLog(string entityType)
        {
            if (entityType == "Followup")
            {
                return "Alert";
            }

            return entityType;
        }

        /// <summary>
        /// Copies only Id and the mapped Type, so the copy can be matched against activity-log
        /// entries.
        /// </summary>
        EntityInfo EntityInfoForActivityLog(EntityInfo info)
        {
            return new EntityInfo
            {
                Id = info.Id,
                Type = EntityTypeForActivityLog(info.Type)
            };
        }

        /// <summary>
        /// Sends one catalog query and replaces Activities with the result in the callback. It does
        /// nothing until an account is set and Interval is non-null.
        /// </summary>
        void LoadActivities()
        {
            if (AccountGuid == Guid.Empty || Interval == null)
            {
                return;
            }

            IsBusy = true;

            var allowedEntityKeys = AllowedEntities.Select(it => it.Type).ToList();
			
            // Selected types not in AllowedEntities are dropped. For example, Selection
            // ["Note","Call"] with allowed ["Note","Task"] gives ["Note"], and an empty
            // intersection falls back to every allowed type.
            var entityKeys = new ObservableCollection<string>((Selection??new ObservableCollection<string>()).Intersect(allowedEntityKeys));
            if (!entityKeys.Any())
            {
                entityKeys = new ObservableCollection<string>(allowedEntityKeys);
            }

            var criteria = new ActivityCriteria
            {
                AccountGuids = new ObservableCollection<Guid>
                {
                    AccountGuid
                },

                EntityKeys = entityKeys,

                Limit = CachedPageCount * PageSize + 1,

                ExcludeCompleted = ExcludeCompleted,

                IncludeOnlyCompleted = IncludeOnlyCompleted && !ExcludeCompleted,
                
                IncludeOnlyOnce = true
            };

            // Only the timestamp chosen by UseEditDateTime gets an interval and an ordering; the
            // other pair is left unset.
            if (UseEditDateTime)
            {
                criteria.EditInterval = Interval;
                criteria.EditOrderAscending = OrderAscending;
            }
            else
            {
                criteria.Interval = Interval;
                criteria.OrderAscending = OrderAscending;
            }

            // The entity whose log is being shown is left out of its own list, using its
            // activity-log type name.
            if (!EntityInfo.IsNullOrEmpty(MainEntity))
            {
                criteria.EntitiesToExclude = new ObservableCollection<EntityInfo>
                {
                    EntityInfoForActivityLog(MainEntity)
                };
            }

            ActivityCatalog.ListActivitiesByCriteria(
                criteria,
                (result, error) =>
                {
                    // Cleared before the error check, so a failed query does not leave the view
                    // busy.
                    IsBusy = false;

                    if (error != null)
                    {
                        throw error;
                    }

                    // The results are filtered again against the half-open Interval and re-sorted
                    // on the same timestamp, so the order on screen matches what the paging code
                    // expects.
                    result = UseEditDateTime
                                 ? OrderAscending
                                       ? result.Where(FilterActivityByEditDateTime).OrderBy(it => it.EditDateTime)
                                       : result.Where(FilterActivityByEditDateTime).OrderByDescending(it => it.EditDateTime)
                                 : OrderAscending
                                       ? result.Where(FilterActivityByEffectiveDateTime).OrderBy(it => it.EffectiveDateTime)
                                       : result.Where(FilterActivityByEffectiveDateTime).OrderByDescending(
                                             it => it.EffectiveDateTime);

                    // Goes through the Activities setter, which hooks up linking and rebuilds the
                    // paged view.
                    Activities = new ObservableCollection<ActivityViewModel>(result.Select(ActivityViewModel.Parse));
                });
        }

        /// <summary>
        /// Writes IsLinked with this view model's handler detached, so the write does not patch
        /// LinkedEntities; the handler is attached again afterwards.
        /// </summary>
        void SetLinked(ActivityViewModel activity, bool isLinked)
        {
            activity.PropertyChanged -= OnItemIsLinkedChanged;

            activity.IsLinked = isLinked;

            activity.PropertyChanged += OnItemIsLinkedChanged;
        }

        void UpdateSelection()
        {
            if (Activities == null)
            {
                return;
            }

            foreach (var activity in Activities)
            {
                SetLinked(activity, LinkedEntities.Contains(activity.EntityInfo));
            }
        }

        /// <summary>
        /// Removing before adding keeps exactly one subscription, even when SetLinked has already
        /// attached one.
        /// </summary>
        void AddSelectionChanged(ActivityViewModel viewModel)
        {
            viewModel.PropertyChanged -= OnItemIsLinkedChanged;
            viewModel.PropertyChanged += OnItemIsLinkedChanged;
        }

        /// <summary>
        /// The user toggled a row: adds or removes its entity in LinkedEntities. That collection
        /// change comes back through OnLinkedEntitiesOnCollectionChanged, and other rows showing
        /// the same entity get the same flag.
        /// </summary>
        void OnItemIsLinkedChanged(object s, PropertyChangedEventArgs ea)
        {
            if (ea.PropertyName != "IsLinked")
            {
                return;
            }

            var entityPresentation = s as ActivityViewModel;
            if (entityPresentation == null)
            {
                return;
            }

            var diff = entityPresentation.IsLinked
            ? new Difference<EntityInfo>(null, new[] { entityPresentation.EntityInfo })
            : new Difference<EntityInfo>(new[] { entityPresentation.EntityInfo }, null);

            LinkedEntities.ApplyPatch(diff);
        }


        /// <summary>
        /// Sets IsLinked on every loaded row whose entity is in the diff. A row listed in both
        /// lists ends unlinked, because the delete is applied second.
        /// </summary>
        void ApplySelectionChanged(Difference<EntityInfo> diff)
        {
            diff = diff.Normalize();

            if (Difference.IsNullOrEmpty(diff))
            {
                return;
            }

            if (Activities == null)
            {
                return;
            }

            // The collection handler is detached during the loop so nothing raised inside it runs
            // this method again.
            LinkedEntities.CollectionChanged -= OnLinkedEntitiesOnCollectionChanged;

            foreach (var it in Activities)
            {
                if (diff.ToAdd != null && diff.ToAdd.Contains(it.EntityInfo))
                {
                    SetLinked(it, true);
                }

                if (diff.ToDelete != null && diff.ToDelete.Contains(it.EntityInfo))
                {
                    SetLinked(it, false);
                }
            }

            LinkedEntities.CollectionChanged += OnLinkedEntitiesOnCollectionChanged;
        }

        /// <summary>
        /// Half-open test [From, To) on the effective time; a null Interval accepts everything.
        /// </summary>
        protected bool FilterActivityByEffectiveDateTime(Activity activity)
        {
            return Interval == null || (Interval.From <= activity.EffectiveDateTime && activity.EffectiveDateTime < Interval.To);
        }

        /// <summary>
        /// Same half-open test on the edit time, used when UseEditDateTime is set.
        /// </summary>
        protected bool FilterActivityByEditDateTime(Activity activity)
        {
            return Interval == null || (Interval.From <= activity.EditDateTime && activity.EditDateTime < Interval.To);
        }
    }
}
