// Stand-in for Microsoft.Web.Services (WSE), which no registry serves: a SOAP client
// protocol whose requests carry a timestamp, security header and DIME attachments.
// GetWebRequest hands out a SoapWebRequest wrapping the HttpWebRequest (its Request
// property); the SOAP envelope written to it is sent, with the request attachments, as one
// DIME message, and a DIME response is split into the envelope and the response attachments.
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Web.Services.Protocols;
using Microsoft.Web.Services.Dime;

namespace Microsoft.Web.Services
{
	/// <summary>Creation and expiry time written in the request's Timestamp header.</summary>
	public class Timestamp
	{
		public const string Namespace = "http://schemas.xmlsoap.org/ws/2002/07/utility";

		private long ttl = 300000;

		/// <summary>Time to live in milliseconds; 0 means the message never expires.</summary>
		public long Ttl { get { return ttl; } set { ttl = value; } }

		internal void Apply(XmlElement header)
		{
			DateTime created = DateTime.UtcNow;
			XmlElement timestamp = header.OwnerDocument.CreateElement("wsu", "Timestamp", Namespace);
			timestamp.AppendChild(header.OwnerDocument.CreateElement("wsu", "Created", Namespace)).InnerText = XmlConvert.ToString(created, "yyyy-MM-ddTHH:mm:ssZ");
			if (ttl > 0)
				timestamp.AppendChild(header.OwnerDocument.CreateElement("wsu", "Expires", Namespace)).InnerText = XmlConvert.ToString(created.AddMilliseconds(ttl), "yyyy-MM-ddTHH:mm:ssZ");
			header.AppendChild(timestamp);
		}
	}

	/// <summary>What travels with one SOAP message beside its body.</summary>
	public class SoapContext
	{
		private DimeAttachmentCollection attachments = new DimeAttachmentCollection();
		private Timestamp timestamp = new Timestamp();
		private Microsoft.Web.Services.Security.Security security = new Microsoft.Web.Services.Security.Security();

		public DimeAttachmentCollection Attachments { get { return attachments; } }
		public Timestamp Timestamp { get { return timestamp; } }
		public Microsoft.Web.Services.Security.Security Security { get { return security; } }

		/// <summary>Adds the timestamp and security headers to a serialized envelope.</summary>
		internal byte[] Apply(byte[] envelope)
		{
			XmlDocument document = new XmlDocument();
			document.PreserveWhitespace = true;
			document.Load(new MemoryStream(envelope));
			XmlElement root = document.DocumentElement;
			XmlElement body = null;
			XmlElement header = null;
			foreach (XmlNode node in root.ChildNodes)
			{
				if (node.LocalName == "Header") header = (XmlElement)node;
				if (node.LocalName == "Body") body = (XmlElement)node;
			}
			if (header == null)
				header = (XmlElement)root.InsertBefore(document.CreateElement(root.Prefix, "Header", root.NamespaceURI), body);
			timestamp.Apply(header);
			security.Apply(header, body);
			MemoryStream output = new MemoryStream();
			document.Save(output);
			return output.ToArray();
		}
	}

	/// <summary>SOAP client protocol with a request and a response context.</summary>
	public class WebServicesClientProtocol : SoapHttpClientProtocol
	{
		private SoapContext requestSoapContext = new SoapContext();
		private SoapContext responseSoapContext = new SoapContext();

		public SoapContext RequestSoapContext { get { return requestSoapContext; } }
		public SoapContext ResponseSoapContext { get { return responseSoapContext; } }

		protected override WebRequest GetWebRequest(Uri uri)
		{
			return new SoapWebRequest((HttpWebRequest)base.GetWebRequest(uri), this);
		}
	}

	/// <summary>The request handed to the SOAP protocol: buffers the envelope, then sends it.</summary>
	public class SoapWebRequest : WebRequest
	{
		private HttpWebRequest request;
		private WebServicesClientProtocol protocol;
		private MemoryStream envelope = new MemoryStream();
		private string contentType;

		internal SoapWebRequest(HttpWebRequest request, WebServicesClientProtocol protocol)
		{
			this.request = request;
			this.protocol = protocol;
		}

		/// <summary>The HTTP request that carries the message.</summary>
		public HttpWebRequest Request { get { return request; } }

