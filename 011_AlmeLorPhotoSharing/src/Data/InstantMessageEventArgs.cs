using System;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Contains event data for instant message events.
	/// </summary>
	public class InstantMessageEventArgs : EventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="contact">The contact that sent the instant message.</param>
		/// <param name="text">The text of the instant message/</param>
		public InstantMessageEventArgs(Contact contact, string text)
		{
			// The contact and text are stored as given, with no null check.
			this.contact = contact;
			this.text = text;
		}

		/// <summary>
		/// Gets the contact that sent the instant message.
		/// </summary>
		/// <value>The contact.</value>
		public Contact Contact
		{
			get
			{
				return this.contact;
			}
		}

		/// <summary>
		/// Gets the text of the instant message.
		/// </summary>
		/// <value>The instant message text.</value>
		public string Text
		{
			get
			{
				return this.text;
			}
		}

		#region Private Members

		private Contact contact;
		private string text;

		#endregion
	}
}
