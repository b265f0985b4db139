/*
 * Holds one process-wide RSA provider that stays null until Load is called. Load creates it
 * against the machine key store rather than the user's, replacing any earlier instance.
 */
namespace AlmeLor.PhotoSharing.Data.WebServices {
	using System;

	using System.Security.Cryptography;

	public sealed class RSALoader {
		private static RSACryptoServiceProvider rsa;

		private RSALoader() { }

		public static RSACryptoServiceProvider RSA {
			get { return rsa; }
		}

		public static void Load() {
			CspParameters csp = new CspParameters();
			csp.Flags = CspProviderFlags.UseMachineKeyStore;
			rsa = new RSACryptoServiceProvider(csp);
		}
	}
}
