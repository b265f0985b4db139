/*
 * Event data naming a photo and the quality level it has become available at.
 */
using System;

namespace AlmeLor.PhotoSharing.Data
{
	public class PhotoAvailableEventArgs : EventArgs
	{
		Photo photo;
		QualityLevel quality;
		

		public PhotoAvailableEventArgs(Photo photo, QualityLevel quality)
		{
			this.photo = photo;
			this.quality = quality;
		}


		public Photo Photo
		{
			get
			{
				return photo;
			}
		}


		public QualityLevel Quality
		{
			get
			{
				return quality;
			}
		}
	}
}
