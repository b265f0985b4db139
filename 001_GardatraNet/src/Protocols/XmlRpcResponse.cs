/*
 * Wraps an HttpWebResponse carrying an XML-RPC reply. The constructor reads the whole body as
 * UTF-8, trims text before the XML declaration and after the last closing methodResponse tag, and
 * loads the rest into an XmlDocument. It throws XmlRpcException when the reply holds a fault
 * struct, so no instance exists for a failed call. Later, ValueType and each public Get*Value
 * method select the params/param/value node again and pass it to a private typed parser.
 * GetArrayValue reuses those parsers for each element, including nested arrays.
 */
using System;
using System.Net;
using System.Xml;
using System.Collections;
using System.IO;
using System.Text;

namespace Gardatra.Net.Protocols
{
	/// <summary>
	/// Summary description for XmlRpcResponse.
	/// </summary>
	public class XmlRpcResponse : WebResponse
	{
		/// <summary>
		/// Kept only so Headers and ResponseUri can be passed through after the body has been read.
		/// </summary>
		private HttpWebResponse webResponse;
		/// <summary>
		/// Parsed reply, loaded once in the constructor and queried again by every value getter.
		/// </summary>
		private XmlDocument xmlDocument;

		#region Construction

		/// <exception cref="System.Net.WebException">This exception can be thrown if the input web response is invalid.</exception>
		internal XmlRpcResponse(HttpWebResponse webResponse)
		{
			this.webResponse = webResponse;

			// Retrieve all
			this.xmlDocument	= new XmlDocument();
			// With no resolver, external resources such as DTDs are not fetched while the XML
			// loads.
			this.xmlDocument.XmlResolver = null;
			string xml			= null;
			using(Stream inputStream = webResponse.GetResponseStream())
			{
				StreamReader reader = new StreamReader(inputStream, System.Text.Encoding.UTF8);
				xml = reader.ReadToEnd();
			}

			// Clean up the response. Some servers (ie. Wordpress) adds Byte Order Mark
			// characters (\uFEFF) whic ends up as question marks when decoding the XML UTF-8
			// string. When the XML is passed to the XmlDocument for processing, it results
			// in an exception. This is an attempt to clean that up.
			int declarationStart = xml.IndexOf("<?xml");
			if(declarationStart > 0)
				xml = xml.Substring(declarationStart);
			// Keeps everything up to and including the last closing tag, which is 17 characters
			// long. If the tag starts at 200, characters 0 to 216 remain and any trailing bytes
			// are cut off.
			xml = xml.Substring(0, xml.LastIndexOf("</methodResponse>") + "</methodResponse>".Length);

			// Load the xml
			this.xmlDocument.LoadXml(xml);

			// Check for a fault
			XmlNode faultNode = this.xmlDocument.SelectSingleNode("methodResponse/fault/value/struct");
			if(faultNode != null)
			{
				// The fault code is read from either an int or an i4 element.
				XmlText faultCodeText	= (XmlText)faultNode.SelectSingleNode("member[name/text()='faultCode']/value/*[self::int or self::i4]/text()");
				// XmlConvert throws FormatException if the code text is not an integer.
				int faultCode			= XmlConvert.ToInt32(faultCodeText.Value);
				XmlNode faultNameNode	= faultNode.SelectSingleNode("member[name/text()='faultString']/value");
				// The faultString value's inner text becomes the exception message.
				throw new XmlRpcException(faultCode, faultNameNode.InnerText);
			}
		}

		#endregion

		#region Overrides

		public override WebHeaderCollection Headers
		{
			get
			{
				return webResponse.Headers;
			}
		}

		public override Uri ResponseUri
		{
			get
			{
				return webResponse.ResponseUri;
			}
		}

		#endregion

		#region Xml-Rpc content Matadata

		public XmlRpcValueType ValueType
		{
			get
			{
				// Returns None when the reply has no params value at all.
				XmlNode returnNode = SelectReturnValueNode();
				return GetValueType(returnNode);
			}
		}

		#endregion

		#region Parsing methods

		public string GetStringValue()
		{
			XmlNode returnNode = SelectReturnValueNode();
			return GetStringValue(returnNode);
		}

		public bool GetBooleanValue()
		{
			XmlNode returnNode = SelectReturnValueNode();
			return GetBooleanValue(returnNode);
		}

		public int GetIntValue()
		{
			XmlNode returnNode = SelectReturnValueNode();
			return GetIntValue(returnNode);
		}

		public byte[] GetBinaryValue()
		{
			XmlNode returnNode = SelectReturnValueNode();
			return GetBinaryValue(returnNode);
		}

		public ICollection GetArrayValue()
		{
			XmlNode returnNode = SelectReturnValueNode();
			return GetArrayValue(returnNode);
		}

