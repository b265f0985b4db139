using System;
using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.WebServices.AlmeLor3;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Defines event data for the event notifying about a change in an editable photo information.
	/// </summary>
	public class EditablePhotoInfoEventArgs : EventArgs
	{
		#region Private members

		private EditablePhotoInfo info;

		#endregion

		#region Public properties

		/// <summary>
		/// The editable photo info that notifies about.
		/// </summary>
		public EditablePhotoInfo EditablePhotoInfo 
		{
			get {return info;}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Internal, so only this assembly raises the event. The info is set once here and has no
		/// setter, so handlers cannot replace it.
		/// </summary>
		internal EditablePhotoInfoEventArgs(EditablePhotoInfo info)
		{
			this.info=info;
		}

		#endregion
	}

	/// <summary>
	/// The delegate for an editable photo info update event.
	/// </summary>
	public delegate void EditablePhotoInfoEventHandler(object sender,EditablePhotoInfoEventArgs e);
}
