/*
 * Builds and sends one call to a REST service. The constructor records the service URL and adds
 * the method name as the first parameter, and AddParameter appends the rest. GetResponse encodes
 * all of them into one query string. For GET the query is appended to the URL; for POST it becomes
 * a form-encoded UTF-8 body. The reply is wrapped in a RestResponse.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace Gardatra.Net.Protocols
{
	/// <summary>
	/// A call to a REST service: the method name and the added parameters go in the query
	/// string (GET, the default) or in a form-encoded body (POST).
	/// </summary>
	public class RestRequest : WebRequest
	{
		private Uri serviceUrl;
		private string method = "GET";
		private IWebProxy proxy;
		private NameValueCollection parameters = new NameValueCollection();

		private RestRequest(Uri serviceUrl, string methodName)
		{
			this.serviceUrl = serviceUrl;
			AddParameter("method", methodName);
		}

		public static RestRequest Create(Uri serviceUrl, string methodName)
		{
			return new RestRequest(serviceUrl, methodName);
		}

		public override string Method
		{
			get { return method; }
			set { method = value; }
		}

		public override IWebProxy Proxy
		{
			get { return proxy; }
			set { proxy = value; }
		}

		public override Uri RequestUri
		{
			get { return serviceUrl; }
		}

		public void AddParameter(string name, string value)
		{
			parameters.Add(name, value);
		}

		public override WebResponse GetResponse()
		{
			StringBuilder query = new StringBuilder();
			// Names and values are escaped with Uri.EscapeDataString and joined as name=value
			// pairs with '&', in the order first added. For example, method=a.b then api_key=k
			// gives method=a.b&api_key=k. A name added twice appears once, with its values joined
			// by commas by NameValueCollection.
			foreach (string name in parameters.AllKeys)
			{
				if (query.Length != 0)
					query.Append('&');
				query.Append(Uri.EscapeDataString(name)).Append('=').Append(Uri.EscapeDataString(parameters[name]));
			}

			// The comparison ignores case, so post also counts as POST. Every other method puts
			// the query in the URL.
			bool post = String.Compare(method, "POST", true) == 0;
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create(post ? serviceUrl.AbsoluteUri : serviceUrl.AbsoluteUri + "?" + query);
			request.Method = method;
			if (proxy != null)
				request.Proxy = proxy;
			if (post)
			{
				byte[] data = Encoding.UTF8.GetBytes(query.ToString());
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = data.Length;
				using (Stream requestStream = request.GetRequestStream())
				{
					requestStream.Write(data, 0, data.Length);
				}
			}
			return new RestResponse((HttpWebResponse) request.GetResponse());
		}
	}
}
