/*
 * Three UI-side helpers work over the shared Context.Current. RestoreController pauses the context
 * and splits a backup container into the settings file and temporary database and log copies. It
 * then lists the backup's accounts and, on Restore or Cancel, closes the restore, deletes the
 * temporary copies and resumes the context unless settings were replaced. SearchHelper keeps at
 * most one search form and sends each non-null result to MainFormHelper.GoTo. SessionHelper wraps
 * session state: connect and disconnect, prompts for a password or for going online, a 60-second
 * reconnect timer after lost contact, and messages for server disconnect reasons.
 */
namespace AlmeLor.Client.Helpers {
	using System;
	using System.Globalization;
	using System.IO;
	using Gardatra.IO;
	using AlmeLor.Configuration;
	using AlmeLor.PhotoSharing.Data;
	using AlmeLor.PhotoSharing.Data.Collections;
	using AlmeLor.PhotoSharing.Data.Controllers;

	// Classe permettant de restaurer la base de données d'une sauvegarde
	internal class RestoreController {
		/// <summary>
		/// Null when the backup held no database sub-file, and reset to null once Restore or Cancel
		/// has closed it.
		/// </summary>
		private AlmeLor.PhotoSharing.Data.Controllers.RestoreController controller;
		private AccountInfo currentAccount;
		private bool isOnline;
		/// <summary>
		/// Set only after a settings sub-file has been written; while true, Restore and Cancel
		/// leave the context paused.
		/// </summary>
		private bool restartNeeded;
		/// <summary>
		/// Holds every account of the backup database after construction, or an empty list when
		/// there is none; Restore passes this list to the controller.
		/// </summary>
		private AccountInfoIdedList selectedAccounts;

		/// <summary>
		/// Temporary copies extracted next to the backup file; the log path is always the database
		/// path plus ".log".
		/// </summary>
		private string backupDatabaseFilePath;
		private string backupDatabaseLogFilePath;

		private ImportTableProgressEventHandler importTableProgress;

		/// <summary>
		/// All parsing happens here. On success the context stays paused until Restore or Cancel;
		/// on failure the temporary files are removed, the context is resumed and the exception
		/// reaches the caller.
		/// </summary>
		public RestoreController(string backupFilePath) {
			this.Initialize(backupFilePath);
		}

		public AccountInfoIdedList SelectedAccounts {
			get { return selectedAccounts; }
		}

		public bool RestartNeeded {
			get { return restartNeeded; }
		}

		/// <summary>
		/// Whatever Restore does, the finally block unhooks the progress relay, closes and drops
		/// the controller, deletes both temporary copies and resumes the context when no restart is
		/// pending. Without a database in the backup it behaves exactly like Cancel.
		/// </summary>
		public void Restore() {
			if (controller == null) {
				Cancel();
				return;
			}

			controller.ImportTableProgress += new ImportTableProgressEventHandler(Controller_ImportTableProgress);

			try {
				controller.Restore(selectedAccounts);
			} finally {
				controller.ImportTableProgress -= new ImportTableProgressEventHandler(Controller_ImportTableProgress);

				controller.Close();
				controller = null;

				// The copies are deleted only after Close, so the controller has finished with
				// them.
				Gardatra.IO.File.Delete(backupDatabaseFilePath, true);
				Gardatra.IO.File.Delete(backupDatabaseLogFilePath, true);

				if (!restartNeeded) Context.Current.Invoke(new Data.VoidDelegate(ResumeContext));
			}
		}

		/// <summary>
		/// Re-raises the controller's progress with this object as sender, for subscribers of
		/// ImportTableProgress.
		/// </summary>
		private void Controller_ImportTableProgress(Object sender, ImportTableProgressEventArgs e) {
			if (importTableProgress != null) importTableProgress(this, e);
		}

