namespace RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FindBySimpleCompoundCriteriaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        public FindBySimpleCompoundCriteriaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public EntitiesWithRelations Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EntitiesWithRelations)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class NoteManagerServiceClient : ClientBase<NoteManagerService>, NoteManagerService {

        private BeginOperationDelegate onBeginFindBySimpleCompoundCriteriaDelegate;

        private EndOperationDelegate onEndFindBySimpleCompoundCriteriaDelegate;

        private System.Threading.SendOrPostCallback onFindBySimpleCompoundCriteriaCompletedDelegate;

        private BeginOperationDelegate onBeginSaveDifferencesDelegate;

        private EndOperationDelegate onEndSaveDifferencesDelegate;

        private System.Threading.SendOrPostCallback onSaveDifferencesCompletedDelegate;

        public NoteManagerServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public NoteManagerServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public NoteManagerServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public void SaveBatch(ObservableCollection<object> saveContainer) {
            base.Channel.SaveBatch(saveContainer);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSaveBatch(ObservableCollection<object> saveContainer, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveBatch(saveContainer, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveBatch(IAsyncResult result) {
            base.Channel.EndSaveBatch(result);
        }

        public void SaveDifferences(MyDifference dataDiff, RenroMex.Kernel.Differences.Difference<RenroMex.Kernel.Relationships.RelationshipInfo> relationshipDiff) {
            base.Channel.SaveDifferences(dataDiff, relationshipDiff);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSaveDifferences(MyDifference dataDiff, RenroMex.Kernel.Differences.Difference<RenroMex.Kernel.Relationships.RelationshipInfo> relationshipDiff, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveDifferences(dataDiff, relationshipDiff, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveDifferences(IAsyncResult result) {
            base.Channel.EndSaveDifferences(result);
        }

        public EntitiesWithRelations FindBySimpleCompoundCriteria(SimpleCompoundCriteria criteria) {
            return base.Channel.FindBySimpleCompoundCriteria(criteria);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindBySimpleCompoundCriteria(SimpleCompoundCriteria criteria, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindBySimpleCompoundCriteria(criteria, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public EntitiesWithRelations EndFindBySimpleCompoundCriteria(IAsyncResult result) {
            return base.Channel.EndFindBySimpleCompoundCriteria(result);
        }

        public EntitiesWithRelations FindBySimpleCriteria(SimpleCriteria simpleCriteria) {
            return base.Channel.FindBySimpleCriteria(simpleCriteria);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindBySimpleCriteria(SimpleCriteria simpleCriteria, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindBySimpleCriteria(simpleCriteria, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public EntitiesWithRelations EndFindBySimpleCriteria(IAsyncResult result) {
            return base.Channel.EndFindBySimpleCriteria(result);
        }

        public EntitiesWithRelations FindBySearchTextCriteria(SearchTextCriteria criteria) {
            return base.Channel.FindBySearchTextCriteria(criteria);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindBySearchTextCriteria(SearchTextCriteria criteria, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindBySearchTextCriteria(criteria, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public EntitiesWithRelations EndFindBySearchTextCriteria(IAsyncResult result) {
            return base.Channel.EndFindBySearchTextCriteria(result);
        }

        public ObservableCollection<EquipmentBase> FindLinkedEquipments(RenroMex.Kernel.Relationships.EntityInfo entityInfo) {
            return base.Channel.FindLinkedEquipments(entityInfo);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindLinkedEquipments(RenroMex.Kernel.Relationships.EntityInfo entityInfo, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindLinkedEquipments(entityInfo, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<EquipmentBase> EndFindLinkedEquipments(IAsyncResult result) {
            return base.Channel.EndFindLinkedEquipments(result);
        }

        public ObservableCollection<EquipmentBase> FindEquipmentsByIds(ObservableCollection<Guid> ids) {
            return base.Channel.FindEquipmentsByIds(ids);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindEquipmentsByIds(ObservableCollection<Guid> ids, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindEquipmentsByIds(ids, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<EquipmentBase> EndFindEquipmentsByIds(IAsyncResult result) {
            return base.Channel.EndFindEquipmentsByIds(result);
        }

        public EntitiesWithRelations GetEntityDetails(RenroMex.Kernel.Relationships.EntityInfo entityInfo) {
            return base.Channel.GetEntityDetails(entityInfo);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginGetEntityDetails(RenroMex.Kernel.Relationships.EntityInfo entityInfo, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEntityDetails(entityInfo, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public EntitiesWithRelations EndGetEntityDetails(IAsyncResult result) {
            return base.Channel.EndGetEntityDetails(result);
        }

        public Attachment DownloadAttachment(Guid attachmentId) {
            return base.Channel.DownloadAttachment(attachmentId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDownloadAttachment(Guid attachmentId, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadAttachment(attachmentId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Attachment EndDownloadAttachment(IAsyncResult result) {
            return base.Channel.EndDownloadAttachment(result);
        }

        public void DeleteAttachment(Attachment attachment) {
            base.Channel.DeleteAttachment(attachment);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDeleteAttachment(Attachment attachment, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteAttachment(attachment, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDeleteAttachment(IAsyncResult result) {
            base.Channel.EndDeleteAttachment(result);
        }

        public void SaveTarget(Target target) {
            base.Channel.SaveTarget(target);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSaveTarget(Target target, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveTarget(target, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveTarget(IAsyncResult result) {
            base.Channel.EndSaveTarget(result);
        }

        public ObservableCollection<Target> FindTargetsByCriteria(TargetCriteria criteria) {
            return base.Channel.FindTargetsByCriteria(criteria);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindTargetsByCriteria(TargetCriteria criteria, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindTargetsByCriteria(criteria, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<Target> EndFindTargetsByCriteria(IAsyncResult result) {
            return base.Channel.EndFindTargetsByCriteria(result);
        }

        public ObservableCollection<Case> FindCasesByCriteria(RenroMex.Kernel.Search.SearchCriteria criteria) {
            return base.Channel.FindCasesByCriteria(criteria);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindCasesByCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindCasesByCriteria(criteria, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<Case> EndFindCasesByCriteria(IAsyncResult result) {
            return base.Channel.EndFindCasesByCriteria(result);
        }

        public ObservableCollection<Opportunity> FindOpportunitiesByCriteria(RenroMex.Kernel.Search.SearchCriteria criteria) {
            return base.Channel.FindOpportunitiesByCriteria(criteria);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindOpportunitiesByCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindOpportunitiesByCriteria(criteria, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<Opportunity> EndFindOpportunitiesByCriteria(IAsyncResult result) {
            return base.Channel.EndFindOpportunitiesByCriteria(result);
        }

        public ObservableCollection<CustomEntity> FindCustomEntitiesBySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria) {
            return base.Channel.FindCustomEntitiesBySearchCriteria(criteria);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindCustomEntitiesBySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindCustomEntitiesBySearchCriteria(criteria, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<CustomEntity> EndFindCustomEntitiesBySearchCriteria(IAsyncResult result) {
            return base.Channel.EndFindCustomEntitiesBySearchCriteria(result);
        }

        public int FindCountCustomEntitiesBySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria) {
            return base.Channel.FindCountCustomEntitiesBySearchCriteria(criteria);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindCountCustomEntitiesBySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindCountCustomEntitiesBySearchCriteria(criteria, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndFindCountCustomEntitiesBySearchCriteria(IAsyncResult result) {
            return base.Channel.EndFindCountCustomEntitiesBySearchCriteria(result);
        }

        public ObservableCollection<CustomEntityT1> FindCustomEntitiesT1BySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria) {
            return base.Channel.FindCustomEntitiesT1BySearchCriteria(criteria);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindCustomEntitiesT1BySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindCustomEntitiesT1BySearchCriteria(criteria, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<CustomEntityT1> EndFindCustomEntitiesT1BySearchCriteria(IAsyncResult result) {
            return base.Channel.EndFindCustomEntitiesT1BySearchCriteria(result);
        }

        public int FindCountCustomEntitiesT1BySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria) {
            return base.Channel.FindCountCustomEntitiesT1BySearchCriteria(criteria);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindCountCustomEntitiesT1BySearchCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindCountCustomEntitiesT1BySearchCriteria(criteria, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndFindCountCustomEntitiesT1BySearchCriteria(IAsyncResult result) {
            return base.Channel.EndFindCountCustomEntitiesT1BySearchCriteria(result);
        }

        public Target FindTargetById(Guid targetId) {
            return base.Channel.FindTargetById(targetId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindTargetById(Guid targetId, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindTargetById(targetId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Target EndFindTargetById(IAsyncResult result) {
            return base.Channel.EndFindTargetById(result);
        }

        public ObservableCollection<object> FindByEntityInfo(ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo> entityInfoList, bool shouldIgnoreNested) {
            return base.Channel.FindByEntityInfo(entityInfoList, shouldIgnoreNested);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindByEntityInfo(ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo> entityInfoList, bool shouldIgnoreNested, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindByEntityInfo(entityInfoList, shouldIgnoreNested, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<object> EndFindByEntityInfo(IAsyncResult result) {
            return base.Channel.EndFindByEntityInfo(result);
        }

        public ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> FindAllCriteriaByUserId(Guid userId) {
            return base.Channel.FindAllCriteriaByUserId(userId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindAllCriteriaByUserId(Guid userId, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindAllCriteriaByUserId(userId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> EndFindAllCriteriaByUserId(IAsyncResult result) {
            return base.Channel.EndFindAllCriteriaByUserId(result);
        }

        public ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> FindCriteriaByParameter(RenroMex.Kernel.Search.SearchCriteriaParameter parameter) {
            return base.Channel.FindCriteriaByParameter(parameter);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindCriteriaByParameter(RenroMex.Kernel.Search.SearchCriteriaParameter parameter, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindCriteriaByParameter(parameter, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> EndFindCriteriaByParameter(IAsyncResult result) {
            return base.Channel.EndFindCriteriaByParameter(result);
        }

        public void SaveCriteria(RenroMex.Kernel.Search.SearchCriteria criteria) {
            base.Channel.SaveCriteria(criteria);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSaveCriteria(RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveCriteria(criteria, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveCriteria(IAsyncResult result) {
            base.Channel.EndSaveCriteria(result);
        }

        public void DeleteCriteria(Guid criteriaId) {
            base.Channel.DeleteCriteria(criteriaId);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginDeleteCriteria(Guid criteriaId, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteCriteria(criteriaId, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndDeleteCriteria(IAsyncResult result) {
            base.Channel.EndDeleteCriteria(result);
        }

        public EntitiesWithRelations FindLinkedEntitiesByEquipmentGuid(Guid equipmentGuid) {
            return base.Channel.FindLinkedEntitiesByEquipmentGuid(equipmentGuid);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindLinkedEntitiesByEquipmentGuid(Guid equipmentGuid, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindLinkedEntitiesByEquipmentGuid(equipmentGuid, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public EntitiesWithRelations EndFindLinkedEntitiesByEquipmentGuid(IAsyncResult result) {
            return base.Channel.EndFindLinkedEntitiesByEquipmentGuid(result);
        }

        public ObservableCollection<EquipmentBase> FindEquipmentsBySearchText(string searchText, int limit) {
            return base.Channel.FindEquipmentsBySearchText(searchText, limit);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindEquipmentsBySearchText(string searchText, int limit, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindEquipmentsBySearchText(searchText, limit, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<EquipmentBase> EndFindEquipmentsBySearchText(IAsyncResult result) {
            return base.Channel.EndFindEquipmentsBySearchText(result);
        }

        public ExternalCalendarResult FindExternalAppointments(ExternalCalendarSettings settings) {
            return base.Channel.FindExternalAppointments(settings);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindExternalAppointments(ExternalCalendarSettings settings, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindExternalAppointments(settings, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ExternalCalendarResult EndFindExternalAppointments(IAsyncResult result) {
            return base.Channel.EndFindExternalAppointments(result);
        }

        public ObservableCollection<SearchSchedule> FindSearchSchedules(Guid userGuid, Guid criteriaGuid) {
            return base.Channel.FindSearchSchedules(userGuid, criteriaGuid);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginFindSearchSchedules(Guid userGuid, Guid criteriaGuid, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindSearchSchedules(userGuid, criteriaGuid, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ObservableCollection<SearchSchedule> EndFindSearchSchedules(IAsyncResult result) {
            return base.Channel.EndFindSearchSchedules(result);
        }

        public void SaveSearchSchedules(SearchScheduleSaveParameter parameter) {
            base.Channel.SaveSearchSchedules(parameter);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IAsyncResult BeginSaveSearchSchedules(SearchScheduleSaveParameter parameter, AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveSearchSchedules(parameter, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSaveSearchSchedules(IAsyncResult result) {
            base.Channel.EndSaveSearchSchedules(result);
        }

        public event System.EventHandler<FindBySimpleCompoundCriteriaCompletedEventArgs> FindBySimpleCompoundCriteriaCompleted;

        private System.IAsyncResult OnBeginFindBySimpleCompoundCriteria(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SimpleCompoundCriteria criteria = ((SimpleCompoundCriteria)(inValues[0]));
            return ((NoteManagerService)(this)).BeginFindBySimpleCompoundCriteria(criteria, callback, asyncState);
        }

        private object[] OnEndFindBySimpleCompoundCriteria(System.IAsyncResult result) {
            EntitiesWithRelations retVal = ((NoteManagerService)(this)).EndFindBySimpleCompoundCriteria(result);
            return new object[] {
                    retVal};
        }

        private void OnFindBySimpleCompoundCriteriaCompleted(object state) {
            if ((this.FindBySimpleCompoundCriteriaCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.FindBySimpleCompoundCriteriaCompleted(this, new FindBySimpleCompoundCriteriaCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void FindBySimpleCompoundCriteriaAsync(SimpleCompoundCriteria criteria) {
            this.FindBySimpleCompoundCriteriaAsync(criteria, null);
        }

        public void FindBySimpleCompoundCriteriaAsync(SimpleCompoundCriteria criteria, object userState) {
            if ((this.onBeginFindBySimpleCompoundCriteriaDelegate == null)) {
                this.onBeginFindBySimpleCompoundCriteriaDelegate = new BeginOperationDelegate(this.OnBeginFindBySimpleCompoundCriteria);
            }
            if ((this.onEndFindBySimpleCompoundCriteriaDelegate == null)) {
                this.onEndFindBySimpleCompoundCriteriaDelegate = new EndOperationDelegate(this.OnEndFindBySimpleCompoundCriteria);
            }
            if ((this.onFindBySimpleCompoundCriteriaCompletedDelegate == null)) {
                this.onFindBySimpleCompoundCriteriaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindBySimpleCompoundCriteriaCompleted);
            }
            base.InvokeAsync(this.onBeginFindBySimpleCompoundCriteriaDelegate, new object[] {
                        criteria}, this.onEndFindBySimpleCompoundCriteriaDelegate, this.onFindBySimpleCompoundCriteriaCompletedDelegate, userState);
        }

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveDifferencesCompleted;

        private System.IAsyncResult OnBeginSaveDifferences(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MyDifference dataDiff = ((MyDifference)(inValues[0]));
            RenroMex.Kernel.Differences.Difference<RenroMex.Kernel.Relationships.RelationshipInfo> relationshipDiff = ((RenroMex.Kernel.Differences.Difference<RenroMex.Kernel.Relationships.RelationshipInfo>)(inValues[1]));
            return ((NoteManagerService)(this)).BeginSaveDifferences(dataDiff, relationshipDiff, callback, asyncState);
        }

        private object[] OnEndSaveDifferences(System.IAsyncResult result) {
            ((NoteManagerService)(this)).EndSaveDifferences(result);
            return null;
        }

        private void OnSaveDifferencesCompleted(object state) {
            if ((this.SaveDifferencesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveDifferencesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SaveDifferencesAsync(MyDifference dataDiff, RenroMex.Kernel.Differences.Difference<RenroMex.Kernel.Relationships.RelationshipInfo> relationshipDiff) {
            this.SaveDifferencesAsync(dataDiff, relationshipDiff, null);
        }

        public void SaveDifferencesAsync(MyDifference dataDiff, RenroMex.Kernel.Differences.Difference<RenroMex.Kernel.Relationships.RelationshipInfo> relationshipDiff, object userState) {
            if ((this.onBeginSaveDifferencesDelegate == null)) {
                this.onBeginSaveDifferencesDelegate = new BeginOperationDelegate(this.OnBeginSaveDifferences);
            }
            if ((this.onEndSaveDifferencesDelegate == null)) {
                this.onEndSaveDifferencesDelegate = new EndOperationDelegate(this.OnEndSaveDifferences);
            }
            if ((this.onSaveDifferencesCompletedDelegate == null)) {
                this.onSaveDifferencesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveDifferencesCompleted);
            }
            base.InvokeAsync(this.onBeginSaveDifferencesDelegate, new object[] {
                        dataDiff, relationshipDiff}, this.onEndSaveDifferencesDelegate, this.onSaveDifferencesCompletedDelegate, userState);
        }
    }
}
