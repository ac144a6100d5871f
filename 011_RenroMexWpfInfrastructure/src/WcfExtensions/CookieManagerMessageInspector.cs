using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace RenroMex.Wpf.Infrastructure.WcfExtensions
{
	/// <summary>
	/// One instance per host name, shared by every client proxy that talks to that host, so a
	/// session cookie set by one service is sent to all services on the same host.
	/// </summary>
	public class CookieManagerMessageInspector : IClientMessageInspector
	{
		/// <summary>
		/// Static and concurrent so that proxies built on different threads still get the same
		/// instance for a host.
		/// </summary>
		private static readonly ConcurrentDictionary<string, CookieManagerMessageInspector> hostCookieManagerMap = new ConcurrentDictionary<string, CookieManagerMessageInspector>();
		private string sharedCookie;
		private CookieContainer cookieContainer;

		private string SharedCookie
		{
			get { return sharedCookie; }
			set
			{
				//Here we store the cookie in the cookie container so we properly handle cookie expiration. Doesn`t work when CookieContainer is not set properly to the client proxy.

				// First handle any new cookies
				var cookieSet = new CookieContainer();
				// Malformed Set-Cookie values are swallowed, so a bad header leaves the existing
				// cookies unchanged.
				try { cookieSet.SetCookies(HostUri, value); cookieContainer.Add(cookieSet.GetCookies(HostUri)); } catch { }

				//Send all cookies which are not expired and not empty
				var onlyNonExpiredCookies = new CookieContainer();
				var cookies = new CookieCollection();
				// Expired cookies and cookies with blank values are dropped, so a server clearing
				// a cookie by sending an empty value removes it from the header.
				foreach (var cookie in cookieContainer.GetCookies(this.HostUri).OfType<Cookie>().Where(it => !it.Expired && !string.IsNullOrWhiteSpace(it.Value)))
				{
					cookies.Add(cookie);
				}
				onlyNonExpiredCookies.Add(cookies);

				// Rebuilt on every reply, so the Cookie header sent next always reflects the
				// latest Set-Cookie.
				sharedCookie = onlyNonExpiredCookies.GetCookieHeader(this.HostUri);
			}
		}

		public CookieContainer CookieContainer { get { return cookieContainer; } }

		private Uri HostUri { get; set; }

		private CookieManagerMessageInspector(string hostName)
		{
			cookieContainer = new CookieContainer();

			try
			{
				// Only the host part is replaced; the scheme and placeholder host just give a
				// valid absolute URI for the cookie container to match against.
				var uriBuilder = new UriBuilder("https://local.app.example");
				uriBuilder.Host = hostName;
				this.HostUri = uriBuilder.Uri;
			}
			catch
			{
				// Falls back to a fixed host when the given name cannot form a URI, so cookies
				// still have a URI to be stored under.
				this.HostUri = new Uri("https://localhost");
			}
		}

		public static CookieManagerMessageInspector GetInstanceForHost(string hostName)
		{
			return hostCookieManagerMap.GetOrAdd(hostName, k => new CookieManagerMessageInspector(hostName));
		}

		public static CookieManagerMessageInspector GetInstanceForHost(Uri uri)
		{
			string hostname;
			try
			{
				// Relative or unreadable URIs all map to the empty host name and so share one
				// instance.
				hostname = uri.IsAbsoluteUri ? uri.Host : "";
			}
			catch
			{
				hostname = "";
			}
			return GetInstanceForHost(hostname);
		}

		public void AfterReceiveReply(ref Message reply, object correlationState)
		{
			var httpResponse = reply.Properties[HttpResponseMessageProperty.Name] as HttpResponseMessageProperty;
			if (httpResponse == null)
			{
				return;
			}

			// Replies without a Set-Cookie header keep the cookies already held.
			var setCookie = httpResponse.Headers[HttpResponseHeader.SetCookie];
			if (string.IsNullOrEmpty(setCookie) == false)
			{
				SharedCookie = setCookie;
			}
		}

		public object BeforeSendRequest(ref Message request, IClientChannel channel)
		{
			//Check if the property exists and if not, create it.
			if (request.Properties.ContainsKey(HttpRequestMessageProperty.Name) == false)
			{
				request.Properties.Add(HttpRequestMessageProperty.Name, new HttpRequestMessageProperty());
			}

			//Grab the Http specific properties.
			var httpProperities = (HttpRequestMessageProperty)request.Properties[HttpRequestMessageProperty.Name];

			//Here we need to set the cookie, so when the request is sent to the server, it sends with it the cookie header.
			//The WCF infrastructure currently does not support this natively for SOAP clients, so we have to adjust the message to include it.
			httpProperities.Headers.Add(HttpRequestHeader.Cookie, SharedCookie);
			// No correlation state is needed, because the reply is handled the same way whatever
			// request it answers.
			return null;
		}
	}
}
