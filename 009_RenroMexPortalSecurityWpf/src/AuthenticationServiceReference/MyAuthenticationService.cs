namespace RenroMex.Portal.Security.Wpf.AuthenticationServiceReference {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="AuthenticationServiceReference.MyAuthenticationService")]
    public interface MyAuthenticationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MyAuthenticationService/Login", ReplyAction="urn:MyAuthenticationService/LoginResponse")]
        System.Nullable<System.Guid> Login(string username, string password, bool isPersistent);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MyAuthenticationService/Login", ReplyAction="urn:MyAuthenticationService/LoginResponse")]
        System.IAsyncResult BeginLogin(string username, string password, bool isPersistent, System.AsyncCallback callback, object asyncState);
        
        System.Nullable<System.Guid> EndLogin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MyAuthenticationService/MobileLogin", ReplyAction="urn:MyAuthenticationService/MobileLoginResponse")]
        RenroMex.Portal.Security.Wpf.AuthenticationServiceReference.LoginResult MobileLogin(RenroMex.Portal.Security.Wpf.AuthenticationServiceReference.UserCredentials uc);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MyAuthenticationService/MobileLogin", ReplyAction="urn:MyAuthenticationService/MobileLoginResponse")]
        System.IAsyncResult BeginMobileLogin(RenroMex.Portal.Security.Wpf.AuthenticationServiceReference.UserCredentials uc, System.AsyncCallback callback, object asyncState);
        
        RenroMex.Portal.Security.Wpf.AuthenticationServiceReference.LoginResult EndMobileLogin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MyAuthenticationService/Logout", ReplyAction="urn:MyAuthenticationService/LogoutResponse")]
        void Logout();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MyAuthenticationService/Logout", ReplyAction="urn:MyAuthenticationService/LogoutResponse")]
        System.IAsyncResult BeginLogout(System.AsyncCallback callback, object asyncState);
        
        void EndLogout(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:MyAuthenticationService/Ping", ReplyAction="urn:MyAuthenticationService/PingResponse")]
        void Ping();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:MyAuthenticationService/Ping", ReplyAction="urn:MyAuthenticationService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        void EndPing(System.IAsyncResult result);
    }
}
