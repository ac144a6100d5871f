/*
 * Shows a paged, date-ordered feed of activities for one account, fetched from the activity
 * catalog service and displayed through a PagedCollectionView. Each request asks for
 * CachedPageCount * PageSize + 1 activities. Batches are stepped by moving a date Interval: next
 * page and load more push the date of a boundary activity onto the DatePoints stack and narrow the
 * interval to it, while previous page pops that stack or resets to the full range. LoadActivities
 * builds the search criteria from the selection, the allowed entity types, the completion flags
 * and the main entity, then filters and sorts the results itself before replacing or extending
 * Activities. Setting Activities rebuilds the paged view and the pager flags, so navigation flags
 * must be set before each load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;

using RenroMex.Crm.Core.Wpf.Model;
using RenroMex.Crm.Core.Wpf.ActivityCatalogReference;
using RenroMex.Kernel;
using RenroMex.Kernel.Extensions;
using RenroMex.Kernel.Ranges;
using RenroMex.Kernel.Relationships;
using RenroMex.Wpf.Infrastructure.Messaging;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using UserContext = RenroMex.Kernel.Context.Context;

namespace RenroMex.Crm.Core.Wpf.ViewModel
{
    /// <summary>
    /// Relies on BaseViewModel for IsBusy, MessengerInstance, IsAllowed, FindList and FindContent;
    /// each instance serves the single account passed to the constructor.
    /// </summary>
    public class ActivityCatalogViewModel: BaseViewModel
    {
        /// <summary>
        /// Stack of batch boundaries. The first entry is the open end of the full range, and each
        /// next page or load more pushes the date that the new batch starts from. Its count drives
        /// HasPreviousItems, ShouldShowPager and how far OnPrevPage can step back.
        /// </summary>
        private readonly IList<DateTime> datePoints = new List<DateTime>();

        public ActivityCatalogViewModel(Guid accountGuid)
        {
            AccountGuid = accountGuid;
            
            // LoadActivities derives its entity keys from AllowedEntities, so the list is built
            // before the first load.
            AllowedEntities = new ObservableCollection<EntityType>(GetAllowedEntities());

            // The new language is stored in the shared user context and the entity list is
            // rebuilt, so its display names are localized again.
            MessengerInstance.Register<LanguageChangedMessage>(this, msg =>
            {
                UserContext.Instance.Register("Language", msg.NewLanguage);

                AllowedEntities = new ObservableCollection<EntityType>(GetAllowedEntities());
            });

            // OnRefreshFeed ignores refresh requests for other accounts.
            MessengerInstance.Register<RefreshAccountFeedMessage>(this, OnRefreshFeed);
            
            // PageSize and CachedPageCount set both the request limit and the paged view, so they
            // must exist before the first load.
            UpdatePageSizes();
            
            UpdateIntervals();

            // UpdateIntervals has already set UseEditDateTime and OrderAscending to the same
            // values assigned below, so this first request uses them. Selection is still null
            // here, which LoadActivities treats as no selection.
            LoadActivities();

            // Subscribed after the first load; changes to ExcludeCompleted or MainEntity rebuild
            // AllowedEntities but do not reload the feed.
            PropertyChanged += OnExcludeCompletedChanged;

            // Search and first page share one handler, so a search always restarts from the top of
            // the feed.
            SearchCommand = new RelayCommand(new Action(OnFirstPage));
            NextPageCommand = new RelayCommand(new Action(OnNextPage));
            PrevPageCommand = new RelayCommand(new Action(OnPrevPage));
            FirstPageCommand = new RelayCommand(new Action(OnFirstPage));
            LoadMoreCommand = new RelayCommand(new Action(OnLoadMore));
            
            // An empty selection makes LoadActivities query every allowed entity type.
            Selection = new ObservableCollection<string>();

            UseEditDateTime = true;

            OrderAscending = false;
        }

        /// <summary>
        /// Extends the current list instead of replacing it: narrows Interval past the last shown
        /// activity and sets shouldLoadMore so the load callback appends. In descending order the
        /// boundary is the second-to-last activity's date; since Interval.To is exclusive, the last
        /// activity falls inside the new window and comes back first, where the callback drops it.
        /// In ascending order the last activity's own date is used with an inclusive From, giving
        /// the same overlap of one.
        /// </summary>
        private void OnLoadMore()
        {
            Activity activity = Activities == null || Activities.Count == 0 ? null : Activities[Activities.Count - 1].Value;
            // Nothing loaded yet, so there is nothing to continue from and the button is hidden.
            if (activity == null)
            {
                IsLoadMoreVisible = false;
                return;
            }
            DateTime datePoint = GetDatePoint(activity);
            if (!OrderAscending && Activities.Count > 1)
            {
                // by date descending
                activity = Activities[Activities.Count - 2].Value;
                datePoint = GetDatePoint(activity);
            }
            // Recorded so OnPrevPage can step back to this boundary.
            DatePoints.Add(datePoint);
            
            Interval = OrderAscending ? ShiftFrom(Interval, datePoint) : ShiftTo(Interval, datePoint);

            // Read and cleared by the LoadActivities callback.
            shouldLoadMore = true;
            RefreshActivities();
        }

        /// <summary>
        /// Set only by OnLoadMore for the next load; tells the callback to append to Activities
        /// instead of starting a new collection.
        /// </summary>
        private bool shouldLoadMore;

        private bool isLoadMoreVisible;
        
        public bool IsLoadMoreVisible
        {
            get
            {
                return isLoadMoreVisible;
            }
            set
            {
                Set(() => IsLoadMoreVisible, ref isLoadMoreVisible, value);
            }
        }

        #region navigation

        /// <summary>
        /// With these values a request asks for 10 * 5 + 1 = 51 activities: ten pages of five plus
        /// one extra to detect that more exist.
        /// </summary>
        protected void UpdatePageSizes()
        {
            CachedPageCount = 10;

            PageSize = 5;
        }

        /// <summary>
        /// Resets interval, ordering and the DatePoints stack to the start, then reloads.
        /// </summary>
        protected virtual void OnFirstPage()
        {
            ShouldMoveToLastPage = false;

            UpdateIntervals();

            RefreshActivities();
        }

        /// <summary>
        /// Uses the same boundary logic as OnLoadMore, but shouldLoadMore stays false, so the
        /// callback replaces Activities. The overlapping activity is then not dropped, and the last
        /// activity of the old batch usually reappears at the top of the new one.
        /// </summary>
        private void OnNextPage()
        {
            ShouldMoveToLastPage = false;

            var activity = Activities == null || Activities.Count == 0 ? null : Activities[Activities.Count - 1].Value;

            // Nothing shown, so there is no boundary to page from.
            if (activity == null)
                return;
            
            DateTime datePoint = GetDatePoint(activity);
            if (!OrderAscending && Activities.Count > 1)
            {
                // by date descending
                activity = Activities[Activities.Count - 2].Value;
                datePoint = GetDatePoint(activity);
            }
            DatePoints.Add(datePoint);
            
            Interval = OrderAscending ? ShiftFrom(Interval, datePoint) : ShiftTo(Interval, datePoint);

            RefreshActivities();
        }

        /// <summary>
        /// Steps back one batch. Trace: DatePoints starts as [MaxValue]; two next pages make it
        /// [MaxValue, d1, d2]. Previous page drops d2 and shifts to d1; previous again finds two
        /// entries and resets through UpdateIntervals. ShouldMoveToLastPage is set whenever an
        /// earlier batch exists, so the reloaded view opens on its last page.
        /// </summary>
        private void OnPrevPage()
        {
            ShouldMoveToLastPage = DatePoints.Count > 1;

            // With fewer than three points the target is the first batch, whose window is the full
            // range, so a reset replaces the shift.
            if (DatePoints.Count < 3)
                UpdateIntervals();
            else
            {
                // Remove last item which is current interval
                DatePoints.RemoveAt(DatePoints.Count - 1);

                Interval = OrderAscending ? ShiftFrom(Interval, DatePoints.Last()) : ShiftTo(Interval, DatePoints.Last());
            }

            RefreshActivities();
        }

        /// <summary>
        /// Only sets To to DateTime.MaxValue; DatePoints, the ordering and the date field are left
        /// as they are.
        /// </summary>
        private void InitializeInterval()
        {
            Interval = new Range<DateTime>
                           {
                               To = DateTime.MaxValue
                           };
        }

        /// <summary>
        /// Uses the same date field that requests filter and sort on, so boundaries match the
        /// ordering.
        /// </summary>
        private DateTime GetDatePoint(Activity activity)
        {
            return UseEditDateTime ? activity.EditDateTime : activity.EffectiveDateTime;
        }

        /// <summary>
        /// Overridable hook called by every navigation handler; this version just reloads.
        /// </summary>
        protected virtual void RefreshActivities()
        {
            LoadActivities();
        }

        #endregion

        #region data operations

        /// <summary>
        /// Reopens the interval up to DateTime.MaxValue and reloads, only for messages about this
        /// view's account; DatePoints and ordering are kept.
        /// </summary>
        private void OnRefreshFeed(RefreshAccountFeedMessage msg)
        {
            if (msg.AccountGuid != AccountGuid)
                return;

            InitializeInterval();

            LoadActivities();
        }

        /// <summary>
        /// Resets to the full date range, edit-date ordering and descending order, and restarts
        /// DatePoints with the range end that the first batch starts from. With OrderAscending just
        /// set false, that end is always To. Any earlier choice of UseEditDateTime or
        /// OrderAscending is overwritten.
        /// </summary>
        private void UpdateIntervals()
        {
            Interval = new Range<DateTime> { From = DateTime.MinValue, To = DateTime.MaxValue };

            UseEditDateTime = true;

            OrderAscending = false;

            DatePoints.Clear();

            DatePoints.Add(OrderAscending ? Interval.From : Interval.To);

            HasPreviousItems = false;
        }

        /// <summary>
        /// Moves the window to start at newFrom. An open-ended range, with To at MaxValue, stays
        /// open; a finite one keeps its length, so a 10-day window moved to T becomes T to T + 10
        /// days. The comparison also stops newFrom + duration from passing DateTime.MaxValue; To
        /// then stays MaxValue.
        /// </summary>
        private static Range<DateTime> ShiftFrom(Range<DateTime> range, DateTime newFrom)
        {
            var newTo = DateTime.MaxValue;
            if (range.To < DateTime.MaxValue)
            {
                var duration = range.To - range.From;
                if (newTo - newFrom > duration)
                    newTo = newFrom + duration;
            }

            return new Range<DateTime> { From = newFrom, To = newTo };
        }

        /// <summary>
        /// Mirror of ShiftFrom for descending order: the window ends at newTo and keeps its length
        /// when From was finite; otherwise From stays DateTime.MinValue. After UpdateIntervals,
        /// From is MinValue, so shifted windows stay open downward. The comparison keeps newTo -
        /// duration above MinValue.
        /// </summary>
        private static Range<DateTime> ShiftTo(Range<DateTime> range, DateTime newTo)
        {
            var newFrom = DateTime.MinValue;
            if (range.From > DateTime.MinValue)
            {
                var duration = range.To - range.From;
                if (newTo - newFrom > duration)
                    newFrom = newTo - duration;
            }

            return new Range<DateTime> { From = newFrom, To = newTo };
        }

        #endregion

        #region search

        /// <summary>
        /// Keeps only entity types whose view permission, keyed by the type name, is granted, and
        /// returns localized copies rather than changing the listed entities.
        /// </summary>
        private IEnumerable<EntityType> GetAllowedEntities()
        {
            var entities = FindList<EntityType>("RenroMex.Crm.Core.Entities").ToList();
            var allowedEntities = entities.Select(entity => new { entity, allowed = IsAllowed(string.Format("RenroMex.Crm.Entity.{0}.CanView", entity.Type)) }).Where(t => t.allowed).Select(t => t.entity).Select(Localized).ToList();
            return allowedEntities;
        }

        /// <summary>
        /// Handles this view model's own PropertyChanged; the names checked must match those raised
        /// by the Set calls for ExcludeCompleted and MainEntity.
        /// </summary>
        private void OnExcludeCompletedChanged(object s, PropertyChangedEventArgs ea)
        {
            if (ea.PropertyName != "ExcludeCompleted" && ea.PropertyName != "MainEntity")
                return;

            AllowedEntities = new ObservableCollection<EntityType>(GetAllowedEntities());
        }

        private EntityType Localized(EntityType entity)
        {
            return new EntityType { Type = entity.Type, DisplayName = entity.DisplayName.Localized(), AdditionalProperties = entity.AdditionalProperties };
        }

        /// <summary>
        /// Returns a copy with the type renamed for the activity log, leaving MainEntity itself
        /// unchanged.
        /// </summary>
        private EntityInfo EntityInfoForActivityLog(EntityInfo info)
        {
            return new EntityInfo { Id = info.Id, Type = EntityTypeForActivityLog(info.Type) };
        }

        /// <summary>
        /// Followup is mapped to Alert; every other type passes through unchanged.
        /// </summary>
        private string EntityTypeForActivityLog(string entityType)
        {
            switch (entityType)
            {
                case "Followup":
                    return "Alert";

                default:
                    return entityType;
            }
        }

        /// <summary>
        /// Requests one batch for Interval and applies it in the callback. Nothing happens without
        /// an account or an interval.
        /// </summary>
        private void LoadActivities()
        {            
            if (AccountGuid == Guid.Empty || Interval == null)
                return;

            IsBusy = true;

            var entityKeys = AllowedEntities.Select(it => it.Type).ToList();
            // Only selected types that are still allowed are queried; if none remain, or nothing
            // is selected, all allowed types are used.
            var selection = new ObservableCollection<string>((Selection ?? new ObservableCollection<string>()).Intersect(entityKeys));
            if (!selection.Any())
                selection = new ObservableCollection<string>(entityKeys);

            // IncludeOnlyCompleted is dropped whenever ExcludeCompleted is set, so the two filters
            // never conflict.
            var criteria = new ActivityCriteria
            {
                AccountGuids = new ObservableCollection<Guid> { AccountGuid },
                EntityKeys = selection,
                Limit = CachedPageCount * PageSize + 1, // +1 to check whether there is a next page
                ExcludeCompleted = ExcludeCompleted,
                IncludeOnlyCompleted = IncludeOnlyCompleted && !ExcludeCompleted,
                IncludeOnlyOnce = true
            };
            // Interval and ordering go to the edit-date or the effective-date fields, matching
            // GetDatePoint.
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

            // MainEntity, with its type mapped for the activity log, is sent as an entity to
            // exclude.
            if (!EntityInfo.IsNullOrEmpty(MainEntity))
                criteria.EntitiesToExclude = new ObservableCollection<EntityInfo> { EntityInfoForActivityLog(MainEntity) };

            ActivityCatalog.ListActivitiesByCriteria(criteria, new Action<IEnumerable<Activity>, Exception>((result, error) =>
            {
                IsBusy = false;

                // IsBusy is cleared first, so the busy indicator ends even when the error is
                // rethrown.
                if (error != null)
                    throw error;

                // Results are filtered to the half-open Interval and sorted again on the same
                // field and direction as the request.
                result = UseEditDateTime ?
                    OrderAscending ? result.Where(FilterActivityByEditDateTime).OrderBy(it => it.EditDateTime) : result.Where(FilterActivityByEditDateTime).OrderByDescending(it => it.EditDateTime) :
                    OrderAscending ? result.Where(FilterActivityByEffectiveDateTime).OrderBy(it => it.EffectiveDateTime) : result.Where(FilterActivityByEffectiveDateTime).OrderByDescending(it => it.EffectiveDateTime);

                // Only a load more keeps the existing list; every other load starts a new one.
                if (Activities == null || !shouldLoadMore)
                    Activities = new ObservableCollection<ActivityViewModel>();

                // When appending, the first result is the overlap activity already at the end of
                // the list and is dropped. Except also removes duplicates among the rest.
                var topResult = Activities.Any() ? result.Except(new[] { result.FirstOrDefault() }) : result;
                // Cleared so the next load replaces the list unless OnLoadMore sets it again.
                shouldLoadMore = false;

                // Assigning a new collection goes through the Activities setter, which rebuilds
                // the paged view; Union skips items already in the list.
                Activities = new ObservableCollection<ActivityViewModel>(Activities.Union(from it in topResult select ActivityViewModel.Parse(it)));

                // Shown when this load added activities and the list holds at least one full
                // request, 51 with the default sizes.
                IsLoadMoreVisible = topResult.Any() && Activities.Count >= CachedPageCount * PageSize + 1;
            }));
        }

        /// <summary>
        /// Half-open check, From inclusive and To exclusive, which produces the one-activity
        /// overlap at batch boundaries; a null Interval accepts everything.
        /// </summary>
        protected bool FilterActivityByEditDateTime(Activity activity)
        {
            return Interval == null || (Interval.From <= activity.EditDateTime && activity.EditDateTime < Interval.To);
        }

        protected bool FilterActivityByEffectiveDateTime(Activity activity)
        {
            return Interval == null || (Interval.From <= activity.EffectiveDateTime && activity.EffectiveDateTime < Interval.To);
        }
        
        #endregion

        #region public

        private ObservableCollection<ActivityViewModel> activities;

        public ObservableCollection<ActivityViewModel> Activities
        {
            get
            {
                return activities;
            }
            // Every load assigns a new collection, so this runs each time. After a previous-page
            // step the new view jumps to page index CachedPageCount - 1, the last of the cached
            // pages, and the flag is cleared; otherwise the view is refreshed.
            protected set
            {
                if (activities == value)
                    return;

                activities = value;

                ShouldShowPager = DatePoints.Count > 1 || (activities != null && activities.Count > PageSize);

                HasPreviousItems = DatePoints.Count > 1;

                PagedViewOfActivities = activities == null ? null : new PagedCollectionView(activities) { PageSize = PageSize };

                if (PagedViewOfActivities != null)
                {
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

        private bool shouldShowPager;

        public bool ShouldShowPager
        {
            get
            {
                return shouldShowPager;
            }
            private set
            {
                if (shouldShowPager == value)
                    return;

                shouldShowPager = value;

                RaisePropertyChanged("ShouldShowPager");
            }
        }

        private IList<DateTime> DatePoints
        {
            get
            {
                return datePoints;
            }
        }

        private bool hasPreviousItems;

        public bool HasPreviousItems
        {
            get
            {
                return hasPreviousItems;
            }
            set
            {
                if (hasPreviousItems == value)
                    return;

                hasPreviousItems = value;

                RaisePropertyChanged("HasPreviousItems");
            }
        }

        private PagedCollectionView pagedViewOfActivities;

        public PagedCollectionView PagedViewOfActivities
        {
            get
            {
                return pagedViewOfActivities;
            }
            private set
            {
                if (pagedViewOfActivities == value)
                    return;

                pagedViewOfActivities = value;

                RaisePropertyChanged("PagedViewOfActivities");
            }
        }

        private int pageSize;

        public int PageSize
        {
            get
            {
                return pageSize;
            }
            set
            {
                if (pageSize == value)
                    return;

                pageSize = value;

                RaisePropertyChanged("PageSize");
            }
        }

        /// <summary>
        /// Set by the navigation handlers before a load and consumed by the Activities setter.
        /// </summary>
        protected bool ShouldMoveToLastPage { get; set; }

        private int cachedPageCount;

        public int CachedPageCount
        {
            get
            {
                return cachedPageCount;
            }
            set
            {
                if (cachedPageCount == value)
                    return;

                cachedPageCount = value;

                RaisePropertyChanged("CachedPageCount");
            }
        }

        private bool orderAscending;

        public bool OrderAscending
        {
            get
            {
                return orderAscending;
            }
            set
            {
                if (orderAscending == value)
                    return;

                orderAscending = value;

                RaisePropertyChanged("OrderAscending");
            }
        }

        private ObservableCollection<string> selection;

        public ObservableCollection<string> Selection
        {
            get
            {
                return selection;
            }
            set
            {
                if (selection == value)
                    return;

                selection = value;

                RaisePropertyChanged("Selection");
            }
        }

        #endregion

        #region bindings
        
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
        
        private Guid accountGuid;

        public ObservableCollection<EntityType> AllowedEntities
        {
            get
            {
                return allowedEntities;
            }
            set
            {
                if (allowedEntities == value)
                    return;

                allowedEntities = value;

                RaisePropertyChanged("AllowedEntities");
            }
        }

        private ObservableCollection<EntityType> allowedEntities;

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

        private EntityInfo mainEntity;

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

        private bool excludeCompleted;

        /// <summary>
        /// Read both when building requests and when picking boundary dates; UpdateIntervals resets
        /// it to true.
        /// </summary>
        public bool UseEditDateTime { get; set; }

        /// <summary>
        /// Current request window; null stops LoadActivities. The shift helpers replace it rather
        /// than change it.
        /// </summary>
        public Range<DateTime> Interval { get; set; }

        public bool IncludeOnlyCompleted { get; set; }
        #endregion

        #region commands

        public RelayCommand PrevPageCommand { get; private set; }
        public RelayCommand SearchCommand { get; private set; }
        public RelayCommand NextPageCommand { get; private set; }
        public RelayCommand FirstPageCommand { get; private set; }
        public RelayCommand LoadMoreCommand { get; private set; }
        #endregion
        
        #region content

        /// <summary>
        /// Localized loading text, looked up by key on each read.
        /// </summary>
        public string BusyContent
        {
            get
            {
                return FindContent("RenroMex.Crm.Accounts.Feeds.LoadingHistoryMessage");
            }
        }

        #endregion
    }
}
