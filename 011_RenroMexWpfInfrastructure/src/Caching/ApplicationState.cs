/*
 * Holds the client-side state shared across the application: localized content, settings, lists,
 * permissions, cached users, module states, openers and the selected account. Most calls delegate
 * to a helper object built in the constructor, such as the content and list repositories, the
 * permission manager, the opener and the module-state registry. Setting lookups combine sources:
 * an account-specific suffixed key is tried before the plain key, and for each key the user
 * profile wins over the settings dictionary. Clear resets content, permissions, lists, settings
 * and the user profile but leaves users, the selected account, module states and openers in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using RenroMex.Kernel.Account;
using RenroMex.Kernel.Content;
using RenroMex.Kernel.List;
using RenroMex.Kernel.Permissions;
using RenroMex.Kernel.Security;
using RenroMex.Kernel.Settings;
using RenroMex.Wpf.Infrastructure.Formatters;
using RenroMex.Wpf.Infrastructure.Messaging;
using RenroMex.Wpf.Infrastructure.Openers;
using RenroMex.Wpf.Infrastructure.Settings;
using RenroMex.Wpf.Infrastructure.Threading;
using GalaSoft.MvvmLight.Messaging;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Wpf.Infrastructure.Caching
{
	public class ApplicationState : ICommonProvider
	{
		#region Fields (2)

		/// <summary>
		/// Name of the account setting whose value becomes the suffix in account-specific setting
		/// keys; see FindSetting.
		/// </summary>
		public const string AccountBusinessSystemIdKey = "RenroMex.Crm.Account.BusinessSystemId";
		/// <summary>
		/// Created on first access of ModuleStates, after the constructor has set
		/// ModuleStateFactory, so the indexer wraps that registry.
		/// </summary>
		private readonly Lazy<ModuleStateIndexer> moduleStatesLazy;
		/// <summary>
		/// Backs Instance; the constructor stays public, so instances created with new are separate
		/// from this shared one.
		/// </summary>
		private static readonly Lazy<ApplicationState> applicationStateLazy = new Lazy<ApplicationState>(() => new ApplicationState());
		private readonly Opener opener = new Opener();
		#endregion Fields

		#region Constructors (1)

		public ApplicationState()
		{
			ModuleStateFactory = new NamedObjectFactory<Type, ModuleStateBase>();
			this.moduleStatesLazy = new Lazy<ModuleStateIndexer>(this.CreateModuleStateIndexer);
			this.ContentRepository = new ContentRepository(new Dictionary<string, string>());
			this.Settings = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
			this.Users = new Dictionary<Guid, UserBase>();
			this.PermissionProvider = new PermissionManager(this);
			// Held as a delegate with a protected setter, so derived classes can supply another
			// clock for Now.
			this.DateTimeProvider = () => DateTime.Now;
			this.Lists = new Dictionary<string, IEnumerable<object>>();
			this.ListRepository = new ListRepository(this.Lists);
			this.PhoneFormatterFactory = new PhoneFormatterFactory();
		}

		private ModuleStateIndexer CreateModuleStateIndexer()
		{
			return new ModuleStateIndexer(ModuleStateFactory);
		}

		#endregion Constructors 

		#region Properties (12)

		private INamedObjectFactoryRegistry<Type, ModuleStateBase> ModuleStateFactory { get; set; }

		public IContentRepository ContentRepository { get; private set; }

		/// <summary>
		/// Listeners of ContentChangedMessage are notified only after the repository already holds
		/// the new content.
		/// </summary>
		public void SetContent(IDictionary<string, string> newContent)
		{
			this.ContentRepository.SetContent(newContent);
			Messenger.Default.Send(new ContentChangedMessage());
		}

		/// <summary>
		/// Empty when no account is selected; otherwise whatever the account's business-system
		/// setting holds, which may itself be empty.
		/// </summary>
		private string AccountSettingSuffix
		{
			get
			{
				if (this.SelectedAccount == null)
				{
					return "";
				}
				return this.SelectedAccount.FindSetting(AccountBusinessSystemIdKey);
			}
		}

		public AddressInternationalizer AddressInternationalizer { get; set; }

		/// <summary>
		/// Determines the difference between the client and the server.
		/// </summary>
		/// <remarks>
		/// Client minus server
		/// </remarks>
		public TimeSpan ClientMinusServerTimeOffset { get; set; }

		protected Func<DateTime> DateTimeProvider { get; set; }

		public static ApplicationState Instance
		{
			get
			{
				return applicationStateLazy.Value;
			}
		}

		private ListRepository ListRepository { get; set; }

		public IDictionary<string, IEnumerable<object>> Lists { get; set; }

		public ModuleStateIndexer ModuleStates {get { return this.moduleStatesLazy.Value; }}

		/// <summary>
		/// Shifts the local clock by the client-minus-server offset, then converts to UTC. Example:
		/// local 10:05 with an offset of +5 minutes gives local 10:00, returned as its UTC
		/// equivalent.
		/// </summary>
		public DateTime Now
		{
			get { return (this.DateTimeProvider() - this.ClientMinusServerTimeOffset).ToUniversalTime(); }
		}

		private IConfigurablePermissionProvider PermissionProvider { get; set; }

		private IPhoneFormatterFactory PhoneFormatterFactory { get; set; }

		public AccountBase SelectedAccount { get; set; }

		public IDictionary<string, string> Settings
		{
			private get { return this.settings; }
			// A null assignment stores null; any other dictionary goes through ToDictionary with
			// InvariantCultureIgnoreCase, so lookups by setting name ignore case. The getter is
			// private, so outside reads go through FindSetting.
			set
			{
				if (value == null)
				{
					this.settings = null;
					return;
				}
				this.settings = value.ToDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
		}

		public UserProfile UserProfile { get; set; }

		public IUserSettings UserSettings { get; set; }

		public IDictionary<Guid, UserBase> Users { get; private set; }
		#endregion Properties 
		#region ISettingProvider Members


		private IDictionary<string, string> settings;

		#endregion ISettingProvider Members

		#region Methods (28)
		#region Public-Methods (22)

		#region Lists

		public bool HasList(string key)
		{
			// A key stored with a null list, as AddList does for a null argument, counts as
			// absent.
			return this.ListRepository.Contains(key) && ListRepository.FindById(key) != null;
		}

		public IEnumerable<object> FindList(string key)
		{
			return ListRepository.FindById(key);
		}

		/// <summary>
		/// Returns a lazily cast sequence; an element that is not a T throws only when the result
		/// is enumerated.
		/// </summary>
		public IEnumerable<T> FindList<T>(string key)
		{
			var unCastedList = ListRepository.FindById(key);
			if (unCastedList != null)
			{
				return unCastedList.Cast<T>();
			}

			return null;
		}

		/// <summary>
		/// Adds a list.  This allows <see cref="FindList(string)"/> to find a given named list.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="key"></param>
		/// <param name="list"></param>
		public void AddList<T>(string key, IEnumerable<T> list)
		{
			// A null list is kept as null, so HasList reports false and FindList returns null for
			// that key.
			ListRepository.AddList(key, list == null ? null : list.Cast<object>());
		}

		#endregion


		public bool IsAllowed(string permissionName)
		{
			return this.PermissionProvider.IsAllowed(permissionName);
		}

		public bool IsAllowed(string permissionName, ISettingProvider settingProvider)
		{
			return this.PermissionProvider.IsAllowed(permissionName, settingProvider);
		}

		public IPermission GetPermission(string permissionName)
		{
			return this.PermissionProvider.GetPermission(permissionName);
		}

		/// <summary>
		/// Replace all existing permissions. 
		/// </summary>
		/// <param name="newPermissions"></param>
		public void SetPermissions(IEnumerable<INamedPermission> newPermissions)
		{
			PermissionProvider.SetPermissions(newPermissions);
		}

		/// <summary>
		/// Add permissions. 
		/// </summary>
		/// <param name="newPermissions"></param>
		public void AddPermissions(IEnumerable<INamedPermission> newPermissions)
		{
			PermissionProvider.AddPermissions(newPermissions);
		}

		/// <summary>
		/// Add permissions. 
		/// </summary>
		public void AddPermissions(params INamedPermission[] newPermissions)
		{
			PermissionProvider.AddPermissions(newPermissions);
		}

		/// <summary>
		/// Adds a new or replaces an existing permissions in our repository.  This allows <see cref="GetPermission" />
		/// to find a given named permission.
		/// </summary>
		/// <param name="permission"></param>
		public void AddPermission(INamedPermission permission)
		{
			PermissionProvider.AddPermission(permission);
		}

		/// <summary>
		/// Adds a new or replaces an existing permissions in our repository.  This allows <see cref="GetPermission" />
		/// to find a given named permission.
		/// </summary>
		public void AddPermission(string name, IPermission permission)
		{
			PermissionProvider.AddPermission(name, permission);
		}

		public bool HasSetting(string id)
		{
			// True when any source yields a non-empty value, since FindSetting turns every miss
			// into string.Empty.
			return FindSetting(id) != string.Empty;
		}

		/// <summary>
		/// Example: with account suffix "42", FindSetting("X") first tries "X.BS_42" and falls back
		/// to "X"; each key is looked up in the user profile, then in Settings. Null or empty ids
		/// and misses return string.Empty, never null.
		/// </summary>
		public string FindSetting(string id)
		{
			if (string.IsNullOrEmpty(id))
			{
				return string.Empty;
			}

			string value;
			var accountSettingSuffix = this.AccountSettingSuffix;
			if (!String.IsNullOrEmpty(accountSettingSuffix))
			{
				var suffixedId = string.Format("{0}.BS_{1}", id, accountSettingSuffix);
				value = FindSettingPlain(suffixedId);
				if (!string.IsNullOrEmpty(value))
				{
					return value;
				}
			}

			value = FindSettingPlain(id);
			if (!string.IsNullOrEmpty(value))
			{
				return value;
			}

			return string.Empty;
		}

		public IList<string> FindSetting(string id, string separator)
		{
			var setting = this.FindSetting(id);
			// Empty entries are dropped: "a;;b" with separator ";" yields ["a", "b"], and a
			// missing setting yields an empty list.
			return setting.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
		}

		public void RegisterOpener<T>(Action<T> openCallback)
		{
			this.opener.Register(openCallback);
		}

		public void UnregisterOpener<T>()
		{
			this.opener.Unregister<T>();
		}

		public void Open<T>(T objectToOpen)
		{
			this.opener.Open(objectToOpen);
		}

		public void Open<T>(T objectToOpen, IDictionary<string, object> options)
		{
			this.opener.Open(objectToOpen, options);
		}

		public TV GetOpenerOption<TV>(string optionName, TV defaultValue = default(TV), object objectToOpen = null)
		{
			return this.opener.GetOption<TV>(optionName, defaultValue, objectToOpen);
		}

		/// <summary>
		/// Merges a user from the server into the local cache.
		/// </summary>
		/// <param name="user"></param>
		public void SaveUser(UserBase user)
		{
			if (user == null)
			{
				return;
			}

			if (this.Users == null)
			{
				this.Users = new Dictionary<Guid, UserBase>();
			}

			// Entries are keyed by Id, so saving a user already cached replaces it with the newer
			// object; null users are ignored here and in SaveUsers.
			this.Users[user.Id] = user;
		}

		/// <summary>
		/// Merges a set of users from the server into the local cache.
		/// </summary>
		/// <param name="users"></param>
		public void SaveUsers(IEnumerable<UserBase> users)
		{
			if (users == null)
			{
				return;
			}

			foreach (var user in users.Where(user => user != null))
			{
				this.SaveUser(user);
			}
		}

		public void ConfigurePermissions(string permissionsXaml)
		{
			this.PermissionProvider.Configure(permissionsXaml);
		}

		#region ModuleState
		public T GetModuleState<T>() where T : ModuleStateBase
		{
			// Returns null when the shared instance is not a T.
			return this.GetModuleState(typeof(T)) as T;
		}

		public ModuleStateBase GetModuleState(Type moduleStateType)
		{
			return this.ModuleStateFactory.GetShared(moduleStateType);
		}

		public void RegisterModuleState<T>(Func<T> moduleStateFactory)
			where T : ModuleStateBase
		{
			// The registry receives a delegate that runs moduleStateFactory when invoked; reads go
			// through GetShared on the same registry.
			this.ModuleStateFactory.Register(typeof(T), () => new Lazy<T>(moduleStateFactory).Value);
		}

		public T UnregisterModuleState<T>() where T : ModuleStateBase
		{
			// When no shared instance has been created yet, null is returned and the registration
			// stays in place; otherwise the shared instance is handed back and the type
			// unregistered.
			if (!this.ModuleStateFactory.IsSharedCreated(typeof(T)))
			{
				return default(T);
			}

			var moduleState = this.ModuleStateFactory.GetShared(typeof(T)) as T;
			this.ModuleStateFactory.Unregister(typeof(T));
			return moduleState;
		}
		#endregion ModuleState

		public IList<string> GetSettingNamesUsedForAllUsers()
		{
			return ((IPermissionProvider)this.PermissionProvider).GetSettingNamesUsedForAllUsers();
		}

		#endregion Methods 
		#region Private Methods (4)

		/// <summary>
		/// Looks for settings using simple setting name, all other settings will require the setting name appended 
		/// to the "custom setting key" to identify which settings apply to which account
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		private string FindSettingPlain(string id)
		{
			if (string.IsNullOrEmpty(id))
			{
				return string.Empty;
			}

			// A user-profile value overrides the application-wide Settings entry for the same key.
			string value = this.UserProfile != null ? this.UserProfile.FindSetting(id) : string.Empty;

			if (string.IsNullOrEmpty(value))
			{
				value = this.Settings.SafeGetValue(id);
				if (string.IsNullOrEmpty(value))
				{
					return string.Empty;
				}
			}

			return value;
		}
		#endregion Private Methods
		#endregion Methods
		#region IContentProvider Members

		public bool HasContent(string id)
		{
			return this.ContentRepository.Contains(id);
		}

		public string FindContent(string id)
		{
			return this.ContentRepository.FindById(id);
		}

		#endregion IContentProvider Members

		public string GetCurrentCountry()
		{
			string id = "";

			// The selected account's address country wins; otherwise the country comes from the
			// Language user setting. Example: "en-US" gives "US", while "en" or "en-US-x" does not
			// split into exactly two parts and gives an empty string.
			if (SelectedAccount != null && SelectedAccount.Address != null && !string.IsNullOrWhiteSpace(SelectedAccount.Address.Country))
			{
				id = SelectedAccount.Address.Country;
			}
			else
			{
				string language = UserSettings.SafeGetValue<string>("Language", null);
				if (!string.IsNullOrWhiteSpace(language))
				{
					var components = language.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
					if (components.Length == 2)
					{
						id = components[1];
					}
				}
			}

			return id;
		}

		public IPhoneFormatter CreatePhoneFormatter()
		{
			// The formatter follows the country from GetCurrentCountry, which may be empty.
			return PhoneFormatterFactory.CreateForCountry(GetCurrentCountry());
		}


		public void Clear()
		{
			// Content and permissions are reset by passing null to their owners; Lists is emptied
			// in place.
			this.ContentRepository.SetContent(null);
			this.PermissionProvider.SetPermissions(null);
			this.Lists.Clear();
			this.Settings = null;
			this.UserProfile = null;
		}

		public T GetResource<T>(string resourceName)
		{
			// The resource dictionary is read through DispatcherHelper.ExecuteOnUiThread; a
			// missing resource or one of another type gives default(T).
			var resource = DispatcherHelper.ExecuteOnUiThread(() => Application.Current.Resources[resourceName]);
			return resource is T ? (T)resource : default(T);
		}

		public T GetResource<T>(string resourceName, string defaultResourceName)
		{
			throw new NotSupportedException();
		}
	}
}
