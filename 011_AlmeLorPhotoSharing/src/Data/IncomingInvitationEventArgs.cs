using System;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Contains event data for incoming invitation item changed events.
	/// </summary>
	public class IncomingInvitationEventArgs : EventArgs
	{
		/// <summary>
		/// The event args wrap one invitation. Reason tells listeners whether the local user or the
		/// remote side caused the change.
		/// </summary>
		internal IncomingInvitationEventArgs(IncomingInvitation incomingInvitation, ItemAction action, ChangeReason reason)
		{
			this.incomingInvitation = incomingInvitation;
			this.action = action;
			this.reason = reason;
		}

		/// <summary>
		/// Gets the changed incoming invitation.
		/// </summary>
		/// <value>The changed incoming invitation.</value>
		public IncomingInvitation IncomingInvitation
		{
			get
			{
				return this.incomingInvitation;
			}
		}

		/// <summary>
		/// Gets the change action.
		/// </summary>
		/// <value>The change action.</value>
		public ItemAction Action
		{
			get
			{
				return this.action;
			}
		}

		/// <summary>
		/// Gets the change reason.
		/// </summary>
		/// <value>The change reason.</value>
		public ChangeReason Reason
		{
			get
			{
				return this.reason;
			}
		}

		#region Private Members
		private IncomingInvitation incomingInvitation;
		private ItemAction action;
		private ChangeReason reason;
		#endregion
	}
}
