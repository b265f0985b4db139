/*
 * EditableSubmission adds locally cached source-folder information to a Submission, along with two
 * flags: whether the submission is shared on the local network and whether its source files are
 * available. SourceFolders and DriveType both go through LoadInformation. It computes the folder
 * list and the most restrictive drive type among their roots only while sourceFolders is null.
 * ResetInformation, or UpdateInformation(true), clears that cache so the next read recomputes it.
 * The editing operations each wrap this submission in a controller; Delete runs its controller
 * immediately.
 */
namespace AlmeLor.PhotoSharing.Data {
	using System;
	using System.Collections.Specialized;
	using System.IO;
	using Gardatra;
	using Gardatra.Collections;
	using Gardatra.Data;
	using Gardatra.IO;
	using DriveType = Gardatra.IO.DriveType;
	using Data;
	using Data.Controllers;
	using Data.Helpers;

	public class EditableSubmission : Submission {

		private bool			isLocallyShared;
		private bool			sourceFilesAvailable;
		private DriveType		driveType = DriveType.Unknown;
		/// <summary>
		/// A null value marks the information as not loaded; it stands for driveType too, because
		/// both are only filled together in LoadInformation.
		/// </summary>
		private	ReadOnlyStringCollection sourceFolders;

		internal EditableSubmission(Guid submissionId, Event evnt, IAuthor author, 
			bool visible, DateTime lastChange, DateTime accessRightsLastChange, 
			DateTime lastAccess, DateTime localCreationDate, bool loaded, int conflictHint,
			int sizeOnDisk, DateTime lastWriteTime, Gardatra.AlmeLor.SubmissionFlags flags, bool sourceFilesAvailable, bool isLocallyShared) :
			base(submissionId, evnt, author, visible, lastChange, accessRightsLastChange, 
				 lastAccess, localCreationDate, loaded, conflictHint, sizeOnDisk, lastWriteTime, flags) {
			this.sourceFilesAvailable = sourceFilesAvailable;
			this.isLocallyShared = isLocallyShared;
		}

		public ReadOnlyStringCollection SourceFolders {
			get {
				LoadInformation();
				return sourceFolders;
			}
		}

		public DriveType DriveType {
			get {
				LoadInformation();
				return driveType;
			}
		}
		
		/// <summary>
		/// Returns whether this submission shall be shared with the local network.
		/// This has nothing to do with the real shared status as defined by the
		/// CIFS protocol.
		/// </summary>
		public bool IsLocallyShared {
			// Not lazily loaded: it holds the constructor value until SetLocallyShared or
			// ResetLocallyShared replaces it.
			get { return isLocallyShared; }
		}

		/// <summary>
		/// Returns whether all referenced source files are available.
		/// </summary>
		public bool SourceFilesAvailable {
			get { return sourceFilesAvailable; }
		}

		/// <summary>
		/// Updates various submission information.
		/// </summary>
		public void UpdateInformation(bool forceUpdate) {
			// Without clearing the cache first, a call on an already loaded submission would
			// return at once and refresh nothing.
			if (forceUpdate) {
				ResetInformation();
			}
			LoadInformation();
		}

		public EditSubmissionController Modify(EditSubmissionOptions options) {
			return new EditSubmissionController(this, options);
		}

		public RemovePhotoSubmissionController RemovePhotos() {
			return new RemovePhotoSubmissionController(this);
		}

		public void Delete() {
			new DeleteSubmissionController(this).Delete();
		}

		public AccessRightsController ModifyAccessRights() {
			return new AccessRightsController(this);
		}

		public RenameSubmissionController Rename() {
			return new RenameSubmissionController((Submission) this);
		}

		internal void SetSourceFilesAvailable(bool value) {
			sourceFilesAvailable = value;
		}

		internal void ResetInformation() {
			sourceFolders = null;
		}

		internal void SetLocallyShared(bool value) {
			this.isLocallyShared = value;
		}

		internal void ResetLocallyShared() {
			this.isLocallyShared = SubmissionHelper.IsLocallyShared(this);
		}

		/// <summary>
		/// Loads nothing when sourceFolders is already set, so repeated property reads query the
		/// helper and the drives only once per reset.
		/// </summary>
		private void LoadInformation() {
			if (sourceFolders != null) {
				return;
			}
			// Must be assigned before GetMinimumDriveType, which iterates sourceFolders.
			sourceFolders = new ReadOnlyStringCollection(SubmissionHelper.GetSourceFolders(this));
			driveType = GetMinimumDriveType();
			SubmissionHelper.UpdateSourceFilesAvailable(this, false, true);
		}

		/// <summary>
		/// Returns the most restrictive type over the distinct roots, ranked NoRootDir, CDRom,
		/// Removable, Remote, RamDisk, Fixed, Unknown. For example, roots C:\ (Fixed) and E:\
		/// (Removable) go Unknown to Fixed to Removable, and Removable is the result. An empty
		/// folder list returns Unknown, and a type not named in the switch leaves the minimum
		/// unchanged.
		/// </summary>
		private DriveType GetMinimumDriveType() {

			DriveType minimumType = DriveType.Unknown;
			StringCollection roots = new StringCollection();
			foreach (string folder in sourceFolders) {
				// Lower-casing makes roots that differ only in case count once.
				string root = Path.GetPathRoot(folder).ToLower();
				if (!roots.Contains(root)) {
					roots.Add(root);
				}
			}

			foreach (string root in roots) {

				DriveType type;
				try {
					type = Drive.GetDriveType(root);
				}
				catch {
					type = DriveType.Unknown;
				}

				switch (type) {
					// NoRootDir overwrites unconditionally because nothing ranks below it.
					case DriveType.NoRootDir: 
						minimumType = type;
						break;
					case DriveType.CDRom:
						switch (minimumType) {
							case DriveType.Unknown:
							case DriveType.Removable:
							case DriveType.Fixed:
							case DriveType.Remote:
							case DriveType.RamDisk:
								minimumType = type;
								break;
						}
						break;
					case DriveType.Removable:
						switch (minimumType) {
							case DriveType.Unknown:
							case DriveType.Fixed:
							case DriveType.Remote:
							case DriveType.RamDisk:
								minimumType = type;
								break;
						}
						break;
					case DriveType.Remote:
						switch (minimumType) {
							case DriveType.Unknown:
							case DriveType.Fixed:
							case DriveType.RamDisk:
								minimumType = type;
								break;
						}
						break;
					case DriveType.RamDisk:
						switch (minimumType) {
							case DriveType.Unknown:
							case DriveType.Fixed:
								minimumType = type;
								break;
						}
						break;
					case DriveType.Fixed:
						switch (minimumType) {
							case DriveType.Unknown:
								minimumType = type;
								break;
						}
						break;
				}
			}

			return minimumType;
		}

		public AccessRights GetAccessRights() {
			return AccessRightsHelper.GetSubmissionAccessRights(this);
		}
	}
}
