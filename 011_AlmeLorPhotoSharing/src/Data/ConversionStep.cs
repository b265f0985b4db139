using System;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Description of a possible step during a database conversion.
	/// </summary>
	/// <remarks>This enum is a set of flags. If all steps will be processed, consider using the <see cref="ConversionStep.StepMask"/> to compare the current status to the done or undone steps. Note that the last step is not the last processed step, but a fake one meaning that all steps
	/// have been processed.</remarks>
	[Flags]
	public enum ConversionStep
	{
		/// <summary>The beginning of the conversion</summary>
		Begin=0x0,

		/// <summary>Convert basic user information</summary>
		User=0x1,

		/// <summary>Convert contact list</summary>
		Contacts=0x2,

		/// <summary>Convert mail invitations</summary>
		MailInvitations=0x3,

		/// <summary>Convert pending invitations</summary>
		PendingInvitations=0x4,

		/// <summary>Convert incoming invitations</summary>
		IncomingInvitations=0x5,

		/// <summary>Convert group information</summary>
		Groups=0x6,

		/// <summary>Convert submissions</summary>
		Submissions=0x7,

		/// <summary>Convert cameras</summary>
		Cameras=0x8,

		/// <summary>Convert statistics</summary>
		Statistics=0x9,

		/// <summary>The end of the conversion</summary>
		End=0xa,

		/// <summary>A mask which everything that is important for the user and nothing else.</summary>
		StepMask=0xff,

		/// <summary>Special flag to indicate whether the end of the conversion needs the client to resychronize all data with the server.</summary>
		LongSynchronization=0x100,

		/// <summary>Names the client uses for the steps above.</summary>
		Start=Begin,
		RequestingContacts=MailInvitations,
		ContactRequests=IncomingInvitations,
		ContactGroups=Groups,
		AccountRegister=End,
		SynchronizationStep=LongSynchronization,
	}

	/// <summary>
	/// The delegate used to notify the changes of the conversion step.
	/// </summary>
	public delegate void ConversionStepEventHandler(object sender,ConversionStepEventArgs e);
}
