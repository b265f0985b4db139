/*
 * Static helpers for the main window: quota alerts, navigation to authors, events, submissions and
 * photos, header and view-mode refresh, culture setup, error logging and folder checks. Methods
 * that show dialogs first check the main form's delegate queue. If it is locked, they re-enqueue
 * themselves to run later. Otherwise they hold the queue lock while the dialog is open. The quota
 * state kept in a static field persists across calls, so each quota level alerts at most once per
 * process.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Windows.Forms;

using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Configuration;
using AlmeLor.Diagnostics;
using AlmeLor.Client.Forms;

using Gardatra.IO;
using Gardatra.Threading;
using Gardatra.Processes;
using Gardatra.Drawing;
using Gardatra.Windows.Forms;
using AccessRights = Gardatra.IO.AccessRights;

namespace AlmeLor.Client.Helpers
{
	internal sealed class MainFormHelper
	{
		private MainFormHelper()
		{
		}

		private static MainForm MainForm
		{
			get { return EntryPoint.MainForm; }
		}

		/// <summary>
		/// Records the highest quota level already reported; it only moves upward here, from None
		/// to Warning to Exceeded.
		/// </summary>
		private enum QuotaStatus
		{
			None = 0,
			Warning = 1,
			Exceeded = 2,
		}
		private static QuotaStatus quotaStatus = QuotaStatus.None;

		/// <summary>
		/// Lets UpdateQuotaStatus enqueue itself together with its reason argument when the queue
		/// is locked.
		/// </summary>
		public delegate void UpdateQuotaStatusDelegate( QuotaEventReason reason );
		public static void UpdateQuotaStatus( QuotaEventReason reason )
		{
			MainForm mainForm = EntryPoint.MainForm;
			if( mainForm == null )
				return;

			// Another operation owns the UI queue, so the call is deferred and replayed later with
			// the same reason.
			if( mainForm.IsQueueLocked )
			{
				mainForm.Enqueue( new UpdateQuotaStatusDelegate( UpdateQuotaStatus ), true, reason );
			}
			else
			{
				using( DelegateQueueLock dql = mainForm.QueueLock )
				{
					Settings settings = Settings.Handler;

					bool showSettings = false;
					bool ignoreInSessionAlert = false;
					switch( reason )
					{
						// The exceeded alert appears only on the first transition into Exceeded
						// and only if the quota alert is enabled. The dialog's ref flag is stored
						// negated, so ticking it disables future quota alerts.
						case QuotaEventReason.AccountSpaceLimitReached:
							if( quotaStatus != QuotaStatus.Exceeded && settings.GetAlert( Settings.Alert.Quota ) )
							{
								showSettings = ( InformationBox.Show( mainForm, Messages.Message[ ResMainWindow.QuotaErrorMessage ], Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, ref ignoreInSessionAlert ) == DialogResult.Yes );
								settings.SetAlert( Settings.Alert.Quota, !ignoreInSessionAlert );
							}
							quotaStatus = QuotaStatus.Exceeded;
							break;
						case QuotaEventReason.AccountSpaceLimitWarning:
							// A warning is only shown from None; after an exceeded event, a later
							// warning neither alerts nor downgrades the state.
							if( quotaStatus == QuotaStatus.None )
							{
								if( settings.GetAlert( Settings.Alert.Quota ) )
								{
									showSettings = ( InformationBox.Show( mainForm, Messages.Message[ ResMainWindow.QuotaWarningMessage ], Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Information, ref ignoreInSessionAlert ) == DialogResult.Yes );
									settings.SetAlert( Settings.Alert.Quota, !ignoreInSessionAlert );
								}
								quotaStatus = QuotaStatus.Warning;
							}
							break;
					}

					// A Yes answer in either alert opens the settings dialog directly on the cache
					// configuration sheet.
					if( showSettings )
					{
						using( SettingsForm frm = new SettingsForm() )
							frm.ShowDialog( mainForm, typeof( AlmeLor.Client.Controls.ConfigurationSheets.CacheConfigurationSheet ) );
					}
				}
			}
		}

		/// <summary>
		/// Resolves the ids through the session's lookups, then navigates to the most specific item
		/// found. A photo is searched in the submission if there is one, otherwise across the
		/// event's submissions, and the first match wins. For example, if the photo and the event
		/// both resolve, the photos are browsed in the event starting at that photo.
		/// </summary>
		public static void GoTo( Guid authorId, Guid eventId, Guid submissionId, Guid photoId )
		{
			Context context = Context.Current;
			if( context == null || context.SessionState == SessionState.Disconnected )
				return;

			Session session = context.Session;
			IAuthor author = session.ContactList.Authors[ authorId ];
			Event evt = session.Events[ eventId ];
			Submission submission = session.Submissions[ submissionId ];
			Photo photo = null;

			if( submission != null )
				photo = submission.GetPhoto( photoId );
			else if( evt != null )
			{
				foreach( Submission sub in evt.Submissions )
				{
					photo = sub.GetPhoto( photoId );
					if( photo != null )
						break;
				}
			}

			if( photo != null )
			{
				if( evt != null )
					GoTo( photo, evt );
				else if( submission != null )
					GoTo( photo, submission );
			}
			else
			{
				if( submission != null )
				{
					if( evt != null )
						GoTo( submission, evt );
					else
						GoTo( submission, author );
				}
				else if( evt != null )
					GoTo( evt, author );
				else if( author != null )
					GoTo( author );
			}
		}
		public static void GoTo( object item )
		{
			GoTo( item, null );
		}
		/// <summary>
		/// Photos open the browser in the parent event or submission, falling back to the photo's
		/// own submission. Submissions and events are revealed in the tree and also browsed when
		/// the "BrowseOnLinks" setting is on and Ctrl is not held, so Ctrl-click only selects.
		/// </summary>
		public static void GoTo( object item, object parentItem )
		{
			MainForm mainForm = EntryPoint.MainForm;
			IAuthor author = item as IAuthor;
			Event evt = item as Event;
			Submission submission = item as Submission;
			Photo photo = item as Photo;

			Event parentEvt = parentItem as Event;
			Submission parentSub = parentItem as Submission;

			if( photo != null )
			{
				if( parentEvt != null )
					PhotoContainerHelper.BrowsePhotos( parentEvt, photo );
				else if( parentSub != null )
					PhotoContainerHelper.BrowsePhotos( parentSub, photo );
				else
					PhotoContainerHelper.BrowsePhotos( photo.Submission, photo );
			}
			else if( submission != null )
			{
				mainForm.Trees.EnsureSubmissionVisible( submission, parentItem );
				if( Settings.Handler.GetBoolValue( "BrowseOnLinks" ) && ( ( Control.ModifierKeys & Keys.Control ) == 0 ) )
					PhotoContainerHelper.BrowsePhotos( submission, null );
			}
			else if( evt != null )
			{
				mainForm.Trees.EnsureEventVisible( evt );
				if( Settings.Handler.GetBoolValue( "BrowseOnLinks" ) && ( ( Control.ModifierKeys & Keys.Control ) == 0 ) )
					PhotoContainerHelper.BrowsePhotos( evt, null );
			}
			else if( author != null )
				mainForm.Trees.EnsureAuthorVisible( author );
		}

		/// <summary>
		/// The working set is trimmed only while the window is minimized, after a full collection
		/// has released what it can.
		/// </summary>
		public static void MinimizeMemory()
		{
			GC.Collect();
			if( MainForm.WindowState == FormWindowState.Minimized )
				Process.Current.MinimizeWorkingSet();
		}

		/// <summary>
		/// Refills the header under BeginUpdate/EndUpdate. Each view's context menu fills in the
		/// details and reports whether its item could be shown.
		/// </summary>
		public static void UpdateHeader( TasksHeaderControl headerView )
		{
			if( Context.Current == null )
				return;

			headerView.BeginUpdate();
			bool showHome;
			try
			{
				headerView.Clear();
				headerView.ShowImageBorder = false;

				headerView.BackColor = UIColors.HeaderLeft;
				headerView.GradientBackColor = UIColors.HeaderRight;
				headerView.ForeColor = UIColors.HeaderText;
				headerView.DetailNameColor = UIColors.HeaderDetailName;
				headerView.LinkColor = UIColors.HeaderLink;
				headerView.ActiveLinkColor = UIColors.HeaderLink;
				headerView.DisabledLinkColor = UIColors.HeaderDisabledLink;
				headerView.VisitedLinkColor = UIColors.HeaderVisitedLink;

				switch( MainForm.Mode )
				{
					case ViewMode.Home:
					case ViewMode.Downloads:
					case ViewMode.NetworkActivity:
						showHome = true;
						Controls.Menus.HomeContextMenu.Current.SetHeaderInformation( headerView );
						break;

					case ViewMode.Submission:
						showHome = Controls.Menus.SubmissionContextMenu.Current.SetHeaderInformation( headerView );
						break;

					case ViewMode.OwnerSubmission:
						showHome = Controls.Menus.SubmissionContextMenu.Current.SetHeaderInformation( headerView );
						break;

					case ViewMode.Event:
						showHome = Controls.Menus.EventContextMenu.Current.SetHeaderInformation( headerView );
						break;

					case ViewMode.Contact:
						showHome = Controls.Menus.ContactContextMenu.Current.SetHeaderInformation( headerView );
						break;

					case ViewMode.User:
						showHome = Controls.Menus.UserContextMenu.Current.SetHeaderInformation( headerView );
						break;

					case ViewMode.MailInvitation:
					case ViewMode.PendingInvitation:
					case ViewMode.IncomingInvitation:
						showHome = Controls.Menus.InvitationContextMenu.Current.SetHeaderInformation( headerView );
						break;

					case ViewMode.Month:
					case ViewMode.Year:
						showHome = Controls.Menus.PhotoGroupContextMenu.Current.SetHeaderInformation( headerView );
						break;

					default:
						showHome = false;
						break;
				}
			}
			catch( Exception )
			{
				showHome = false;
			}
			finally
			{
				headerView.EndUpdate();
			}

			// SetHome is posted with BeginInvoke, so the mode switch runs after the current call
			// returns rather than re-entering header updates.
			if( !showHome )
				MainForm.BeginInvoke( new VoidDelegate( MainForm.SetHome ) );
		}
		/// <summary>
		/// Returns the mode actually applied, which may differ from the one requested. While
		/// disconnected, only Home, Downloads and NetworkActivity are kept, and every other mode
		/// becomes Home.
		/// </summary>
		public static ViewMode UpdateViewMode( ViewMode value )
		{
			MainForm mainForm = EntryPoint.MainForm;
			Control ctrl;

			if( Context.Current.SessionState == SessionState.Disconnected )
			{
				switch( value )
				{
					case ViewMode.Home:
					case ViewMode.Downloads:
					case ViewMode.NetworkActivity:
						break;

					default:
						value = ViewMode.Home;
						break;
				}
			}

			switch( value )
			{
				case ViewMode.Home:
					ctrl = mainForm.HomePage;
					break;

				case ViewMode.Downloads:
					ctrl = mainForm.DownloadsPage;
					break;

				case ViewMode.NetworkActivity:
					ctrl = mainForm.NetworkActivityPage;
					break;

				case ViewMode.MailInvitation:
				case ViewMode.PendingInvitation:
					ctrl = mainForm.PendingInvitationView;
					break;
	
				case ViewMode.IncomingInvitation:
					ctrl = mainForm.IncomingInvitationView;
					break;

				case ViewMode.Submission:
				case ViewMode.OwnerSubmission:
				case ViewMode.Event:
					ctrl = mainForm.PhotoView;
					break;

				case ViewMode.Contact:
				case ViewMode.User:
					IAuthor author = MainForm.SelectedTree.SelectedAuthor;
					// The placeholder view is used when no author is selected, the author has no
					// submissions, or hidden nodes are not shown and no photo is visible.
					if( author == null || author.Submissions.Count == 0 || ( !Settings.Handler.GetBoolValue( "ShowHiddenNodes" ) && author.GetPhotoSummary().VisibleCount == 0 ) )
						ctrl = mainForm.NoEventView;
					else
						ctrl = mainForm.EventView;
					break;

				case ViewMode.Month:
				case ViewMode.Year:
					ctrl = mainForm.EventView;
					break;

				default:
					value = ViewMode.Home;
					ctrl = mainForm.HomePage;
					break;
			}

			UIHelper.BringToFront( ctrl );
			return value;
		}
		/// <summary>
		/// Applies the saved language and then copies it to the UI culture. An invalid saved name
		/// makes CultureInfo throw, so the default value is tried next. If that also fails, the
		/// current culture stays as it is.
		/// </summary>
		public static void Prepare()
		{
			Settings settings = Settings.Handler;
			try
			{
				if( settings[ "Language" ].Length != 0 )
					Application.CurrentCulture = new CultureInfo( settings[ "Language" ] );
			}
			catch
			{
				try
				{
					if( settings.GetDefaultValue( "Language" ).Length != 0 )
						Application.CurrentCulture = new CultureInfo( settings.GetDefaultValue( "Language" ) );
				}
				catch {}
			}

			Thread.CurrentThread.CurrentUICulture = Application.CurrentCulture;
		}
		/// <summary>
		/// Writes the application state and the exception to an error log and finalizes the report.
		/// Any failure while reporting is swallowed, so reporting never raises a second exception.
		/// </summary>
		public static void ReportError( Exception ex )
		{
			try
			{
				Log log = new Log( Constants.GetPath( SpecialPath.LocalApplicationSettings ), "AlmeLor", Log.LogType.Error, "MainForm" );
				
				LogUtility.WriteState( log );

				string reportTitle = "An error occurred in AlmeLor";
				log.WriteError( "MainForm", reportTitle, ex );

				LogUtility.FinalizeReport( log, LogReportFlags.None );
			}
			catch {}
		}

		public static void CheckFolders()
		{
			// Each folder is added before checking and removed only after it exists and its rights
			// equal exactly Create|Delete. Any exception therefore leaves it listed as
			// inaccessible.
			ArrayList inaccessibleFolders = new ArrayList();

			// User storage folder...
			try
			{
				string fld = Constants.GetPath( SpecialPath.UserStorageFolder );
				inaccessibleFolders.Add( fld );

				if( !Folder.Exists( fld ) )
					Directory.CreateDirectory( fld );
				if( Folder.GetAccessRights( fld ) == (AccessRights.Create | AccessRights.Delete) )
					inaccessibleFolders.Remove( fld );
			}
			catch {}

			// User folder...
			try
			{
				string fld = Context.Current.Session.User.AccountDisplayFolderPath;
				inaccessibleFolders.Add( fld );

				if( !Folder.Exists( fld ) )
					Directory.CreateDirectory( fld );
				if( Folder.GetAccessRights( fld ) == (AccessRights.Create | AccessRights.Delete) )
					inaccessibleFolders.Remove( fld );
				else
					UIHelper.SetFolderView( fld, true, Constants.UserFolderIconIndex, Messages.Message[ ResFolderTip.UserFolder ] );
			}
			catch {}

			// Download folder...
			try
			{
				string fld = Constants.GetPath( SpecialPath.SourceDownloadFolder );
				inaccessibleFolders.Add( fld );

				if( !Folder.Exists( fld ) )
					Directory.CreateDirectory( fld );
				if( Folder.GetAccessRights( fld ) == (AccessRights.Create | AccessRights.Delete) )
					inaccessibleFolders.Remove( fld );
				else
					UIHelper.SetFolderView( fld, true, Constants.SourceFolderIconIndex, Messages.Message[ ResFolderTip.DownloadFolder ] );
			}
			catch {}

			// The warning lists each folder on its own tab-indented line. As with the quota alert,
			// the dialog's ref flag is stored negated in the alert setting.
			if( inaccessibleFolders.Count != 0 )
			{
				Settings settings = Settings.Handler;
				bool showAlert = settings.GetAlert( Settings.Alert.MissingPermissions );
				if( showAlert )
				{
					string[] folders = new string[ inaccessibleFolders.Count ];
					for( int i = 0; i < folders.Length; i++ )
						folders[ i ] = string.Format( "\t- {0}", inaccessibleFolders[ i ] );

					using( MainForm.QueueLock )
					{
						InformationBox.Show( EntryPoint.BestParentWindow, 
							string.Format( CultureInfo.CurrentUICulture, Messages.Message[ ResMainWindow.NoWritePermissionsMessage ], Constants.ApplicationDisplayName, string.Join( "\n", folders ) ), 
							Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning, ref showAlert );
					}

					settings.SetAlert( Settings.Alert.MissingPermissions, !showAlert );
				}
			}
		}

		/// <summary>
		/// Uses the same deferral pattern as UpdateQuotaStatus: if the queue is locked, it
		/// re-enqueues itself; otherwise it asks under the lock and opens the profile editor on
		/// Yes.
		/// </summary>
		public static void ProposeEditProfile()
		{
			MainForm mainForm = EntryPoint.MainForm;
			if( mainForm == null )
				return;

			if( mainForm.IsQueueLocked )
			{
				mainForm.Enqueue( new VoidDelegate( ProposeEditProfile ), true );
				return;
			}

			using( mainForm.QueueLock )
			{
				if( MessageBox.Show( mainForm, Messages.Message[ ResMainWindow.ProposeEditProfileMessage ], Constants.ApplicationDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1 ) == DialogResult.Yes )
					ContactListHelper.EditUserProfile();
			}
		}
	}
}
