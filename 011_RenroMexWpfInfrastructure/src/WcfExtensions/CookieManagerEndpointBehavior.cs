/*
 * Client-side WCF endpoint behavior that adds a cookie message inspector to each client runtime.
 * The inspector is whatever GetInstanceForHost returns for the endpoint's host name. A relative or
 * unreadable ListenUri gives an empty host name, so all such endpoints share that one key. The
 * service-side and other members do nothing.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace RenroMex.Wpf.Infrastructure.WcfExtensions
{
	public class CookieManagerEndpointBehavior : IEndpointBehavior
	{
		public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

	    private string GetHostName(ServiceEndpoint endpoint)
	    {
	        try
	        {
	            var hostName = endpoint.ListenUri.IsAbsoluteUri ?  endpoint.ListenUri.Host: "";
                return hostName;
            }
            catch 
	        {
	            return "";
	        }
	    }

	    public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
		{
			clientRuntime.MessageInspectors.Add(CookieManagerMessageInspector.GetInstanceForHost(GetHostName(endpoint)));
		}

		public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }

		public void Validate(ServiceEndpoint endpoint) { }
	}
}
