/*
 * Sends one request to an Atom endpoint through a wrapped HttpWebRequest. The caller sets Method,
 * Credentials and Proxy, may write an entry into the XmlWriter from GetRequestWriter, and then
 * calls GetResponse. GetResponse adds WSSE headers when the credentials are a NetworkCredential
 * and uploads the buffered entry if one was written. It then wraps the reply in an AtomResponse,
 * which parses it at once.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Gardatra.Net.Protocols
{
	/// <summary>
	/// A request to an Atom API endpoint. The entry to post is written with GetRequestWriter;
	/// credentials are sent as a WSSE UsernameToken, as the Atom API asks.
	/// </summary>
	public class AtomRequest : WebRequest
	{
		internal const string AtomNamespace = "http://purl.org/atom/ns#";
		private HttpWebRequest webRequest;
		private MemoryStream body;
		private XmlWriter bodyWriter;

		private AtomRequest(Uri requestUri)
		{
			webRequest = (HttpWebRequest) WebRequest.Create(requestUri);
		}

		public static new WebRequest Create(Uri requestUri)
		{
			return new AtomRequest(requestUri);
		}

		public static new WebRequest Create(string requestUriString)
		{
			return new AtomRequest(new Uri(requestUriString));
		}

		public override Uri RequestUri
		{
			get { return webRequest.RequestUri; }
		}

		public override string Method
		{
			get { return webRequest.Method; }
			set { webRequest.Method = value; }
		}

		public override ICredentials Credentials
		{
			get { return webRequest.Credentials; }
			set { webRequest.Credentials = value; }
		}

		public override IWebProxy Proxy
		{
			get { return webRequest.Proxy; }
			set { webRequest.Proxy = value; }
		}

		public XmlWriter GetRequestWriter()
		{
			// Each call starts a new buffer, so an entry written through an earlier writer is
			// dropped. The writer is flushed in GetResponse, so the caller need not flush or close
			// it.
			body = new MemoryStream();
			bodyWriter = new XmlTextWriter(body, new UTF8Encoding(false));
			return bodyWriter;
		}

		public override WebResponse GetResponse()
		{
			// Credentials of any other ICredentials type get no WSSE headers, because only
			// NetworkCredential is read for a user name and password here.
			NetworkCredential credential = webRequest.Credentials as NetworkCredential;
			if (credential != null)
			{
				// The digest is Base64 of SHA-1 over the nonce bytes followed by the UTF-8 bytes
				// of the created time and the password. The 16 random nonce bytes and the UTC
				// created time also go into the header, so the server can compute the same digest.
				byte[] nonce = new byte[16];
				new RNGCryptoServiceProvider().GetBytes(nonce);
				string created = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
				byte[] digestInput = new byte[nonce.Length + Encoding.UTF8.GetByteCount(created + credential.Password)];
				nonce.CopyTo(digestInput, 0);
				Encoding.UTF8.GetBytes(created + credential.Password).CopyTo(digestInput, nonce.Length);
				string digest = Convert.ToBase64String(new SHA1Managed().ComputeHash(digestInput));
				webRequest.Headers["Authorization"] = "WSSE profile=\"UsernameToken\"";
				webRequest.Headers["X-WSSE"] = String.Format("UsernameToken Username=\"{0}\", PasswordDigest=\"{1}\", Nonce=\"{2}\", Created=\"{3}\"",
					credential.UserName, digest, Convert.ToBase64String(nonce), created);
			}
			if (body != null)
			{
				bodyWriter.Flush();
				byte[] data = body.ToArray();
				webRequest.ContentType = "application/x.atom+xml";
				webRequest.ContentLength = data.Length;
				using (Stream requestStream = webRequest.GetRequestStream())
				{
					requestStream.Write(data, 0, data.Length);
				}
			}
			return new AtomResponse((HttpWebResponse) webRequest.GetResponse());
		}
	}
}
