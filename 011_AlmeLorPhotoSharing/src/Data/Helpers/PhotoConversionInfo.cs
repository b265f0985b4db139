using System;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Contains the properties necessary to import a photo.
	/// </summary>
	internal class PhotoConversionInfo
	{
		/// <summary>
		/// Fixed at construction; only Date can change afterwards.
		/// </summary>
		private Guid photoId;
		/// <summary>
		/// Defaults to DateTime.MinValue until set.
		/// </summary>
		private DateTime date;

		/// <summary>
		/// Initializes a new instance of the <see cref="PhotoConversionInfo"/> class.
		/// </summary>
		/// <param name="photoId">The photo identifier.</param>
		public PhotoConversionInfo(Guid photoId)
		{
			this.photoId = photoId;
		}

		/// <summary>
		/// Gets the photo identifier.
		/// </summary>
		/// <value>The photo identifier.</value>
		public Guid PhotoId
		{
			get
			{
				return photoId;
			}
		}

		/// <summary>
		/// Gets or sets the date when the photo was taken.
		/// </summary>
		/// <value>The date when the photo was taken.</value>
		public DateTime Date
		{
			get
			{
				return date;
			}
			set
			{
				date = value;
			}
		}
	}
}
