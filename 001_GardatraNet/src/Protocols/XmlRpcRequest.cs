/*
 * Builds an XML-RPC methodCall document in memory and posts it. The constructor fixes POST and
 * text/xml and opens a UTF-8 writer on a buffer. The caller writes the call through the Start, Add
 * and End methods, and GetResponse sends the buffered bytes and returns the parsed XmlRpcResponse.
 * The writing methods must be called in nesting order: StartMethodCall, then any AddParameter
 * calls or struct blocks, then EndMethodCall.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Gardatra.Net.Protocols
{
	/// <summary>
	/// An XML-RPC method call: the call is written with the Start/Add/End methods, then
	/// GetResponse posts it as text/xml and returns the parsed XmlRpcResponse.
	/// </summary>
	public class XmlRpcRequest : WebRequest
	{
		private HttpWebRequest webRequest;
		private MemoryStream body = new MemoryStream();
		private XmlTextWriter writer;

		private XmlRpcRequest(Uri requestUri)
		{
			this.webRequest = (HttpWebRequest) WebRequest.Create(requestUri);
			this.webRequest.Method = "POST";
			this.webRequest.ContentType = "text/xml";
			this.writer = new XmlTextWriter(body, new UTF8Encoding(false));
		}

		public static new WebRequest Create(Uri requestUri)
		{
			return new XmlRpcRequest(requestUri);
		}

		public override Uri RequestUri
		{
			get { return webRequest.RequestUri; }
		}

		public override IWebProxy Proxy
		{
			get { return webRequest.Proxy; }
			set { webRequest.Proxy = value; }
		}

		public void StartMethodCall(string methodName)
		{
			// Leaves methodCall and params open for the parameters; EndMethodCall closes both.
			writer.WriteStartDocument();
			writer.WriteStartElement("methodCall");
			writer.WriteElementString("methodName", methodName);
			writer.WriteStartElement("params");
		}

		public void AddParameter(string value)
		{
			writer.WriteStartElement("param");
			WriteValue("string", value);
			writer.WriteEndElement();
		}

		public void AddParameter(bool value)
		{
			writer.WriteStartElement("param");
			// A boolean is written as a boolean element holding 1 for true or 0 for false.
			WriteValue("boolean", value ? "1" : "0");
			writer.WriteEndElement();
		}

		/// <summary>
		/// Opens param, value and struct. Members go in with AddStructMember, and
		/// EndAddtructParameter closes the three elements in reverse order.
		/// </summary>
		public void StartAddStructParameter()
		{
			writer.WriteStartElement("param");
			writer.WriteStartElement("value");
			writer.WriteStartElement("struct");
		}

		public void AddStructMember(string name, string value)
		{
			writer.WriteStartElement("member");
			writer.WriteElementString("name", name);
			WriteValue("string", value);
			writer.WriteEndElement();
		}

		/// <summary>
		/// The whole stream is read here and sent as base64.
		/// </summary>
		public void AddStructMember(string name, Stream value)
		{
			// The whole content is held in memory, and then again as Base64 text about a third
			// larger, before it is written.
			MemoryStream buffer = new MemoryStream();
			Gardatra.IO.StreamUtility.Copy(buffer, value);
			writer.WriteStartElement("member");
			writer.WriteElementString("name", name);
			WriteValue("base64", Convert.ToBase64String(buffer.ToArray()));
			writer.WriteEndElement();
		}

		public void EndAddtructParameter()
		{
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		public void EndMethodCall()
		{
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndDocument();
			// Flush pushes the written XML into the buffer that GetResponse sends. Without this
			// call, the buffer may hold only part of the document.
			writer.Flush();
		}

		/// <exception cref="XmlRpcException">The server answered with a fault.</exception>
		public override WebResponse GetResponse()
		{
			// ContentLength is taken from the finished buffer and must be set before
			// GetRequestStream is called.
			byte[] data = body.ToArray();
			webRequest.ContentLength = data.Length;
			using (Stream requestStream = webRequest.GetRequestStream())
			{
				requestStream.Write(data, 0, data.Length);
			}
			return new XmlRpcResponse((HttpWebResponse) webRequest.GetResponse());
		}

		private void WriteValue(string type, string value)
		{
			writer.WriteStartElement("value");
			writer.WriteElementString(type, value);
			writer.WriteEndElement();
		}
	}
}