		/// <summary>
		/// Can be called even when the controller is already closed; unlike Restore, it resumes the
		/// context before deleting the temporary copies.
		/// </summary>
		public void Cancel() {
			if (controller != null) {
				controller.Close();
				controller = null;
			}

			if (!restartNeeded) Context.Current.Invoke(new Data.VoidDelegate(ResumeContext));

			Gardatra.IO.File.Delete(backupDatabaseFilePath, true);
			Gardatra.IO.File.Delete(backupDatabaseLogFilePath, true);
		}

		/// <summary>
		/// Synchronized accessors lock on the instance while changing the handler list.
		/// </summary>
		public event ImportTableProgressEventHandler ImportTableProgress {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { importTableProgress += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { importTableProgress -= value; }
		}

		/// <summary>
		/// The account and online state are captured before pausing, so ResumeContext can later
		/// reopen the same account with the same connectivity.
		/// </summary>
		private void Initialize(String backupFilePath) {
			if (SessionHelper.IsSessionOpen) {
				currentAccount = Context.Current.Session.AccountInfo;
			} else {
				currentAccount = null;
			}

			isOnline = SessionHelper.IsOnline;

			Context.Current.Invoke(new Data.VoidDelegate(PauseContext));

			try {
				// Derived from "AlmeLor.odb" in the backup's folder with a ".tmp" extension, so
				// the extracted database sits beside the backup file.
				backupDatabaseFilePath = Gardatra.IO.File.GetTemporaryFilePath(System.IO.Path.Combine(Path.GetDirectoryName(backupFilePath), "AlmeLor.odb"), ".tmp", TemporaryFileOptions.UseExistingFiles);
				backupDatabaseLogFilePath = backupDatabaseFilePath + ".log";

				using (FileStream backupStream = new FileStream(backupFilePath, FileMode.Open, FileAccess.Read)) {
					// The 16-byte header holds the signature in bytes 0-3, a version that must be
					// 1 in bytes 4-7, a field that must be 0 in bytes 8-11 and the sub-file count
					// in bytes 12-15.
					Byte[] headerBlock = new Byte[16];
					backupStream.Read(headerBlock, 0, 16);

					// A wrong signature raises InvalidOperationException, while an unexpected
					// version or flag raises NotSupportedException.
					if (System.Text.Encoding.ASCII.GetString(headerBlock, 0, 4) != "PVBK") {
						throw new InvalidOperationException();
					}
					if (BitConverter.ToInt32(headerBlock, 4) != 1) {
						throw new NotSupportedException();
					}
					if (BitConverter.ToInt32(headerBlock, 8) != 0) {
						throw new NotSupportedException();
					}

					Int32 fileCount = BitConverter.ToInt32(headerBlock, 12);
					// Each sub-file is a 12-byte header, with the type in bytes 0-3 and the Int64
					// length in bytes 4-11, followed by that many data bytes. A count of 3 runs
					// the loop three times; a count of 0 or less skips it.
					while (fileCount-- > 0) {
						headerBlock = new Byte[12];
						backupStream.Read(headerBlock, 0, 12);

						BackupSubFileType type = (BackupSubFileType)BitConverter.ToInt32(headerBlock, 0);
						Int64  length = BitConverter.ToInt64 (headerBlock, 4);

						switch (type) {
							case BackupSubFileType.Settings:
								// Settings are buffered in memory and rewound so they can be
								// parsed as XML from the start; the length is cast to Int32 for
								// the buffer capacity.
								using (MemoryStream settingsStream = new MemoryStream((Int32)length)) {
									StreamUtility.CopyLength(settingsStream, backupStream, length);
									settingsStream.Position = 0;

									RestoreSettings(settingsStream);
									restartNeeded = true;
								}
								break;

							case BackupSubFileType.Database:
								RestoreFile(backupStream, length, backupDatabaseFilePath);
								break;

							case BackupSubFileType.DatabaseLog:
								RestoreFile(backupStream, length, backupDatabaseLogFilePath);
								break;

							default:
								// Unknown types are skipped by seeking past their data, so the
								// next sub-file header is read from the right position.
								backupStream.Seek(length, SeekOrigin.Current);
								break;
						}
					}
				}

				PrepareRestoreAccounts();
			} catch {
				Gardatra.IO.File.Delete(backupDatabaseFilePath, true);
				Gardatra.IO.File.Delete(backupDatabaseLogFilePath, true);

				Context.Current.Invoke(new Data.VoidDelegate(ResumeContext));

				throw;
			}
		}

		/// <summary>
		/// Wrapped as a VoidDelegate so Context.Current.Invoke can run it.
		/// </summary>
		private void PauseContext() {
			Context.Current.PauseContext();
		}

		/// <summary>
		/// Reopens the live database path with the account and online flag captured in Initialize.
		/// </summary>
		private void ResumeContext() {
			Context.Current.ResumeContext(Constants.DatabaseFilePath, currentAccount, isOnline);
		}

		/// <summary>
		/// FileMode.Create overwrites an existing copy. Exactly fileLength bytes are copied,
		/// leaving the stream at the next sub-file header.
		/// </summary>
		private static void RestoreFile(Stream stream, Int64 fileLength, String filePath) {
			using (FileStream dest = new FileStream(filePath, FileMode.Create, FileAccess.Write)) {
				StreamUtility.CopyLength(dest, stream, fileLength);
			}
		}

		/// <summary>
		/// The XML is loaded with no resolver, so no external resources are fetched. Both proxy
		/// password values pass through DataTransform.Encrypt before the document overwrites the
		/// local settings file, and the current settings handler is closed first.
		/// </summary>
		private static void RestoreSettings(Stream settingsStream) {
			String settingsFilePath = Constants.GetPath(SpecialPath.LocalApplicationSettingsFile);

			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.XmlResolver = null;
			doc.Load(settingsStream);
			System.Xml.XmlAttribute attrib = doc.SelectSingleNode("/settings/parameter[@name='ProxyPassword']/@value") as System.Xml.XmlAttribute;
			if (attrib != null) attrib.Value = Gardatra.Security.Cryptography.DataTransform.Encrypt(attrib.Value);
			attrib = doc.SelectSingleNode("/settings/parameter[@name='P2PProxyPassword']/@value") as System.Xml.XmlAttribute;
			if (attrib != null) attrib.Value = Gardatra.Security.Cryptography.DataTransform.Encrypt(attrib.Value);

			Settings.CloseHandler();
			doc.Save(settingsFilePath);
		}

		/// <summary>
		/// Without an extracted database the controller stays null and the account list is empty.
		/// </summary>
		private void PrepareRestoreAccounts() {
			if (Gardatra.IO.File.Exists(backupDatabaseFilePath)) {
				controller = Context.Current.RestoreDatabase(Constants.DatabaseFilePath, backupDatabaseFilePath);

				selectedAccounts = new AccountInfoIdedList(controller.Accounts);
			} else {
				selectedAccounts = new AccountInfoIdedList();
			}
		}
	}

