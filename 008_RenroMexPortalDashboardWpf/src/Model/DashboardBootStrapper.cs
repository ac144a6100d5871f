using System;
using RenroMex.Portal.Dashboard.Wpf.BootStrapperReference;
using RenroMex.Wpf.Infrastructure.ServiceProxy;

namespace RenroMex.Portal.Dashboard.Wpf.Model
{
    /// <summary>
    /// Calls the dashboard bootstrapper service; the contract is named with its reference
    /// namespace, as the class and the contract share a stem.
    /// </summary>
    public class DashboardBootStrapper :
        ServiceProxyBase<BootStrapperReference.BootStrapper, BootStrapperClient>, IDashboardBootStrapper
    {
        private const string EndpointName = "BasicHttpBinding_BootStrapper";

        public DashboardBootStrapper() : base(EndpointName)
        {
        }

        public DashboardBootStrapper(Uri hostUri) : base(EndpointName, hostUri)
        {
        }

        public void GetStartupData(string language, Action<StartUpData, Exception> callback)
        {
            // The handler is attached before the call is started, so the result is not missed.
            AddNewTask((client, taskId) =>
                {
                    client.GetStartUpDataForLanguageCompleted += (s, ea) =>
                        {
                            // The task is closed before the callback runs, so a throwing callback
                            // does not leave it open. Result throws on an error or a cancel.
                            CompleteTask(taskId);
                            if (callback != null)
                                callback(ea.Error != null || ea.Cancelled ? null : ea.Result, ea.Error);
                        };
                    client.GetStartUpDataForLanguageAsync(language);
                });
        }
    }
}
