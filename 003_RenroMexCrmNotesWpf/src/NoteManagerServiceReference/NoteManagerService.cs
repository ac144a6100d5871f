using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference
{
    [ServiceContract ( ConfigurationName = "NoteManagerServiceReference.NoteManagerService" )]
    [GeneratedCode ( "System.ServiceModel", "4.0.0.0" )]
    public interface NoteManagerService
    {
        [ServiceKnownType ( typeof ( EntitiesWithRelations ) )]
        [ServiceKnownType ( typeof ( CustomObject ) )]
        [ServiceKnownType ( typeof ( Opportunity ) )]
        [ServiceKnownType ( typeof ( Case ) )]
        [ServiceKnownType ( typeof ( Task ) )]
        [ServiceKnownType ( typeof ( Attachment ) )]
        [ServiceKnownType ( typeof ( Quote ) )]
        [ServiceKnownType ( typeof ( RenbeFenWorksheet ) )]
        [ServiceKnownType ( typeof ( SimpleCriteria ) )]
        [ServiceKnownType ( typeof ( TargetCriteria ) )]
        [ServiceKnownType ( typeof ( SearchScheduleSaveParameter ) )]
        [ServiceKnownType ( typeof ( EntityInfoWithNotification ) )]
        [ServiceKnownType ( typeof ( EntityT2SearchTextCriteria ) )]
        [ServiceKnownType ( typeof ( Appointment ) )]
        [ServiceKnownType ( typeof ( CustomEntity ) )]
        [ServiceKnownType ( typeof ( CustomEntityT1 ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<EquipmentBase> ) )]
        [ServiceKnownType ( typeof ( EquipmentBase ) )]
        [ServiceKnownType ( typeof ( Target ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<Target> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<Case> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<Opportunity> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<CustomEntity> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<CustomEntityT1> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<Appointment> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<SearchSchedule> ) )]
        [ServiceKnownType ( typeof ( SearchSchedule ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.EntityT2 ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.EntityInfoHolder ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.Entity<Guid> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.ObservableObject ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.Entity<string> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.EntityT1 ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Relationships.EntityInfo ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<RenroMex.Kernel.Relationships.RelationshipInfo> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Relationships.RelationshipInfo ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo> ) )]
        [ServiceKnownType ( typeof ( ExternalCalendarSettings ) )]
        [ServiceKnownType ( typeof ( ExternalCalendarResult ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Ranges.Range<DateTime> ) )]
        [ServiceKnownType ( typeof ( EntityInfoWithEquipments ) )]
        [ServiceKnownType ( typeof ( MyDifference ) )]
        [ServiceKnownType ( typeof ( Note ) )]
        [ServiceKnownType ( typeof ( SalesCall ) )]
        [ServiceKnownType ( typeof ( EntityT2Extended ) )]
        [ServiceKnownType ( typeof ( Followup ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<CustomObject> ) )]
        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/SaveBatch", ReplyAction = "http://tempuri.org/NoteManagerService/SaveBatchResponse" )]
        [ServiceKnownType ( typeof ( ObservableCollection<Guid> ) )]
        [ServiceKnownType ( typeof ( Dictionary<string, object> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<object> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<string> ) )]
        [ServiceKnownType ( typeof ( Dictionary<int, ObservableCollection<string>> ) )]
        [ServiceKnownType ( typeof ( Dictionary<string, string> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Search.SearchCriteria ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<RenroMex.Kernel.Search.SearchCriteriaItem> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Search.SearchCriteriaItem ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Search.SearchCriteriaParameter ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Differences.Difference ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Differences.Difference<object> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Differences.Difference<RenroMex.Kernel.Relationships.RelationshipInfo> ) )]
        [ServiceKnownType ( typeof ( SimpleCompoundCriteria ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<EntityT2Criteria> ) )]
        [ServiceKnownType ( typeof ( EntityT2Criteria ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<OrderParameter> ) )]
        [ServiceKnownType ( typeof ( OrderParameter ) )]
        [ServiceKnownType ( typeof ( SearchTextCriteria ) )]
        void SaveBatch ( ObservableCollection<object> saveContainer );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/SaveBatch", ReplyAction = "http://tempuri.org/NoteManagerService/SaveBatchResponse" )]
        IAsyncResult BeginSaveBatch ( ObservableCollection<object> saveContainer, AsyncCallback callback, object asyncState );

        void EndSaveBatch ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/SaveDifferences", ReplyAction = "http://tempuri.org/NoteManagerService/SaveDifferencesResponse" )]
        void SaveDifferences ( MyDifference dataDiff, RenroMex.Kernel.Differences.Difference<RenroMex.Kernel.Relationships.RelationshipInfo> relationshipDiff );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/SaveDifferences", ReplyAction = "http://tempuri.org/NoteManagerService/SaveDifferencesResponse" )]
        IAsyncResult BeginSaveDifferences ( MyDifference dataDiff, RenroMex.Kernel.Differences.Difference<RenroMex.Kernel.Relationships.RelationshipInfo> relationshipDiff, AsyncCallback callback, object asyncState );

        void EndSaveDifferences ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindBySimpleCompoundCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindBySimpleCompoundCriteriaResponse" )]
        EntitiesWithRelations FindBySimpleCompoundCriteria ( SimpleCompoundCriteria criteria );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindBySimpleCompoundCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindBySimpleCompoundCriteriaResponse" )]
        IAsyncResult BeginFindBySimpleCompoundCriteria ( SimpleCompoundCriteria criteria, AsyncCallback callback, object asyncState );

        EntitiesWithRelations EndFindBySimpleCompoundCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindBySimpleCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindBySimpleCriteriaResponse" )]
        EntitiesWithRelations FindBySimpleCriteria ( SimpleCriteria simpleCriteria );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindBySimpleCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindBySimpleCriteriaResponse" )]
        IAsyncResult BeginFindBySimpleCriteria ( SimpleCriteria simpleCriteria, AsyncCallback callback, object asyncState );

        EntitiesWithRelations EndFindBySimpleCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindBySearchTextCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindBySearchTextCriteriaResponse" )]
        EntitiesWithRelations FindBySearchTextCriteria ( SearchTextCriteria criteria );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindBySearchTextCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindBySearchTextCriteriaResponse" )]
        IAsyncResult BeginFindBySearchTextCriteria ( SearchTextCriteria criteria, AsyncCallback callback, object asyncState );

        EntitiesWithRelations EndFindBySearchTextCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindLinkedEquipments", ReplyAction = "http://tempuri.org/NoteManagerService/FindLinkedEquipmentsResponse" )]
        ObservableCollection<EquipmentBase> FindLinkedEquipments ( RenroMex.Kernel.Relationships.EntityInfo entityInfo );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindLinkedEquipments", ReplyAction = "http://tempuri.org/NoteManagerService/FindLinkedEquipmentsResponse" )]
        IAsyncResult BeginFindLinkedEquipments ( RenroMex.Kernel.Relationships.EntityInfo entityInfo, AsyncCallback callback, object asyncState );

        ObservableCollection<EquipmentBase> EndFindLinkedEquipments ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindEquipmentsByIds", ReplyAction = "http://tempuri.org/NoteManagerService/FindEquipmentsByIdsResponse" )]
        ObservableCollection<EquipmentBase> FindEquipmentsByIds ( ObservableCollection<Guid> ids );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindEquipmentsByIds", ReplyAction = "http://tempuri.org/NoteManagerService/FindEquipmentsByIdsResponse" )]
        IAsyncResult BeginFindEquipmentsByIds ( ObservableCollection<Guid> ids, AsyncCallback callback, object asyncState );

        ObservableCollection<EquipmentBase> EndFindEquipmentsByIds ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/GetEntityDetails", ReplyAction = "http://tempuri.org/NoteManagerService/GetEntityDetailsResponse" )]
        EntitiesWithRelations GetEntityDetails ( RenroMex.Kernel.Relationships.EntityInfo entityInfo );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/GetEntityDetails", ReplyAction = "http://tempuri.org/NoteManagerService/GetEntityDetailsResponse" )]
        IAsyncResult BeginGetEntityDetails ( RenroMex.Kernel.Relationships.EntityInfo entityInfo, AsyncCallback callback, object asyncState );

        EntitiesWithRelations EndGetEntityDetails ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/DownloadAttachment", ReplyAction = "http://tempuri.org/NoteManagerService/DownloadAttachmentResponse" )]
        Attachment DownloadAttachment ( Guid attachmentId );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/DownloadAttachment", ReplyAction = "http://tempuri.org/NoteManagerService/DownloadAttachmentResponse" )]
        IAsyncResult BeginDownloadAttachment ( Guid attachmentId, AsyncCallback callback, object asyncState );

        Attachment EndDownloadAttachment ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/DeleteAttachment", ReplyAction = "http://tempuri.org/NoteManagerService/DeleteAttachmentResponse" )]
        void DeleteAttachment ( Attachment attachment );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/DeleteAttachment", ReplyAction = "http://tempuri.org/NoteManagerService/DeleteAttachmentResponse" )]
        IAsyncResult BeginDeleteAttachment ( Attachment attachment, AsyncCallback callback, object asyncState );

        void EndDeleteAttachment ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/SaveTarget", ReplyAction = "http://tempuri.org/NoteManagerService/SaveTargetResponse" )]
        void SaveTarget ( Target target );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/SaveTarget", ReplyAction = "http://tempuri.org/NoteManagerService/SaveTargetResponse" )]
        IAsyncResult BeginSaveTarget ( Target target, AsyncCallback callback, object asyncState );

        void EndSaveTarget ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindTargetsByCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindTargetsByCriteriaResponse" )]
        ObservableCollection<Target> FindTargetsByCriteria ( TargetCriteria criteria );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindTargetsByCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindTargetsByCriteriaResponse" )]
        IAsyncResult BeginFindTargetsByCriteria ( TargetCriteria criteria, AsyncCallback callback, object asyncState );

        ObservableCollection<Target> EndFindTargetsByCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindCasesByCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindCasesByCriteriaResponse" )]
        ObservableCollection<Case> FindCasesByCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindCasesByCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindCasesByCriteriaResponse" )]
        IAsyncResult BeginFindCasesByCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState );

        ObservableCollection<Case> EndFindCasesByCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindOpportunitiesByCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindOpportunitiesByCriteriaResponse" )]
        ObservableCollection<Opportunity> FindOpportunitiesByCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindOpportunitiesByCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindOpportunitiesByCriteriaResponse" )]
        IAsyncResult BeginFindOpportunitiesByCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState );

        ObservableCollection<Opportunity> EndFindOpportunitiesByCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindCustomEntitiesBySearchCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindCustomEntitiesBySearchCriteriaResponse" )]
        ObservableCollection<CustomEntity> FindCustomEntitiesBySearchCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindCustomEntitiesBySearchCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindCustomEntitiesBySearchCriteriaResponse" )]
        IAsyncResult BeginFindCustomEntitiesBySearchCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState );

        ObservableCollection<CustomEntity> EndFindCustomEntitiesBySearchCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindCountCustomEntitiesBySearchCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindCountCustomEntitiesBySearchCriteriaResponse" )]
        int FindCountCustomEntitiesBySearchCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindCountCustomEntitiesBySearchCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindCountCustomEntitiesBySearchCriteriaResponse" )]
        IAsyncResult BeginFindCountCustomEntitiesBySearchCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState );

        int EndFindCountCustomEntitiesBySearchCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindCustomEntitiesT1BySearchCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindCustomEntitiesT1BySearchCriteriaResponse" )]
        ObservableCollection<CustomEntityT1> FindCustomEntitiesT1BySearchCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindCustomEntitiesT1BySearchCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindCustomEntitiesT1BySearchCriteriaResponse" )]
        IAsyncResult BeginFindCustomEntitiesT1BySearchCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState );

        ObservableCollection<CustomEntityT1> EndFindCustomEntitiesT1BySearchCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindCountCustomEntitiesT1BySearchCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindCountCustomEntitiesT1BySearchCriteriaResponse" )]
        int FindCountCustomEntitiesT1BySearchCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindCountCustomEntitiesT1BySearchCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/FindCountCustomEntitiesT1BySearchCriteriaResponse" )]
        IAsyncResult BeginFindCountCustomEntitiesT1BySearchCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState );

        int EndFindCountCustomEntitiesT1BySearchCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindTargetById", ReplyAction = "http://tempuri.org/NoteManagerService/FindTargetByIdResponse" )]
        Target FindTargetById ( Guid targetId );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindTargetById", ReplyAction = "http://tempuri.org/NoteManagerService/FindTargetByIdResponse" )]
        IAsyncResult BeginFindTargetById ( Guid targetId, AsyncCallback callback, object asyncState );

        Target EndFindTargetById ( IAsyncResult result );

        [ServiceKnownType ( typeof ( Note ) )]
        [ServiceKnownType ( typeof ( MyDifference ) )]
        [ServiceKnownType ( typeof ( EntityT2Extended ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<CustomObject> ) )]
        [ServiceKnownType ( typeof ( CustomObject ) )]
        [ServiceKnownType ( typeof ( SalesCall ) )]
        [ServiceKnownType ( typeof ( Followup ) )]
        [ServiceKnownType ( typeof ( Opportunity ) )]
        [ServiceKnownType ( typeof ( Case ) )]
        [ServiceKnownType ( typeof ( Task ) )]
        [ServiceKnownType ( typeof ( Attachment ) )]
        [ServiceKnownType ( typeof ( Quote ) )]
        [ServiceKnownType ( typeof ( RenbeFenWorksheet ) )]
        [ServiceKnownType ( typeof ( EntityInfoWithNotification ) )]
        [ServiceKnownType ( typeof ( EntityInfoWithEquipments ) )]
        [ServiceKnownType ( typeof ( Appointment ) )]
        [ServiceKnownType ( typeof ( CustomEntity ) )]
        [ServiceKnownType ( typeof ( CustomEntityT1 ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<EquipmentBase> ) )]
        [ServiceKnownType ( typeof ( EquipmentBase ) )]
        [ServiceKnownType ( typeof ( Target ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<Target> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<Case> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<Opportunity> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<CustomEntity> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<CustomEntityT1> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<Appointment> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<SearchSchedule> ) )]
        [ServiceKnownType ( typeof ( SearchSchedule ) )]
        [ServiceKnownType ( typeof ( EntitiesWithRelations ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.EntityT2 ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.EntityInfoHolder ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.Entity<Guid> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.ObservableObject ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.Entity<string> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Domain.EntityT1 ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Relationships.EntityInfo ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<RenroMex.Kernel.Relationships.RelationshipInfo> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Relationships.RelationshipInfo ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo> ) )]
        [ServiceKnownType ( typeof ( SimpleCriteria ) )]
        [ServiceKnownType ( typeof ( TargetCriteria ) )]
        [ServiceKnownType ( typeof ( ExternalCalendarSettings ) )]
        [ServiceKnownType ( typeof ( ExternalCalendarResult ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Ranges.Range<DateTime> ) )]
        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindByEntityInfo", ReplyAction = "http://tempuri.org/NoteManagerService/FindByEntityInfoResponse" )]
        [ServiceKnownType ( typeof ( ObservableCollection<Guid> ) )]
        [ServiceKnownType ( typeof ( Dictionary<string, object> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<object> ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<string> ) )]
        [ServiceKnownType ( typeof ( Dictionary<int, ObservableCollection<string>> ) )]
        [ServiceKnownType ( typeof ( Dictionary<string, string> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Search.SearchCriteria ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<RenroMex.Kernel.Search.SearchCriteriaItem> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Search.SearchCriteriaItem ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Search.SearchCriteriaParameter ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Differences.Difference ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Differences.Difference<object> ) )]
        [ServiceKnownType ( typeof ( RenroMex.Kernel.Differences.Difference<RenroMex.Kernel.Relationships.RelationshipInfo> ) )]
        [ServiceKnownType ( typeof ( SimpleCompoundCriteria ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<EntityT2Criteria> ) )]
        [ServiceKnownType ( typeof ( EntityT2Criteria ) )]
        [ServiceKnownType ( typeof ( ObservableCollection<OrderParameter> ) )]
        [ServiceKnownType ( typeof ( OrderParameter ) )]
        [ServiceKnownType ( typeof ( SearchTextCriteria ) )]
        [ServiceKnownType ( typeof ( EntityT2SearchTextCriteria ) )]
        [ServiceKnownType ( typeof ( SearchScheduleSaveParameter ) )]
        ObservableCollection<object> FindByEntityInfo ( ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo> entityInfoList, bool shouldIgnoreNested );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindByEntityInfo", ReplyAction = "http://tempuri.org/NoteManagerService/FindByEntityInfoResponse" )]
        IAsyncResult BeginFindByEntityInfo ( ObservableCollection<RenroMex.Kernel.Relationships.EntityInfo> entityInfoList, bool shouldIgnoreNested, AsyncCallback callback, object asyncState );

        ObservableCollection<object> EndFindByEntityInfo ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindAllCriteriaByUserId", ReplyAction = "http://tempuri.org/NoteManagerService/FindAllCriteriaByUserIdResponse" )]
        ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> FindAllCriteriaByUserId ( Guid userId );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindAllCriteriaByUserId", ReplyAction = "http://tempuri.org/NoteManagerService/FindAllCriteriaByUserIdResponse" )]
        IAsyncResult BeginFindAllCriteriaByUserId ( Guid userId, AsyncCallback callback, object asyncState );

        ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> EndFindAllCriteriaByUserId ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindCriteriaByParameter", ReplyAction = "http://tempuri.org/NoteManagerService/FindCriteriaByParameterResponse" )]
        ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> FindCriteriaByParameter ( RenroMex.Kernel.Search.SearchCriteriaParameter parameter );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindCriteriaByParameter", ReplyAction = "http://tempuri.org/NoteManagerService/FindCriteriaByParameterResponse" )]
        IAsyncResult BeginFindCriteriaByParameter ( RenroMex.Kernel.Search.SearchCriteriaParameter parameter, AsyncCallback callback, object asyncState );

        ObservableCollection<RenroMex.Kernel.Search.SearchCriteria> EndFindCriteriaByParameter ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/SaveCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/SaveCriteriaResponse" )]
        void SaveCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/SaveCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/SaveCriteriaResponse" )]
        IAsyncResult BeginSaveCriteria ( RenroMex.Kernel.Search.SearchCriteria criteria, AsyncCallback callback, object asyncState );

        void EndSaveCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/DeleteCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/DeleteCriteriaResponse" )]
        void DeleteCriteria ( Guid criteriaId );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/DeleteCriteria", ReplyAction = "http://tempuri.org/NoteManagerService/DeleteCriteriaResponse" )]
        IAsyncResult BeginDeleteCriteria ( Guid criteriaId, AsyncCallback callback, object asyncState );

        void EndDeleteCriteria ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindLinkedEntitiesByEquipmentGuid", ReplyAction = "http://tempuri.org/NoteManagerService/FindLinkedEntitiesByEquipmentGuidResponse" )]
        EntitiesWithRelations FindLinkedEntitiesByEquipmentGuid ( Guid equipmentGuid );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindLinkedEntitiesByEquipmentGuid", ReplyAction = "http://tempuri.org/NoteManagerService/FindLinkedEntitiesByEquipmentGuidResponse" )]
        IAsyncResult BeginFindLinkedEntitiesByEquipmentGuid ( Guid equipmentGuid, AsyncCallback callback, object asyncState );

        EntitiesWithRelations EndFindLinkedEntitiesByEquipmentGuid ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindEquipmentsBySearchText", ReplyAction = "http://tempuri.org/NoteManagerService/FindEquipmentsBySearchTextResponse" )]
        ObservableCollection<EquipmentBase> FindEquipmentsBySearchText ( string searchText, int limit );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindEquipmentsBySearchText", ReplyAction = "http://tempuri.org/NoteManagerService/FindEquipmentsBySearchTextResponse" )]
        IAsyncResult BeginFindEquipmentsBySearchText ( string searchText, int limit, AsyncCallback callback, object asyncState );

        ObservableCollection<EquipmentBase> EndFindEquipmentsBySearchText ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindExternalAppointments", ReplyAction = "http://tempuri.org/NoteManagerService/FindExternalAppointmentsResponse" )]
        ExternalCalendarResult FindExternalAppointments ( ExternalCalendarSettings settings );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindExternalAppointments", ReplyAction = "http://tempuri.org/NoteManagerService/FindExternalAppointmentsResponse" )]
        IAsyncResult BeginFindExternalAppointments ( ExternalCalendarSettings settings, AsyncCallback callback, object asyncState );

        ExternalCalendarResult EndFindExternalAppointments ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/FindSearchSchedules", ReplyAction = "http://tempuri.org/NoteManagerService/FindSearchSchedulesResponse" )]
        ObservableCollection<SearchSchedule> FindSearchSchedules ( Guid userGuid, Guid criteriaGuid );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/FindSearchSchedules", ReplyAction = "http://tempuri.org/NoteManagerService/FindSearchSchedulesResponse" )]
        IAsyncResult BeginFindSearchSchedules ( Guid userGuid, Guid criteriaGuid, AsyncCallback callback, object asyncState );

        ObservableCollection<SearchSchedule> EndFindSearchSchedules ( IAsyncResult result );

        [OperationContract ( Action = "http://tempuri.org/NoteManagerService/SaveSearchSchedules", ReplyAction = "http://tempuri.org/NoteManagerService/SaveSearchSchedulesResponse" )]
        void SaveSearchSchedules ( SearchScheduleSaveParameter parameter );

        [OperationContract ( AsyncPattern = true, Action = "http://tempuri.org/NoteManagerService/SaveSearchSchedules", ReplyAction = "http://tempuri.org/NoteManagerService/SaveSearchSchedulesResponse" )]
        IAsyncResult BeginSaveSearchSchedules ( SearchScheduleSaveParameter parameter, AsyncCallback callback, object asyncState );

        void EndSaveSearchSchedules ( IAsyncResult result );
    }
}
