using AlmeLor.PhotoSharing.Data.Helpers;
using Gardatra;
using Gardatra.Binary;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Encapsulates a controller for changing a new photo source.
	/// </summary>
	public class ChangePhotoSourceController
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="photo">The photo targeted</param>
		internal ChangePhotoSourceController(Photo photo)
		{
			submission = photo.Submission as EditableSubmission;
			if (submission == null)
			{
				throw new System.InvalidOperationException();
			}
			this.photo = photo;
		}

		/// <summary>
		/// Checks whether the assigned file seems to be the correct file for the
		/// targeted photo.
		/// </summary>
		/// <param name="fileName">File path whose assignment is being checked</param>
		/// <returns>A value indicating whether the assignment is valid</returns>
		public bool IsAssignable(string fileName)
		{
			System.DateTime storedLastWriteTimeUtc;
			HashCode storedHashCode = AlmeLor.PhotoSharing.Data.Helpers.PhotoHelper.GetEditableFileHashCode(photo, out storedLastWriteTimeUtc);
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
			System.DateTime newLastWriteTimeUtc = fileInfo.LastWriteTimeUtc;
			// The hash check is done only when the write time is invalid or different from the
			// stored one; a matching valid time is accepted without reading the file.
			if (!TimeUtility.IsValidFileTime(newLastWriteTimeUtc) || newLastWriteTimeUtc != storedLastWriteTimeUtc)
			{
				HashCode newHashCode = HashCode.FromFile(fileName);
				return (newHashCode == storedHashCode);
			}
			return true;
		}

		/// <summary>
		/// Assigns a new file for the targeted photo.
		/// </summary>
		/// <param name="fileName">File path to assign</param>
		/// <exception cref="System.ArgumentException">
		/// The specified file name is not valid and the hash code check failed
		/// </exception>
		public void Assign(string fileName)
		{
			if (!IsAssignable(fileName))
			{
				throw new System.ArgumentException();
			}
			PhotoHelper.SetEditableFilePath(photo, fileName);
			// After the path changes, the submission's locally shared state and information are
			// reset.
			submission.ResetLocallyShared();
			submission.ResetInformation();
			Context.Current.NotifyPhotoAvailable(new PhotoAvailableEventArgs(photo, QualityLevel.Source));
		}

		/// <summary>
		/// Changes the file of the photo by modifying the file path and the
		/// hash code.
		/// </summary>
		/// <param name="fileName">The new file path</param>
		/// <param name="hashCode">The new hash code for the file contents</param>
		public void Change(string fileName, HashCode hashCode)
		{
			// Unlike Assign, this skips the IsAssignable check and stores the given hash code
			// together with the path.
			PhotoHelper.SetEditableFilePath(photo, fileName, hashCode);
			submission.ResetLocallyShared();
			submission.ResetInformation();
			Context.Current.NotifyPhotoAvailable(new PhotoAvailableEventArgs(photo, QualityLevel.Source));
		}

		private Photo photo;
		private EditableSubmission submission;
	}
}