	// Classe permettant de gérer les recherches d'étiquettes et d'événements
	public sealed class SearchHelper {
		/// <summary>
		/// Single shared form, null whenever no search form is open.
		/// </summary>
		private static AlmeLor.Client.Forms.SearchEventForm searchEvent;

		private SearchHelper() {
		}

		/// <summary>
		/// Reads false when no form exists; setting it then does nothing.
		/// </summary>
		public static Boolean Visible {
			get {
				if (searchEvent == null) return false;

				return searchEvent.Visible;
			}
			set {
				if (searchEvent != null) searchEvent.Visible = value;
			}
		}

		/// <summary>
		/// The first call builds the form under a wait cursor and hooks its events; later calls
		/// just focus the open form.
		/// </summary>
		public static void Show() {
			if (searchEvent == null) {
				using (EntryPoint.MainForm.WaitCursor) {
					searchEvent = new AlmeLor.Client.Forms.SearchEventForm();
					searchEvent.Closed += new EventHandler(searchEvent_Closed);
					searchEvent.SearchResult += new AlmeLor.Client.Forms.SearchResultEventHandler(searchEvent_SearchResult);
				}
				searchEvent.Show();
			} else {
				searchEvent.Focus();
			}
		}

		/// <summary>
		/// Unhooks both handlers and clears the field, so the next Show builds a fresh form.
		/// </summary>
		private static void searchEvent_Closed(Object sender, EventArgs e) {
			searchEvent.Closed -= new EventHandler(searchEvent_Closed);
			searchEvent.SearchResult -= new AlmeLor.Client.Forms.SearchResultEventHandler(searchEvent_SearchResult);
			searchEvent = null;
		}

