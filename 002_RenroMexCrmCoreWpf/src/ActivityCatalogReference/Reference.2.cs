#pragma warning disable 1591

namespace RenroMex.Crm.Core.Wpf.ActivityCatalogReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ActivityCatalogReference.MyActivityCatalog")]
    public interface MyActivityCatalog {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyActivityCatalog/ListActivitiesByCriteria", ReplyAction="http://tempuri.org/MyActivityCatalog/ListActivitiesByCriteriaResponse")]
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.Activity> ListActivitiesByCriteria(RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ActivityCriteria criteria);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyActivityCatalog/ListActivitiesByCriteria", ReplyAction="http://tempuri.org/MyActivityCatalog/ListActivitiesByCriteriaResponse")]
        System.IAsyncResult BeginListActivitiesByCriteria(RenroMex.Crm.Core.Wpf.ActivityCatalogReference.ActivityCriteria criteria, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<RenroMex.Crm.Core.Wpf.ActivityCatalogReference.Activity> EndListActivitiesByCriteria(System.IAsyncResult result);
    }
}

namespace RenroMex.Crm.Core.Wpf.CoreBootStrapperReference {
     
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CoreBootStrapperReference.MyCoreBootStrapper")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface MyCoreBootStrapper {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MyCoreBootStrapper/LoadStartUpData", ReplyAction="http://tempuri.org/MyCoreBootStrapper/LoadStartUpDataResponse")]
        RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.StartUpData LoadStartUpData(System.Guid userGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/MyCoreBootStrapper/LoadStartUpData", ReplyAction="http://tempuri.org/MyCoreBootStrapper/LoadStartUpDataResponse")]
        System.IAsyncResult BeginLoadStartUpData(System.Guid userGuid, System.AsyncCallback callback, object asyncState);
        
        RenroMex.Crm.Core.Wpf.CoreBootStrapperReference.StartUpData EndLoadStartUpData(System.IAsyncResult result);
    }
}
