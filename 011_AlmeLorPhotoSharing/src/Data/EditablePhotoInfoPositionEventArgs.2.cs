using System;
using AlmeLor.PhotoSharing.P2P;
using AlmeLor.PhotoSharing.WebServices.AlmeLor3;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Defines event data for the event notifying about a change in an editable photo information position.
	/// </summary>
	public class EditablePhotoInfoPositionEventArgs : EventArgs
	{
		#region Private members

		private EditablePhotoInfo info;
		private int index;

		#endregion

		#region Public properties

		/// <summary>
		/// The editable photo info.
		/// </summary>
		public EditablePhotoInfo EditablePhotoInfo
		{
			get {return info;}
		}
		
		/// <summary>
		/// The index of the refernecd editable photo is a parent event.
		/// </summary>
		public int Index
		{
			get {return index;}
		} 
		#endregion

		#region Constructors

		/// <summary>
		/// The index is stored without any range check, so handlers should not assume it lies
		/// within the parent's bounds. Both values are read-only after construction.
		/// </summary>
		internal EditablePhotoInfoPositionEventArgs(EditablePhotoInfo info, int index)
		{
			this.info=info;
			this.index=index;
		}

		#endregion
	}

	/// <summary>
	/// The delegate for a editable photo info update event.
	/// </summary>
	public delegate void EditablePhotoInfoPositionEventHandler(object sender,EditablePhotoInfoPositionEventArgs e);
}