		/// <summary>
		/// A null result is ignored.
		/// </summary>
		private static void searchEvent_SearchResult(Object sender, AlmeLor.Client.Forms.SearchResultEventArgs e) {
			if (e.Result != null) MainFormHelper.GoTo(e.Result);
		}

		public static void Clear() {
			if (searchEvent != null) searchEvent.Clear();
		}
	}

	// Classe de gestion des sessions
	internal sealed class SessionHelper {
		public delegate void ServerDisconnectReasonDelegate(ServerDisconnectReason reason);

		/// <summary>
		/// Created lazily by Reconnect and discarded by Clean.
		/// </summary>
		private static System.Timers.Timer timerReconnect;
		private static Boolean workOffline = false;

		private SessionHelper() {}

		/// <summary>
		/// True disconnects and blocks automatic reconnection; false starts a connection attempt.
		/// </summary>
		public static Boolean WorkOffline {
			get { return workOffline; }
			set {
				workOffline = value;

				if (workOffline) {
					Disconnect();
				} else {
					Connect();
				}
			}
		}

		public static Session Session {
			get {
				Context context = Context.Current;
				if (context == null) return null;
				return context.Session;
			}
		}

		public static Boolean IsOnline {
			get { return (Context.Current != null && Context.Current.SessionState == SessionState.Connected); }
		}

		/// <summary>
		/// Unlike IsOnline, this and SessionState need Context.Current to be non-null.
		/// </summary>
		public static Boolean IsSessionOpen {
			get { return (Context.Current.SessionState != SessionState.Closed); }
		}

		public static SessionState SessionState {
			get { return Context.Current.SessionState; }
		}

		/// <summary>
		/// Disconnects before closing the session, then cancels thumbnail loading.
		/// </summary>
		public static void CloseSession() {
			Disconnect();

			Context context = Context.Current;
			if (context != null) context.CloseSession();

			PhotoHelper.CancelLoadThumbnails();
		}

		/// <summary>
		/// The dialog preselects the current session's account, or else the first known account. On
		/// OK with an account chosen, the old session is disconnected and closed, the choice
		/// becomes the default and the new session connects with the entered password.
		/// </summary>
		public static void ChangeSession() {
			MainForm mainForm = EntryPoint.MainForm;
			Context context = Context.Current;
			if (mainForm == null || context == null) return;

			// On récupère les info du compte actuel si possible
			AccountInfo account = null;
			if (Session != null) {
				account = Session.AccountInfo;
			} else if (context != null) {
				foreach (AccountInfo a in context.Accounts) {
					account = a;
					break;
				}
			}

			using (Gardatra.Windows.Forms.CursorHandler waitCursor = mainForm.WaitCursor) {
				using (mainForm.QueueLock) {
					using (Client.Forms.ChooseAccountForm f = new Client.Forms.ChooseAccountForm(account, true)) {
						// Restores the normal cursor before the modal dialog appears.
						waitCursor.Reset();
						if (f.ShowDialog(mainForm) == System.Windows.Forms.DialogResult.OK) {
							account = f.SelectedAccount;
							if (account == null) return;

							Disconnect();
							if (context.Session != null) context.CloseSession();
							AccountHelper.SetDefaultAccount(account);
							context.OpenSession(account);
							SessionHelper.Connect(f.Password, f.RemindPassword);
						}
					}
				}
			}
		}

