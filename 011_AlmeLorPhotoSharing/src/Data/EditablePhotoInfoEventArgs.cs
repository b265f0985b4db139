/*
 * Event data carrying the EditablePhotoInfo an event concerns, passed to
 * EditablePhotoInfoEventHandler.
 */
using System;

namespace AlmeLor.PhotoSharing.Data
{
	public class EditablePhotoInfoEventArgs : EventArgs
	{
		private EditablePhotoInfo photoInfo;

		internal EditablePhotoInfoEventArgs(EditablePhotoInfo photoInfo)
		{
			this.photoInfo = photoInfo;
		}

		public EditablePhotoInfo PhotoInfo
		{
			get { return photoInfo; }
		}
	}

	public delegate void EditablePhotoInfoEventHandler(object sender, EditablePhotoInfoEventArgs e);
}
