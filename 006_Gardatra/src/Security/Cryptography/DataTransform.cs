namespace Gardatra.Security.Cryptography
{
	using System;
	using System.Security.Cryptography;
	using System.Text;

	/// <summary>
	/// Symmetric encryption (TripleDES, CBC, PKCS7 padding) under a key derived from caller
	/// bytes; the static string forms keep setting values such as passwords out of plain sight
	/// in settings files, as Base64 text.
	/// </summary>
	public class DataTransform
	{
		/// <summary>
		/// Key bytes of the static string forms.
		/// </summary>
		private static readonly byte[] SettingsKey = Encoding.UTF8.GetBytes("Gardatra.Security.Cryptography.DataTransform");
		private static readonly byte[] Salt = new byte[] { 0x47, 0x61, 0x72, 0x64, 0x61, 0x74, 0x72, 0x61 };

		private CryptographicStore store;

		public DataTransform(CryptographicStore store)
		{
			this.store = store;
		}

		public CryptographicStore Store
		{
			get { return store; }
		}

		public byte[] Encrypt(byte[] data, byte[] key)
		{
			try
			{
				using (TripleDES algorithm = CreateAlgorithm(key))
				{
					return Transform(algorithm.CreateEncryptor(), data);
				}
			}
			catch (CryptographicException ex)
			{
				throw new CryptographicException(Messages.Message[ResCryptography.EncryptionFailed], ex);
			}
		}

		public byte[] Decrypt(byte[] data, byte[] key)
		{
			try
			{
				using (TripleDES algorithm = CreateAlgorithm(key))
				{
					return Transform(algorithm.CreateDecryptor(), data);
				}
			}
			catch (CryptographicException ex)
			{
				throw new CryptographicException(Messages.Message[ResCryptography.DecryptionFailed], ex);
			}
		}

		/// <summary>
		/// Encrypts a text into Base64; null stays null.
		/// </summary>
		public static string Encrypt(string value)
		{
			if (value == null)
				return null;
			DataTransform transform = new DataTransform(CryptographicStore.Implicit);
			return Convert.ToBase64String(transform.Encrypt(Encoding.UTF8.GetBytes(value), SettingsKey));
		}

		/// <summary>
		/// Decrypts a text made by <see cref="Encrypt(string)"/>; null stays null, anything else
		/// that is not such a text throws.
		/// </summary>
		public static string Decrypt(string value)
		{
			if (value == null)
				return null;
			DataTransform transform = new DataTransform(CryptographicStore.Implicit);
			return Encoding.UTF8.GetString(transform.Decrypt(Convert.FromBase64String(value), SettingsKey));
		}

		private static TripleDES CreateAlgorithm(byte[] key)
		{
			Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key, Salt, 1000);
			TripleDES algorithm = TripleDES.Create();
			algorithm.Mode = CipherMode.CBC;
			algorithm.Padding = PaddingMode.PKCS7;
			algorithm.Key = derive.GetBytes(24);
			algorithm.IV = derive.GetBytes(8);
			return algorithm;
		}

		private static byte[] Transform(ICryptoTransform transform, byte[] data)
		{
			using (transform)
			{
				return transform.TransformFinalBlock(data, 0, data.Length);
			}
		}
	}
}
