/*
 * Wraps one static Updater that checks Constants.PadUri for a newer version and reports the
 * outcome on the main form. Prepare assigns the updater and attaches its three handlers, so it
 * must run before Check or Clear. The update and error handlers re-post themselves to the UI
 * thread, defer through the main form's queue while it is locked, and hold a queue lock while a
 * wizard or message box is shown. The install folder is kept in the InstallTemporaryFolder setting
 * between runs.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Gardatra.Configuration;
using Gardatra.Threading;

using AlmeLor.Configuration;
using AlmeLor.Client.Resources;
using AlmeLor.Client.Wizards;
using AlmeLor.PhotoSharing.Configuration;
using Settings = AlmeLor.Configuration.Settings;

namespace AlmeLor.Client.Helpers {
	
	/// <summary>
	/// Automatically tries to detect if there are newer versions available for download.
	/// </summary>

	public class UpdateHelper {

		private UpdateHelper() {
		}

		/// <summary>
		/// Prepares the update component.
		/// </summary>

		public static void Prepare() {
			
			// Scope out settings handler:
			
			Settings settings = Settings.Handler;

			// The folder saved by Updater_OnInstall in an earlier run is handed to the new updater
			// here.
			updater = new Updater(Constants.PadUri, Constants.Version, "/update", settings["InstallTemporaryFolder"],
				WebProxy.GetProxy(Constants.PadUri));

			// Clearing the setting right after reading it means a saved folder is passed to the
			// updater only once.
			settings.Reset("InstallTemporaryFolder");
			updater.Update += new EventHandler(Updater_OnUpdate);
			updater.PadDownloadError += new InstallErrorEventHandler(Updater_OnPadDownloadError);
			updater.Install += new InstallEventHandler(Updater_OnInstall);
		}

		/// <summary>
		/// Clears the update component.
		/// </summary>

		public static void Clear() {
			// Removing fresh delegate instances works because delegates compare equal by target
			// and method.
			updater.Update -= new EventHandler(Updater_OnUpdate);
			updater.PadDownloadError -= new InstallErrorEventHandler(Updater_OnPadDownloadError);
			updater.Install -= new InstallEventHandler(Updater_OnInstall);
		}

		/// <summary>
		/// Checks if a newer version of AlmeLor is available.
		/// </summary>

		public static void Check() {
			// Always forced, so the CheckUpdates setting is ignored on this path.
			Check(true);
		}

		/// <summary>
		/// Checks if a newer version of AlmeLor is available.
		/// </summary>
		/// <param name="force">If true, the update check will be carried out even if the
		/// client is configured to skip such checks.</param>

		public static void Check(bool force) {
			// Without force, the CheckUpdates setting decides whether any check runs at all.
			if (force || Settings.Handler.GetBoolValue("CheckUpdates"))
				updater.CheckUpdate(force);
		}

		private static void Updater_OnUpdate(object sender, EventArgs e) {

			MainForm mainForm = EntryPoint.MainForm;

			if (mainForm == null)
				return;

			// Updater events may be raised off the UI thread, so the call is posted to the form's
			// thread with the same arguments.
			if (mainForm.InvokeRequired) {
				mainForm.BeginInvoke(new EventHandler(Updater_OnUpdate), new object[] {sender, e});
				return;
			}

			if (mainForm.IsQueueLocked) {
				mainForm.Enqueue(new EventHandler(Updater_OnUpdate), true, new object[] {sender, e});
				return;
			}

			using (mainForm.GetQueueLock(new EventHandler(Updater_OnUpdate))) {
				if (updater.UpdateRequired) {
					// An update is offered only when the download host matches the pad host,
					// ignoring case; otherwise the handler returns without any message.
					if (String.Compare(updater.PrimaryDownloadUrl.Host, Constants.PadUri.Host, true, CultureInfo.InvariantCulture) != 0) {
						return;
					}

					using (UpdateWizard updateWizard = new UpdateWizard()) {
						using (mainForm.QueueLock) {
							updateWizard.Show(EntryPoint.BestParentWindow, updater);
						}
					}
				} else {
					MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoUpdateAvailable], Constants.ApplicationDisplayName,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		private static void Updater_OnPadDownloadError(object sender, InstallErrorEventArgs e) {

			MainForm mainForm = EntryPoint.MainForm;

			if (mainForm == null)
				return;

			if (mainForm.InvokeRequired) {
				mainForm.BeginInvoke(new InstallErrorEventHandler(Updater_OnPadDownloadError), new object[] {sender, e});
				return;
			}

			if (mainForm.IsQueueLocked) {
				mainForm.Enqueue(new InstallErrorEventHandler(Updater_OnPadDownloadError), true, new object[] {sender, e});
				return;
			}

			using (mainForm.GetQueueLock(new InstallErrorEventHandler(Updater_OnPadDownloadError))) {
				// A failed pad download shows the same message as a check that found nothing
				// newer.
				MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NoUpdateAvailable], Constants.ApplicationDisplayName,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private static void Updater_OnInstall(object sender, InstallEventArgs e) {
			Settings.Handler["InstallTemporaryFolder"] = e.InstallTemporaryFolder;
		}

		/// <summary>
		/// Null until Prepare runs.
		/// </summary>
		private static Updater updater;
	}
}
