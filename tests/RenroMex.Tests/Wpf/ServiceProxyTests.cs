/*
 * These tests drive ServiceProxyBase through an echo WCF client against a local HttpListener that
 * answers SOAP by hand. EchoProxy queues each call with AddNewTask and runs the client call on a
 * pool task. It calls CompleteTask(id) when the call ends and records the peak number of calls in
 * flight. UiThread supplies the running dispatcher that the queue needs, and the test waits for
 * four calls. For the test to pass, requests must reach the loopback host given to the proxy on
 * the configured port. At most two calls run at once, and later calls carry the session cookie.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using RenroMex.Wpf.Infrastructure.ServiceProxy;
using RenroMex.Wpf.Infrastructure.Threading;
using Xunit;

namespace RenroMex.Tests.Wpf
{
    [ServiceContract]
    public interface IEcho
    {
        [OperationContract]
        string Echo(string text);
    }

    /// <summary>Plain generated-proxy shape; the "configured" endpoint names another host.</summary>
    public class EchoClient : ClientBase<IEcho>, IEcho
    {
        /// <summary>
        /// The one-argument constructor ignores the endpoint name and builds its address from this
        /// field, so the test sets it before any client is created.
        /// </summary>
        public static string ConfiguredAddress;

        public EchoClient(string endpointConfigurationName) : base(new BasicHttpBinding(), new EndpointAddress(ConfiguredAddress)) { }

        /// <summary>
        /// This constructor uses the address it is given directly.
        /// </summary>
        public EchoClient(string endpointConfigurationName, string remoteAddress) : base(new BasicHttpBinding(), new EndpointAddress(remoteAddress)) { }

        public string Echo(string text) { return Channel.Echo(text); }
    }

    public class EchoProxy : ServiceProxyBase<IEcho, EchoClient>
    {
        public EchoProxy(Uri hostUri) : base("BasicHttpBinding_IEcho", hostUri) { }

        /// <summary>
        /// This counts calls in progress; both it and MaxRunning change only inside lock(this).
        /// </summary>
        private int running;

        public int MaxRunning { get; private set; }
        public int Started;

        public Task<string> Echo(string text)
        {
            var result = new TaskCompletionSource<string>();
            AddNewTask((client, id) =>
            {
                // The counter is raised under the lock, so MaxRunning captures the true peak of
                // overlapping calls.
                lock (this) { MaxRunning = Math.Max(MaxRunning, ++running); Started++; }
                // The queued action returns at once, so the number running together depends on
                // when the queue starts actions.
                Task.Run(() =>
                {
                    try { result.SetResult(client.Echo(text)); }
                    catch (Exception e) { result.SetException(e); }
                    finally
                    {
                        lock (this) { running--; }
                        // This runs in finally, so a failed call reports completion just as a
                        // successful one does.
                        CompleteTask(id);
                    }
                });
            });
            return result.Task;
        }
    }

    /// <summary>
    /// The "WpfDispatcher" collection keeps xUnit from running this class in parallel with other
    /// tests in that collection.
    /// </summary>
    [Collection("WpfDispatcher")]
    public class ServiceProxyTests
    {
        /// <summary>A UI thread with a running dispatcher, which AsyncTaskQueue hands tasks to.</summary>
        internal sealed class UiThread : IDisposable
        {
            /// <summary>
            /// PushFrame keeps this frame's message loop running until Continue becomes false.
            /// </summary>
            private readonly DispatcherFrame frame = new DispatcherFrame();
            private readonly Thread thread;
            private Dispatcher dispatcher;

            public UiThread()
            {
                var ready = new ManualResetEventSlim();
                thread = new Thread(() =>
                {
                    // MvvmLight's DispatcherHelper captures the current thread's dispatcher, so it
                    // must run on this thread.
                    DispatcherHelper.Initialize();
                    dispatcher = Dispatcher.CurrentDispatcher;
                    ready.Set();
                    Dispatcher.PushFrame(frame);
                }) { IsBackground = true };
                thread.Start();
                // Waiting here ensures the dispatcher field is set before Dispose can use it.
                ready.Wait();
            }

            public void Dispose()
            {
                // Clearing Continue on the UI thread ends PushFrame, and the thread exits; Join
                // waits at most 5 seconds.
                dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => frame.Continue = false));
                thread.Join(5000);
            }
        }

        [Fact]
        public void CallsGoToTheHostGivenRunTwoAtATimeAndShareTheSessionCookie()
        {
            // Binding to port 0 picks a free port, and stopping the probe lets HttpListener take
            // that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var cookies = new List<string>();
            var server = Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once the listener is stopped, which ends the server loop.
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    // Each request is served on its own task, so concurrent calls really overlap.
                    Task.Run(() =>
                    {
                        lock (cookies)
                        {
                            // This records each request's Cookie header in arrival order, or ""
                            // when none was sent.
                            cookies.Add(context.Request.Headers["Cookie"] ?? "");
                        }
                        var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                        // The echoed text is taken from the text element of the SOAP request body.
                        var text = Regex.Match(body, "<text>(.*?)</text>").Groups[1].Value;
                        // The delay keeps calls in flight long enough to expose the concurrency
                        // limit.
                        Thread.Sleep(300);
                        var reply = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" +
                                    "<EchoResponse xmlns=\"http://tempuri.org/\"><EchoResult>" + text + "</EchoResult></EchoResponse></s:Body></s:Envelope>";
                        var bytes = System.Text.Encoding.UTF8.GetBytes(reply);
                        context.Response.ContentType = "text/xml; charset=utf-8";
                        context.Response.Headers.Add("Set-Cookie", "SID=s1; path=/");
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    });
                }
            });

            try
            {
                using (new UiThread())
                {
                    // The configured host cannot resolve, so only its port and path can reach the
                    // listener through the host URI passed to the proxy.
                    EchoClient.ConfiguredAddress = "http://services.invalid:" + port + "/Crm/Echo.svc";
                    var proxy = new EchoProxy(new Uri("https://127.0.0.1/ignored"));
                    var calls = Enumerable.Range(1, 4).Select(i => proxy.Echo("m" + i)).ToArray();

                    // The failure message reports calls started, requests served and task states
                    // to show where a hang occurred.
                    Assert.True(Task.WaitAll(calls, 20000), "started " + proxy.Started + " served " + cookies.Count + " done " + string.Join(",", calls.Select(c => c.Status)));
                    Assert.Equal(new[] { "m1", "m2", "m3", "m4" }, calls.Select(c => c.Result));
                    // A peak of exactly 2 shows the queue runs two calls together and no more.
                    Assert.Equal(2, proxy.MaxRunning);
                    // The last two calls start after a first reply set the cookie.
                    Assert.All(cookies.Skip(2), c => Assert.Contains("SID=s1", c));
                }
            }
            finally
            {
                listener.Stop();
                listener.Close();
            }
        }
    }
}
