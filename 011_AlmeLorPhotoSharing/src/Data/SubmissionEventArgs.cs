using System;

namespace AlmeLor.PhotoSharing.Data
{
/// <summary>
/// Summary description for SubmissionEventArgs.
/// </summary>
public class SubmissionEventArgs: EventArgs
{
	internal SubmissionEventArgs(Submission submission, ItemAction action, ChangeReason reason)
	{
		// The action says what happened to the submission, and the reason says why it changed.
		// Both are stored as given for listeners.
		this.submission = submission;
		this.action = action;
		this.reason = reason;
	}


	#region Properties.

	/// <summary>
	/// Holds value of <see cref="Submission"/> property.
	/// </summary>
	private Submission submission;

	/// <summary>
	/// Returns the submission that has changed.
	/// </summary>
	public Submission Submission
	{
		get
		{
			return submission;
		}
	}


	/// <summary>
	/// Holds value of <see cref="Action"/> property.
	/// </summary>
	private ItemAction action;

	/// <summary>
	/// Returns the action the caused the event.
	/// </summary>
	public ItemAction Action
	{
		get
		{
			return action;
		}
	}


	/// <summary>
	/// Holds value of <see cref="Reason"/> property.
	/// </summary>
	private ChangeReason reason;

	/// <summary>
	/// Returns the reason why the change occured.
	/// </summary>
	public ChangeReason Reason
	{
		get
		{
			return reason;
		}
	}

	#endregion
}
}
