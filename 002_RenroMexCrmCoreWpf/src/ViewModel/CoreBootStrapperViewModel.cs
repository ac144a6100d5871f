/*
 * Loads a user's startup data through the inherited CoreBootStrapper service, stores it in a
 * bindable property, then optionally notifies the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;
using RenroMex.Crm.Core.Wpf.CoreBootStrapperReference;

namespace RenroMex.Crm.Core.Wpf.ViewModel
{
    public class CoreBootStrapperViewModel : BaseViewModel
    {
        #region Public Functions
        private StartUpData startUpData;
        public StartUpData StartUpData
        {
            get { return startUpData; }
            set { Set(() => StartUpData, ref startUpData, value); }
        }

        public void LoadStartupData(Guid userGuid, Action<StartUpData> callback = null)
        {
            CoreBootStrapper.GetStartupData(userGuid, (res, err) =>
            {
                if (err != null)
                {
                    // Clearing first keeps no stale data from an earlier load; the rethrown error
                    // escapes into whatever invokes this callback.
                    StartUpData = null; 
                    throw err;
                }

                StartUpData = res;
                
                // The callback runs only on success and after StartUpData is updated.
                if (callback != null)
                    callback(StartUpData);
            });
        }
        #endregion
    }
}
