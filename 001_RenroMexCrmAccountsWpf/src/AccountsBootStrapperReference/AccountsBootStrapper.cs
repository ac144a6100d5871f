namespace RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AccountsBootStrapperReference.AccountsBootStrapper")]
    public interface AccountsBootStrapper {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AccountsBootStrapper/GetStartUpData", ReplyAction="http://tempuri.org/AccountsBootStrapper/GetStartUpDataResponse")]
        RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.StartUpData GetStartUpData();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AccountsBootStrapper/GetStartUpData", ReplyAction="http://tempuri.org/AccountsBootStrapper/GetStartUpDataResponse")]
        System.IAsyncResult BeginGetStartUpData(System.AsyncCallback callback, object asyncState);
        
        RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.StartUpData EndGetStartUpData(System.IAsyncResult result);
    }
}
