using System;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Contains event data for incoming invitations changed events.
	/// </summary>
	public class MultipleIncomingInvitationsEventArgs : EventArgs
	{
		/// <summary>
		/// The collection is stored by reference. Listeners see it as passed, so the sender should
		/// not change it after raising the event.
		/// </summary>
		internal MultipleIncomingInvitationsEventArgs(IncomingInvitationCollection incomingInvitations, ItemAction action, ChangeReason reason)
		{
			this.incomingInvitations = incomingInvitations;
			this.action = action;
			this.reason = reason;
		}
		
		/// <summary>
		/// Gets the changed incoming invitations.
		/// </summary>
		/// <value>The changed incoming invitations.</value>
		public IncomingInvitationCollection IncomingInvitations
		{
			get
			{
				return this.incomingInvitations;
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
		private IncomingInvitationCollection incomingInvitations;
		private ItemAction action;
		private ChangeReason reason;
		#endregion
	}
}
