// Stand-in for the security part of Microsoft.Web.Services (WSE), which no registry serves.
// A request whose Security holds an EncryptedData element has its SOAP body content
// encrypted with XML Encryption: a fresh AES key encrypts the body, the token's RSA key
// encrypts that AES key. The tokens are written into a Security header.
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Microsoft.Web.Services.Security
{
	/// <summary>A key that signs or encrypts parts of a message.</summary>
	public abstract class SecurityToken
	{
		/// <summary>The RSA key of this token, or null.</summary>
		public abstract RSA Key { get; }

		/// <summary>Returns the XML that names this token in the Security header.</summary>
		public abstract XmlElement GetXml(XmlDocument document);
	}

	/// <summary>Asks for the SOAP body to be encrypted with the token's key.</summary>
	public class EncryptedData
	{
		private SecurityToken token;

		public EncryptedData(SecurityToken token)
		{
			this.token = token;
		}

		public SecurityToken SecurityToken { get { return token; } }

		internal void Encrypt(XmlElement body)
		{
			RijndaelManaged session = new RijndaelManaged();
			session.KeySize = 256;
			EncryptedXml encryptedXml = new EncryptedXml();
			System.Security.Cryptography.Xml.EncryptedData data = new System.Security.Cryptography.Xml.EncryptedData();
			data.Type = EncryptedXml.XmlEncElementContentUrl;
			data.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url);
			EncryptedKey key = new EncryptedKey();
			key.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSA15Url);
			key.CipherData = new CipherData(EncryptedXml.EncryptKey(session.Key, token.Key, false));
			data.KeyInfo.AddClause(new KeyInfoEncryptedKey(key));
			data.CipherData.CipherValue = encryptedXml.EncryptData(body, session, true);
			EncryptedXml.ReplaceElement(body, data, true);
		}
	}

	public class SecurityTokenCollection : CollectionBase
	{
		public SecurityToken this[int index] { get { return (SecurityToken)List[index]; } }
		public int Add(SecurityToken token) { return List.Add(token); }
	}

	public class SecurityElementCollection : CollectionBase
	{
		public object this[int index] { get { return List[index]; } }
		public int Add(object element) { return List.Add(element); }
	}

	/// <summary>The security settings of one message.</summary>
	public class Security
	{
		public const string Namespace = "http://schemas.xmlsoap.org/ws/2002/07/secext";

		private SecurityTokenCollection tokens = new SecurityTokenCollection();
		private SecurityElementCollection elements = new SecurityElementCollection();

		public SecurityTokenCollection Tokens { get { return tokens; } }
		public SecurityElementCollection Elements { get { return elements; } }

		/// <summary>Writes the Security header and encrypts the body where asked.</summary>
		internal void Apply(XmlElement header, XmlElement body)
		{
			if (tokens.Count == 0 && elements.Count == 0)
				return;
			XmlElement security = header.OwnerDocument.CreateElement("wsse", "Security", Namespace);
			foreach (SecurityToken token in tokens)
				security.AppendChild(token.GetXml(header.OwnerDocument));
			header.AppendChild(security);
			foreach (object element in elements)
			{
				if (element is EncryptedData)
					((EncryptedData)element).Encrypt(body);
			}
		}
	}
}