		// Attend la fin de la tentative de connexion au serveur
		public static void EnsureIsNotConnecting() {
			// Returns at once unless a connection attempt is running; otherwise shows a waiting
			// form that only polls GetConnectResult.
			if (Context.Current.SessionState != SessionState.Connecting) return;

			MainForm mainForm = EntryPoint.MainForm;
			if (mainForm == null) return;

			using (mainForm.QueueLock) {
				AlmeLor.Client.Forms.WaitingForm.Show(EntryPoint.BestParentWindow, null, new Data.ReturnDialogResultVoidDelegate(GetConnectResult), Messages.Message[ResMainWindow.ConnectingMessage], true);
			}
		}

		// Demande à l'utilisateur s'il souhaite se connecter au serveur
		public static Boolean EnsureIsOnline() {
			// While the GoOnline alert is enabled, the user is asked. Ticking "do not show"
			// disables the alert and stores the answer as ConnectIfNeeded, and later calls reuse
			// that value. A stored "no" only shows the not-online message. The result is whether
			// the session ended up connected.
			if (Context.Current.SessionState == SessionState.Connected) return true;

			MainForm mainForm = EntryPoint.MainForm;
			if (mainForm == null) return false;

			Settings settings = Settings.Handler;
			Boolean connectIfNeeded;

			if (settings.GetAlert(Settings.Alert.GoOnline)) {
				Boolean doNotShow = false;
				using (mainForm.QueueLock) {
					connectIfNeeded = Forms.InformationBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.WorkOnlineMessage], Constants.ApplicationDisplayName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, ref doNotShow) == System.Windows.Forms.DialogResult.Yes;
				}

				if (doNotShow) {
					settings.SetAlert(Settings.Alert.GoOnline, false);
					settings.SetBoolValue("ConnectIfNeeded", connectIfNeeded);
				}
			} else {
				connectIfNeeded = settings.GetBoolValue("ConnectIfNeeded");

				if (!connectIfNeeded) {
					using (mainForm.QueueLock) {
						System.Windows.Forms.MessageBox.Show(EntryPoint.BestParentWindow, Messages.Message[ResMainWindow.NotOnlineMessage], Constants.ApplicationDisplayName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					}
				}
			}

			if (!connectIfNeeded) return false;

			using (mainForm.QueueLock) {
				Client.Forms.WaitingForm.Show(EntryPoint.BestParentWindow, new Data.VoidDelegate(Connect), new Data.ReturnDialogResultVoidDelegate(GetConnectResult), Messages.Message[ResMainWindow.ConnectingMessage], true);
			}

			return (Context.Current.SessionState == SessionState.Connected);
		}

		public static void ListenStart() {
			Context.Current.SessionStateChanged += new SessionStateEventHandler(Current_SessionStateChanged);
			Context.Current.ErrorOccurred += new ExceptionEventHandler(Context_ErrorOccurred);
		}

		public static void ListenStop() {
			Context.Current.ErrorOccurred -= new ExceptionEventHandler(Context_ErrorOccurred);
			Context.Current.SessionStateChanged -= new SessionStateEventHandler(Current_SessionStateChanged);
		}

