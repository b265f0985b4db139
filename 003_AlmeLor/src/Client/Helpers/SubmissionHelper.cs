using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

using Gardatra;
using Gardatra.IO;
using Gardatra.Threading;
using Gardatra.Windows.Forms;

using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.Client.Controls;
using AlmeLor.Client.Controls.Pages;
using AlmeLor.Client.Controls.PropertySheets;
using AlmeLor.Client.Resources;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client.Wizards;

namespace AlmeLor.Client.Helpers {
	/// <summary>
	/// Contains all methods to handle submissions.
	/// </summary>

	public sealed class SubmissionHelper {

		private SubmissionHelper() {
		}

		/// <summary>
		/// Returns the currently selected submission.
		/// </summary>
		/// <value>The first selected submission.</value>

		public static Submission FirstSelectedSubmission {
			get {
				SubmissionTreeView selectedTree = EntryPoint.MainForm.SelectedTree;
				EventView eventView = EntryPoint.MainForm.EventView;

				// A submission picked in the tree wins over anything selected in the event view,
				// even when the view has focus.
				if (selectedTree.SelectedSubmission != null)
					return selectedTree.SelectedSubmission;

				// Items in the event view count only while it has focus and the tree shows a group
				// or an author; otherwise a stale selection there would be used.
				if (eventView.Focused) {
					if (selectedTree.SelectedPhotoContainerGroup != null || selectedTree.SelectedAuthor != null) {
						// Returns the first item tagged with a submission, skipping items that
						// carry some other tag.
						foreach (PictureViewItem item in eventView.SelectedItems) {
							Submission submission = item.Tag as Submission;

							if (submission != null)
								return submission;
						}
					}
				}

				// Null when nothing suitable is selected; callers cast the result and treat null
				// as "no selection".
				return null;
			}
		}

		/// <summary>
		/// Returns the currently selected submissions.
		/// </summary>
		/// <returns>A collection containing all user-selected submissions.</returns>

		public static SubmissionCollection GetSelectedSubmissions() {
			SubmissionTreeView selectedTree = EntryPoint.MainForm.SelectedTree;
			ArrayList submissions = new ArrayList();
			EventView eventView = EntryPoint.MainForm.EventView;

			// Same precedence as FirstSelectedSubmission: a tree selection yields exactly one item
			// and the event view is not consulted.
			if (selectedTree.SelectedSubmission != null) {
				submissions.Add(selectedTree.SelectedSubmission);
			} else if(eventView.Focused) {
				if (selectedTree.SelectedPhotoContainerGroup != null || selectedTree.SelectedAuthor != null) {
					foreach (PictureViewItem item in eventView.SelectedItems) {
						Submission submission = item.Tag as Submission;

						if (submission != null)
							submissions.Add(submission);
					}
				}
			}

			// Never null; with nothing selected the collection is empty.
			return new SubmissionCollection(submissions);
		}

		/// <summary>
		/// Returns the title of a submission.
		/// </summary>
		/// <param name="submission">The submission to use.</param>
		/// <returns>The title of the submission.</returns>

