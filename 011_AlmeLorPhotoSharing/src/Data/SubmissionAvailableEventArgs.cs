using System;

namespace AlmeLor.PhotoSharing.Data
{
/// <summary>
/// Summary description for SubmissionAvailableEventArgs.
/// </summary>
public class SubmissionAvailableEventArgs: EventArgs
{
	/// <summary>
	/// Constructor.
	/// </summary>
	public SubmissionAvailableEventArgs(Submission submission, QualityLevel quality)
	{
		// The quality tells listeners how far the submission has loaded. SubmissionNeed raises
		// this first with the thumbnail level and then with the display level.
		this.submission = submission;
		this.quality = quality;
	}

	#region Properties.

	/// <summary>
	/// Holds value of <see cref="Submission"/> property.
	/// </summary>
	private Submission submission;

	/// <summary>
	/// Returns the submission object that has become available.
	/// </summary>
	public Submission Submission
	{
		get
		{
			return submission;
		}
	}


	/// <summary>
	/// Holds value of <see cref="Quality"/> property.
	/// </summary>
	private QualityLevel quality;
	
	/// <summary>
	/// Returns the highest quality of its photos in the submission that has become
	/// available.
	/// </summary>
	public QualityLevel Quality
	{
		get
		{
			return quality;
		}
	}

	#endregion
}
}
