/*
 * Holds the client language and the startup data loaded for it, as notifying properties for
 * binding. LoadStartupData does the first load: it takes the language from user settings and
 * replaces StartUpData wholesale. Later LanguageChangedMessage broadcasts go to ReloadContent,
 * which asks for data in the new language and, once data exists, swaps only its content provider
 * before passing it to ApplicationState. Both paths register the language in Context.Instance
 * under "Language" before calling the bootstrapper.
 */
using System;
using System.ServiceModel;
using RenroMex.Kernel.Context;
using RenroMex.Portal.Dashboard.Wpf.BootStrapperReference;

namespace RenroMex.Portal.Dashboard.Wpf.ViewModel
{
    public class BootStrapperViewModel : BaseViewModel
    {
        private string clientLanguage;
        private StartUpData startUpData;

        public BootStrapperViewModel()
        {
            // Each language change message triggers ReloadContent with the message's new language.
            MessengerInstance.Register<RenroMex.Wpf.Infrastructure.Messaging.LanguageChangedMessage>(this, msg => ReloadContent(msg.NewLanguage));
        }

        public string ClientLanguage
        {
            get
            {
                return clientLanguage;
            }
            private set
            {
                if (clientLanguage == value)
                    return;

                clientLanguage = value;
                RaisePropertyChanged(() => ClientLanguage);
            }
        }

        public StartUpData StartUpData
        {
            get { return startUpData; }
            private set
            {
                if (startUpData == value)
                    return;

                startUpData = value;
                RaisePropertyChanged(() => StartUpData);
            }
        }

        private void ReloadContent(string newLanguage)
        {
            // Without a user profile the message is ignored, so the language, the Context entry
            // and the data all stay as they were.
            if (UserProfile == null)
                return;

            ClientLanguage = newLanguage;
            Context.Instance.Register("Language", ClientLanguage);
            DashboardBootStrapper.GetStartupData(ClientLanguage, callback: (res, err) =>
            {
                // Errors are rethrown inside the callback before any assignment, so the existing
                // StartUpData is left untouched.
                if (err != null)
                    throw err;

                // Once data is loaded, only ContentProvider is swapped and the rest is kept. A
                // null result or null provider keeps the old texts; with neither there is nothing
                // to set.
                if (StartUpData != null)
                {
                    if (res != null && res.ContentProvider != null)
                        StartUpData.ContentProvider = res.ContentProvider;
                }
                else
                    StartUpData = res;

                if (StartUpData != null)
                    ApplicationState.SetContent(StartUpData.ContentProvider);
            });
        }

        public void LoadStartupData(Action<StartUpData> callback = null)
        {
            ClientLanguage = UserSettings.SafeGetValue<string>("Language", null);
            Context.Instance.Register("Language", ClientLanguage);

            DashboardBootStrapper.GetStartupData(ClientLanguage, callback: (res, err) =>
            {
                if (err != null)
                {
                    // Clearing before rethrowing means bindings show no stale data after a failed
                    // load, and the caller's callback is not invoked.
                    StartUpData = null;
                    throw err;
                }

                StartUpData = res;

                if (callback != null)
                    callback(StartUpData);
            });
        }
    }
}
