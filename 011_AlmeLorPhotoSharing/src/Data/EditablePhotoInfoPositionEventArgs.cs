/*
 * Extends the photo event data with the photo's position and the total count, both fixed at
 * construction and passed to EditablePhotoInfoPositionEventHandler.
 */
namespace AlmeLor.PhotoSharing.Data
{
	public class EditablePhotoInfoPositionEventArgs : EditablePhotoInfoEventArgs
	{
		private int position;
		private int totalCount;

		internal EditablePhotoInfoPositionEventArgs(EditablePhotoInfo photoInfo, int position, int totalCount) : base(photoInfo)
		{
			this.position = position;
			this.totalCount = totalCount;
		}

		public int Position
		{
			get { return position; }
		}

		public int TotalCount
		{
			get { return totalCount; }
		}
	}

	public delegate void EditablePhotoInfoPositionEventHandler(object sender, EditablePhotoInfoPositionEventArgs e);
}
