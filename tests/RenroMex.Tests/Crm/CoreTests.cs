/*
 * Tests the core bootstrapper and activity catalog wrappers, and defines the helpers both test
 * classes use. SoapStandIn answers SOAP 1.1 requests over HttpListener on a background thread from
 * per-operation replies and records each operation and raw body. InlineTaskQueue swaps itself into
 * AsyncTaskQueue's private static field for one test. A call runs from wrapper through client and
 * HTTP to Serve, then back to the wrapper's callback, which completes a TaskCompletionSource that
 * Outcome waits on.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RenroMex.Crm.Core.Wpf.ActivityCatalogReference;
using RenroMex.Crm.Core.Wpf.CoreBootStrapperReference;
using RenroMex.Crm.Core.Wpf.Model;
using RenroMex.Kernel.Account;
using RenroMex.Kernel.Ranges;
using RenroMex.Wpf.Infrastructure.ServiceProxy;
using Xunit;

namespace RenroMex.Tests.Crm
{
    [Collection("Crm services")]
    public class CoreTests
    {
        class Core : CoreBootStrapper
        {
            /// <summary>
            /// The factory ignores the client name and sends every core bootstrapper client to this
            /// test's listener.
            /// </summary>
            public Core(SoapStandIn server) { ClientFactory = name => new MyCoreBootStrapperClient(server.Binding, server.Address); }
        }

        class Catalog : ActivityCatalog
        {
            /// <summary>
            /// Same redirection for activity catalog clients.
            /// </summary>
            public Catalog(SoapStandIn server) { ClientFactory = name => new MyActivityCatalogClient(server.Binding, server.Address); }
        }

        [Fact]
        public void StartUpDataComesBackThroughLoadStartUpData()
        {
            using (var server = new SoapStandIn())
            using (var queue = new InlineTaskQueue())
            {
                var userGuid = Guid.NewGuid();
                // The reply fills settings, event types and one user, so each collection's round
                // trip through the serializer is checked.
                server.Reply("LoadStartUpData", new StartUpData
                {
                    Settings = new Dictionary<string, string> { { "a", "1" } },
                    EventTypes = new Dictionary<string, string> { { "Created", "Created" } },
                    Users = new ObservableCollection<UserBase> { new UserBase(userGuid, null, null) }
                });
                var done = new TaskCompletionSource<Tuple<StartUpData, Exception>>();

                new Core(server).GetStartupData(userGuid, (res, err) => done.SetResult(Tuple.Create(res, err)));

                var outcome = SoapStandIn.Outcome(done);
                Assert.Null(outcome.Item2);
                Assert.Equal("1", outcome.Item1.Settings["a"]);
                Assert.Equal("Created", outcome.Item1.EventTypes["Created"]);
                Assert.Equal(userGuid, outcome.Item1.Users.Single().Id);
                var call = server.Calls.Take();
                Assert.Equal("LoadStartUpData", call.Key);
                // The request body must carry the user id as a userGuid element.
                Assert.Contains("<userGuid>" + userGuid + "</userGuid>", call.Value);
                Assert.True(queue.Tasks.Values.Single());
            }
        }

        [Fact]
        public void ActivitiesOfAnAccountComeBackThroughListActivitiesByCriteria()
        {
            using (var server = new SoapStandIn())
            using (var queue = new InlineTaskQueue())
            {
                var accountGuid = Guid.NewGuid();
                // A UTC time with whole seconds, so the value is the same after the serializer's
                // round trip.
                var edited = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
                server.Reply("ListActivitiesByCriteria", new ObservableCollection<Activity> { new Activity { AccountId = accountGuid, EditDateTime = edited, EntityKey = "Note" } });
                var done = new TaskCompletionSource<Tuple<IEnumerable<Activity>, Exception>>();
                // Only the account id, ExcludeCompleted and Limit are asserted in the body. The
                // EditInterval bound is sent but not checked there.
                var criteria = new ActivityCriteria
                {
                    AccountGuids = new ObservableCollection<Guid> { accountGuid },
                    ExcludeCompleted = true,
                    Limit = 51,
                    EditInterval = new Range<DateTime> { To = edited }
                };

                new Catalog(server).ListActivitiesByCriteria(criteria, (res, err) => done.SetResult(Tuple.Create(res, err)));

                var outcome = SoapStandIn.Outcome(done);
                Assert.Null(outcome.Item2);
                var activity = outcome.Item1.Single();
                Assert.Equal(accountGuid, activity.AccountId);
                // The check is made in UTC so it holds whatever Kind the deserialized value comes
                // back with.
                Assert.Equal(edited, activity.EditDateTime.ToUniversalTime());
                Assert.Equal("Note", activity.EntityKey);
                var call = server.Calls.Take();
                Assert.Equal("ListActivitiesByCriteria", call.Key);
                Assert.Contains(accountGuid.ToString(), call.Value);
                // The tag is matched without its opening '<' so the check holds whatever namespace
                // prefix the serializer puts on the element.
                Assert.Contains("ExcludeCompleted>true<", call.Value);
                Assert.Contains("Limit>51<", call.Value);
                Assert.True(queue.Tasks.Values.Single());
            }
        }
    }

    /// <summary>
    /// Stand-in for the WCF back end, which can't be had here: a SOAP 1.1 endpoint on 127.0.0.1 and
    /// a free port that records each call's operation and body and answers with the reply set for
    /// that operation, or with a fault.
    /// </summary>
    public sealed class SoapStandIn : IDisposable
    {
        /// <summary>
        /// HttpListener takes the one prefix built in the constructor.
        /// </summary>
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Reply entries keyed by operation name. The Serve thread reads them, and the tests
        /// register them before starting a call.
        /// </summary>
        readonly Dictionary<string, object> replies = new Dictionary<string, object>();
        /// <summary>
        /// One entry per handled request: the operation name and the raw request body, added after
        /// the response is closed.
        /// </summary>
        public readonly BlockingCollection<KeyValuePair<string, string>> Calls = new BlockingCollection<KeyValuePair<string, string>>();
        /// <summary>
        /// When not null, every request is answered with a fault carrying this text, whatever
        /// replies are set.
        /// </summary>
        public string Fault;

        public SoapStandIn()
        {
            // Port 0 makes the OS pick a free port. The probe is stopped and its number reused for
            // HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The trailing slash is needed because HttpListener prefixes must end with '/'.
            Address = new EndpointAddress("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add(Address.Uri.AbsoluteUri);
            listener.Start();
            // A background thread, so a listener left running can't keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public EndpointAddress Address { get; private set; }

        /// <summary>
        /// A new binding on each read. It accepts messages up to 1 &lt;&lt; 20 = 1,048,576 bytes.
        /// </summary>
        public BasicHttpBinding Binding { get { return new BasicHttpBinding { MaxReceivedMessageSize = 1 << 20 }; } }

        /// <summary>The reply of operation op is result, serialized as opResult.</summary>
        public void Reply(string op, object result) { replies[op] = result; }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose closes the listener, and that ends the thread.
                try { ctx = listener.GetContext(); } catch { return; }
                var action = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"');
                var op = action.Substring(action.LastIndexOf('/') + 1);
                string body;
                using (var r = new StreamReader(ctx.Request.InputStream)) body = r.ReadToEnd();
                var payload = new StringBuilder();
                object result;
                if (Fault != null)
                {
                    ctx.Response.StatusCode = 500;
                    payload.Append("<s:Fault><faultcode>s:Server</faultcode><faultstring>" + Fault + "</faultstring></s:Fault>");
                }
                else
                {
                    // The response element is named after the operation in the tempuri.org
                    // namespace, e.g. FindByIdsResponse.
                    payload.Append("<" + op + "Response xmlns=\"http://tempuri.org/\">");
                    // The result goes in as a fragment with no XML declaration, so it can sit
                    // inside the envelope, named op plus "Result". With no reply the response
                    // element stays empty, so the client sees no result.
                    if (replies.TryGetValue(op, out result))
                        using (var w = System.Xml.XmlWriter.Create(payload, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = System.Xml.ConformanceLevel.Fragment }))
                            new DataContractSerializer(result.GetType(), op + "Result", "http://tempuri.org/").WriteObject(w, result);
                    payload.Append("</" + op + "Response>");
                }
                // Wraps the fault or response in a SOAP 1.1 envelope, sent as UTF-8 to match the
                // content type.
                var bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + payload + "</s:Body></s:Envelope>");
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
                // Recorded only after the response is sent, so readers must block on Calls.Take
                // rather than check it at once.
                Calls.Add(new KeyValuePair<string, string>(op, body));
            }
        }

        /// <summary>Waits for a callback's outcome, failing the test when none arrives.</summary>
        public static T Outcome<T>(System.Threading.Tasks.TaskCompletionSource<T> callback)
        {
            // 20000 ms is 20 seconds. A missed callback fails the test with "no callback" instead
            // of blocking the run.
            Assert.True(callback.Task.Wait(20000), "no callback");
            return callback.Task.Result;
        }

        public void Dispose()
        {
            // Closing stops the listener, and the Serve loop then exits.
            listener.Close();
        }
    }

    /// <summary>
    /// Stand-in for 011's task queue, whose dispatcher hand-off Mono does not implement: it runs
    /// each task at once and records which were completed. It replaces the queue for one test and
    /// puts the previous one back afterwards.
    /// </summary>
    public sealed class InlineTaskQueue : IAsyncTaskQueue, IDisposable
    {
        /// <summary>
        /// Private static field of AsyncTaskQueue holding its lazily built instance, replaced here
        /// through reflection.
        /// </summary>
        static readonly FieldInfo field = typeof(AsyncTaskQueue).GetField("instanceLazy", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// A field initializer, so the old value is captured before the constructor body replaces
        /// it.
        /// </summary>
        readonly object previous = field.GetValue(null);
        public readonly ConcurrentDictionary<Guid, bool> Tasks = new ConcurrentDictionary<Guid, bool>();

        public InlineTaskQueue()
        {
            // Code that reads this field gets this queue from now until Dispose.
            field.SetValue(null, new Lazy<IAsyncTaskQueue>(() => this));
        }

        /// <summary>
        /// Records the task as open, then runs its callback at once on the caller's thread. The id
        /// is returned only after the callback has run.
        /// </summary>
        public Guid AddTask(Action<Guid> callback)
        {
            var id = Guid.NewGuid();
            Tasks[id] = false;
            callback(id);
            return id;
        }

        /// <summary>
        /// Marks the task done, which the tests check through Tasks. Cancel and CancelAll do
        /// nothing, and MaxCountOfTasks is only stored.
        /// </summary>
        public void Complete(Guid taskId) { Tasks[taskId] = true; }
        public void Cancel(Guid taskId) { }
        public void CancelAll() { }
        public int MaxCountOfTasks { get; set; }

        /// <summary>
        /// Puts back the field value captured at construction, so later tests see the earlier
        /// queue.
        /// </summary>
        public void Dispose() { field.SetValue(null, previous); }
    }

    /// <summary>The tests swap the process-wide task queue, so they run alone.</summary>
    [CollectionDefinition("Crm services", DisableParallelization = true)]
    public class CrmServicesCollection { }
}
