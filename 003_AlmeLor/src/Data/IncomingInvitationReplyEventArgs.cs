/*
 * Event data carrying the incoming invitation that a reply refers to; only code in this assembly
 * can create it.
 */
using System;
using Gardatra;
using Gardatra.Drawing;
using AlmeLor;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Data
{

	public class IncomingInvitationReplyEventArgs : EventArgs
	{
		private IncomingInvitation incomingInvitation;

		internal IncomingInvitationReplyEventArgs(IncomingInvitation incomingInvitation)
		{
			this.incomingInvitation = incomingInvitation;
		}

		public IncomingInvitation IncomingInvitation
			{get{return incomingInvitation;}}
	}
}