		private ICollection GetArrayValue(XmlNode returnNode)
		{
			XmlNodeList data = returnNode.SelectNodes("array/data/value");
			if(data == null)
				throw new InvalidOperationException();

			ArrayList values = new ArrayList();
			foreach(XmlNode valueNode in data)
			{
				// None items, of a type not known here, are skipped without a placeholder, so the
				// result may be shorter than the array and indexes can shift.
				switch(GetValueType(valueNode))
				{
					case XmlRpcValueType.Int:
						values.Add(GetIntValue(valueNode));
						break;

					case XmlRpcValueType.Boolean:
						values.Add(GetBooleanValue(valueNode));
						break;

					case XmlRpcValueType.String:
						values.Add(GetStringValue(valueNode));
						break;

					case XmlRpcValueType.Binary:
						values.Add(GetBinaryValue(valueNode));
						break;

					case XmlRpcValueType.Struct:
						values.Add(GetStructValue(valueNode));
						break;

					case XmlRpcValueType.Double:
						values.Add(XmlConvert.ToDouble(valueNode.SelectSingleNode("double").InnerText));
						break;

					case XmlRpcValueType.DateTime:
						// Expects a four-digit year, month and day, a literal T, then
						// hours:minutes:seconds with no time zone. Any other layout throws
						// FormatException.
						values.Add(XmlConvert.ToDateTime(valueNode.SelectSingleNode("dateTime.iso8601").InnerText, "yyyyMMdd'T'HH:mm:ss"));
						break;

					case XmlRpcValueType.Array:
						// Recurses, so nested arrays come back as nested ICollection instances.
						values.Add(GetArrayValue(valueNode));
						break;
				}
			}

			return values;
		}

		public IDictionary GetStructValue()
		{
			XmlNode returnNode = SelectReturnValueNode();
			return GetStructValue(returnNode);
		}

		#endregion

		#region Internals

		private XmlNode SelectReturnValueNode()
		{
			return this.xmlDocument.SelectSingleNode("methodResponse/params/param/value");
		}

		private XmlRpcValueType GetValueType(XmlNode valueNode)
		{
			if(valueNode == null)
				return XmlRpcValueType.None;

			// An empty value element counts as a string, following XML-RPC's rule for untyped
			// values.
			if(valueNode.ChildNodes.Count == 0)
				return XmlRpcValueType.String;

			XmlNode dataNode = valueNode.ChildNodes[0];
			// A bare text child such as <value>abc</value> is likewise an untyped string.
			if(dataNode is XmlText)
				return XmlRpcValueType.String;

			switch(dataNode.Name)
			{
				case "int":
				case "i4":
					return XmlRpcValueType.Int;
				case "boolean":
					return XmlRpcValueType.Boolean;
				case "string":
					return XmlRpcValueType.String;
				case "double":
					return XmlRpcValueType.Double;
				case "dateTime.iso8601":
					return XmlRpcValueType.DateTime;
				case "base64":
					return XmlRpcValueType.Binary;
				case "struct":
					return XmlRpcValueType.Struct;
				case "array":
					return XmlRpcValueType.Array;
			}

			return XmlRpcValueType.None;
		}

		private string GetStringValue(XmlNode rootNode)
		{
			// Looks for a typed string element first, then falls back to the untyped value element
			// itself.
			XmlElement stringNode = (XmlElement)rootNode.SelectSingleNode("string");
			if(stringNode == null && GetValueType(rootNode) == XmlRpcValueType.String)
				stringNode = (XmlElement)rootNode;

			return stringNode.InnerText;
		}

		private bool GetBooleanValue(XmlNode rootNode)
		{
			XmlText booleanText = (XmlText)rootNode.SelectSingleNode("boolean/text()");
			if(booleanText == null)
				throw new InvalidOperationException();

			// XmlConvert accepts "1", "0", "true" and "false".
			return XmlConvert.ToBoolean(booleanText.Value);
		}

		private int GetIntValue(XmlNode rootNode)
		{
			XmlText integerText = (XmlText)rootNode.SelectSingleNode("int/text()");
			// XML-RPC allows either int or i4 for integers, so both are tried in turn.
			if(integerText == null)
				integerText = (XmlText)rootNode.SelectSingleNode("i4/text()");
			if(integerText == null)
				throw new InvalidOperationException();

			return XmlConvert.ToInt32(integerText.Value);
		}

		private byte[] GetBinaryValue(XmlNode rootNode)
		{
			XmlText base64Text = (XmlText)rootNode.SelectSingleNode("base64/text()");
			if(base64Text == null)
				throw new InvalidOperationException();

			// Convert throws FormatException when the text is not valid base64.
			return Convert.FromBase64String(base64Text.Value);
		}

		private IDictionary GetStructValue(XmlNode rootNode)
		{
			XmlNodeList members = rootNode.SelectNodes("struct/member");
			if(members == null)
				throw new InvalidOperationException();

			Hashtable values = new Hashtable();
			foreach(XmlNode memberNode in members)
			{
				XmlText nameTextNode = (XmlText)memberNode.SelectSingleNode("name/text()");
				string name = nameTextNode.Value;

				XmlNode valueNode = memberNode.SelectSingleNode("value");
				// Only int, boolean, string and base64 members are kept; other members are dropped
				// silently. A repeated member name makes Hashtable.Add throw ArgumentException.
				switch(GetValueType(valueNode))
				{
					case XmlRpcValueType.Int:
						values.Add(name, GetIntValue(valueNode));
						break;

					case XmlRpcValueType.Boolean:
						values.Add(name, GetBooleanValue(valueNode));
						break;

					case XmlRpcValueType.String:
						values.Add(name, GetStringValue(valueNode));
						break;

					case XmlRpcValueType.Binary:
						values.Add(name, GetBinaryValue(valueNode));
						break;
				}
			}

			return values;
		}

		#endregion
	}
}
