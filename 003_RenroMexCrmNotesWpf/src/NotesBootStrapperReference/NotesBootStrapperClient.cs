namespace RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LoadStartUpDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        public LoadStartUpDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public StartUpData Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StartUpData)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class NotesBootStrapperClient : ClientBase<NotesBootStrapper>, NotesBootStrapper {

        private BeginOperationDelegate onBeginLoadStartUpDataDelegate;

        private EndOperationDelegate onEndLoadStartUpDataDelegate;

        private System.Threading.SendOrPostCallback onLoadStartUpDataCompletedDelegate;

        public NotesBootStrapperClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public NotesBootStrapperClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public NotesBootStrapperClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public StartUpData LoadStartUpData() {
            return base.Channel.LoadStartUpData();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoadStartUpData(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadStartUpData(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StartUpData EndLoadStartUpData(System.IAsyncResult result) {
            return base.Channel.EndLoadStartUpData(result);
        }

        public void Reload() {
            base.Channel.Reload();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginReload(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReload(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndReload(System.IAsyncResult result) {
            base.Channel.EndReload(result);
        }

        public void SavePossibleValues(PossibleValueDifference difference) {
            base.Channel.SavePossibleValues(difference);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSavePossibleValues(PossibleValueDifference difference, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSavePossibleValues(difference, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSavePossibleValues(System.IAsyncResult result) {
            base.Channel.EndSavePossibleValues(result);
        }

        public event System.EventHandler<LoadStartUpDataCompletedEventArgs> LoadStartUpDataCompleted;

        private System.IAsyncResult OnBeginLoadStartUpData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((NotesBootStrapper)(this)).BeginLoadStartUpData(callback, asyncState);
        }

        private object[] OnEndLoadStartUpData(System.IAsyncResult result) {
            StartUpData retVal = ((NotesBootStrapper)(this)).EndLoadStartUpData(result);
            return new object[] {
                    retVal};
        }

        private void OnLoadStartUpDataCompleted(object state) {
            if ((this.LoadStartUpDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadStartUpDataCompleted(this, new LoadStartUpDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void LoadStartUpDataAsync() {
            this.LoadStartUpDataAsync(null);
        }

        public void LoadStartUpDataAsync(object userState) {
            if ((this.onBeginLoadStartUpDataDelegate == null)) {
                this.onBeginLoadStartUpDataDelegate = new BeginOperationDelegate(this.OnBeginLoadStartUpData);
            }
            if ((this.onEndLoadStartUpDataDelegate == null)) {
                this.onEndLoadStartUpDataDelegate = new EndOperationDelegate(this.OnEndLoadStartUpData);
            }
            if ((this.onLoadStartUpDataCompletedDelegate == null)) {
                this.onLoadStartUpDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadStartUpDataCompleted);
            }
            base.InvokeAsync(this.onBeginLoadStartUpDataDelegate, null, this.onEndLoadStartUpDataDelegate, this.onLoadStartUpDataCompletedDelegate, userState);
        }
    }
}
