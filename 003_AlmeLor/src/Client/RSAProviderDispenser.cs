using AlmeLor.PhotoSharing.Data.WebServices;

namespace Gardatra.AlmeLor.Security
{
	/// <summary>
	/// Releases the RSA provider that the web-service layer loads (<see cref="RSALoader"/>) when
	/// the client shuts down.
	/// </summary>
	internal sealed class RSAProviderDispenser
	{
		private RSAProviderDispenser()
		{
		}

		public static void Clear()
		{
			if (RSALoader.RSA != null)
			{
				RSALoader.RSA.Clear();
			}
		}
	}
}
