namespace RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="NotesBootStrapperReference.NotesBootStrapper")]
    public interface NotesBootStrapper {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/NotesBootStrapper/LoadStartUpData", ReplyAction="http://tempuri.org/NotesBootStrapper/LoadStartUpDataResponse")]
        StartUpData LoadStartUpData();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/NotesBootStrapper/LoadStartUpData", ReplyAction="http://tempuri.org/NotesBootStrapper/LoadStartUpDataResponse")]
        System.IAsyncResult BeginLoadStartUpData(System.AsyncCallback callback, object asyncState);
        
        StartUpData EndLoadStartUpData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/NotesBootStrapper/Reload", ReplyAction="http://tempuri.org/NotesBootStrapper/ReloadResponse")]
        void Reload();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/NotesBootStrapper/Reload", ReplyAction="http://tempuri.org/NotesBootStrapper/ReloadResponse")]
        System.IAsyncResult BeginReload(System.AsyncCallback callback, object asyncState);
        
        void EndReload(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/NotesBootStrapper/SavePossibleValues", ReplyAction="http://tempuri.org/NotesBootStrapper/SavePossibleValuesResponse")]
        void SavePossibleValues(PossibleValueDifference difference);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/NotesBootStrapper/SavePossibleValues", ReplyAction="http://tempuri.org/NotesBootStrapper/SavePossibleValuesResponse")]
        System.IAsyncResult BeginSavePossibleValues(PossibleValueDifference difference, System.AsyncCallback callback, object asyncState);
        
        void EndSavePossibleValues(System.IAsyncResult result);
    }
}
