/*
 * Event data giving a photo, its position and the total count it is counted against.
 */
using System;

namespace AlmeLor.PhotoSharing.Data
{
	public class PhotoPositionEventArgs : EventArgs
	{
		Photo photo;
		int position;
		int totalCount;
		
		
		internal PhotoPositionEventArgs(Photo photo, int position, int totalCount)
		{
			this.photo = photo;
			this.position = position;
			this.totalCount = totalCount;
		}
		
		
		public Photo Photo
		{
			get
			{
				return photo;
			}
		}
		
		
		public int Position
		{
			get
			{
				return position;
			}
		}


		public int TotalCount
		{
			get
			{
				return totalCount;
			}
		}
	}
}
