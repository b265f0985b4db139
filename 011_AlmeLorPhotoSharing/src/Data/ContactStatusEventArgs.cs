using System;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Arguments of an event that occurs when a Contact's status changes.
	/// </summary>
	public class ContactStatusEventArgs : EventArgs
	{
		private Contact contact;
		/// <summary>
		/// A snapshot taken when the event is created; it can differ from Contact.IsOnline by the
		/// time a handler reads it.
		/// </summary>
		private bool isOnline;

		/// <summary>
		/// Constructs a ContactStatusEventArgs instance.
		/// </summary>
		/// <param name="contact">The contact that was affected.</param>
		/// <param name="isOnline">Whether the contact is online.</param>
		public ContactStatusEventArgs(Contact contact, bool isOnline)
		{
			this.contact = contact;
			this.isOnline = isOnline;
		}

		/// <summary>
		/// The contact that was affected.
		/// </summary>
		/// <returns>The contact that was affected.</returns>
		public Contact Contact
		{
			get { return this.contact; }
		}

		/// <summary>
		/// Whether the <see cref="Contact"/> is online.
		/// </summary>
		/// <returns><b>True</b> if the <see cref="Contact"/> is online, <b>false</b> if the <see cref="Contact"/> is offline, or if it can't be determined whether the <see cref="Contact"/> is online.</returns>
		public bool IsOnline
		{
			get { return this.isOnline; }
		}
	}
}
