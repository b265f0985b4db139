using System;

namespace AlmeLor.PhotoSharing.Data
{
/// <summary>
/// Summary description for SubmissionMovedEventArgs.
/// </summary>
public class SubmissionMovedEventArgs: EventArgs
{
		/// <summary>
		/// Constructor.
		/// </summary>
		internal SubmissionMovedEventArgs(Submission submission, Event oldEvent, Submission destinationSubmission)
		{
			// The submission is kept together with the event it left and the submission it was
			// merged into, so listeners can update both the old event and the new event.
			this.submission = submission;
			this.oldEvent = oldEvent;
			this.destinationSubmission = destinationSubmission;
		}


		#region Properties.

		/// <summary>
		/// Holds value of <see cref="Submission"/> property.
		/// </summary>
		private Submission submission;

		/// <summary>
		/// Returns a reference to the affected submission.
		/// </summary>
		public Submission Submission
		{
			get
			{
				return submission;
			}
		}


		/// <summary>
		/// Holds value of <see cref="OldEvent"/> property.
		/// </summary>
		private Event oldEvent;

		/// <summary>
		/// Returns a reference to the previous event of the affected submission.
		/// </summary>
		public Event OldEvent
		{
			get
			{
				return oldEvent;
			}
		}


		/// <summary>
		/// Holds value of <see cref="DestinationSubmission"/> property.
		/// </summary>
		private Submission destinationSubmission;

		/// <summary>
		/// Returns a reference to submission in the new event the pictures have been merged with.
		/// </summary>
		public Submission DestinationSubmission
		{
			get
			{
				return destinationSubmission;
			}
		}

		#endregion
}
}