		public override string Method { get { return request.Method; } set { request.Method = value; } }
		public override Uri RequestUri { get { return request.RequestUri; } }
		public override WebHeaderCollection Headers { get { return request.Headers; } set { request.Headers = value; } }
		public override string ContentType { get { return contentType; } set { contentType = value; } }
		/// <summary>
		/// The stub ignores any length that is set and always reports the size of the envelope
		/// buffered so far, whereas HttpWebRequest keeps the value set and sends it as
		/// Content-Length. Here the length actually sent is set in GetResponse, from the whole
		/// message after the headers and any DIME attachments are added.
		/// </summary>
		public override long ContentLength { get { return envelope.Length; } set { } }
		public override int Timeout { get { return request.Timeout; } set { request.Timeout = value; } }
		public override ICredentials Credentials { get { return request.Credentials; } set { request.Credentials = value; } }
		public override bool PreAuthenticate { get { return request.PreAuthenticate; } set { request.PreAuthenticate = value; } }
		public override IWebProxy Proxy { get { return request.Proxy; } set { request.Proxy = value; } }
		public override void Abort() { request.Abort(); }

		public override Stream GetRequestStream()
		{
			return envelope;
		}

		public override WebResponse GetResponse()
		{
			byte[] body = protocol.RequestSoapContext.Apply(envelope.ToArray());
			DimeAttachmentCollection attachments = protocol.RequestSoapContext.Attachments;
			MemoryStream message = new MemoryStream();
			if (attachments.Count > 0)
			{
				request.ContentType = "application/dime";
				DimeMessage.Write(message, body, attachments);
			}
			else
			{
				request.ContentType = contentType;
				message.Write(body, 0, body.Length);
			}
			request.ContentLength = message.Length;
			using (Stream stream = request.GetRequestStream())
				message.WriteTo(stream);

			HttpWebResponse response;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e)
			{
				// A SOAP fault comes with status 500: its envelope is read like an answer.
				response = e.Response as HttpWebResponse;
				if (response == null || response.StatusCode != HttpStatusCode.InternalServerError)
					throw;
			}
			using (response)
			{
				protocol.ResponseSoapContext.Attachments.Clear();
				MemoryStream received = new MemoryStream();
				using (Stream stream = response.GetResponseStream())
				{
					byte[] block = new byte[8192];
					int read;
					while ((read = stream.Read(block, 0, block.Length)) > 0)
						received.Write(block, 0, read);
				}
				received.Position = 0;
				string responseType = response.ContentType;
				byte[] answer = received.ToArray();
				if (responseType != null && responseType.StartsWith("application/dime"))
				{
					answer = DimeMessage.Read(received, protocol.ResponseSoapContext.Attachments);
					responseType = "text/xml; charset=utf-8";
				}
				return new SoapWebResponse(answer, responseType, response.ResponseUri, response.Headers);
			}
		}

		private delegate WebResponse GetResponseDelegate();
		private GetResponseDelegate getResponse;

		public override IAsyncResult BeginGetRequestStream(AsyncCallback callback, object state)
		{
			GetStreamDelegate getStream = new GetStreamDelegate(GetRequestStream);
			return getStream.BeginInvoke(callback, state);
		}

		private delegate Stream GetStreamDelegate();

		public override Stream EndGetRequestStream(IAsyncResult asyncResult)
		{
			return envelope;
		}

		public override IAsyncResult BeginGetResponse(AsyncCallback callback, object state)
		{
			getResponse = new GetResponseDelegate(GetResponse);
			return getResponse.BeginInvoke(callback, state);
		}

		public override WebResponse EndGetResponse(IAsyncResult asyncResult)
		{
			return getResponse.EndInvoke(asyncResult);
		}
	}

	/// <summary>The SOAP envelope of an answer, its attachments taken off.</summary>
	public class SoapWebResponse : WebResponse
	{
		private byte[] envelope;
		private string contentType;
		private Uri responseUri;
		private WebHeaderCollection headers;

		internal SoapWebResponse(byte[] envelope, string contentType, Uri responseUri, WebHeaderCollection headers)
		{
			this.envelope = envelope;
			this.contentType = contentType;
			this.responseUri = responseUri;
			this.headers = headers;
		}

		public override string ContentType { get { return contentType; } set { contentType = value; } }
		public override long ContentLength { get { return envelope.Length; } set { } }
		public override Uri ResponseUri { get { return responseUri; } }
		public override WebHeaderCollection Headers { get { return headers; } }

		public override Stream GetResponseStream()
		{
			return new MemoryStream(envelope, false);
		}

		/// <summary>
		/// Close does nothing in this stub, because the answer is only a byte array held in memory;
		/// HttpWebResponse.Close, by contrast, releases the connection. The real HTTP response is
		/// already disposed inside SoapWebRequest.GetResponse before this object is returned.
		/// </summary>
		public override void Close() { }
	}
}
