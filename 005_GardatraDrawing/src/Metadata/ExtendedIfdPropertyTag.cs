namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Tags this library writes beside the standard ones.
	/// </summary>
	public sealed class ExtendedIfdPropertyTag
	{
		private ExtendedIfdPropertyTag()
		{
		}

		/// <summary>
		/// The licence and watermark credit of a photo, as an XMP packet; read back as LicenseXmp.
		/// </summary>
		public const IfdPropertyTag WatermarkCredit = IfdPropertyTag.LicenseXmp;
	}
}
