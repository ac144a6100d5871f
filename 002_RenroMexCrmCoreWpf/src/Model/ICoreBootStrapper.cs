/*
 * Fetches a user's startup data asynchronously, handing the data or a failure exception to the
 * callback.
 */
using System;
using RenroMex.Crm.Core.Wpf.CoreBootStrapperReference;

namespace RenroMex.Crm.Core.Wpf.Model
{
    public interface ICoreBootStrapper
    {
        void GetStartupData(Guid userGuid, Action<StartUpData, Exception> callback);
    }
}