		public static string GetTitle(Submission submission) {
			return String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResEvents.EventTitle], submission.Name, submission.Author.DisplayName);
		}

		/// <summary>
		/// Returns the access rights summary of a submission.
		/// </summary>
		/// <param name="submission">The submission.</param>
		/// <returns>A summary of the access rights defined on this submission.</returns>

		public static string GetAccessRightsSummary(EditableSubmission submission) {
			string[] accounts = submission.GetAccessRights().GetSummary();

			const int truncationLimit = 2;

			// With three or more accounts only the first two are joined and a "too many" marker is
			// appended, e.g. five accounts give "a, b" plus the marker.
			if (accounts.Length == 0) {
				return Messages.Message[ResEvents.Nobody];
			} else if (accounts.Length > truncationLimit) {
				return string.Join(Messages.Message[ResList.Separator], accounts, 0, truncationLimit) + Messages.Message[ResList.TooManyItems];
			} else {
				return string.Join(Messages.Message[ResList.Separator], accounts);
			}
		}

		/// <summary>
		/// Returns the description of a submission.
		/// </summary>
		/// <param name="submission">The submission to use.</param>
		/// <returns>The description of the submission.</returns>

		public static string GetDescription(Submission submission) {

			string description;

			// Compares calendar days only, so a submission starting and ending on the same day
			// gets the short wording whatever the times.
			if (submission.Date.Begin.Date == submission.Date.End.Date) {
				description = Messages.Message[ResEvents.ShortSubmission];
			} else {
				description = Messages.Message[ResEvents.LongSubmission];
			}

			// The format string receives begin, end and photo count as arguments 0, 1 and 2 in
			// that order.
			return String.Format(CultureInfo.CurrentUICulture, description, submission.Date.Begin, submission.Date.End, submission.PhotoCount);
		}

		/// <summary>
		/// Adds new photos to the shared photos on the AlmeLor server.
		/// </summary>
		/// <param name="filesOrFolders">Paths to files or folders to add to the new submission.</param>

		[System.Runtime.Remoting.Messaging.OneWay]
		public static void AddPhotos(string[] filesOrFolders) {

			MainForm mainForm = EntryPoint.MainForm;

			if (mainForm == null)
				return;

			// This overload tells the user about the failed connection, unlike the parameterless
			// overload, which returns silently.
			if (! SessionHelper.EnsureIsOnline()) {
				MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.ConnectionFailedMessage], Constants.ApplicationDisplayName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// While another dialog holds the queue lock, the call is queued with its paths and
			// replayed later rather than opening a second wizard.
			if (mainForm.IsQueueLocked) {
				mainForm.Enqueue(new StringArrayDelegate(AddPhotos), false, new object[] {filesOrFolders});
				return;
			}

			// The wait cursor covers wizard construction; it is reset before Show so the user does
			// not see a busy cursor over the open dialog.
			using (CursorHandler cursor = mainForm.WaitCursor) {
				
				using (DelegateQueueLock queueLock = mainForm.QueueLock) {
					using (EditSubmissionWizard editSubmission = new EditSubmissionWizard()) {
						cursor.Reset();
						// Passes whether the main form is visible so the wizard can be shown even
						// when the main window is hidden.
						editSubmission.Show(EntryPoint.BestParentWindow, filesOrFolders, mainForm.Visible);
					}
				}
			}
		}

		/// <summary>
		/// Adds new photos to the shared photos on the AlmeLor server.
		/// </summary>

		public static void AddPhotos() {

			MainForm mainForm = EntryPoint.MainForm;

			if (mainForm == null)
				return;

			if (! SessionHelper.EnsureIsOnline())
				return;

			if (mainForm.IsQueueLocked) {
				mainForm.Enqueue(new VoidDelegate(AddPhotos), false, new object[] {});
				return;
			}

			using (CursorHandler cursor = mainForm.WaitCursor) {
				using (DelegateQueueLock queueLock = mainForm.QueueLock) {
					using (EditSubmissionWizard editSubmission = new EditSubmissionWizard(mainForm.Components)) {
						cursor.Reset();
						editSubmission.Show(mainForm);
					}
				}
			}
		}

		/// <summary>
		/// Adds or removes the source and display folders of a submission in the SharedFolder icon file.
		/// </summary>
		/// <param name="submission">The submission.</param>
		/// <param name="shared">If true, the folder is considered open, else closed.</param>

		internal static void SetSubmissionFoldersStatus(Submission submission, bool shared) {

			EditableSubmission editableSubmission = submission as EditableSubmission;

			if (editableSubmission != null) {
				foreach (string sourceFolder in editableSubmission.SourceFolders) {
					UIHelper.SetFolderView(sourceFolder, shared, Constants.SourceFolderIconIndex,
						Messages.Message[ResFolderTip.SharedFolder]);
				}
			}

			UIHelper.SetFolderView(submission.DisplayFolderPath, shared, Constants.DisplayFolderIconIndex,
				Messages.Message[ResFolderTip.DisplayFolder]);

			// The author folder is marked shared whenever sharing, but unmarked only when this is
			// the author's last submission or the author has none, so the author's other shared
			// submissions keep the icon.
			if (shared || submission.Author.Submissions.Count == 0 || (submission.Author.Submissions.Count == 1 &&
				submission.Author.Submissions.First == submission))
				ContactListHelper.SetAuthorFolderStatus(submission.Author, shared);
		}

		/// <summary>
		/// Attempts to repair the photos of a submission that have broken links, avoiding the potential download of the photos.
		/// </summary>
		/// <param name="submission">The submission to repair.</param>

		public static void RepairSubmissionPhotos(EditableSubmission submission) {
			EditSubmissionPhotos(submission, true);
		}

		/// <summary>
		/// Edits the photos of a submission.
		/// </summary>
		/// <param name="submission">The submission to edit.</param>
		/// <param name="repair">Indicates whether the submission should be repaired.</param>
		/// <returns><b>true</b> if the edit was successful, <b>false</b> if the source photos could not be found.</returns>

		public static bool EditSubmissionPhotos(EditableSubmission submission, bool repair) {

			MainForm mainForm = EntryPoint.MainForm;

			// Returns true when there is no main form, no submission or no connection, so false
			// means only that the source folders were missing.
			if (mainForm == null)
				return true;

			if (submission == null || !SessionHelper.EnsureIsOnline())
				return true;

			bool edit;

			if (repair) {
				edit = true;
			} else {
				// A submission not shared from this machine has no local sources to edit, so it
				// takes the "cannot be found" path.
				if (!submission.IsLocallyShared) {
					edit = false;
				} else {
					// An empty source folder list counts as missing, as does any single folder
					// that no longer exists.
					edit = !(submission.SourceFolders.Count == 0);

					foreach (string path in submission.SourceFolders) {
						if (!Folder.Exists(path)) {
							edit = false;
							break;
						}
					}
				}
			}

			if (edit) {
				using (CursorHandler cursor = mainForm.WaitCursor) {
					using (DelegateQueueLock queueLock = mainForm.QueueLock) {
						using (EditSubmissionWizard editSubmission = new EditSubmissionWizard(mainForm.Components)) {
							cursor.Reset();
							editSubmission.Show(mainForm, submission, repair);
						}
					}
				}
			} else {
				DialogResult result = DialogResult.No;

				// The queue lock keeps queued work from running while the message box is open.
				using (mainForm.QueueLock) {
					result = MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.SourcePhotosCannotBeFoundMessage],
						Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				}

				// A yes reopens the wizard in repair mode, which skips the source folder check.
				if (result == DialogResult.Yes)
					RepairSubmissionPhotos(submission);
			}

			// Reports false even when the user went on to repair.
			return edit;
		}

		/// <summary>
		/// Edits the photos of the currently selected submission.
		/// </summary>
		/// <returns><b>true</b> if the edit was successful, <b>false</b> if the source photos could not be found.</returns>

		public static bool EditSelectedSubmissionPhotos() {

			MainForm mainForm = EntryPoint.MainForm;

			if (mainForm == null)
				return false;

			EditableSubmission submission = FirstSelectedSubmission as EditableSubmission;

			if (submission != null) {
				EditSubmissionPhotos(submission, false);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Renames the name portion of the name associated with a submission.
		/// </summary>
		/// <param name="submission">The submission to rename.</param>

		public static void RenameSubmission(EditableSubmission submission) {
			EditSubmissionProperties(submission, MoveSubmissionOptions.Rename);
		}

		/// <summary>
		/// Renames the name portion of the name associated with the currently selected submission.
		/// </summary>
		/// <returns><b>true</b> if a submission is selected, <b>false</b> if not.</returns>

		public static bool RenameSelectedSubmission() {
			return EditSelectedSubmissionProperties(MoveSubmissionOptions.Rename);
		}

		/// <summary>
		/// Changes when the submission took place.
		/// </summary>
		/// <param name="submission">The submission to change the date of.</param>

		public static void ChangeSubmissionDate(EditableSubmission submission) {
			EditSubmissionProperties(submission, MoveSubmissionOptions.ChangeDate);
		}

		/// <summary>
		/// Changes when the currently selected submission took place.
		/// </summary>
		/// <returns><b>true</b> if a submission is selected, <b>false</b> if not.</returns>

		public static bool ChangeSelectedSubmissionDate() {
			return EditSelectedSubmissionProperties(MoveSubmissionOptions.ChangeDate);
		}

		/// <summary>
		/// Changes the date or the name of a submission.
		/// </summary>
		/// <param name="submission">The submission to change.</param>
		/// <param name="options">The submission options to change.</param>

		private static void EditSubmissionProperties(EditableSubmission submission, MoveSubmissionOptions options) {

			MainForm mainForm = EntryPoint.MainForm;

			if (mainForm == null)
				return;

			if (submission == null || !SessionHelper.EnsureIsOnline())
				return;

			using (CursorHandler cursor = mainForm.WaitCursor) {
				using (DelegateQueueLock queueLock = mainForm.QueueLock) {
					using (MoveSubmissionWizard moveSubmission = new MoveSubmissionWizard(mainForm.Components)) {
						cursor.Reset();
						moveSubmission.Show(mainForm, submission, options);
					}
				}
			}
		}

		/// <summary>
		/// Changes the date or the name of the currently selected submission.
		/// </summary>
		/// <param name="options">The submission options to change.</param>
		/// <returns><b>true</b> if a submission is selected, <b>false</b> if not.</returns>

		private static bool EditSelectedSubmissionProperties(MoveSubmissionOptions options) {

			MainForm mainForm = EntryPoint.MainForm;

			if (mainForm == null)
				return false;

			EditableSubmission submission = FirstSelectedSubmission as EditableSubmission;

			if (submission != null) {
				EditSubmissionProperties(submission, options);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Deletes a submission after prompting the user.
		/// </summary>
		/// <param name="submission">The submission to delete.</param>

		public static void DeleteSubmission(EditableSubmission submission) {

			MainForm mainForm = EntryPoint.MainForm;

			if (mainForm == null)
				return;

			if (submission == null || !SessionHelper.EnsureIsOnline())
				return;

			bool remove;

			using (mainForm.QueueLock) {
				remove = MessageBox.Show(EntryPoint.BestParentWindow, String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.RemoveSubmissionMessage], 
					submission.Name), Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
			}

			if (remove) {
				try {
					using (CursorHandler cursor = mainForm.WaitCursor) {
						submission.Delete();
					}
				} catch {
				} // Do nothing. The login status might have changed.
			}
		}

		/// <summary>
		/// Deletes the currently selected submission after prompting the user.
		/// </summary>
		/// <returns><b>true</b> if a submission is selected, <b>false</b> if not.</returns>

		public static bool DeleteSelectedSubmission() {

			MainForm mainForm = EntryPoint.MainForm;

			if (mainForm == null)
				return false;

			EditableSubmission submission = FirstSelectedSubmission as EditableSubmission;

			if (submission != null) {
				PhotoView photoView = mainForm.PhotoView;

				// Deletes only when the tree has focus or the photo view selection covers the
				// whole submission or nothing; a partial photo selection is left alone, yet true
				// is still returned because a submission was selected.
				if (mainForm.SelectedTree.Focused || (photoView.Focused &&
					(photoView.SelectedItems.Count == submission.PhotoCount ||
					photoView.SelectedItems.Count == 0)))
					DeleteSubmission(submission);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Edits the authorization for the item that is currently selected.
		/// </summary>
		/// <returns><b>true</b> if the edit was successful, <b>false</b> if the command is invalid.</returns>

		public static bool EditSelectedItemAuthorizations() {

			MainForm mainForm = EntryPoint.MainForm;

			if (mainForm == null)
				return false;

			EditableSubmission submission = FirstSelectedSubmission as EditableSubmission;

			ITrustedIdentity identity = mainForm.SelectedTree.SelectedItemNode as ITrustedIdentity;

			// A selected submission takes priority over a trusted identity node in the tree.
			if (submission != null) {
				EditSubmissionAuthorization(submission);
				return true;
			} else if (identity != null) {
				ContactListHelper.EditTrustedIdentityAuthorization(identity);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Edits the authorization for a submission.
		/// </summary>
		/// <param name="submission">The submission to edit.</param>

		public static void EditSubmissionAuthorization(EditableSubmission submission) {
			if (submission == null || !SessionHelper.EnsureIsOnline())
				return;

			PhotoContainerHelper.DisplayPhotoContainerProperties(EntryPoint.BestParentWindow, submission, typeof(SubmissionAccessRightsPropertySheet));
		}

		/// <summary>
		/// Downloads the pictures in the specified submission, as they don't seem to be loaded already.
		/// </summary>
		/// <param name="submission">The submission to check.</param>

		public static bool DownloadSubmission(Submission submission) {
			// Skips submissions that are hidden, already being deep-loaded or near-loaded, and all
			// work while offline; true means a load was requested.
			if (submission == null || !submission.Visible || (submission.LoadState & LoadState.DeepLoading) == LoadState.DeepLoading ||
				(submission.LoadState & LoadState.SourceStateMask) == LoadState.NearLoaded || Context.Current.SessionState != SessionState.Online) {
				return false;
			}

			// Need is asked only after every check passes, so repeated calls do not start a second
			// load.
			submission.Need();
			return true;
		}
	}
}
