/*
 * Wraps the HTTP reply of a RestRequest and parses its body as XML only when GetResponseDocument
 * is called.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;

namespace Gardatra.Net.Protocols
{
	/// <summary>
	/// The XML answer of a RestRequest.
	/// </summary>
	public class RestResponse : WebResponse
	{
		private HttpWebResponse webResponse;

		internal RestResponse(HttpWebResponse webResponse)
		{
			this.webResponse = webResponse;
		}

		public override WebHeaderCollection Headers
		{
			get { return webResponse.Headers; }
		}

		public override Uri ResponseUri
		{
			get { return webResponse.ResponseUri; }
		}

		public XmlDocument GetResponseDocument()
		{
			// The XmlResolver is cleared before loading, and a body that is not well-formed XML
			// throws from this call.
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			using (Stream responseStream = webResponse.GetResponseStream())
			{
				document.Load(responseStream);
			}
			return document;
		}
	}
}
