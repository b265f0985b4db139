using System;

namespace Gardatra.AlmeLor
{
	/// <summary>
	/// Profile options of a user account, kept by the service.
	/// </summary>
	[Flags]
	public enum UserFlags
	{
		ReceiveNewsLetter = 0x0001,
		/// <summary>
		/// E-mail the user when a contact shares a new submission.
		/// </summary>
		ReceiveSubmissionEmailNotification = 0x0002,
		/// <summary>
		/// E-mail the user when an invitation arrives.
		/// </summary>
		ReceiveInvitationEmailNotification = 0x0004,
		/// <summary>
		/// Others can see the user's profile.
		/// </summary>
		PublicProfile = 0x0008,
		ReceiveCameraDrops = 0x0010,
		/// <summary>
		/// Names under which the profile options page sets the flags above.
		/// </summary>
		Newsletter = ReceiveNewsLetter,
		AlertSubmission = ReceiveSubmissionEmailNotification,
		AlertInvitation = ReceiveInvitationEmailNotification
	}
}