		/// <summary>
		/// None while connecting, OK when connected, Cancel for any other state and Abort when no
		/// context exists.
		/// </summary>
		public static System.Windows.Forms.DialogResult GetConnectResult() {
			if (Context.Current == null) return System.Windows.Forms.DialogResult.Abort;
			switch (Context.Current.SessionState) {
				case SessionState.Connecting:
					return System.Windows.Forms.DialogResult.None;
				case SessionState.Connected:
					return System.Windows.Forms.DialogResult.OK;
				default:
					return System.Windows.Forms.DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Uses the stored password and remembers it only when it is non-empty; an empty password
		/// makes the private overload prompt for one.
		/// </summary>
		public static void Connect() {
			if (Session == null) return;

			String password = Session.AccountInfo.Password;
			Connect(password, (password != null && password.Length != 0));
		}

		public static void Connect(String password, Boolean remindPassword) {
			Connect(password, remindPassword, false);
		}

		/// <summary>
		/// Acts only while connecting or connected.
		/// </summary>
		public static void Disconnect() {
			if (Context.Current.SessionState == SessionState.Connecting || Context.Current.SessionState == SessionState.Connected) {
				Context.Current.Session.Disconnect();
			}
		}

		public static void CheckConnection() {
			if (Context.Current.SessionState == SessionState.Connecting || Context.Current.SessionState == SessionState.Connected) {
				Context.Current.Session.CheckConnection();
			}
		}

		/// <summary>
		/// Stops and discards the reconnect timer, so the next Reconnect builds a new one and
		/// connects at once.
		/// </summary>
		public static void Clean() {
			if (timerReconnect != null) {
				timerReconnect.Stop();
				timerReconnect.Elapsed -= new System.Timers.ElapsedEventHandler(timerReconnect_Elapsed);
				timerReconnect = null;
			}
		}

		/// <summary>
		/// When the main form's queue is locked, the call re-enqueues itself with the same reason
		/// and returns. Otherwise it shows one message per reason, and unlisted reasons return
		/// silently.
		/// </summary>
		public static void NotifyDisconnectReason(ServerDisconnectReason reason) {
			MainForm mainForm = EntryPoint.MainForm;
			if (mainForm == null) return;

			if (mainForm.IsQueueLocked) {
				mainForm.Enqueue(new ServerDisconnectReasonDelegate(NotifyDisconnectReason), true, reason);
				return;
			}
			using (mainForm.GetQueueLock(new ServerDisconnectReasonDelegate(NotifyDisconnectReason))) {
				Settings settings = Settings.Handler;
				Settings.Alert alert;
				String message;
				System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
				Data.VoidDelegate d = null;

				switch (reason) {
					case ServerDisconnectReason.SameAccount:
						alert = Settings.Alert.LogonElsewhere;
						message = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.LogonElsewhereMessage], Constants.ApplicationDisplayName);
						break;
					case ServerDisconnectReason.Maintenance:
						alert = Settings.Alert.Maintenance;
						message = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.MaintenanceMessage], Constants.ApplicationDisplayName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						break;
					case ServerDisconnectReason.InternalError:
					case ServerDisconnectReason.WrongLogon:
						alert = Settings.Alert.None;
						message = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.AccountNotFoundMessage], Constants.ApplicationDisplayName);
						break;
					case ServerDisconnectReason.UpdateNeeded:
						alert = Settings.Alert.None;
						buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
						message = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.VersionNoLongerSupportedMessage], Constants.ApplicationDisplayName);
						d = new Data.VoidDelegate(UpdateHelper.Check);
						break;
					default:
						return;
				}

				System.Windows.Forms.DialogResult result;

				// Reasons tied to an alert show a box only while that alert is enabled, then save
				// the alert as the negation of the returned flag; when disabled, the result is
				// taken as OK.
				if (alert != Settings.Alert.None) {
					Boolean doNotShow = settings.GetAlert(alert);
					if (doNotShow) {
						result = Forms.InformationBox.Show(EntryPoint.BestParentWindow, message, Constants.ApplicationDisplayName, buttons, System.Windows.Forms.MessageBoxIcon.Information, ref doNotShow);
						settings.SetAlert(alert, !doNotShow);
					} else {
						result = System.Windows.Forms.DialogResult.OK;
					}
				} else {
					result = System.Windows.Forms.MessageBox.Show(EntryPoint.BestParentWindow, message, Constants.ApplicationDisplayName, buttons, System.Windows.Forms.MessageBoxIcon.Information);
				}

				// Only the UpdateNeeded case sets d, so only a Yes there posts UpdateHelper.Check
				// to the main form.
				if (result == System.Windows.Forms.DialogResult.Yes && d != null) mainForm.BeginInvoke(d);
			}
		}

		/// <summary>
		/// An empty password opens the account dialog, and cancelling it ends the attempt.
		/// Connection begins only from the Disconnected state, optionally blocking until the
		/// asynchronous connect finishes. All exceptions are swallowed.
		/// </summary>
		private static void Connect(String password, Boolean remindPassword, Boolean waitCompletion) {
			try {
				Context context = Context.Current;
				if (password == null || password.Length == 0) {
					MainForm mainForm = EntryPoint.MainForm;
					if (mainForm == null || context == null) return;

					// On récupère les info du compte actuel si possible
					AccountInfo account = null;
					if (Session != null) {
						account = Session.AccountInfo;
					} else if (context != null) {
						foreach (AccountInfo a in context.Accounts) {
							account = a;
							break;
						}
					}

					using (Gardatra.Windows.Forms.CursorHandler waitCursor = mainForm.WaitCursor) {
						using (mainForm.QueueLock) {
							using (Client.Forms.ChooseAccountForm f = new Client.Forms.ChooseAccountForm(account, false)) {
								waitCursor.Reset();
								if (f.ShowDialog(mainForm) == System.Windows.Forms.DialogResult.OK) {
									password = f.Password;
									remindPassword = f.RemindPassword;
								} else {
									return;
								}
							}
						}
					}
				}

				if (context.SessionState == SessionState.Disconnected) {
					IAsyncResult connectAsyncResult = context.Session.BeginConnect(password, remindPassword, new AsyncCallback(ConnectCallback), null);
					if (waitCompletion) connectAsyncResult.AsyncWaitHandle.WaitOne();
				}
			} catch {
			}
		}

		/// <summary>
		/// The first call builds a stopped 60000 ms timer and connects immediately. If that attempt
		/// also loses contact, the timer now exists and is started, so the next attempt comes 60
		/// seconds later. Success calls Clean.
		/// </summary>
		private static void Reconnect() {
			if (timerReconnect == null) {
				timerReconnect = new System.Timers.Timer(60000);
				timerReconnect.Elapsed += new System.Timers.ElapsedEventHandler(timerReconnect_Elapsed);
				timerReconnect.Stop();
				Connect();
			} else {
				timerReconnect.Start();
			}
		}

		/// <summary>
		/// Errors from EndConnect are swallowed; the outcome arrives through SessionStateChanged.
		/// </summary>
		private static void ConnectCallback(IAsyncResult asyncResult) {
			try {
				Context.Current.Session.EndConnect(asyncResult);
			} catch {
			}
		}

		/// <summary>
		/// Runs on a timer thread; stopping makes each start fire once, and Connect is posted
		/// through the context unless the user chose to work offline.
		/// </summary>
		private static void timerReconnect_Elapsed(Object sender, System.Timers.ElapsedEventArgs e) {
			timerReconnect.Stop();
			Context context = Context.Current;
			if (!workOffline && context != null) context.BeginInvoke(new Data.VoidDelegate(Connect));
		}

		private static void Context_ErrorOccurred(Object sender, ExceptionEventArgs e) {
			AlmeLor.Diagnostics.LogUtility.WriteConnectionError(e.Range, e.Exception);
		}

		/// <summary>
		/// Reconnects only after lost contact from an open session while online work is wanted, and
		/// not for the four reasons NotifyDisconnectReason reports to the user. Reaching Connected
		/// clears the timer.
		/// </summary>
		private static void Current_SessionStateChanged(Object sender, SessionStateEventArgs e) {
			try {
				EntryPoint.MainForm.UpdateSessionState(e.PreviousState, e.NewState, e.Reason, e.ServiceDisconnectReason);

				if (!workOffline && e.Reason == ChangeReason.NoContact && e.NewState == SessionState.Disconnected && e.PreviousState != SessionState.Closed && e.ServiceDisconnectReason != ServerDisconnectReason.WrongLogon && e.ServiceDisconnectReason != ServerDisconnectReason.SameAccount && e.ServiceDisconnectReason != ServerDisconnectReason.InternalError && e.ServiceDisconnectReason != ServerDisconnectReason.UpdateNeeded) {
					Reconnect();
				} else if (e.NewState == SessionState.Connected) //Connexion réussie !
				{
					Clean();
				}
			} catch (Exception ex) {
				MainFormHelper.ReportError(ex);
			}
		}
	}
}
