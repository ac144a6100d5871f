/*
 * Builds WCF clients for one service contract from a named endpoint configuration, with the host
 * optionally swapped for a given one. Every client passes through AddCookieManagement, so each
 * carries a CookieManagerEndpointBehavior. AddNewTask creates a client right away and queues work
 * on the shared AsyncTaskQueue, which CompleteTask later finishes by task id.
 */
using System;
using System.ServiceModel;
using RenroMex.Wpf.Infrastructure.WcfExtensions;

namespace RenroMex.Wpf.Infrastructure.ServiceProxy {
	public class ServiceProxyBase<T, TClient> where T : class where TClient : ClientBase<T>, T {
		public ServiceProxyBase(string endpointConfigurationName) {
			EndpointConfigurationName = endpointConfigurationName;
			ClientFactory = CreateClient;
		}

		public ServiceProxyBase(string endpointConfigurationName, Uri hostUri) {
			EndpointConfigurationName = endpointConfigurationName;
			HostUri = hostUri;
			ClientFactory = CreateClientWithHost(HostUri);
		}

		protected Func<string, TClient> ClientFactory { get; set; }

		protected string EndpointConfigurationName { get; private set; }

		protected Uri HostUri { get; set; }

		protected IAsyncTaskQueue TaskQueue { get { return AsyncTaskQueue.Instance; } }

		protected Guid AddNewTask(Action<TClient, Guid> callback) {
			var client = CreateClient();
			// The client is created now and captured; the queued callback receives it together
			// with the task id.
			return TaskQueue.AddTask(id => callback(client, id));
		}

		protected void CompleteTask(Guid taskId) {
			TaskQueue.Complete(taskId);
		}

		protected TClient CreateClient() {
			return AddCookieManagement(ClientFactory(EndpointConfigurationName));
		}

		private static TClient CreateClient(string endpointConfigurationName) {
			// TClient must have a public constructor that takes the endpoint configuration name.
			return (TClient)Activator.CreateInstance(typeof(TClient), endpointConfigurationName);
		}

		private static Func<string, TClient> CreateClientWithHost(Uri hostUri) {
			return endpointConfigurationName => CreateClient(endpointConfigurationName, hostUri);
		}

		private static TClient CreateClient(string endpointConfigurationName, Uri hostUri) {
			var clientBase = CreateClient(endpointConfigurationName);
			// Only the host changes; scheme, port and path come from the configured endpoint
			// address.
			var urlBuilder = new UriBuilder(clientBase.Endpoint.Address.Uri) { Host = hostUri.Host };
			var tempUri = urlBuilder.Uri;
			// A second instance is built with the rewritten address, so TClient also needs a
			// (string, string) constructor.
			var client = (TClient)Activator.CreateInstance(typeof(TClient), endpointConfigurationName, tempUri.AbsoluteUri);
			return client;
		}

		private TClient AddCookieManagement(TClient clientBase) {
			var cookieBehavior = clientBase.Endpoint.Behaviors.Find<CookieManagerEndpointBehavior>();
			// The behavior is added only if it is not already on the endpoint, so a client never
			// gets two.
			if (cookieBehavior == null) {
				clientBase.Endpoint.Behaviors.Add(new CookieManagerEndpointBehavior());
			}
			return clientBase;
		}
	}
}
