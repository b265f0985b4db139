using System;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Thrown during conversion when a submission has no unique name, so it cannot be converted.
	/// </summary>
	public class NoSubmissionException : Exception
	{
		public NoSubmissionException()
		{
		}
	}
}
