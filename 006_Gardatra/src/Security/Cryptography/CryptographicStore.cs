namespace Gardatra.Security.Cryptography
{
	/// <summary>
	/// Where <see cref="DataTransform"/> takes its key material from.
	/// </summary>
	public enum CryptographicStore
	{
		/// <summary>
		/// No key store: the key is derived from the key bytes the caller passes alone.
		/// </summary>
		Implicit = 0
	}
}
