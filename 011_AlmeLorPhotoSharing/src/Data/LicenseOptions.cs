/*
 * Holds the licensing choices for a share request as a mutable property bag: whether licensing is
 * on, which license applies, whether and where a watermark goes, and whether an email address is
 * included. Each property reads and writes its field directly with no checks, so values are stored
 * exactly as given.
 */
using System.Drawing;
using Gardatra;
using Gardatra.Drawing;
using Gardatra.Security.Licensing;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Options when erquesting shares
	/// </summary>
	public sealed class LicenseOptions
	{
		private bool			enabled;
		private ILicense		license;
		private bool			watermark;
		private ContentAlignment alignment;
		private bool			includeEmailAddress;

		/// <summary>
		/// Leaves every flag false and the license null, for callers that set the properties
		/// afterwards.
		/// </summary>
		public LicenseOptions()
		{
		}

		public LicenseOptions(bool enabled, ILicense license, bool watermark, ContentAlignment alignment, bool includeEmailAddress)
		{
			this.enabled = enabled;
			this.license = license;
			this.watermark = watermark;
			this.alignment = alignment;
			this.includeEmailAddress = includeEmailAddress;
		}

		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		public ILicense License
		{
			get
			{
				return license;
			}
			set
			{
				license = value;
			}
		}

		public bool Watermark
		{
			get
			{
				return watermark;
			}
			set
			{
				watermark = value;
			}
		}

		/// <summary>
		/// Backed by the alignment field, which the full constructor fills from its alignment
		/// argument.
		/// </summary>
		public ContentAlignment WatermarkAlignment
		{
			get
			{
				return alignment;
			}
			set
			{
				alignment = value;
			}
		}

		public bool IncludeEmailAddress
		{
			get
			{
				return includeEmailAddress;
			}
			set
			{
				includeEmailAddress = value;
			}
		}
	}
}
