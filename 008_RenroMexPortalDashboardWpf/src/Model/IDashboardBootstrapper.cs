/*
 * Contract for fetching startup data in a given language through a callback.
 */
using System;
using RenroMex.Portal.Dashboard.Wpf.BootStrapperReference;

namespace RenroMex.Portal.Dashboard.Wpf.Model
{
    public interface IDashboardBootStrapper
    {
        void GetStartupData(string language, Action<StartUpData, Exception> callback);
    }
}
