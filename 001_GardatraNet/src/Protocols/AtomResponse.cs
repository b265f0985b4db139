/*
 * Wraps the HTTP reply of an AtomRequest. The constructor reads the whole body into an XmlDocument
 * with the XmlResolver cleared, closes the stream, and binds the atom prefix so callers can query
 * with XmlNamespaceManager. Headers and ResponseUri pass through to the HTTP response.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;

namespace Gardatra.Net.Protocols
{
	/// <summary>
	/// The Atom document answered to an AtomRequest; the "atom" prefix is bound in
	/// XmlNamespaceManager for queries on it.
	/// </summary>
	public class AtomResponse : WebResponse
	{
		private HttpWebResponse webResponse;
		private XmlDocument document = new XmlDocument();
		private XmlNamespaceManager namespaceManager;

		internal AtomResponse(HttpWebResponse webResponse)
		{
			this.webResponse = webResponse;
			document.XmlResolver = null;
			using (Stream responseStream = webResponse.GetResponseStream())
			{
				// A body that is not well-formed XML throws here, in the constructor, so
				// AtomRequest.GetResponse throws instead of returning a response.
				document.Load(responseStream);
			}
			namespaceManager = new XmlNamespaceManager(document.NameTable);
			namespaceManager.AddNamespace("atom", AtomRequest.AtomNamespace);
		}

		public override WebHeaderCollection Headers
		{
			get { return webResponse.Headers; }
		}

		public override Uri ResponseUri
		{
			get { return webResponse.ResponseUri; }
		}

		public XmlNamespaceManager XmlNamespaceManager
		{
			get { return namespaceManager; }
		}

		public XmlDocument GetResponseDocument()
		{
			return document;
		}
	}
}
