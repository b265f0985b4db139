using System;
using System.Security.Cryptography;
using System.Xml;
using Microsoft.Web.Services.Security;

namespace Gardatra.AlmeLor.Security
{
	/// <summary>
	/// The service's RSA public key, as the server configuration gives it, used to encrypt the
	/// account requests.
	/// </summary>
	public class AlmeLorToken : SecurityToken
	{
		private string name;
		private RSA key;
		private bool includePrivateKey;

		/// <summary>
		/// Creates a token named <paramref name="name"/> on <paramref name="key"/>, or on a new
		/// RSA key when it is null; <paramref name="includePrivateKey"/> tells whether the
		/// token's XML carries the private part.
		/// </summary>
		public AlmeLorToken(string name, RSA key, bool includePrivateKey)
		{
			this.name = name;
			this.key = key != null ? key : new RSACryptoServiceProvider();
			this.includePrivateKey = includePrivateKey;
		}

		public override RSA Key
		{
			get { return key; }
		}

		/// <summary>
		/// Loads the key from its XML form (an RSAKeyValue element).
		/// </summary>
		public void LoadXmlString(string xml)
		{
			key.FromXmlString(xml);
		}

		/// <summary>
		/// Encrypts a short value with the key, with OAEP or PKCS#1 v1.5 padding.
		/// </summary>
		public byte[] Encrypt(byte[] value, bool useOaep)
		{
			return key.Encrypt(value, useOaep ? RSAEncryptionPadding.OaepSHA1 : RSAEncryptionPadding.Pkcs1);
		}

		public override XmlElement GetXml(XmlDocument document)
		{
			XmlElement element = document.CreateElement("wsse", "BinarySecurityToken", Microsoft.Web.Services.Security.Security.Namespace);
			element.SetAttribute("Id", name);
			element.InnerXml = key.ToXmlString(includePrivateKey);
			return element;
		}
	}
}
