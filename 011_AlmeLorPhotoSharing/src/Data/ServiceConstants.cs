/*
 * Fixed limits, sizes and file extensions shared across the data layer; the private constructor
 * stops instances from being made.
 */
using System.Drawing;
using System.Collections.Specialized;

namespace AlmeLor.PhotoSharing.Data
{
	public sealed class ServiceConstants
	{
		private ServiceConstants()
		{
		}

		/// <summary>
		/// A submission's display folder holds its thumbnails file and its display copies.
		/// </summary>
		static ServiceConstants()
		{
			// The set is filled once, when the class is first used, with the thumbnails extension
			// and the JPEG default extension.
			SubmissionFilesExtensions.Add(ThumbnailsExtension);
			SubmissionFilesExtensions.Add(Gardatra.Drawing.ImageFormat.Jpeg.DefaultExtension);
		}

		public const int MaximumEmailLength = 80;
		public const int MaximumFirstNameLength = 32;
		public const int MaximumLastNameLength = 32;
		public const int MaximumNicknameLength = 16;
		public const int MaximumPasswordLength = 10;
		public const int MinimumPasswordLength = 5;
		public const int MaximumCountryNameLength = 2;
		public const int MaximumEventNameLength = 50;
		public const int MaximumGroupNameLength = 25;
		public const int MaximumMessageLength = 512;
		/// <summary>
		/// ThumbnailDimensions below holds the thumbnail size in pixels, and UserIconSize the icon
		/// size.
		/// </summary>
		public const int MaximumThumbnailWeight = 2048;
		public const int MaximumPendingInvitationCount = 12;
		public const int MaximumPhotoCount = 1000;
		public const int MaximumCameraModelLength = 128;
		public const int MaximumCameraManufacturerLength = 128;
		public static readonly Size ThumbnailDimensions = new Size(120, 120);
		public static readonly Size UserIconSize = new Size(32, 32);

		/// <summary>
		/// Matches the extra ".thumbs" entry that QuotaManager adds to its supported extensions.
		/// </summary>
		public const string ThumbnailsExtension = ".thumbs";
		public const string LoadingExtension = ".loading";

		/// <summary>
		/// Read-only field, but the collection itself can still be changed; the static constructor
		/// adds to it.
		/// </summary>
		public static readonly StringCollection SubmissionFilesExtensions = new StringCollection();

		internal const string RSAContainerName = "AlmeLor";
	}
}
