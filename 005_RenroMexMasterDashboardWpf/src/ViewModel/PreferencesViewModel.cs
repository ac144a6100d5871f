/*
 * Lets the user edit three preferences held in UserSettings (language, host address and extension
 * number) and export or import them as an XML file. RefreshSettings copies the stored values into
 * bindable properties and snapshots them in UserSettingValues. SaveSettings compares the edited
 * properties with that snapshot, persists what changed, reloads, hides the preferences window and
 * sends change messages. Import reads a file, overlays its values on the properties and runs the
 * same save path. The installed version of a package is also shown, read through the module's
 * package manager client when one exists.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using RenroMex.Kernel.Context;
using RenroMex.MasterDashboard.Wpf.Capability;
using RenroMex.MasterDashboard.Wpf.Properties;
using RenroMex.PackageUpdater;
using RenroMex.Wpf.Infrastructure.Messaging;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using Zalsania.Kernel.Extensions;

#endregion

namespace RenroMex.MasterDashboard.Wpf.ViewModel
{
	
	public class PreferencesViewModel : BaseViewModel
	{
		#region Fields
		private Dictionary<string, string> languages = new Dictionary<string, string>();
		private Dictionary<string, object> userSettingValues = new Dictionary<string, object>();
		/// <summary>
		/// Keys written to an export file, in this order; import looks for the same three names.
		/// </summary>
		private readonly List<string> exportedSettings = new List<string>
																				{"Language", "HostUri", "ExtensionNumber"};
		private string serverUriString;
        private string userLanguage;
        private string extensionNumber;       
        private const string packageName = "handle-voip";
        private PackageState packageState;
		#endregion

		/// <summary>
		/// Settings are loaded before the commands exist; a missing HostUri leaves ServerUri null.
		/// </summary>
		public PreferencesViewModel()
		{
			RefreshSettings();

			SaveSettingsCommand = new RelayCommand(SaveSettings);
			ImportSettingsCommand = new RelayCommand(ImportSettings);
			ExportSettingsCommand = new RelayCommand(ExportSettings);
		}

        #region Properties
		/// <summary>
		/// Plain auto-property, so unlike the string settings it raises no change notification;
		/// RefreshSettings and SaveSettings assign it.
		/// </summary>
		public Uri ServerUri { get; set; }
		public RelayCommand SaveSettingsCommand
		{
			get; private set;
		}

		public RelayCommand ImportSettingsCommand
		{
			get; private set;
		}

		public RelayCommand ExportSettingsCommand
		{
			get;
			private set;
		}

		public Dictionary<string, string> Languages
		{
			get { return languages; }
			set
			{
				
				Set(() => Languages, ref languages, value);
			}
		}

		public Dictionary<string, object> UserSettingValues
		{
			get { return userSettingValues; }
			set
			{
				Set(() => UserSettingValues, ref userSettingValues, value);
			}
		}

		public string ServerUriString
        {
            get { return serverUriString; }
            set
            {
                Set(() => ServerUriString, ref serverUriString, value);
            }
        }

        public string UserLanguage
        {
            get { return userLanguage; }
            set
            {
                Set(() => UserLanguage, ref userLanguage, value);
            }
        }

        public string ExtensionNumber
        {
            get { return extensionNumber; }
            set
            {
                Set(() => ExtensionNumber, ref extensionNumber, value);
            }
        }
        #endregion

		#region Methods

		private void RefreshSettings()
		{
			RefreshPossibleValues();

		    // Each value falls back to null when the setting is absent.
		    UserLanguage = UserSettings.SafeGetValue<string>("Language", null);
		    ServerUriString = UserSettings.SafeGetValue<string>("HostUri", null);
		    // On a first run there is no host yet: ServerUri stays null until one is saved.
		    ServerUri = Uri.IsWellFormedUriString(ServerUriString, UriKind.Absolute) ? new Uri(ServerUriString) : null;
		    ExtensionNumber = UserSettings.SafeGetValue<string>("ExtensionNumber", null);
			
			// Snapshot of the values as stored; SaveSettings compares the edited properties
			// against it to see what changed, so it is rebuilt after each save.
			UserSettingValues = new Dictionary<string, object>
																{
																    {"Language", UserLanguage}, 
                                                                    {"HostUri", ServerUriString}, 
                                                                    {"ExtensionNumber", ExtensionNumber }
																};

            // The package manager client exists only once a host is set.
            PackageState = PackageManagerClient == null ? null : PackageManagerClient.GetPackageState(packageName);
            
            // With no package state the version part formats as empty, giving "Version: ".
            // CurrentVersion raises no change notification.
            CurrentVersion = string.Format("Version: {0}", PackageState == null ? null : PackageState.InstalledVersion);
		}

		private void RefreshPossibleValues()
		{
			// Keys are culture codes; SaveSettings accepts only a language found among these keys.
			Languages = new Dictionary<string, string>
						{
							{"en-us", "English"},
							{"fr-ca", "French (Canada)"}
						};
        }

		private void SaveSettings()
		{
			bool hasLanguageChanged = false;
			bool hasHostChanged = false;
			bool hasExtensionChanged = false;

			// Language is saved only when it changed, is not blank and is a known key; anything
			// else, such as "de-de", is dropped and the stored value stays. A saved language is
			// also registered in Context under "Language".
			if (!string.Equals((string) UserSettingValues[@"Language"], UserLanguage) &&
				!string.IsNullOrWhiteSpace(UserLanguage) &&
				Languages.Keys.Contains(UserLanguage))
			{
				UserSettings.SafeSetValue(@"Language", UserLanguage);
				Context.Instance.Register("Language", UserLanguage);
				hasLanguageChanged = true;
			}

		    // The extension is saved on any change, blank or null included, with no further
		    // checks.
		    if (!string.Equals((string)UserSettingValues[@"ExtensionNumber"], ExtensionNumber))
		    {
		        UserSettings.SafeSetValue(@"ExtensionNumber", ExtensionNumber);
				hasExtensionChanged = true;
		    }

			if (!string.Equals((string) UserSettingValues[@"HostUri"], ServerUriString) &&
				!string.IsNullOrWhiteSpace(ServerUriString) &&
				Uri.IsWellFormedUriString(ServerUriString, UriKind.Absolute))
			{
			    var userHostUriBuilder = new UriBuilder
			                             {
			                                 Scheme = Uri.UriSchemeHttps,
			                                 Host = new Uri(ServerUriString).Host,
			                             };
                ServerUri = userHostUriBuilder.Uri;
                UserSettings.SafeSetValue(@"HostUri", ServerUri.AbsoluteUri);
				hasHostChanged = true;
			}

			// Persisting and reloading happen before any message goes out, so the snapshot,
			// ServerUri and stored settings already hold the new values when listeners react.
			SaveSettingsAndRefresh();

			MessengerInstance.Send(new HideWindowMessage("MasterDashboard", "PreferencesView"));

			// A host change returns here, so language and extension messages are not sent in the
			// same save even if those changed too.
			if (hasHostChanged)
			{
				Messenger.Default.Send(new HostChangedMessage(ServerUri));
				return;
			}

			if (hasLanguageChanged)
				Messenger.Default.Send(new LanguageChangedMessage(UserLanguage));

			if (hasExtensionChanged)
				Messenger.Default.Send(new ExtensionChangedMessage(ExtensionNumber));
		}
		
		private void ExportSettings()
		{
            var sfd = new SaveFileDialog { DefaultExt = ".xml", FileName = "HandleVOIPSettings" };

			// ShowDialog returns a nullable bool; a cancelled or null result writes nothing.
			if (sfd.ShowDialog()?? false)
				SaveSettingsToFile(sfd.FileName);
		}

		private void ImportSettings()
		{
			var ofd = new OpenFileDialog { DefaultExt = ".xml" };
			// A cancelled dialog gives an empty dictionary, so the properties keep their values,
			// yet SaveSettings still runs and hides the window.
			var importedSettings = ofd.ShowDialog() ?? false
									? RetrieveSettings(ofd.FileName)
									: new Dictionary<string, string>();

			// Each key falls back to the current property value.
			UserLanguage = importedSettings.SafeGetValue(@"Language", UserLanguage, string.IsNullOrWhiteSpace);
			ServerUriString = importedSettings.SafeGetValue(@"HostUri", ServerUriString, string.IsNullOrWhiteSpace);
			ExtensionNumber = importedSettings.SafeGetValue(@"ExtensionNumber", ExtensionNumber, string.IsNullOrWhiteSpace);

			SaveSettings();
		}

        private void SaveSettingsAndRefresh()
        {
             UserSettings.Save();
            RefreshSettings();
        }

        private void SaveSettingsToFile(string filename)
        {
            var settingsXmlDoc = new XmlDocument();
            var settingsElm = settingsXmlDoc.CreateElement("settings");
			foreach (var s in exportedSettings)
			{
				// Every exported key gets an add element, even one with no stored value.
				var val = UserSettings.SafeGetValue<string>(s, null);
				var element = settingsXmlDoc.CreateElement("add");
				element.SetAttribute("key", s);
				element.SetAttribute("value", val);

				settingsElm.AppendChild(element);
			}

            settingsXmlDoc.AppendChild(settingsElm);
            // Save overwrites an existing file of that name.
            settingsXmlDoc.Save(filename);
        }

        private IDictionary<string, string> RetrieveSettings(string filename)
        {
            try
            {
                // DTDs are prohibited and no resolver is set, so a file carrying a DTD throws and
                // ends in the catch below.
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(filename, readerSettings))
                {
                    var settingsDoc = XDocument.Load(reader);
                    // Only add elements, at any depth, that carry both a key and a value attribute
                    // are taken.
                    var settings = from it in settingsDoc.Descendants(@"add")
                                   where it.Attribute(@"key") != null && it.Attribute(@"value") != null
                                   select new KeyValuePair<string, string>(
                                       string.Format("{0}", it.Attribute(@"key").Value),
                                       string.Format("{0}", it.Attribute(@"value").Value));
                    // Keys match case-insensitively, so "language" reads as "Language"; a key
                    // repeated in any casing makes ToDictionary throw, and the whole import falls
                    // back to empty.
                    return settings.ToDictionary(it => it.Key, it => it.Value, StringComparer.InvariantCultureIgnoreCase);
                }
            }
            catch
            {
                // Any failure to read or parse gives an empty dictionary, so an import keeps the
                // current values.
                return new Dictionary<string, string>();
            }
        }
        #endregion

        #region Update

        private Model.IPackageManagerClient PackageManagerClient { get { return ModuleState.PackageManagerClient; } }

        private PackageState PackageState
        {
            get { return packageState; }
            set
            {
                Set(() => PackageState, ref packageState, value);
            }
        }

        public string CurrentVersion { get; set; }

        #endregion    
	}
}
