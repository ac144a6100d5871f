/*
 * Drives the module's service proxies end to end. The class fixture builds a child AppDomain whose
 * configuration file points the client endpoints at a free local port. It then creates a
 * marshalled Remote in that domain, and Remote starts a dispatcher thread and a WCF ServiceHost
 * over one shared StandInServices instance. Each test calls a Remote method that creates a proxy,
 * starts an asynchronous call and blocks in Await until the callback flattens the result, or the
 * error's type name, into a string the test compares. Remote.Start must run before any call.
 * Dispose stops the host and dispatcher before the domain is unloaded and the folder deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Threading;
using RenroMex.Kernel.Account;
using RenroMex.Kernel.Security;
using RenroMex.Portal.Dashboard.Wpf.BootStrapperReference;
using RenroMex.Portal.Dashboard.Wpf.Model;
using RenroMex.Portal.Security.Wpf.Model;
using RenroMex.Wpf.Infrastructure.Threading;
using Xunit;

namespace RenroMex.Tests.Portal
{
    /// <summary>
    /// The service half of the login, settings and dashboard jobs: the module's proxies, built for
    /// a host as the module states build them, over WCF to stand-in services and back into the
    /// callbacks the view models pass.
    /// </summary>
    public class PortalServiceTests : IClassFixture<ServiceHarness>
    {
        readonly ServiceHarness harness;

        /// <summary>
        /// xUnit creates the fixture once for the class and passes that same instance to each
        /// test-class instance.
        /// </summary>
        public PortalServiceTests(ServiceHarness harness)
        {
            this.harness = harness;
        }

        [Theory]
        [InlineData("ann", "secret", "0a0a0a0a-0000-0000-0000-000000000001|")]
        [InlineData("down", "secret", "|FaultException")]
        public void LoginGivesTheUserGuidNoGuidOrTheError(string user, string password, string expected)
        {
            Assert.Equal(expected, harness.Remote.Login(user, password));
            Assert.Contains("Login " + user + " False", harness.Remote.Calls());
        }

        [Fact]
        public void LogoutAndPingReachTheService()
        {
            // The empty part before the bar is the ping's error, which must be absent.
            Assert.Equal("|Logout,Ping", harness.Remote.LogoutThenPing());
        }

        [Fact]
        public void SettingsComePerUserAndByName()
        {
            // Keys are sorted before joining, so the expected string does not depend on dictionary
            // order.
            Assert.Equal("Extension=201,Theme=dark", harness.Remote.FindSettings(new Guid(StandInServices.AnnId)));
            Assert.Equal("0a0a0a0a:Extension=201;0b0b0b0b:Extension=202", harness.Remote.FindSettingsByName("Extension"));
        }

        [Theory]
        [InlineData("fr-ca", "Tableau de bord|<Permissions />|ann|CA-Region|2024-05-01 10:00|Canada|Quebec|")]
        [InlineData("xx", "|FaultException")]
        public void StartUpDataComesForTheLanguage(string language, string expected)
        {
            Assert.Equal(expected, harness.Remote.GetStartupData(language));
        }
    }

    public partial class Remote
    {
        /// <summary>
        /// Runs in the child domain; a string array is serializable, so the caller in the main
        /// domain receives a copy, not a live view.
        /// </summary>
        public string[] Calls()
        {
            return StandInServices.Instance.Calls;
        }

        /// <summary>
        /// Reduces an error to its type name so it can cross the domain boundary inside a string;
        /// no error gives an empty string, which every expected value relies on.
        /// </summary>
        static string Error(Exception e)
        {
            return e == null ? "" : e.GetType().Name;
        }

        /// <summary>
        /// A new proxy is built for each call from the host URI set in Start; an absent guid prints
        /// as nothing, leaving a leading bar.
        /// </summary>
        public string Login(string user, string password)
        {
            return Await<string>(done => new AuthenticationManager(HostUri).Login(user, password,
                (guid, err) => done(guid + "|" + Error(err))));
        }

        /// <summary>
        /// Logout's callback may be null (the view model passes none); the ping after it is
        /// awaited, and the logout is waited for on the service side.
        /// </summary>
        public string LogoutThenPing()
        {
            // Counts the calls already recorded, so that only this method's logout and ping are
            // reported from the instance shared by all tests.
            var before = StandInServices.Instance.Calls.Length;
            var manager = new AuthenticationManager(HostUri);
            manager.Logout(null);
            var result = Await<string>(done => manager.Ping(err => done(Error(err))));
            // Polls up to 200 times at 50 ms each, about ten seconds, until both calls are
            // recorded, because the logout without a callback gives nothing to await.
            for (var i = 0; i < 200 && StandInServices.Instance.Calls.Length < before + 2; i++)
                System.Threading.Thread.Sleep(50);
            // Sorted because the concurrent service may handle logout and ping in either order.
            return result + "|" + string.Join(",", StandInServices.Instance.Calls.Skip(before).OrderBy(c => c));
        }

        public string FindSettings(Guid user)
        {
            // On error the result is only the error's type name; otherwise the settings are sorted
            // by key and joined as key=value pairs with commas.
            return Await<string>(done => new UserSettingsManagerProxy(HostUri).FindSettings(user,
                (res, err) => done(err != null ? Error(err) : string.Join(",", res.OrderBy(s => s.Key).Select(s => s.Key + "=" + s.Value)))));
        }

        public string FindSettingsByName(params string[] names)
        {
            // Users are sorted by id and shown by the first eight characters of the id's string
            // form; each user's settings keep the order the dictionary yields.
            return Await<string>(done => new UserSettingsManagerProxy(HostUri).FindSettingsByName(names,
                (res, err) => done(err != null ? Error(err) : string.Join(";", res.OrderBy(u => u.Key).Select(u =>
                    u.Key.ToString().Substring(0, 8) + ":" + string.Join(",", u.Value.Select(s => s.Key + "=" + s.Value)))))));
        }

        public string GetStartupData(string language)
        {
            // A null result gives an empty value part and the error's name. Otherwise eight fields
            // are joined in a fixed order. Countries and States must hold exactly one entry each,
            // as Single requires, and each setting key needs a dot so its second segment can be
            // taken.
            return Await<string>(done => new DashboardBootStrapper(HostUri).GetStartupData(language, (res, err) => done(res == null
                ? "|" + Error(err)
                : string.Join("|", res.ContentProvider["Title"], res.Permissions, res.UserProfile.LoginId,
                    string.Join(",", res.Settings.Select(s => s.Value + "-" + s.Key.Split('.')[1])),
                    res.CurrentServerTime.ToString("yyyy-MM-dd HH:mm"), res.Countries.Single().Name, res.States.Single().Name, Error(err)))));
        }
    }

    /// <summary>
    /// Runs the module's service proxies in a child AppDomain whose configuration file names the
    /// client endpoints as App.config would, against services hosted on 127.0.0.1. The domain
    /// holds the dispatcher and task-queue singletons, so unloading it leaves no state behind.
    /// </summary>
    public sealed class ServiceHarness : IDisposable
    {
        /// <summary>
        /// Temporary folder that holds the generated configuration file; Dispose deletes it
        /// recursively.
        /// </summary>
        readonly string folder;
        readonly AppDomain domain;
        /// <summary>
        /// The pool minimums read before raising them, so Dispose can put them back.
        /// </summary>
        readonly int minWorkers, minPorts;

        /// <summary>
        /// Order matters: the port comes first because the config file embeds it, the file must
        /// exist before the domain is created over it, and Remote is started only once it lives in
        /// that domain.
        /// </summary>
        public ServiceHarness()
        {
            // Mono's service host keeps pool threads waiting per endpoint and its HTTP client waits
            // on pool tasks; more threads from the start spare the first calls the pool's slow
            // growth. Restored on dispose.
            ThreadPool.GetMinThreads(out minWorkers, out minPorts);
            // Only the worker minimum is raised, to at least 16; the I/O minimum stays as it was.
            ThreadPool.SetMinThreads(Math.Max(minWorkers, 16), minPorts);

            int port;
            // Binding to port 0 lets the system pick a free loopback port; the listener is stopped
            // straight away so the service host can bind the same port.
            var probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // A fresh GUID in the name keeps this folder apart from any other harness folder.
            folder = Path.Combine(Path.GetTempPath(), "portal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var config = Path.Combine(folder, "test.config");
            // The configured host is a name that does not resolve: the proxies get 127.0.0.1 as
            // their host, as the program's SetHostUri hands it on.
            var baseUri = "http://portal.invalid:" + port + "/";
            // The endpoint paths auth, settings and dashboard match the keys of
            // StandInServices.Endpoints, which the host uses as relative addresses; the shared
            // binding configuration turns off the default web proxy for every client.
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><system.serviceModel>"
                + "<bindings><basicHttpBinding><binding name=\"local\" useDefaultWebProxy=\"false\"/></basicHttpBinding></bindings><client>"
                + Endpoint(baseUri + "auth", "AuthenticationServiceReference.MyAuthenticationService", "BasicHttpBinding_MyAuthenticationService")
                + Endpoint(baseUri + "settings", "UserSettingsManager.UserSettingsManager", "BasicHttpBinding_UserSettingsManager")
                + Endpoint(baseUri + "dashboard", "BootStrapperReference.BootStrapper", "BasicHttpBinding_BootStrapper")
                + "</client></system.serviceModel></configuration>");

            // ApplicationBase is the test directory, so the child domain loads the same
            // assemblies; ConfigurationFile makes the generated file that domain's configuration.
            domain = AppDomain.CreateDomain("portal-" + port, null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });
            // Remote derives from MarshalByRefObject, so this is a proxy and every method called
            // on it runs in the child domain.
            Remote = (Remote)domain.CreateInstanceAndUnwrap(typeof(Remote).Assembly.FullName, typeof(Remote).FullName);
            // The host must listen on the same port the config file gives the clients.
            Remote.Start(port);
        }

        public Remote Remote { get; private set; }

        /// <summary>
        /// Builds one client endpoint element; values are inserted without escaping, so they must
        /// not contain quotes or angle brackets.
        /// </summary>
        static string Endpoint(string address, string contract, string name)
        {
            return "<endpoint address=\"" + address + "\" binding=\"basicHttpBinding\" bindingConfiguration=\"local\" contract=\"" + contract + "\" name=\"" + name + "\"/>";
        }

        /// <summary>
        /// Stop runs first so the host and dispatcher end inside the domain; the finally block
        /// still unloads the domain, deletes the folder and restores the pool minimums if Stop
        /// throws.
        /// </summary>
        public void Dispose()
        {
            try { Remote.Stop(); }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
                ThreadPool.SetMinThreads(minWorkers, minPorts);
            }
        }
    }

    /// <summary>
    /// Lives in the child domain: a UI dispatcher thread, as BaseApplication sets one up, and the
    /// stand-in services.
    /// </summary>
    public partial class Remote : MarshalByRefObject
    {
        ServiceHost host;
        /// <summary>
        /// Assigned on the dispatcher thread before ready is signalled, so it is set by the time
        /// Start returns.
        /// </summary>
        Dispatcher dispatcher;

        public Uri HostUri { get; private set; }
        /// <summary>
        /// Static, so each domain keeps its own list; unhandled dispatcher exceptions land here and
        /// surface only in Await's timeout message.
        /// </summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>
        /// Contracts are registered first, then the dispatcher thread is started and awaited, and
        /// only then is the host opened, so the dispatcher exists before any service call is made.
        /// </summary>
        public void Start(int port)
        {
            HostUri = new Uri("http://127.0.0.1/");
            NameContractsToMono();
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                DispatcherHelper.Initialize();
                dispatcher = Dispatcher.CurrentDispatcher;
                // Exceptions from dispatched work are recorded and marked handled, so the loop
                // keeps running and a failing callback shows up as a timeout carrying the recorded
                // text.
                dispatcher.UnhandledException += (s, e) => { Errors.Add(e.Exception.ToString()); e.Handled = true; };
                ready.Set();
                // Runs the message loop until Stop calls InvokeShutdown; the background flag keeps
                // this thread from holding the process open.
                Dispatcher.Run();
            }) { IsBackground = true };
            thread.Start();
            // Blocks until the thread has initialised the helper and captured its dispatcher.
            ready.WaitOne();

            // Hosting a ready-made instance requires InstanceContextMode.Single, which
            // StandInServices declares; all three contracts are served by that one object.
            host = new ServiceHost(StandInServices.Instance, new Uri("http://127.0.0.1:" + port + "/"));
            // Each relative address resolves against the base URI, giving the auth, settings and
            // dashboard paths the config file names.
            foreach (var endpoint in StandInServices.Endpoints)
                host.AddServiceEndpoint(endpoint.Value, new BasicHttpBinding(), endpoint.Key);
            host.Open();
        }

        /// <summary>
        /// Mono finds a configured contract by scanning the types of every loaded assembly, which
        /// fails on assemblies holding WPF types; the module's contracts are named to its cache up
        /// front. Elsewhere there is no such cache and nothing is done.
        /// </summary>
        static void NameContractsToMono()
        {
            var configUtil = typeof(ServiceHost).Assembly.GetType("System.ServiceModel.Configuration.ConfigUtil");
            var namedType = typeof(ServiceHost).Assembly.GetType("System.ServiceModel.Configuration.NamedConfigType");
            // A null configUtil short-circuits to a null field, so one check covers both lookups.
            var cache = configUtil == null ? null : configUtil.GetField("cached_named_config_types", BindingFlags.NonPublic | BindingFlags.Static);
            if (cache == null || namedType == null)
                return;
            foreach (var contract in new[]
            {
                typeof(RenroMex.Portal.Security.Wpf.AuthenticationServiceReference.MyAuthenticationService),
                typeof(RenroMex.Portal.Security.Wpf.UserSettingsManager.UserSettingsManager),
                typeof(BootStrapper)
            })
            {
                // The type's constructor is not public, hence the nonPublic flag.
                var named = Activator.CreateInstance(namedType, true);
                // The registered name is each contract's ConfigurationName, which has to match the
                // contract names the harness writes into the endpoint elements.
                namedType.GetProperty("Name").SetValue(named, contract.GetCustomAttribute<ServiceContractAttribute>().ConfigurationName);
                var category = namedType.GetProperty("Category");
                category.SetValue(named, Enum.ToObject(category.PropertyType, 1));
                namedType.GetProperty("Type").SetValue(named, contract);
                ((IList)cache.GetValue(null)).Add(named);
            }
        }

        public void Stop()
        {
            // Abort closes the host at once instead of waiting for calls in progress.
            host.Abort();
            if (dispatcher != null)
                dispatcher.InvokeShutdown();
        }

        /// <summary>
        /// Starts a call whose callback sets the result, and waits for it.
        /// </summary>
        public static T Await<T>(Action<Action<T>> call)
        {
            // The callback may run on any thread, even before call returns; the event covers both
            // cases.
            var done = new ManualResetEvent(false);
            T result = default(T);
            call(r => { result = r; done.Set(); });
            // Waits up to 60 seconds; on timeout the message carries every dispatcher exception
            // recorded so far in this domain.
            if (!done.WaitOne(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("no callback " + string.Join("\n", Errors));
            return result;
        }
    }

    /// <summary>
    /// Server-side contracts with the names, namespaces and actions of the module's service
    /// references (sync operations only), and small stand-in services behind them.
    /// </summary>
    [ServiceContract(Name = "MyAuthenticationService", Namespace = "")]
    public interface IAuthenticationContract
    {
        [OperationContract(Action = "urn:MyAuthenticationService/Login", ReplyAction = "urn:MyAuthenticationService/LoginResponse")]
        Guid? Login(string username, string password, bool isPersistent);

        [OperationContract(Action = "urn:MyAuthenticationService/Logout", ReplyAction = "urn:MyAuthenticationService/LogoutResponse")]
        void Logout();

        [OperationContract(Action = "urn:MyAuthenticationService/Ping", ReplyAction = "urn:MyAuthenticationService/PingResponse")]
        void Ping();
    }

    /// <summary>
    /// No namespace is given, so the WCF default tempuri.org namespace applies, matching the
    /// actions below.
    /// </summary>
    [ServiceContract(Name = "UserSettingsManager")]
    public interface IUserSettingsContract
    {
        [OperationContract(Action = "http://tempuri.org/UserSettingsManager/FindSettings", ReplyAction = "http://tempuri.org/UserSettingsManager/FindSettingsResponse")]
        Dictionary<string, string> FindSettings(Guid userId);

        [OperationContract(Action = "http://tempuri.org/UserSettingsManager/FindSettingsByName", ReplyAction = "http://tempuri.org/UserSettingsManager/FindSettingsByNameResponse")]
        Dictionary<Guid, Dictionary<string, string>> FindSettingsByName(List<string> settingNames);
    }

    [ServiceContract(Name = "BootStrapper", Namespace = "RenroMex.Portal.Services")]
    public interface IBootStrapperContract
    {
        [OperationContract(Action = "RenroMex.Portal.Services/BootStrapper/GetStartUpDataForLanguage", ReplyAction = "RenroMex.Portal.Services/BootStrapper/GetStartUpDataForLanguageResponse")]
        StartUpData GetStartUpDataForLanguage(string language);
    }

    /// <summary>
    /// One shared instance serves every request and requests may run concurrently, which is why the
    /// call list is guarded by a lock.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class StandInServices : IAuthenticationContract, IUserSettingsContract, IBootStrapperContract
    {
        // Read by the tests in the main domain as a constant, so this class (and the module
        // assemblies behind it) load only in the child domain.
        public const string AnnId = "0a0a0a0a-0000-0000-0000-000000000001";
        public static readonly Guid Ann = new Guid(AnnId);
        public static readonly Guid Bob = new Guid("0b0b0b0b-0000-0000-0000-000000000002");

        /// <summary>
        /// The object handed to the ServiceHost, also read directly by Remote for the recorded
        /// calls.
        /// </summary>
        public static readonly StandInServices Instance = new StandInServices();

        /// <summary>
        /// Keys are the relative addresses the host adds and the path endings in the generated
        /// config file.
        /// </summary>
        public static readonly Dictionary<string, Type> Endpoints = new Dictionary<string, Type>
        {
            { "auth", typeof(IAuthenticationContract) },
            { "settings", typeof(IUserSettingsContract) },
            { "dashboard", typeof(IBootStrapperContract) }
        };

        readonly List<string> calls = new List<string>();

        /// <summary>
        /// Returns a copy taken under the lock, so readers never enumerate the list while a request
        /// adds to it.
        /// </summary>
        public string[] Calls { get { lock (calls) return calls.ToArray(); } }

        void Record(string call) { lock (calls) calls.Add(call); }

        /// <summary>
        /// Every attempt is recorded before the fault check, so even the faulting user appears in
        /// Calls; wrong credentials give null rather than a fault.
        /// </summary>
        public Guid? Login(string username, string password, bool isPersistent)
        {
            Record("Login " + username + " " + isPersistent);
            if (username == "down")
                throw new FaultException("service unavailable");
            return username == "ann" && password == "secret" ? Ann : (Guid?)null;
        }

        public void Logout() { Record("Logout"); }

        public void Ping() { Record("Ping"); }

        /// <summary>
        /// Read by the find methods and never written after construction.
        /// </summary>
        readonly Dictionary<Guid, Dictionary<string, string>> settings = new Dictionary<Guid, Dictionary<string, string>>
        {
            { Ann, new Dictionary<string, string> { { "Extension", "201" }, { "Theme", "dark" } } },
            { Bob, new Dictionary<string, string> { { "Extension", "202" } } }
        };

        /// <summary>
        /// An unknown user gives an empty dictionary, not null or a fault.
        /// </summary>
        public Dictionary<string, string> FindSettings(Guid userId)
        {
            Dictionary<string, string> found;
            return settings.TryGetValue(userId, out found) ? found : new Dictionary<string, string>();
        }

        /// <summary>
        /// Every user is returned, with an empty dictionary when none of the names match; for the
        /// single name Extension both users appear with one entry each.
        /// </summary>
        public Dictionary<Guid, Dictionary<string, string>> FindSettingsByName(List<string> settingNames)
        {
            return settings.ToDictionary(u => u.Key, u => u.Value.Where(s => settingNames.Contains(s.Key)).ToDictionary(s => s.Key, s => s.Value));
        }

        /// <summary>
        /// Only xx faults; fr-ca gets the French title and any other language the English one,
        /// while all other data stays fixed.
        /// </summary>
        public StartUpData GetStartUpDataForLanguage(string language)
        {
            if (language == "xx")
                throw new FaultException("unknown language");
            return new StartUpData
            {
                Permissions = "<Permissions />",
                UserProfile = new UserProfile(Ann, "ann", "Ann", "Lee", "ann@example.com"),
                ContentProvider = new Dictionary<string, string> { { "Title", language == "fr-ca" ? "Tableau de bord" : "Dashboard" } },
                Settings = new Dictionary<string, string> { { "Crm.Region", "CA" } },
                CurrentServerTime = new DateTime(2024, 5, 1, 10, 0, 0),
                Countries = new ObservableCollection<Country> { new Country("CA", "Canada", "1") },
                States = new ObservableCollection<State> { new State("CA", "QC", "Quebec") }
            };
        }
    }
}
