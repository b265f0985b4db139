using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Resources;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using Gardatra;
using Gardatra.Configuration;
using Gardatra.Collections;
using Gardatra.Drawing;
using Gardatra.IO;
using Gardatra.Net;
using Gardatra.Threading;
using Gardatra.Windows.Forms;
using AlmeLor.Client.Controls;
using AlmeLor.Client.Controls.Pages;
using AlmeLor.Client.Controls.Menus;
using AlmeLor.Client.Controls.PropertySheets;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Helpers;
using AlmeLor.Client.Wizards;
using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.Remoting;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.PhotoSharing.Configuration;
using AlmeLor.PhotoSharing.P2P;
using TrayIcon = AlmeLor.Client.Controls.TrayIcon;

namespace AlmeLor.Client
{
	/// <summary>
	/// Derives from a framework main form that supplies MinimizeOnClose, MinimizeToSystray,
	/// StartupBounds, StartupWindowState, NormalBounds, ForceClose, Exists and the
	/// OnClosingConfirmation hook; this class sets or overrides them but their behavior lives in
	/// the base class.
	/// </summary>
	public class MainForm : Gardatra.Windows.Forms.MainForm
	{
		/// <summary>
		/// Only SetMode writes this after construction, and it stores whatever
		/// MainFormHelper.UpdateViewMode returns for the requested mode, so the stored mode can
		/// differ from the one passed in.
		/// </summary>
		private ViewMode viewMode = ViewMode.Home;
		/// <summary>
		/// Both managers own windows that live outside the main form; SetVisibleCore mirrors the
		/// main window's visibility to them and PrepareQuit closes them before settings are saved.
		/// </summary>
		private PictureViewManager pictureViews = new PictureViewManager();
		private ContactChatManager contactChats = new ContactChatManager();
		/// <summary>
		/// Constructor argument; FinalizeStart replays the process command line through
		/// RemotingHandler only when this is true and there is at least one unnamed argument.
		/// </summary>
		private bool firstRun;
		/// <summary>
		/// Master copy of the placeholder thumbnail built by LoadThumbnail. PhotoView and EventView
		/// each receive their own Bitmap copy, so this one can be disposed on reload and in Dispose
		/// without touching theirs.
		/// </summary>
		private Bitmap defaultThumbnail;
		private NotifyForm notifyForm;
		private System.Windows.Forms.Timer timerUpdateStatus;
		/// <summary>
		/// Tick counter that cycles through 0 to 29 in TimerUpdateStatus_OnTick; it advances only
		/// on ticks while online, and memory is trimmed when it wraps back to 0.
		/// </summary>
		private int countUpdateStatus;
		private FullscreenViewForm fullscreenView;
		/// <summary>
		/// Deferred-call queue bound to this form; QueueLock, GetQueueLock, IsQueueLocked and
		/// Enqueue are thin wrappers over it.
		/// </summary>
		private DelegateQueue messageQueue;
		private NoPhotosView noEventView;
		private PendingInvitationView pendingInvitationView;
		private IncomingInvitationView incomingInvitationView;
		private PhotoView photoView;
		private EventView eventView;
		private HomePage homePage;
		private DownloadsPage downloadsPage;
		private NetworkActivityPage networkActivityPage;
		/// <summary>
		/// Set only by RestartWithoutSavingSettings; PrepareQuit then skips Settings.Save, although
		/// it still calls the individual setters for splitter, header and window values beforehand.
		/// </summary>
		private bool dontSaveSettings;
		/// <summary>
		/// True while ConfigureViews moves the splitters, so splitter_SplitterMoved skips its
		/// Refresh for those programmatic moves.
		/// </summary>
		private bool configuringViews;
		private AlphaImageList imageListHeader;
		private AlphaImageList imageListThumbnailSource;
		private AlphaImageList miscImageList;
		private Splitter splitter;
		private Panel panel;
		private IContainer components = null;
		private ToolBarEx toolBar;
		private System.Windows.Forms.ToolBarButton buttonSeparator1;
		private System.Windows.Forms.ToolBarButton buttonSeparator2;
		private System.Windows.Forms.ToolBarButton buttonSeparator3;
		private System.Windows.Forms.ToolBarButton sharePhotosButton;
		private System.Windows.Forms.ToolBarButton addContactsButton;
		private System.Windows.Forms.ToolBarButton homeButton;
		private System.Windows.Forms.ToolBarButton downloadsButton;
		private System.Windows.Forms.ToolBarButton helpButton;
		private TasksHeaderControl headerView;
		private ToolTip toolTip;
		private BitmapMenuExtender bitmapMenuExtender;
		private SubmissionTreeViewTab trees;
		private Splitter splitterHeader;
		private AlphaImageList toolbarImageList;
		private AlphaImageList toolbarSmallImageList;
		private AlphaImageList toolbarHotImageList;
		private AlphaImageList toolbarSmallHotImageList;
		private ToolBarSizeContextMenu toolBarSizeMenu;

		/// <summary>
		/// All construction work happens in BeginStart; nothing here shows the window or opens a
		/// session, which is left to the public ContinueStart and FinalizeStart.
		/// </summary>
		public MainForm(bool firstRun) : base()
		{
			this.firstRun = firstRun;

			this.BeginStart();
		}

		/// <summary>
		/// Releases owned components, the default thumbnail and the fullscreen form, then clears
		/// static helper state for photo menus, file associations and the session. Any exception,
		/// including non-CLS exceptions caught by the bare catch, is reported through
		/// EntryPoint.ReportUnhandledError instead of leaving Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
						components = null;
					}
					if (this.defaultThumbnail != null)
					{
						defaultThumbnail.Dispose();
						defaultThumbnail = null;
					}
					PhotoHelper.ClearContextMenu();
					ImageFileAssociations.Clear();
					if (this.fullscreenView != null)
					{
						this.fullscreenView.Close(false);
						this.fullscreenView = null;
					}
					SessionHelper.Clean();
				}
				// base.Dispose sits inside the try, so a failure in the base class disposal is
				// also routed to the error report instead of propagating.
				base.Dispose(disposing);
			}
			catch (Exception exception)
			{
				EntryPoint.ReportUnhandledError(exception, false);
			}
			catch
			{
				EntryPoint.ReportUnhandledError(null, false);
			}
		}

		/// <summary>
		/// Order matters here: the data context is created before any handler is attached to
		/// Context.Current; InitializeComponent must run before button texts, the trees or the
		/// toolbar are touched and before toolBarSizeMenu is added to components; and the context
		/// subscriptions come after messageQueue and the status timer exist, so early events find
		/// both in place.
		/// </summary>
		private void BeginStart()
		{
			// init base
			this.MinimizeOnClose = true;
			// MinimizeToSystray follows the DisplayTrayIcon setting, the same value ContinueStart
			// and ShowSettingsForm use for TrayIcon.Visible.
			this.MinimizeToSystray = Settings.GetBoolValue("DisplayTrayIcon");

			// init database context
			AlmeLor.PhotoSharing.Data.Context.Create(this, Constants.DatabaseFilePath, Settings.GetDataSettings());

			// init helpers
			MainFormHelper.Prepare();

			// init form
			this.InitializeComponent();

			// init buttons text
			this.homeButton.Text = Messages.Message[ResMainForm.HomeButton];
			// The designer texts are replaced with localized strings here. UpdateToolBarMode
			// caches each button's Text into its Tag the first time it sees the button, so these
			// assignments must come before that first call or the designer text would be what gets
			// restored.
			this.homeButton.ToolTipText = Messages.Message[ResMainForm.HomeToolTip];
			this.sharePhotosButton.Text = Messages.Message[ResMainForm.SharePhotosButton];
			this.sharePhotosButton.ToolTipText = Messages.Message[ResMainForm.SharePhotosToolTip];
			this.addContactsButton.Text = Messages.Message[ResMainForm.AddContactsButton];
			this.addContactsButton.ToolTipText = Messages.Message[ResMainForm.AddContactsToolTip];
			this.downloadsButton.Text = Messages.Message[ResMainForm.DownloadsButton];
			this.downloadsButton.ToolTipText = Messages.Message[ResMainForm.DownloadsToolTip];
			this.helpButton.Text = Messages.Message[ResMainForm.HelpButton];
			this.helpButton.ToolTipText = Messages.Message[ResMainForm.HelpToolTip];

			// prepare thread-safe calls
			this.messageQueue = new DelegateQueue(this);

			// search for updates
			UpdateHelper.Prepare();

			// create and attach toolbar menu
			this.toolBarSizeMenu = new ToolBarSizeContextMenu(this.components, (ToolBarMode)Settings.GetInt32Value("ToolBarMode"), ToolBarOptions.All);
			// The saved ToolBarMode integer is cast straight to the enum;
			// toolBarSizeMenu_ToolBarSizeChanged writes it back on each change, and PrepareQuit
			// detaches this handler.
			this.toolBarSizeMenu.ToolBarSizeChanged += new EventHandler(this.toolBarSizeMenu_ToolBarSizeChanged);

			// assign tab mode
			this.trees.TabMode = (ToolBarMode)Settings.GetInt32Value("TabMode");

			// force fixed height
			int toolBarHeight = this.toolBar.Height;
			this.toolBar.AutoSize = false;
			this.toolBar.Height = toolBarHeight;
			// The height is frozen: AutoSize is turned off after reading the auto-sized height,
			// and Tag keeps the spare height above the buttons. Example: an auto height of 44 with
			// 38-pixel buttons stores 6, and UpdateToolBarMode later sets Height to
			// ButtonSize.Height plus 6 whichever image list is active.
			this.toolBar.Tag = this.toolBar.Height - this.toolBar.ButtonSize.Height;

			// use legacy icon on Windows-2000
			if (Environment.OSVersion.Version < new Version(5, 1))
			{
				// Any OS version below 5.1, such as 5.0, gets Constants.Win2kIcon in place of the
				// designer icon.
				this.Icon = Constants.Win2kIcon;
			}

			// listen for network and login events
			SessionHelper.ListenStart();
			this.contactChats.Listen();

			// The status timer is created stopped and owned by components, so it is disposed with
			// them; UpdateSessionState starts it on Connected and stops it on Open, so it ticks
			// only while connected.
			this.timerUpdateStatus = new System.Windows.Forms.Timer(this.components);

			AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Current;

			this.timerUpdateStatus.Interval = Constants.UpdateStatusInterval;

			this.timerUpdateStatus.Tick += new EventHandler(TimerUpdateStatus_OnTick);
			// Every handler attached here is detached in PrepareQuit with a fresh delegate of the
			// same target and method, which removes it because delegates compare by target and
			// method. A handler added to this list needs a matching removal there.
			context.AccountConversionStep += new ConversionStepEventHandler(Context_AccountConversionStep);
			context.ConnectivityChanged += new AlmeLor.PhotoSharing.P2P.ConnectivityEventHandler(Context_ConnectivityChanged);
			context.ContactStatusChanged += new ContactStatusEventHandler(Context_ContactStatusChanged);
			context.DownloadInfoChanged += new DownloadInfoEventHandler(Context_DownloadInfoChanged);
			context.IncomingInvitationChanged += new IncomingInvitationEventHandler(Context_IncomingInvitationChanged);
			context.MultipleIncomingInvitationsChanged += new MultipleIncomingInvitationsEventHandler(Context_MultipleIncomingInvitationsChanged);
			context.MultipleSubmissionsChanged += new MultipleSubmissionsEventHandler(Context_MultipleSubmissionChanged);
			context.MultipleTrustedIdentitiesChanged += new MultipleTrustedIdentitiesEventHandler(Context_MultipleTrustedIdentitiesChanged);
			context.PhotoAvailable += new PhotoAvailableEventHandler(Context_PhotoAvailable);
			context.ProfileChanged += new EventHandler(Context_ProfileChanged);
			context.QuotaExceeded += new QuotaEventHandler(Context_QuotaExceeded);
			context.SourceRequestChanged += new SourceRequestEventHandler(Context_SourceRequestChanged);
			context.SubmissionAvailable += new SubmissionAvailableEventHandler(Context_SubmissionAvailable);
			context.SubmissionChanged += new SubmissionEventHandler(Context_SubmissionChanged);
			context.SubmissionMoved += new SubmissionMovedEventHandler(Context_SubmissionMoved);
			context.TrustedIdentityChanged += new TrustedIdentityEventHandler(Context_TrustedIdentityChanged);
			context.UploadInfoChanged += new UploadInfoEventHandler(Context_UploadInfoChanged);

			// listen to power notifications
			try
			{
				// Power and network hooks are optional: any exception while subscribing is
				// swallowed, and the client then simply gets no suspend, resume, connect or
				// disconnect callbacks.
				PowerSupply.Suspending += new PowerOperationEventHandler(this.SystemEvents_PowerSuspending);
				PowerSupply.Resumed += new PowerResumeEventHandler(this.SystemEvents_PowerResumed);
			}
			catch
			{
			}

			// listen to network connectivity notifications
			try
			{
				Network.Connected += new NetworkEventHandler(this.Network_Connected);
				Network.Disconnected += new NetworkEventHandler(this.Network_Disconnected);
			}
			catch
			{
			}

			// Until this runs notifyForm is null and NotifyMessage drops every message; the popup
			// exists only when NotifyWindowDuration is positive.
			this.ConfigureNotifyWindow();

			TrayIcon.Attach(this);

			AlmeLor.Client.Controls.Menus.MainMenu.Attach(this);
		}

		/// <summary>
		/// Restores the main-window bounds saved under Guid.Empty by PrepareQuit, then either
		/// minimizes without showing or shows the window. The Layout hook added here is one-shot:
		/// MainForm_Layout runs ConfigureViews on the first layout while visible and not minimized,
		/// then unhooks itself.
		/// </summary>
		public void ContinueStart()
		{
			bool maximized = false;
			Rectangle startupBounds = base.StartupBounds;

			// Saved bounds are used only when an entry exists and
			// LightweightShell.ValidateRectangle accepts it; otherwise the designer's CenterScreen
			// placement and default size remain.
			if (Settings.GetWindow(Guid.Empty, ref startupBounds, ref maximized) && LightweightShell.ValidateRectangle(startupBounds))
			{
				base.StartPosition = FormStartPosition.Manual;
				base.StartupBounds = startupBounds;
			}

			// wait for initial resize, then shows the form
			this.Layout += new LayoutEventHandler(this.MainForm_Layout);

			// StartMinimized is ignored when RunMode is Restarted, which Exit(true, …) sets, so a
			// restart such as the one after a language change comes back visible.
			if (EntryPoint.RunMode != RunMode.Restarted && Settings.GetBoolValue("StartMinimized"))
			{
				// With DisplayTrayIcon on, StartupWindowState is set from the saved maximized flag
				// before minimizing; with it off StartupWindowState is left as it was and the
				// window is just minimized.
				if (Settings.GetBoolValue("DisplayTrayIcon"))
				{
					if (maximized)
					{
						base.StartupWindowState = FormWindowState.Maximized;
					}
					else
					{
						base.StartupWindowState = FormWindowState.Normal;
					}
				}
				base.WindowState = FormWindowState.Minimized;
				// CreateHandle gives the form a window handle without showing it, so BeginInvoke
				// and other handle-based calls work while it stays minimized.
				this.CreateHandle();
			}
			else
			{
				// trees.StartMaximized is called only on the visible path, before
				// StartupWindowState is chosen and the form is shown.
				this.trees.StartMaximized();
				if (maximized)
				{
					base.StartupWindowState = FormWindowState.Maximized;
				}
				else
				{
					base.StartupWindowState = FormWindowState.Normal;
				}
				base.Show();
			}

			TrayIcon.Visible = AlmeLor.Configuration.Settings.Handler.GetBoolValue("DisplayTrayIcon");
		}

		/// <summary>
		/// Runs in two phases. Inside a queue lock, an unregistered install shows the window and
		/// tries account conversion; if conversion returns false a default account is created and,
		/// when online and the wizard has not been completed, the first-login wizard runs. Then,
		/// for a registered account, the session for CurrentAccountId is opened, replacing one for
		/// another user, and WorkOffline is applied unless forceOffline was set. Finally the
		/// toolbar, buttons and home view are refreshed, the cache folder is deleted, command-line
		/// arguments may be replayed and an update check starts.
		/// </summary>
		public void FinalizeStart()
		{
			bool forceOffline = false;
			CursorHandler cursorHandler;
			AlmeLor.PhotoSharing.Data.Context context;
			AlmeLor.PhotoSharing.Data.AccountInfo accountInfo;
			AlmeLor.PhotoSharing.Data.Session session;

			using (this.QueueLock)
			{
				if (!AccountHelper.IsRegistered)
				{
					// show main form
					base.Visible = true;

					this.UpdateButtons();
					this.SetHome();

					// A false result from ConvertAccount takes the new-account path; forceOffline
					// then keeps the saved WorkOffline flag from being applied further down.
					if (!AccountHelper.ConvertAccount(this))
					{
						forceOffline = true;

						// create default account
						AccountHelper.CreateAccount();
						// The connect it starts runs on; its end is awaited before IsOnline is read.
						SessionHelper.EnsureIsNotConnecting();

						// The wizard is shown only when the freshly created account came online
						// and FirstLoginWizardDone is still false.
						if (SessionHelper.IsOnline && !Settings.GetBoolValue("FirstLoginWizardDone"))
						{
							// WaitCursor returns a new CursorHandler on each read; Reset is called
							// once the wizard exists and before it is shown, and the finally
							// disposes the handler even if the wizard throws.
							cursorHandler = this.WaitCursor;
							try
							{
								using (FirstLoginWizard wizard = new FirstLoginWizard(this.components))
								{
									cursorHandler.Reset();
									wizard.ShowFirstLogin(this, true);
								}
							}
							finally
							{
								if (cursorHandler != null) cursorHandler.Dispose();
							}
						}
					}
				}
			}

			TrayIcon.Update();

			context = AlmeLor.PhotoSharing.Data.Context.Current;

			if (AccountHelper.IsRegistered && context != null)
			{
				// An unknown account id yields null and no session is opened. When a session is
				// already open for a different user id it is closed first, and context.Session is
				// read again so OpenSession runs only when no session remains.
				accountInfo = context.Accounts[Settings.GetGuidValue("CurrentAccountId")];
				if (accountInfo != null)
				{
					session = context.Session;
					if (session != null && session.AccountInfo.UserId != accountInfo.UserId)
					{
						context.CloseSession();
					}
					if (context.Session == null)
					{
						context.OpenSession(accountInfo);
					}
				}
				// WorkOffline from settings is applied only when the default account was not just
				// created in the first phase.
				if (!forceOffline)
				{
					SessionHelper.WorkOffline = Settings.GetBoolValue("WorkOffline");
				}
			}

			this.UpdateToolBarMode();
			this.UpdateButtons();
			this.SetHome();

			// NormalBounds starts equal to StartupBounds; PrepareQuit saves NormalBounds under
			// Guid.Empty unless it is Rectangle.Empty.
			base.NormalBounds = base.StartupBounds;

			// clean the cache
			Folder.DeleteRecursive(Path.Combine(AlmeLor.Configuration.Constants.GetPath(SpecialPath.LocalApplicationSettings), AlmeLor.Configuration.Constants.CacheFolder));

			// process command-line
			if (this.firstRun && CommandLine.Parse("/", "=", true).UnnamedArguments.Count != 0)
			{
				(new RemotingHandler()).ExecuteCommandLine(Environment.GetCommandLineArgs());
			}

			// check for update
			UpdateHelper.Check(false);
		}

		/// <summary>
		/// Decides the drag effect from the dragged file paths: None when no path is a folder or a
		/// recognized image, Copy when at least one path could not be resolved as a shortcut, Link
		/// when every examined path resolved as one.
		/// </summary>
		protected override void OnDragOver(DragEventArgs e)
		{
			bool isValid = true;
			bool photoAdded = false;
			string filePath;
			// A drag without file paths gives a null array and ends with DragDropEffects.None.
			string[] array = e.Data.GetData(DataFormats.FileDrop) as string[];
			FileShortcut shortcut;

			if (array != null)
			{
				foreach (string path in array)
				{
					try
					{
						// Each path is first resolved as a shortcut to its target; if that throws,
						// the raw path is used and isValid turns false for the rest of this drag,
						// since it is never reset inside the loop.
						shortcut = FileShortcut.FromFile(path);
						filePath = shortcut.TargetFileName;
					}
					catch
					{
						filePath = path;
						isValid = false;
					}
					try
					{
						// A path counts as a photo when it is an existing folder, or when its
						// extension is not in IgnoredExtensions and ImageFormat recognizes the
						// file; an exception here leaves photoAdded as it was.
						photoAdded |= Folder.Exists(filePath) || ((!EditSubmissionController.IgnoredExtensions.Contains(System.IO.Path.GetExtension(filePath))) && ImageFormat.FromFile(filePath) != ImageFormat.Unknown);
					}
					catch
					{
					}
					// Once a photo has been found and a failed resolution has been seen, later
					// paths cannot change the result, which will be Copy, so the loop stops early.
					if (!isValid && photoAdded)
					{
						break;
					}
				}
			}
			// Example: dragging two shortcuts that both point at images gives Link; if resolving
			// any one of the dragged paths threw, the result is Copy instead; dragging only files
			// that ImageFormat does not recognize and that are not folders gives None.
			if (!photoAdded)
			{
				e.Effect = DragDropEffects.None;
			}
			else if (!isValid)
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.Link;
			}

			base.OnDragOver(e);
		}

		/// <summary>
		/// Repeats the OnDragOver filter on each path, falling back to the raw path when shortcut
		/// resolution throws, and collects the accepted ones. They are handed to
		/// SubmissionHelper.AddPhotos through BeginInvoke, so that call runs from the message loop
		/// after this drop handler has returned.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			string	path;

			// The base method runs first, so DragDrop subscribers see the event before the photos
			// are queued.
			base.OnDragDrop(e);

			string[] paths = e.Data.GetData(DataFormats.FileDrop) as string[];
			if (paths != null)
			{
				ArrayList	photos = new ArrayList();
				FileShortcut shortcut;

				foreach (string path1 in paths)
				{
					try
					{
						shortcut = FileShortcut.FromFile(path1);
						path = shortcut.TargetFileName;
					}
					catch
					{
						path = path1;
					}
					try
					{
						if (Folder.Exists(path) || ((!EditSubmissionController.IgnoredExtensions.Contains(System.IO.Path.GetExtension(path))) && ImageFormat.FromFile(path) != ImageFormat.Unknown))
						{
							photos.Add(path);
						}
					}
					catch
					{
					}
				}
				// Nothing is posted when no path passed the filter.
				if (photos.Count > 0)
				{
					paths = new string[photos.Count];
					photos.CopyTo(paths);

					// The array is cast to object so BeginInvoke passes it as the single delegate
					// argument instead of spreading its strings across its params array.
					this.BeginInvoke(new StringArrayDelegate(SubmissionHelper.AddPhotos), (object)paths);
				}
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Tree events are enabled only after the form's control has been created.
			this.trees.EnableEvents();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			// While minimized the base layout is skipped, so docked children are not laid out to
			// the minimized size.
			if (this.WindowState != FormWindowState.Minimized)
			{
				base.OnLayout(e);
			}
		}

		protected override void OnWindowStateChanged(EventArgs e)
		{
			// Nothing happens on a form that is being or has been disposed, so no view is rebuilt
			// during teardown.
			if (this.Disposing || this.IsDisposed)
			{
				// do nothing!
			}
			else
			{
				// SetHome, SetDownloads and SetNetworkActivity skip UpdateView while minimized;
				// this catches up for those three page modes once the window leaves the minimized
				// state. Modes driven by the tree selection are not refreshed here.
				if (this.WindowState != FormWindowState.Minimized)
				{
					switch (this.Mode)
					{
						case ViewMode.Home:
						case ViewMode.Downloads:
						case ViewMode.NetworkActivity:
							this.UpdateView();
							break;

						default:
							break;
					}
				}

				base.OnWindowStateChanged(e);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// Only while visible: leaving the minimized state re-clamps the header splitter
			// through UpdateHeaderLimits, while minimizing may show the minimize notice.
			if (this.Visible)
			{
				if (this.WindowState != FormWindowState.Minimized)
				{
					this.UpdateHeaderLimits();
				}
				else
				{
					bool warn = Settings.GetAlert(AlmeLor.Configuration.Settings.Alert.Minimize);

					if (warn)
					{
						using (QueueLock)
						{
							InformationBox.Show(
								this.BestParent, 
								String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.MinimizeMessage], Constants.ApplicationDisplayName), 
								Constants.ApplicationDisplayName, 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Information, 
								ref warn);
						}
						// warn is passed by ref to InformationBox; whatever value the box leaves
						// in it is negated and stored with SetAlert. Once GetAlert returns false
						// the notice is skipped entirely.
						Settings.SetAlert(AlmeLor.Configuration.Settings.Alert.Minimize, !warn);
					}
				}
			}
		}

		/// <summary>
		/// Asks before quitting when the Quit alert is on; e.Cancel is set for any answer other
		/// than Yes, and the flag returned by the box is stored negated as for the other alerts.
		/// </summary>
		protected override void OnClosingConfirmation(CancelEventArgs e)
		{
			bool warn = Settings.GetAlert(AlmeLor.Configuration.Settings.Alert.Quit);

			if (warn) 
			{
				using (this.QueueLock)
				{
					e.Cancel = (InformationBox.Show(
						this.BestParent, 
						String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.QuitMessage], Constants.ApplicationDisplayName), 
						Constants.ApplicationDisplayName, 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question, 
						ref warn) != DialogResult.Yes);
				}
				Settings.SetAlert(AlmeLor.Configuration.Settings.Alert.Quit, !warn);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The second argument is true when the form loads minimized, which is the
			// StartMinimized path of ContinueStart.
			this.trees.Configure(true, base.WindowState == FormWindowState.Minimized);
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);

			// PrepareQuit runs after base Closed handling and before the thread exits; it relies
			// on Context.Current still being open, since it unsubscribes from it and closes it
			// last.
			this.PrepareQuit();

			// quit application (ExitThread: Mono's Application.Exit raises Closing again on this
			// closed form, which asks the quit question a second time)
			Application.ExitThread();
		}

		/// <summary>
		/// The toolbar mode is reapplied each time the window becomes visible. Visibility is then
		/// mirrored to picture windows, chat windows and the search window unless Shift is held;
		/// the notify popup is only hidden here, never shown.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value);

			if (value)
			{
				this.UpdateToolBarMode();
			}

			// Holding Shift while the main window is shown or hidden leaves the secondary windows
			// exactly as they are.
			if ((ModifierKeys & Keys.Shift) == 0)
			{
				this.pictureViews.SetVisible(value);
				this.contactChats.SetVisible(value);
				SearchHelper.Visible = value;

				if (this.notifyForm != null)
				{
					if (!value)
					{
						this.notifyForm.Visible = value;
					}
				}
			}
		}

		/// <summary>
		/// Keyboard shortcuts apply only with an open session. KeyPreview is set in
		/// InitializeComponent, so this sees keys before the focused child; handled shortcuts set
		/// e.Handled and the base method still runs afterwards.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			Control activeControl;
			bool		handled;
			Control		control;

			if (SessionHelper.IsSessionOpen)
			{
				if (e.KeyCode == Keys.C && e.Shift && e.Control)
				{
					PhotoHelper.CopySelectedPhotoToClipboard();
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.Delete)
				{
					// The focused control is saved because the delete helpers and message boxes
					// can move focus; it is put back after the chosen action.
					activeControl = this.ActiveControl;

					// Delete targets are tried in a fixed priority: selected items on a visible
					// Downloads page, then a contact, an incoming invitation, a pending or mail
					// invitation, an editable submission or the focused photo view, then the
					// focused event view. The private fields are tested before the properties so
					// no view is created just to check it.
					if (this.downloadsPage != null && this.DownloadsPage.Visible && this.DownloadsPage.SelectedItemsCount > 0)
					{
						this.DownloadsPage.DeleteSelectedItems();
					}
					else if (this.SelectedTree.SelectedContact != null)
					{
						ContactListHelper.RemoveSelectedContact();
					}
					else if (this.SelectedTree.SelectedIncomingInvitation != null)
					{
						ContactListHelper.RefuseSelectedInvitation();
					}
					else if (this.SelectedTree.SelectedPendingInvitation != null || this.SelectedTree.SelectedMailInvitation != null)
					{
						ContactListHelper.CancelSelectedInvitation();
					}
					else if (this.SelectedTree.SelectedEditableSubmission != null || (this.photoView != null && activeControl == this.PhotoView))
					{
						// This branch calls both helpers, the photo deletion first and the
						// submission deletion second.
						PhotoHelper.DeleteSelectedPhotos();
						SubmissionHelper.DeleteSelectedSubmission();
					}
					else if (this.eventView != null && activeControl == this.EventView)
					{
						PhotoContainerHelper.DeleteSelectedContainers();
					}
					else
					{
						using (this.QueueLock)
						{
							MessageBox.Show(this.BestParent, Messages.Message[ResMainWindow.NoItemSelectedMessage], Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					// Focus returns to the control that had it before the key, whichever branch
					// ran.
					this.ActiveControl = activeControl;
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.Enter && e.Alt)
				{
					// Alt+Enter opens properties for the focused view's selection or for the
					// selected tree item; any path that leaves handled false ends with the
					// no-item-selected message.
					handled = false;
					control = this.ActiveControl;
					if (this.photoView != null && control == this.PhotoView)
					{
						// Properties open only for exactly one selected photo; zero or several
						// selected photos show the single-photo message and count as handled.
						if (this.PhotoView.SelectedItems.Count == 1)
						{
							handled = PhotoHelper.DisplaySelectedPhotoProperties();
						}
						else
						{
							using (this.QueueLock)
							{
								MessageBox.Show(this.BestParent, Messages.Message[ResMainWindow.NoSinglePhotoSelectedMessage], Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							handled = true;
						}
					}
					else if (this.eventView != null && control == this.EventView)
					{
					}
					else if (this.SelectedTree.SelectedPhotoContainerGroup != null)
					{
						handled = PhotoContainerGroupHelper.DisplaySelectedGroupProperties();
					}
					else if (this.SelectedTree.SelectedPhotoContainer != null)
					{
						handled = PhotoContainerHelper.DisplaySelectedPhotoContainerProperties();
					}
					else if (this.SelectedTree.SelectedIdentity != null)
					{
						handled = ContactListHelper.DisplaySelectedIdentityProperties();
					}
					else if (this.SelectedTree.SelectedIncomingInvitation != null)
					{
						handled = ContactListHelper.DisplaySelectedIncomingInvitationProperties();
					}
					else if (this.SelectedTree.SelectedUser != null)
					{
						handled = ContactListHelper.DisplayUserProperties();
					}
					if (!handled)
					{
						using (this.QueueLock)
						{
							MessageBox.Show(this.BestParent, Messages.Message[ResMainWindow.NoItemSelectedMessage], Constants.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					this.ActiveControl = control;
					e.Handled = true;
				}
			}

			base.OnKeyDown(e);
		}

		internal SubmissionTreeViewTab Trees
		{
			get { return this.trees; }
		}

		internal CursorHandler WaitCursor
		{
			// Each read creates a new CursorHandler for the AppStarting cursor; in this file
			// callers scope it with using or dispose it in finally.
			get { return new CursorHandler(this, Cursors.AppStarting); }
		}

		internal bool IsQueueLocked
		{
			get { return this.messageQueue.IsLocked; }
		}

		/// <summary>
		/// Each read returns a new DelegateQueueLock over messageQueue; in this file every use sits
		/// in a using block around modal UI, so it is disposed on every exit path.
		/// </summary>
		internal DelegateQueueLock QueueLock
		{
			get { return new DelegateQueueLock(this.messageQueue); }
		}

		internal IContainer Components
		{
			get { return this.components; }
		}

		/// <summary>
		/// The content views and pages below are created on first read, docked to fill the panel
		/// and added to it. Code that must not create a view tests the private field, as UpdateView
		/// and OnKeyDown do, instead of reading the property.
		/// </summary>
		internal HomePage HomePage
		{
			get
			{
				if (this.homePage == null)
				{
					this.homePage = new HomePage();
					this.homePage.Dock = DockStyle.Fill;
					this.homePage.SubmissionClick += new NewPhotoEventHandler(this.homePage_SubmissionClick);
					this.homePage.CreateAccountClick += new EventHandler(this.homePage_CreateAccountClick);
					this.homePage.AddPhotosClick += new EventHandler(this.homePage_AddPhotosClick);
					this.homePage.IncomingInvitationReply += new IncomingInvitationReplyEventHandler(this.homePage_RequestingContactReply);
					this.homePage.AlertsBackColor = UIColors.HomePageAlertsBackground;
					// The background is built from the first image of miscImageList, converted to
					// the UIColors.HomePageBackgroundImage colour scale.
					this.homePage.Background = ImageUtility.ConvertToColorScale(new Bitmap(this.miscImageList.Images[0]), UIColors.HomePageBackgroundImage);
					this.panel.Controls.Add(this.homePage);
				}
				return this.homePage;
			}
		}

		internal DownloadsPage DownloadsPage
		{
			get
			{
				if (this.downloadsPage == null)
				{
					this.downloadsPage = new DownloadsPage();
					this.downloadsPage.Dock = DockStyle.Fill;
					this.panel.Controls.Add(this.downloadsPage);
				}
				return this.downloadsPage;
			}
		}

		internal PhotoView PhotoView
		{
			get
			{
				// PhotoView gets the shared tooltip, the thumbnail button images and click,
				// double-click and mouse-up handlers for its items.
				if (this.photoView == null)
				{
					this.photoView = new PhotoView();
					this.photoView.ToolTip = this.toolTip;
					this.photoView.Dock = DockStyle.Fill;
					this.photoView.BorderStyle = BorderStyle.None;
					this.photoView.DarkItemColor = UIColors.PhotoViewItemDark;
					this.photoView.LightItemColor = UIColors.PhotoViewItemLight;
					this.photoView.ImageListButtons = this.imageListThumbnailSource;
					this.photoView.UnavailableAlpha = UIColors.PhotoViewUnavailableAlpha;
					this.photoView.ItemButtonDisplayClick += new PictureViewItemMouseEventHandler(this.photoView_ItemButtonDisplayClick);
					this.photoView.ItemButtonLicenseClick += new PictureViewItemMouseEventHandler(this.photoView_ItemButtonLicenseClick);
					this.photoView.ItemDoubleClick += new PictureViewItemMouseEventHandler(this.photoView_ItemDoubleClick);
					this.photoView.ItemButtonSourceClick += new PictureViewItemMouseEventHandler(this.photoView_ItemButtonSourceClick);
					this.photoView.ItemMouseUp += new PictureViewItemMouseEventHandler(this.photoView_ItemMouseUp);
					this.panel.Controls.Add(this.photoView);
				}
				return this.photoView;
			}
		}

		internal EventView EventView
		{
			get
			{
				if (this.eventView == null)
				{
					this.eventView = new EventView();
					this.eventView.ToolTip = this.toolTip;
					this.eventView.Dock = DockStyle.Fill;
					this.eventView.BorderStyle = BorderStyle.None;
					this.eventView.DarkItemColor = UIColors.EventViewItemDark;
					this.eventView.LightItemColor = UIColors.EventViewItemLight;
					this.eventView.UnavailableAlpha = UIColors.EventViewUnavailableAlpha;
					this.eventView.ItemDoubleClick += new PictureViewItemMouseEventHandler(this.calendarView_ItemDoubleClick);
					this.eventView.ItemMouseUp += new PictureViewItemMouseEventHandler(this.calendarView_ItemMouseUp);
					this.panel.Controls.Add(this.eventView);
				}
				return this.eventView;
			}
		}

		internal PendingInvitationView PendingInvitationView
		{
			get
			{
				if (this.pendingInvitationView == null)
				{
					this.pendingInvitationView = new PendingInvitationView();
					this.pendingInvitationView.Dock = DockStyle.Fill;
					this.panel.Controls.Add(this.pendingInvitationView);
				}
				return this.pendingInvitationView;
			}
		}

		internal NoPhotosView NoEventView
		{
			get
			{
				if (this.noEventView == null)
				{
					this.noEventView = new NoPhotosView();
					this.noEventView.Dock = DockStyle.Fill;
					this.panel.Controls.Add(this.noEventView);
				}
				return this.noEventView;
			}
		}

		internal IncomingInvitationView IncomingInvitationView
		{
			get
			{
				if (this.incomingInvitationView == null)
				{
					this.incomingInvitationView = new IncomingInvitationView();
					this.incomingInvitationView.Dock = DockStyle.Fill;
					this.panel.Controls.Add(this.incomingInvitationView);
				}
				return this.incomingInvitationView;
			}
		}

		internal NetworkActivityPage NetworkActivityPage
		{
			get
			{
				if (this.networkActivityPage == null)
				{
					this.networkActivityPage = new NetworkActivityPage();
					this.networkActivityPage.Dock = DockStyle.Fill;
					this.panel.Controls.Add(this.networkActivityPage);
				}
				return this.networkActivityPage;
			}
		}

		internal ContactChatManager ContactChats
		{
			get { return this.contactChats; }
		}

		internal PictureViewManager PictureViews
		{
			get { return this.pictureViews; }
		}

		internal FullscreenViewForm FullscreenView
		{
			get
			{
				// Reading this property has side effects: with no form it builds a
				// FullscreenViewForm under a wait cursor and hooks Closed, otherwise it activates
				// the existing one. slideshowForm_Closed clears the field, so the next read builds
				// a new form.
				if (this.fullscreenView == null)
				{
					using (this.WaitCursor)
					{
						this.fullscreenView = new FullscreenViewForm(this, false);
						this.fullscreenView.Closed += new EventHandler(this.slideshowForm_Closed);
					}
				}
				else
				{
					this.fullscreenView.Activate();
				}

				return this.fullscreenView;
			}
		}

		internal ViewMode Mode
		{
			get { return this.viewMode; }
		}

		internal SubmissionTreeView SelectedTree
		{
			get { return this.trees.SelectedTree; }
		}

		/// <summary>
		/// Share Photos and Add Contact are enabled only while a session is open; with no data
		/// context the buttons are left untouched.
		/// </summary>
		internal void UpdateButtons()
		{
			AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Current;

			if (context == null)
			{
				return;
			}

			this.addContactsButton.Enabled = SessionHelper.IsSessionOpen;
			this.sharePhotosButton.Enabled = SessionHelper.IsSessionOpen;
		}

		/// <summary>
		/// Returns early without a data context. The switch to Home clears the tree selection in
		/// SetMode; the home page is rebuilt only when not minimized, and OnWindowStateChanged
		/// rebuilds it when the window is restored.
		/// </summary>
		internal void SetHome()
		{
			if (AlmeLor.PhotoSharing.Data.Context.Current == null)
			{
				return;
			}

			this.SetMode(ViewMode.Home);

			if (this.WindowState != FormWindowState.Minimized)
			{
				this.UpdateView();
			}
		}

		private void UpdateHome()
		{
			this.HomePage.Build();
		}

		internal void SetDownloads()
		{
			this.SetMode(ViewMode.Downloads);

			if (this.WindowState != FormWindowState.Minimized)
			{
				this.UpdateView();
			}
		}

		private void UpdateDownloads()
		{
			this.DownloadsPage.Build();
		}

		internal void SetNetworkActivity()
		{
			this.SetMode(ViewMode.NetworkActivity);

			if (this.WindowState != FormWindowState.Minimized)
			{
				this.UpdateView();
			}
		}

		/// <summary>
		/// Rebuilds the content area from the tree's selected node. The previous selections are
		/// copied, the views are cleared under BeginUpdate, and the node's type picks the mode:
		/// photo container, container group, author, one of the invitation kinds, or a tagless
		/// child of an author; otherwise the current page is rebuilt. Scroll position and selection
		/// survive only when the same container is shown again. The finally always updates the
		/// header and ends the updates, and any exception inside the try is swallowed.
		/// </summary>
		internal void UpdateView()
		{
			int currentLineIndex;
			// The photo selection is copied before the visibility test, so the copy is made even
			// when the method then returns without refreshing.
			PictureViewItemCollection currentPhotoSelection = (this.photoView == null) ? null : new PictureViewItemCollection(this.PhotoView);
			PictureViewItemCollection currentEventSelection;

			if (this.photoView != null)
			{
				foreach (PictureViewItem item in this.PhotoView.SelectedItems)
				{
					currentPhotoSelection.Add(item);
				}
			}

			currentLineIndex = 0;

			// Nothing is refreshed while the window is hidden.
			if (!this.Visible)
			{
				return;
			}

			if (this.eventView != null)
			{
				currentEventSelection = new PictureViewItemCollection(this.EventView);

				foreach (PictureViewItem item in this.EventView.SelectedItems)
				{
					currentEventSelection.Add(item);
				}
			}
			else
			{
				currentEventSelection = null;
			}

			// OptimizeThumbnails is passed to every LoadThumbnails call below as the autoLoad
			// flag.
			bool autoLoad = Settings.GetBoolValue("OptimizeThumbnails");

			if (this.photoView != null)
			{
				this.PhotoView.BeginUpdate();
			}
			if (this.eventView != null)
			{
				this.EventView.BeginUpdate();
			}
			// BeginUpdate is called on each existing view and on the header; the finally makes the
			// matching EndUpdate calls even when an exception was swallowed.
			this.headerView.BeginUpdate();

			object itemNode;
			AlmeLor.PhotoSharing.Data.IPhotoContainer photoContainer;
			AlmeLor.Data.IPhotoContainerGroup group;
			AlmeLor.PhotoSharing.Data.IAuthor author;
			AlmeLor.PhotoSharing.Data.MailInvitation mailInvitation;
			AlmeLor.PhotoSharing.Data.PendingInvitation pendingInvitation;
			AlmeLor.PhotoSharing.Data.IncomingInvitation incomingInvitation;
			object oldContainer;
			bool fullRefresh;
			bool noReload;
			AlmeLor.PhotoSharing.Data.Event photoContainerEvent;
			AlmeLor.PhotoSharing.Data.EditableSubmission photoContainerEditableSubmission;
			int availableSourceCount;

			try
			{
				// Pending thumbnail loads for the previous content are cancelled before the views
				// are cleared and refilled.
				PhotoHelper.CancelLoadThumbnails();

				if (this.photoView != null)
				{
					this.PhotoView.Clear();
				}
				if (this.eventView != null)
				{
					this.EventView.Clear();
				}

				// The selected item is tested against each type with as, and the first non-null
				// match in the chain below wins, so an item that is both a photo container and a
				// group is shown as a photo container.
				itemNode = this.SelectedTree.SelectedItemNode;
				photoContainer = itemNode as AlmeLor.PhotoSharing.Data.IPhotoContainer;
				group = itemNode as AlmeLor.Data.IPhotoContainerGroup;
				author = itemNode as AlmeLor.PhotoSharing.Data.IAuthor;
				mailInvitation = itemNode as AlmeLor.PhotoSharing.Data.MailInvitation;
				pendingInvitation = itemNode as AlmeLor.PhotoSharing.Data.PendingInvitation;
				incomingInvitation = itemNode as AlmeLor.PhotoSharing.Data.IncomingInvitation;

				if (photoContainer != null)
				{
					// The previous container and scroll position are read before the view is
					// refilled and compared with the new container further down.
					oldContainer = this.PhotoView.Tag;
					currentLineIndex = this.PhotoView.ScrollPosition;

					this.trees.UpdatePhotoContainerStatus(photoContainer, true);

					// Shift held means no full refresh; Ctrl without Shift sets noReload. Example:
					// Ctrl alone gives fullRefresh true and noReload true, Shift with Ctrl gives
					// false and false, no modifier gives true and false.
					fullRefresh = (ModifierKeys & Keys.Shift) == 0;
					noReload =  fullRefresh && ((ModifierKeys & Keys.Control) != 0);

					photoContainerEvent = photoContainer as AlmeLor.PhotoSharing.Data.Event;
					photoContainerEditableSubmission = photoContainer as AlmeLor.PhotoSharing.Data.EditableSubmission;

					PhotoContainerHelper.UpdateLoadState(photoContainer, fullRefresh, noReload);

					if (photoContainerEvent != null)
					{
						// For an event, the editable submission becomes the current user's own
						// submission inside that event when it is an EditableSubmission, otherwise
						// null.
						photoContainerEditableSubmission = photoContainerEvent.Submissions[SessionHelper.Session.User] as AlmeLor.PhotoSharing.Data.EditableSubmission;
						this.SetMode(ViewMode.Event);
					}
					else if (photoContainer is AlmeLor.PhotoSharing.Data.EditableSubmission)
					{
						this.SetMode(ViewMode.OwnerSubmission);
					}
					else
					{
						this.SetMode(ViewMode.Submission);
					}

					PhotoHelper.LoadThumbnails(photoContainer, photoContainer.GetSortedPhotos(true), autoLoad, this.PhotoView);

					// For a locally shared editable submission, photos by the current user whose
					// source is available are counted. Example: PhotoCount 12 with 12 such photos
					// while SourceFilesAvailable is false calls UpdateInformation(true); 11 of 12
					// leaves it alone.
					if (photoContainerEditableSubmission != null && photoContainerEditableSubmission.IsLocallyShared)
					{
						availableSourceCount = 0;

						foreach (PictureViewItem item in this.PhotoView.Items)
						{
							AlmeLor.PhotoSharing.Data.Photo photo = item.Tag as AlmeLor.PhotoSharing.Data.Photo;

							if (photo != null && photo.Author.IsCurrentUser && photo.IsSourceAvailable)
							{
								availableSourceCount += 1;
							}
						}

						if (availableSourceCount == photoContainerEditableSubmission.PhotoCount && !photoContainerEditableSubmission.SourceFilesAvailable)
						{
							// show not available photo if it has not been detected
							photoContainerEditableSubmission.UpdateInformation(true);
						}
					}

					// Showing a container marks it as seen.
					PhotoContainerHelper.MarkAsSeen(photoContainer);

					// A different container resets the scroll to the top and drops the old
					// selection; the same container reselects each old item whose Tag implements
					// IIded and still has an item in the rebuilt view.
					if (oldContainer != photoContainer)
					{
						currentLineIndex = 0;
					}
					else if (currentPhotoSelection != null)
					{
						foreach (PictureViewItem item in currentPhotoSelection)
						{
							IIded tag = item.Tag as IIded;

							if (tag != null)
							{
								PictureViewItem item1 = this.PhotoView.GetItemByTag(tag);

								if (item1 != null)
								{
									item1.Selected = true;
								}
							}
						}
					}

					this.PhotoView.PhotoContainer = photoContainer;
				}
				else if (group != null)
				{
					// EventContainer still holds the previously shown container; reading EventView
					// here creates the view if it does not exist yet.
					IPhotoContainerGroup oldCurrentContainer = this.EventView.EventContainer as IPhotoContainerGroup;

					currentLineIndex = this.EventView.ScrollPosition;

					// Event groups and submission groups are shown in Month mode; any other group
					// in Year mode.
					if (group is EventGroup || group is AlmeLor.Data.SubmissionGroup)
					{
						this.SetMode(ViewMode.Month);
					}
					else
					{
						this.SetMode(ViewMode.Year);
					}

					// SortEventsAscending decides the order of containers in the event view.
					PhotoHelper.LoadThumbnails(group, group.GetSortedPhotoContainers(Settings.GetBoolValue("SortEventsAscending")), autoLoad, this.EventView);

					if (oldCurrentContainer != group)
					{
						currentLineIndex = 0;
					}
					else if (currentEventSelection != null)
					{
						foreach (PictureViewItem item in currentEventSelection)
						{
							IIded tag = item.Tag as IIded;

							if (tag != null)
							{
								PictureViewItem item1 = this.EventView.GetItemByTag(tag);

								if (item1 != null)
								{
									item1.Selected = true;
								}
							}
						}
					}

					this.EventView.EventContainer = group;
				}
				else if (author != null)
				{
					if (author.IsCurrentUser)
					{
						this.SetMode(ViewMode.User);
					}
					else
					{
						this.SetMode(ViewMode.Contact);
					}

					// An author with no submissions, or with no visible ones while ShowHiddenNodes
					// is off, gets the no-photos view instead of the event view.
					if (author.Submissions.Count == 0 || (!Settings.GetBoolValue("ShowHiddenNodes") && author.GetSubmissionSummary().VisibleCount == 0))
					{
						this.NoEventView.Author = author;
					}
					else
					{
						AlmeLor.PhotoSharing.Data.IAuthor currentAuthor = this.EventView.EventContainer as AlmeLor.PhotoSharing.Data.IAuthor;

						currentLineIndex = this.EventView.ScrollPosition;

						AlmeLor.PhotoSharing.Data.Collections.SortedSubmissionCollection submissions = author.GetSortedSubmissions(Settings.GetBoolValue("SortEventsAscending"));

						PhotoHelper.LoadThumbnails(author, submissions, autoLoad, this.EventView);

						// As for groups, a different author resets the scroll, and the same author
						// reselects the previous items that still exist.
						if (author != currentAuthor)
						{
							currentLineIndex = 0;
						}
						else
						{
							foreach (PictureViewItem item in currentEventSelection)
							{
								IIded tag = item.Tag as IIded;

								if (tag != null)
								{
									PictureViewItem item1 = this.EventView.GetItemByTag(tag);

									if (item1 != null)
									{
										item1.Selected = true;
									}
								}
							}
						}

						this.EventView.EventContainer = author;
					}
				}
				else if (mailInvitation != null)
				{
					// Mail and pending invitations share PendingInvitationView under different
					// modes; incoming invitations use their own view.
					this.SetMode(ViewMode.MailInvitation);
					this.PendingInvitationView.SetInvitation(mailInvitation);
				}
				else if (pendingInvitation != null)
				{
					this.SetMode(ViewMode.PendingInvitation);
					this.PendingInvitationView.SetInvitation(pendingInvitation);
				}
				else if (incomingInvitation != null)
				{
					this.SetMode(ViewMode.IncomingInvitation);
					this.IncomingInvitationView.SetRequestingContact(incomingInvitation);
				}
				else if (this.SelectedTree.SelectedNode != null && this.SelectedTree.SelectedNode.Tag == null &&
					this.SelectedTree.SelectedNode.Parent != null && this.SelectedTree.SelectedNode.Parent.Tag is AlmeLor.PhotoSharing.Data.IAuthor)
				{
					// A tree node with no Tag whose parent holds an author is shown with the
					// no-photos view for that author; a User parent maps to User mode, any other
					// author to Contact mode.
					this.NoEventView.Author = this.SelectedTree.SelectedNode.Parent.Tag as AlmeLor.PhotoSharing.Data.IAuthor;
					if (this.SelectedTree.SelectedNode.Parent.Tag is AlmeLor.PhotoSharing.Data.User)
					{
						this.SetMode(ViewMode.User);
					}
					else
					{
						this.SetMode(ViewMode.Contact);
					}
				}
				else if (this.Mode == ViewMode.Downloads)
				{
					// With no matching node, the current page mode decides what is rebuilt.
					this.UpdateDownloads();
				}
				else if (this.Mode == ViewMode.NetworkActivity)
				{
					this.NetworkActivityPage.Build();
				}
				else if (this.Mode == ViewMode.Home)
				{
					this.UpdateHome();
				}
				else
				{
					// Any other mode falls back to SetHome, which calls UpdateView again when not
					// minimized; SetMode(Home) has cleared the tree selection by then, so that
					// nested call takes the Home branch.
					this.SetHome();
				}
			}
			catch
			{
			}
			finally
			{
				// update header content
				this.UpdateHeader();

				// The header is updated and ended first; both views then get the same saved scroll
				// value, which is 0 unless a branch kept the same container.
				this.headerView.EndUpdate();

				if (this.eventView != null)
				{
					this.EventView.EndUpdate();
					this.EventView.ScrollPosition = currentLineIndex;
				}
				if (this.photoView != null)
				{
					this.PhotoView.EndUpdate();
					this.PhotoView.ScrollPosition = currentLineIndex;
				}
			}
		}

		/// <summary>
		/// Returns a new Bitmap copied from the header image list on each call, indexed by the
		/// HeaderImage value; the caller owns and may dispose it.
		/// </summary>
		internal Image GetHeaderImage(HeaderImage headerImage)
		{
			return new Bitmap(this.imageListHeader.Images[(int)headerImage]);
		}

		/// <summary>
		/// Like QueueLock, but also hands the running delegate to the lock;
		/// Context_ConnectivityChanged uses it while its own dialogs are shown.
		/// </summary>
		internal DelegateQueueLock GetQueueLock(Delegate currentMethod)
		{
			return new DelegateQueueLock(this.messageQueue, currentMethod);
		}

		/// <summary>
		/// avoidDuplicates is passed through unchanged; Context_ConnectivityChanged passes true
		/// when it defers itself.
		/// </summary>
		internal void Enqueue(Delegate method, bool avoidDuplicates, params object[] parameters)
		{
			this.messageQueue.Enqueue(method, avoidDuplicates, parameters);
		}

		/// <summary>
		/// dontSaveSettings is set before the forced restart so PrepareQuit skips Settings.Save;
		/// the result of Exit is returned.
		/// </summary>
		internal bool RestartWithoutSavingSettings()
		{
			this.dontSaveSettings = true;

			return this.Exit(true, true);
		}

		/// <summary>
		/// RunMode is set before closing, and ContinueStart reads it back: Restarted skips
		/// start-minimized. force selects ForceClose over Close. The return value is true when
		/// Exists is false after the close call.
		/// </summary>
		internal bool Exit(bool restart, bool force)
		{
			if (restart)
			{
				EntryPoint.RunMode = RunMode.Restarted;
			}
			else
			{
				EntryPoint.RunMode = RunMode.Exited;
			}

			if (force)
			{
				this.ForceClose();
			}
			else
			{
				this.Close();
			}

			return !this.Exists;
		}

		/// <summary>
		/// Forced exit without restart.
		/// </summary>
		internal void ForceExit()
		{
			this.Exit(false, true);
		}

		/// <summary>
		/// The mode is pushed to the picture windows first, then the tabs and toolbar; HeaderSize
		/// is set last, and its setter converts the image height using the header's current size.
		/// </summary>
		internal void SetInterfaceMode(ToolBarMode toolBarMode, ToolBarMode tabMode, int headerSize)
		{
			this.pictureViews.SetInterfaceMode(toolBarMode, headerSize);

			this.trees.TabMode = tabMode;

			this.toolBarSizeMenu.ToolBarMode = toolBarMode;
			this.UpdateToolBarMode();

			this.HeaderSize = headerSize;
		}

		/// <summary>
		/// The getter reports the header's best image height; the setter turns an image height back
		/// into a splitter position by adding the header's non-image height. Example: a header 64
		/// tall with a 40-pixel best image and a value of 48 gives SplitPosition 48 + 24 = 72.
		/// </summary>
		internal int HeaderSize
		{
			get { return this.headerView.BestImageSize.Height; }
			set
			{
				this.splitterHeader.SplitPosition = value + (this.headerView.Height - this.headerView.BestImageSize.Height);
			}
		}

		/// <summary>
		/// Saves tree, splitter and header state, remembers language and account, then shows the
		/// settings dialog inside a queue lock. After OK it reconnects or disconnects as the new
		/// WorkOffline and account values require, installs the new data settings, and either
		/// restarts for a language change or reconfigures the interface in place.
		/// </summary>
		internal void ShowSettingsForm()
		{
			string		language;
			Guid		accountId;
			AlmeLor.PhotoSharing.Configuration.Settings	dataSettings;
			bool		accountModified;
			bool		workingOfflineModified;
			bool		onlineToOffline;
			bool		warn;

			using (CursorHandler cursorHandler = this.WaitCursor)
			{
				using (SettingsForm form = new SettingsForm())
				{
					// save current settings
					this.trees.SaveState();

					// Splitter and header sizes are written to settings before the dialog opens.
					Settings.SetInt32Value("SplitterPosition", this.splitter.Location.X);
					Settings.SetInt32Value("HeaderSize", this.HeaderSize);

					// Language and account id are taken here and compared with the values after
					// OK.
					language = Settings["Language"];
					accountId = Settings.GetGuidValue("CurrentAccountId");

					// waits for main form to be updated
					cursorHandler.Reset();
					using (this.QueueLock)
					{
						if (form.ShowDialog(this) == DialogResult.OK)
						{
							cursorHandler.Default();

							// get new settings
							dataSettings = Settings.GetDataSettings();

							// detect changes
							accountModified = (Settings.GetGuidValue("CurrentAccountId") != accountId);
							// This holds the WorkOffline setting as it stands after the dialog.
							workingOfflineModified = Settings.GetBoolValue("WorkOffline");

							// Records whether the client was online before applying changes.
							// Example: online and WorkOffline now on disconnects and stays
							// offline; online with a different account and WorkOffline off
							// disconnects here and reconnects below.
							onlineToOffline = SessionHelper.IsOnline;
							if (onlineToOffline)
							{
								if (workingOfflineModified || accountModified)
								{
									SessionHelper.Disconnect();
								}
							}

							// Any connection in progress is awaited before the new data settings
							// are given to the context.
							SessionHelper.EnsureIsNotConnecting();

							// change operating mode, restart session if needed
							AlmeLor.PhotoSharing.Data.Context.Current.Settings = dataSettings;

							if (!workingOfflineModified)
							{
								// Reconnection happens only when the client was online before and
								// is no longer online now.
								if (onlineToOffline && !SessionHelper.IsOnline)
								{
									SessionHelper.Connect();
								}
							}

							// process language changes
							if (language != Settings["Language"])
							{
								// A language change always ends in Exit(true, true); the notice
								// before it appears only while the LanguageChange alert is on.
								warn = Settings.GetAlert(AlmeLor.Configuration.Settings.Alert.LanguageChange);

								if (warn)
								{
									InformationBox.Show(
										this.BestParent,
										String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.LanguageModifiedMessage], Constants.ApplicationDisplayName),
										Constants.ApplicationDisplayName, 
										MessageBoxButtons.OK,
										MessageBoxIcon.Information,
										ref warn);
									Settings.SetAlert(AlmeLor.Configuration.Settings.Alert.LanguageChange, !warn);
								}
								this.Exit(true, true);
							}
							else
							{
								// update user interface
								this.ConfigureViews();
								// Without a language change the interface is rebuilt in place:
								// splitters, notify popup, tray icon, trees reloaded from their
								// saved state, then the content view.
								this.ConfigureNotifyWindow();
								TrayIcon.Visible = AlmeLor.Configuration.Settings.Handler.GetBoolValue("DisplayTrayIcon");
								this.trees.Configure(false, false);
								this.trees.LoadState();
								this.UpdateView();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies a session state change to the title, trees, status timer and views.
		/// UpdateAuthorProfile also calls it with identical previous and new states to repaint.
		/// After the switch, chats, user status, tray icon, buttons and header are refreshed and
		/// memory is trimmed for every state.
		/// </summary>
		internal void UpdateSessionState(AlmeLor.PhotoSharing.Data.SessionState previousState, AlmeLor.PhotoSharing.Data.SessionState newState, ChangeReason reason, ServerDisconnectReason serverDisconnectReason)
		{
			if (AlmeLor.PhotoSharing.Data.Context.Current == null)
			{
				return;
			}

			switch (newState)
			{
				// A closed session empties the trees, the photo view and search results and
				// returns to the home page.
				case AlmeLor.PhotoSharing.Data.SessionState.Closed:
					this.Text = String.Format(CultureInfo.CurrentUICulture, "{0} ({1})", Constants.ApplicationDisplayName, Messages.Message[ResMainWindow.NoSession]);
					this.trees.Clear();
					if (this.photoView != null)
					{
						this.photoView.Clear();
					}
					SearchHelper.Clear();
					this.SetHome();
					break;

				case AlmeLor.PhotoSharing.Data.SessionState.Open:
					if (SessionHelper.Session != null)
					{
						this.Text = String.Format(CultureInfo.CurrentUICulture, "{0} - {1} ({2})", Constants.ApplicationDisplayName, SessionHelper.Session.ContactList.User.DisplayName, Messages.Message[ResMainWindow.Offline]);
					}

					// The status timer runs only while Connected: Open stops it, Connected starts
					// it.
					this.timerUpdateStatus.Stop();
					// Coming from Closed means a new session: views are emptied, the default
					// thumbnail is rebuilt, stale window entries are removed, trees are rebuilt
					// from saved state and home is shown. From any other state only contact
					// statuses and home network activity refresh.
					if (previousState == AlmeLor.PhotoSharing.Data.SessionState.Closed)
					{
						if (this.photoView != null)
						{
							this.photoView.Clear();
						}
						if (this.noEventView != null)
						{
							this.noEventView.Author = null;
						}
						this.LoadThumbnail();
						this.CleanWindows();
						this.trees.Configure(true, false);
						this.trees.LoadState();
						this.SetHome();
					}
					else
					{
						this.trees.UpdateContactsStatus();
						if (this.homePage != null)
						{
							this.homePage.UpdateNetworkActivity();
						}
					}
					if (serverDisconnectReason != ServerDisconnectReason.None)
					{
						// The disconnect reason is reported through BeginInvoke, so its notice
						// appears after this state change has finished.
						this.BeginInvoke(new SessionHelper.ServerDisconnectReasonDelegate(SessionHelper.NotifyDisconnectReason), serverDisconnectReason);
					}
					break;

				case AlmeLor.PhotoSharing.Data.SessionState.Connecting:
					this.Text = String.Format(CultureInfo.CurrentUICulture, "{0} - {1} ({2})", Constants.ApplicationDisplayName, SessionHelper.Session.ContactList.User.DisplayName, Messages.Message[ResMainWindow.Connecting]);
					break;

				case AlmeLor.PhotoSharing.Data.SessionState.Connected:
					SessionHelper.Clean();
					this.timerUpdateStatus.Start();
					this.Text = String.Format(CultureInfo.CurrentUICulture, "{0} - {1} ({2})", Constants.ApplicationDisplayName, SessionHelper.Session.ContactList.User.DisplayName, Messages.Message[ResMainWindow.Connected]);
					// The incoming-invitation check is posted only on an actual transition into
					// Connected and only with CheckRequestingContacts on; a repaint call with
					// equal states skips it.
					if (previousState != newState && Settings.GetBoolValue("CheckRequestingContacts"))
					{
						this.BeginInvoke(new VoidDelegate(ContactListHelper.CheckIncomingInvitations));
					}
					if (this.Mode == ViewMode.Home)
					{
						this.UpdateView();
					}
					break;
			}

			// Folders are checked after any transition whose previous state was Closed.
			if (previousState == AlmeLor.PhotoSharing.Data.SessionState.Closed)
			{
				MainFormHelper.CheckFolders();
			}

			this.contactChats.UpdateStatus();
			this.trees.UpdateUserStatus();
			TrayIcon.Update();
			this.UpdateButtons();
			this.UpdateHeader();

			MainFormHelper.MinimizeMemory();
		}

		#region private properties
		private IWin32Window BestParent
		{
			get { return EntryPoint.BestParentWindow; }
		}

		/// <summary>
		/// Resolves to the configuration Settings from EntryPoint, which is a different type from
		/// the data settings that ShowSettingsForm names in full.
		/// </summary>
		private AlmeLor.Configuration.Settings Settings
		{
			get { return EntryPoint.Settings; }
		}
		#endregion

		#region private methods
		/// <summary>
		/// Derives the header splitter limits from the header's non-image height and clamps
		/// SplitPosition into them. Example: header 64 with a 40-pixel best image gives normal 24
		/// and MinSize 48; a panel 514 tall gives MinExtra 514 - 24 - 256 = 234.
		/// </summary>
		private void UpdateHeaderLimits()
		{
			int normal = this.headerView.Height - this.headerView.BestImageSize.Height;

			this.splitterHeader.MinSize = normal + 24;
			this.splitterHeader.MinExtra = Math.Max(0, this.panel.Height - normal - 256);

			// The upper bound compares against the form's Height minus MinExtra and the splitter's
			// own height; below MinSize the position is raised to MinSize.
			if (this.splitterHeader.SplitPosition + this.splitterHeader.Height > this.Height - this.splitterHeader.MinExtra)
			{
				this.splitterHeader.SplitPosition = this.Height - this.splitterHeader.MinExtra - this.splitterHeader.Height;
			}
			else if (this.splitterHeader.SplitPosition < this.splitterHeader.MinSize)
			{
				this.splitterHeader.SplitPosition = this.splitterHeader.MinSize;
			}
		}

		/// <summary>
		/// For TextUnder the mode is first applied with the icon bits cleared, which selects the
		/// large image lists, and then applied as requested; every other mode is applied once.
		/// </summary>
		private void UpdateToolBarMode()
		{
			if ((this.toolBarSizeMenu.ToolBarMode & ToolBarMode.TextMask) == ToolBarMode.TextUnder)
			{
				this.UpdateToolBarMode(this.toolBarSizeMenu.ToolBarMode & ~ToolBarMode.IconMask);
			}
			this.UpdateToolBarMode(this.toolBarSizeMenu.ToolBarMode);
		}

		/// <summary>
		/// Sets text alignment, shows or blanks button labels, picks the large or small image lists
		/// and recomputes the fixed toolbar height.
		/// </summary>
		private void UpdateToolBarMode(ToolBarMode barMode)
		{
			ToolBarMode textBarMode = barMode & ToolBarMode.TextMask;

			if (textBarMode == ToolBarMode.TextUnder)
			{
				this.toolBar.TextAlign = ToolBarTextAlign.Underneath;
			}
			else
			{
				// TextRight is default mode
				this.toolBar.TextAlign = ToolBarTextAlign.Right;
			}

			foreach (System.Windows.Forms.ToolBarButton button in this.toolBar.Buttons)
			{
				if (button.Style != ToolBarButtonStyle.Separator)
				{
					// A button's first Text is cached in Tag so it can be blanked and restored; a
					// later change to Text is not what gets restored unless Tag is updated as
					// well.
					if (button.Tag == null)
					{
						button.Tag = button.Text;
					}
					// NoText blanks every non-separator button; SelectiveTextOnRight blanks
					// Downloads, Help and Home, so only Share Photos and Add Contact keep their
					// labels.
					if (textBarMode == ToolBarMode.NoText ||
						(textBarMode == ToolBarMode.SelectiveTextOnRight && 
						(button == this.downloadsButton || button == this.helpButton || button == this.homeButton)))
					{						
						// no text
						button.Text = String.Empty;
					}
					else
					{
						// restore text
						button.Text = (string)button.Tag;
					}
				}
			}

			// update toolbar height
			int	menuHeight;

			// Tag holds the spare height captured in BeginStart; 6 is used when Tag is not an int.
			if (this.toolBar.Tag is int)
			{
				menuHeight = (int)this.toolBar.Tag;
			}
			else
			{
				menuHeight = 6;
			}

			ToolBarMode iconBarMode = barMode & ToolBarMode.IconMask;

			// Only the full IconMask, with every icon bit set, selects the small image lists; any
			// other combination uses the large ones. ImageSize comes from the first image of the
			// chosen list, so each list needs at least one image.
			if (iconBarMode == ToolBarMode.IconMask)
			{
				this.toolBar.ImageList = this.toolbarSmallImageList;
				this.toolBar.HotImageList = this.toolbarSmallHotImageList;
			}
			else
			{
				this.toolBar.ImageList = this.toolbarImageList;
				this.toolBar.HotImageList = this.toolbarHotImageList;
			}
			this.toolBar.ImageSize = this.toolBar.ImageList.Images[0].Size;

			// Height is recomputed as button height plus the spare margin, keeping the fixed
			// height set up in BeginStart.
			this.toolBar.Height = this.toolBar.ButtonSize.Height + menuHeight;
			this.toolBar.Update();
		}

		/// <summary>
		/// The three page modes clear the tree selection, so the node tests in UpdateView fall
		/// through to the page branches.
		/// </summary>
		private void SetMode(ViewMode value)
		{
			this.viewMode = MainFormHelper.UpdateViewMode(value);
			switch (this.viewMode)
			{
				case ViewMode.Home:
				case ViewMode.Downloads:
				case ViewMode.NetworkActivity:
					this.SelectedTree.SelectedNode = null;
					break;

				default:
					break;
			}
		}

		private void UpdateHeader()
		{
			MainFormHelper.UpdateHeader(this.headerView);
		}

		private void ConfigureViews()
		{
			// The flag is reset in finally so a failure while reading resources cannot leave
			// SplitterMoved refreshes turned off.
			this.configuringViews = true;
			try
			{
				ResourceManager resources = new ResourceManager(typeof(MainForm));

				// A negative saved SplitterPosition is replaced by the X of the splitter location
				// stored in the form's resources.
				int position = this.Settings.GetInt32Value("SplitterPosition");
				int splitPosition;
				if (position < 0)
				{
					splitPosition = ((Point)resources.GetObject("splitter.Location")).X;
				}
				else
				{
					splitPosition = position;
				}
				// The splitter is moved only when the target differs from its current position.
				if (splitPosition != this.splitter.SplitPosition)
				{
					this.splitter.SplitPosition = splitPosition;
				}

				// HeaderSize is applied before UpdateHeaderLimits, so the stored size is then
				// clamped to the current window.
				this.HeaderSize = this.Settings.GetInt32Value("HeaderSize");
				this.UpdateHeaderLimits();
			}
			finally
			{
				this.configuringViews = false;
			}
		}

		private void CleanWindows()
		{
			// Settings.CleanWindows is given CleanCallback to judge each stored window id.
			Settings.CleanWindows(new CleanWindowsCallback(this.CleanCallback));
		}

		/// <summary>
		/// Returns false for Guid.Empty, for ids of the session's submissions, events and contacts,
		/// and for the import-contacts and search-event form ids; it returns true for any other id,
		/// such as that of a contact that has since been removed.
		/// </summary>
		private bool CleanCallback(Guid id)
		{
			if (id == Guid.Empty)
			{
				// main window
				return false;
			}
			// SessionHelper.Session must be set; the only caller here is the Open branch of
			// UpdateSessionState, which runs after a session exists.
			if (SessionHelper.Session.Submissions.Contains(id))
			{
				// property sheet
				return false;
			}
			if (SessionHelper.Session.Events.Contains(id))
			{
				// property sheet
				return false;
			}
			if (SessionHelper.Session.ContactList.Contacts.Contains(id))
			{
				// property sheet
				return false;
			}
			if (AlmeLor.Client.Forms.ImportContactsForm.WindowId == id)
			{
				// import contact form
				return false;
			}
			else if (AlmeLor.Client.Forms.SearchEventForm.WindowId == id)
			{
				// search event form
				return false;
			}
			return true;
		}

		/// <summary>
		/// Teardown in a fixed order: updates cancelled and tray hidden, every subscription
		/// removed, splitter, header and window bounds stored, picture and chat windows closed,
		/// tree state saved, settings saved unless dontSaveSettings, then chats stopped,
		/// disconnect, listening stopped, thumbnail loads cancelled, and the database closed last
		/// so nothing above touches a closed context.
		/// </summary>
		private void PrepareQuit()
		{
			// cancel updates
			UpdateHelper.Clear();

			TrayIcon.Visible = false;
			TrayIcon.Update();

			// unsubscribe from network events
			AlmeLor.PhotoSharing.Data.Context context = AlmeLor.PhotoSharing.Data.Context.Current;

			context.AccountConversionStep -= new ConversionStepEventHandler(Context_AccountConversionStep);
			context.ConnectivityChanged -= new AlmeLor.PhotoSharing.P2P.ConnectivityEventHandler(Context_ConnectivityChanged);
			context.ContactStatusChanged -= new ContactStatusEventHandler(Context_ContactStatusChanged);
			context.DownloadInfoChanged -= new DownloadInfoEventHandler(Context_DownloadInfoChanged);
			context.IncomingInvitationChanged -= new IncomingInvitationEventHandler(Context_IncomingInvitationChanged);
			context.MultipleIncomingInvitationsChanged -= new MultipleIncomingInvitationsEventHandler(Context_MultipleIncomingInvitationsChanged);
			context.MultipleSubmissionsChanged -= new MultipleSubmissionsEventHandler(Context_MultipleSubmissionChanged);
			context.MultipleTrustedIdentitiesChanged -= new MultipleTrustedIdentitiesEventHandler(Context_MultipleTrustedIdentitiesChanged);
			context.PhotoAvailable -= new PhotoAvailableEventHandler(Context_PhotoAvailable);
			context.ProfileChanged -= new EventHandler(Context_ProfileChanged);
			context.QuotaExceeded -= new QuotaEventHandler(Context_QuotaExceeded);
			context.SourceRequestChanged -= new SourceRequestEventHandler(Context_SourceRequestChanged);
			context.SubmissionAvailable -= new SubmissionAvailableEventHandler(Context_SubmissionAvailable);
			context.SubmissionChanged -= new SubmissionEventHandler(Context_SubmissionChanged);
			context.SubmissionMoved -= new SubmissionMovedEventHandler(Context_SubmissionMoved);
			context.TrustedIdentityChanged -= new TrustedIdentityEventHandler(Context_TrustedIdentityChanged);
			context.UploadInfoChanged -= new UploadInfoEventHandler(Context_UploadInfoChanged);

			// unsubscribe from power notifications
			try
			{
				PowerSupply.Suspending -= new PowerOperationEventHandler(this.SystemEvents_PowerSuspending);
				PowerSupply.Resumed -= new PowerResumeEventHandler(this.SystemEvents_PowerResumed);
			}
			catch
			{
			}

			// unsubscribe from network connectivity notifications
			try
			{
				Network.Connected -= new NetworkEventHandler(this.Network_Connected);
				Network.Disconnected -= new NetworkEventHandler(this.Network_Disconnected);
			}
			catch
			{
			}

			// detach all events
			this.toolBarSizeMenu.ToolBarSizeChanged -= new EventHandler(this.toolBarSizeMenu_ToolBarSizeChanged);
			// Toolbar menu and timer handlers are detached as well.
			this.timerUpdateStatus.Tick -= new EventHandler(this.TimerUpdateStatus_OnTick);

			// save current state and settings
			Settings.SetInt32Value("SplitterPosition", this.splitter.Location.X);
			Settings.SetInt32Value("HeaderSize", this.HeaderSize);

			// backup main window size
			if (this.NormalBounds != Rectangle.Empty)
			{
				// Main window bounds are saved under Guid.Empty with the maximized flag, the entry
				// ContinueStart reads and CleanCallback keeps.
				Settings.SetWindow(Guid.Empty, this.NormalBounds, (this.WindowState == FormWindowState.Maximized));
			}

			// backup windows size
			this.contactChats.Close();
			this.pictureViews.Close();
			// Picture and chat windows close and tree state is saved before settings are written.
			this.trees.SaveState();

			if (!this.dontSaveSettings)
			{
				Settings.Save();
			}

			// unload UI items
			this.contactChats.Stop();

			// disconnect from server
			SessionHelper.Disconnect();

			// stop listening
			SessionHelper.ListenStop();

			// cancel photo load running
			PhotoHelper.CancelLoadThumbnails();

			// close database
			AlmeLor.PhotoSharing.Data.Context.Current.Close();
		}

		/// <summary>
		/// Makes the thumbnail cell square on the larger side, then rebuilds the default thumbnail.
		/// Example: ThumbnailDimensions 160 by 120 gives a 160 by 160 cell, while the default image
		/// is still fitted into 160 by 120.
		/// </summary>
		private void LoadThumbnail()
		{
			Size max = AlmeLor.PhotoSharing.Data.ServiceConstants.ThumbnailDimensions;
			if (max.Width >= max.Height)
			{
				max.Height = max.Width;
			}
			else
			{
				max.Width = max.Height;
			}
			this.PhotoView.ThumbnailSize = max;

			Image source = Constants.DefaultThumbnail;
			// The default image is fitted centred into the unsquared dimensions, and only the
			// resulting size is used for the scaled copy.
			FitData fitData = ImageUtility.FitIn(source.Size, AlmeLor.PhotoSharing.Data.ServiceConstants.ThumbnailDimensions, ContentAlignment.MiddleCenter);

			// The previous master copy is disposed before being replaced, since LoadThumbnail runs
			// on each new session.
			if (this.defaultThumbnail != null)
			{
				this.defaultThumbnail.Dispose();
			}
			this.defaultThumbnail = new Bitmap(source, fitData.Destination.Size);
			// Each view receives its own copy of the master bitmap.
			this.PhotoView.DefaultThumbnail = new Bitmap(this.defaultThumbnail);
			this.EventView.DefaultThumbnail = new Bitmap(this.defaultThumbnail);
		}

		private void UpdateMultipleSubmission(AlmeLor.PhotoSharing.Data.SubmissionCollection submissions)
		{
			AlmeLor.PhotoSharing.Data.EventCollection events;
			AlmeLor.Data.IPhotoContainerGroup group;

			// Events are derived from the changed submissions so event nodes are refreshed
			// alongside submission nodes.
			events = AlmeLor.PhotoSharing.Data.EventCollection.FromSubmissionList(submissions);

			// notify submission changed
			this.trees.UpdateMultiplePhotoContainerStatus(submissions);
			this.trees.UpdateMultiplePhotoContainerStatus(events, false);

			group = this.SelectedTree.SelectedPhotoContainerGroup;
			// The view is rebuilt at most once: either the selected submission or event is among
			// the changes, or the selected group contains one of the submissions or its event, and
			// the loop stops at the first hit.
			if (this.SelectedTree.SelectedSubmission != null && submissions.Contains(this.SelectedTree.SelectedSubmission.SubmissionId) ||
				this.SelectedTree.SelectedEvent != null && events.Contains(this.SelectedTree.SelectedEvent.EventId))
			{
                this.UpdateView();
			}
			else if (group != null)
			{
				foreach (AlmeLor.PhotoSharing.Data.Submission submission in submissions)
				{
					if (group.Contains(submission) || group.Contains(submission.Event))
					{
						this.UpdateView();
						break;
					}
				}
			}
			// Open picture windows are updated whether or not the content view was rebuilt.
			this.pictureViews.Update(submissions);
		}

		private void UpdateSubmission(AlmeLor.PhotoSharing.Data.Submission submission)
		{
			// Tree updates are batched between BeginUpdate and EndUpdate, and the finally ends the
			// batch even when an update throws.
			this.trees.BeginUpdate();
			try
			{
				AlmeLor.Data.IPhotoContainerGroup group;

				// notify submission changed
				this.trees.UpdatePhotoContainerStatus(submission, false);
				this.trees.UpdatePhotoContainerStatus(submission.Event, false);

				group = this.SelectedTree.SelectedPhotoContainerGroup;
				if (this.SelectedTree.SelectedSubmission == submission || this.SelectedTree.SelectedEvent == submission.Event || 
					(group != null && (group.Contains(submission) || group.Contains(submission.Event))))
				{
					this.UpdateView();
				}
				this.pictureViews.Update(submission);
			}
			finally
			{
				this.trees.EndUpdate();
			}
		}

		/// <summary>
		/// Picture windows showing the submission close before its tree node is removed, then the
		/// content view is rebuilt.
		/// </summary>
		private void RemoveSubmission(AlmeLor.PhotoSharing.Data.Submission submission)
		{
			pictureViews.Close(submission);
			this.trees.RemoveSubmission(submission);
            this.UpdateView();
		}

		private void RemoveMultipleSubmission(AlmeLor.PhotoSharing.Data.SubmissionCollection submissions)
		{
			pictureViews.Close(submissions);
			this.trees.RemoveMultipleSubmission(submissions);
            this.UpdateView();
		}

		/// <summary>
		/// Only invisible submissions are passed to the picture windows;
		/// trees_HiddenSubmissionsChanged posts this through BeginInvoke.
		/// </summary>
		private void UpdateHiddenSubmissions()
		{
			foreach (AlmeLor.PhotoSharing.Data.Submission submission in SessionHelper.Session.Submissions)
			{
				if (!submission.Visible)
				{
					this.pictureViews.Update(submission);
				}
			}
		}

		private void UpdateAuthorProfile(AlmeLor.PhotoSharing.Data.IAuthor author)
		{
			this.trees.UpdateAuthorProfile(author);
            this.UpdateView();
			// Calling UpdateSessionState with the current state as both arguments repaints title,
			// statuses and header without a transition; which switch branch runs depends on that
			// current state.
			this.UpdateSessionState(SessionHelper.SessionState, SessionHelper.SessionState, AlmeLor.PhotoSharing.Data.ChangeReason.Unknown, AlmeLor.PhotoSharing.Data.ServerDisconnectReason.None);
		}

		private void NotifyMessage(string message, Image thumbnail)
		{
			this.NotifyMessage(message, thumbnail, NotifyDefaultAction.Discard, null);
		}

		/// <summary>
		/// Every popup goes through here; while notifyForm is null, messages are dropped. The
		/// shorter overload uses NotifyDefaultAction.Discard with no action.
		/// </summary>
		private void NotifyMessage(string message, Image thumbnail, NotifyDefaultAction defaultAction, Delegate action, params object[] arguments)
		{
			if (this.notifyForm != null)
			{
				this.notifyForm.ShowMessage(message, thumbnail, defaultAction, action, arguments);
			}
		}

		private void ConfigureNotifyWindow()
		{
			// NotifyWindowDuration is multiplied by 1000, so 5 becomes 5000; a value of 0 or less
			// drops the popup reference and NotifyMessage becomes a no-op.
			int duration = Settings.GetInt32Value("NotifyWindowDuration");

			if (duration > 0)
			{
				if (this.notifyForm == null)
				{
					this.notifyForm = new NotifyForm();
				}
				this.notifyForm.Duration = duration * 1000;
			}
			else
			{
				if (this.notifyForm != null)
				{
					this.notifyForm = null;
				}
			}
		}
		#endregion

		#region event handlers
		private void Context_ProfileChanged(object sender, EventArgs e)
		{
			AlmeLor.PhotoSharing.Data.User user = SessionHelper.Session.User;

			this.UpdateAuthorProfile(user);

			// After the profile repaint, folder status is reapplied to each of the current user's
			// submissions.
			foreach (AlmeLor.PhotoSharing.Data.Submission submission in user.Submissions)
			{
				SubmissionHelper.SetSubmissionFoldersStatus(submission, true);
			}
		}

		/// <summary>
		/// Each identity is handled in its own try so one failure does not stop the rest, and
		/// errors are reported together once. Batch changes never raise popups, since notify is
		/// false.
		/// </summary>
		private void Context_MultipleTrustedIdentitiesChanged(object sender, MultipleTrustedIdentitiesEventArgs e)
		{
			ExceptionCollection errors = new ExceptionCollection();

			foreach (AlmeLor.PhotoSharing.Data.ITrustedIdentity identity in e.Identities)
			{
				try
				{
					AlmeLor.PhotoSharing.Data.Contact contact = identity as AlmeLor.PhotoSharing.Data.Contact;
					AlmeLor.PhotoSharing.Data.PendingInvitation pendingInvitation = identity as AlmeLor.PhotoSharing.Data.PendingInvitation;
					AlmeLor.PhotoSharing.Data.MailInvitation mailInvitation = identity as AlmeLor.PhotoSharing.Data.MailInvitation;

					if (contact != null)
					{
						this.HandleContactChanged(contact, e.Action, false);
					}
					else if (pendingInvitation != null)
					{
						this.HandlePendingInvitationChanged(pendingInvitation, e.Action, false);
					}
					else if (mailInvitation != null)
					{
						this.HandleMailInvitationChanged(mailInvitation, e.Action);
					}
				}
				catch (Exception error)
				{
					errors.Add(error);
				}
			}

			if (errors.Count > 0)
			{
				MainFormHelper.ReportError(errors);
			}

			// Home rebuilds the whole view; contact and invitation modes only update the header.
			if (this.Mode == ViewMode.Home)
			{
				this.UpdateView();
			}
			else if (this.Mode == ViewMode.Contact)
			{
				this.UpdateHeader();
			}
			else if (this.Mode == ViewMode.PendingInvitation)
			{
				this.UpdateHeader();
			}
			else if (this.Mode == ViewMode.MailInvitation)
			{
				this.UpdateHeader();
			}
		}

		private void Context_TrustedIdentityChanged(object sender, TrustedIdentityEventArgs e)
		{
			try
			{
				AlmeLor.PhotoSharing.Data.Contact contact = e.Identity as AlmeLor.PhotoSharing.Data.Contact;
				AlmeLor.PhotoSharing.Data.PendingInvitation pendingInvitation = e.Identity as AlmeLor.PhotoSharing.Data.PendingInvitation;
				AlmeLor.PhotoSharing.Data.MailInvitation mailInvitation = e.Identity as AlmeLor.PhotoSharing.Data.MailInvitation;

				if (contact != null)
				{
					// Contact popups are raised only when the change reason is User.
					this.HandleContactChanged(contact, e.Action, (e.Reason == AlmeLor.PhotoSharing.Data.ChangeReason.User));
				}
				else if (pendingInvitation != null)
				{
					// A removed pending invitation is announced as refused only when the other
					// member made the change and the person did not become a contact.
					this.HandlePendingInvitationChanged(pendingInvitation, e.Action, (e.Reason == AlmeLor.PhotoSharing.Data.ChangeReason.User && !SessionHelper.Session.ContactList.Contacts.Contains(pendingInvitation.UserId)));
				}
				else if (mailInvitation != null)
				{
					this.HandleMailInvitationChanged(mailInvitation, e.Action);
				}

				if (this.Mode == ViewMode.Home)
				{
					this.UpdateView();
				}
				else if (this.Mode == ViewMode.Contact)
				{
					this.UpdateHeader();
				}
				else if (this.Mode == ViewMode.PendingInvitation)
				{
					this.UpdateHeader();
				}
				else if (this.Mode == ViewMode.MailInvitation)
				{
					this.UpdateHeader();
				}
			}
			catch (Exception error)
			{
				MainFormHelper.ReportError(error);
			}
		}

		private void HandleMailInvitationChanged(AlmeLor.PhotoSharing.Data.MailInvitation mailInvitation, AlmeLor.PhotoSharing.Data.ItemAction action)
		{
			switch (action)
			{
				case AlmeLor.PhotoSharing.Data.ItemAction.Add:
					this.trees.AddMailInvitation(mailInvitation);
					break;

				case AlmeLor.PhotoSharing.Data.ItemAction.Remove:
					this.trees.RemoveMailInvitation(mailInvitation);
					break;
			}
		}

		/// <summary>
		/// Adds or removes the pending invitation node; a removal raises a refused-request popup
		/// only when notify is true, using a new header image as thumbnail.
		/// </summary>
		private void HandlePendingInvitationChanged(AlmeLor.PhotoSharing.Data.PendingInvitation pendingInvitation, AlmeLor.PhotoSharing.Data.ItemAction action, bool notify)
		{
			switch (action)
			{
				case AlmeLor.PhotoSharing.Data.ItemAction.Add:
					this.trees.AddPendingInvitation(pendingInvitation);
					break;

				case AlmeLor.PhotoSharing.Data.ItemAction.Remove:
					AlmeLor.PhotoSharing.Data.PendingInvitation eventPendingInvitation = pendingInvitation;

					this.trees.RemovePendingInvitation(eventPendingInvitation);
					if (notify)
					{
						string message;
						Image thumbnail = this.GetHeaderImage(HeaderImage.PendingInvitation);

						message = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.RequestRefusedNotification],
							eventPendingInvitation.Nickname, eventPendingInvitation.FirstName, eventPendingInvitation.LastName);
						this.NotifyMessage(message, thumbnail);
					}
					break;
			}
		}

		private void HandleContactChanged(AlmeLor.PhotoSharing.Data.Contact contact, AlmeLor.PhotoSharing.Data.ItemAction action, bool notify)
		{
			switch (action)
			{
				case AlmeLor.PhotoSharing.Data.ItemAction.Add:
					this.trees.AddContact(contact);
					if (notify)
					{
						string message;
						Image thumbnail;

						message = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.ContactAddedNotification], contact.DisplayName);
						// The contact's own icon is used when there is one, otherwise a new copy
						// of the contact header image.
						thumbnail = contact.GetUserIcon();
						if (thumbnail == null)
						{
							thumbnail = this.GetHeaderImage(HeaderImage.Contact);
						}
						// Clicking the popup calls MainFormHelper.GoTo with the contact.
						this.NotifyMessage(message, thumbnail, NotifyDefaultAction.CallEvent, new ObjectDelegate(MainFormHelper.GoTo), contact);
					}

					foreach (AlmeLor.PhotoSharing.Data.Submission submission in contact.Submissions)
					{
						SubmissionHelper.SetSubmissionFoldersStatus(submission, true);
					}
					break;

				case AlmeLor.PhotoSharing.Data.ItemAction.Remove:
					// On removal the contact's chat window closes and its chat history is cleared
					// before the tree node is removed.
					this.ContactChats.Close(contact); 
					ChatHistory chatHistory = new ChatHistory(contact);

					chatHistory.Clear();
					this.trees.RemoveContact(contact);
					if (notify)
					{
						Image thumbnail = contact.GetUserIcon();

						if (thumbnail == null)
						{
							thumbnail = this.GetHeaderImage(HeaderImage.Contact);
						}
						this.NotifyMessage(String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.ContactRemovedNotification], contact.DisplayName), thumbnail);
					}

					foreach (AlmeLor.PhotoSharing.Data.Submission submission in contact.Submissions)
					{
						SubmissionHelper.SetSubmissionFoldersStatus(submission, false);
					}
					break;

				// An update only repaints the author's profile; no popup is raised.
				case AlmeLor.PhotoSharing.Data.ItemAction.Update:
					this.UpdateAuthorProfile(contact);
					break;
			}
		}

		private void Context_MultipleSubmissionChanged(object sender, MultipleSubmissionsEventArgs e)
		{
			try
			{
				bool refresh;
				AlmeLor.Data.IPhotoContainerGroup group;

				switch (e.Action)
				{
					// On Add the tree nodes are created before UpdateMultipleSubmission refreshes
					// their status and the view.
					case AlmeLor.PhotoSharing.Data.ItemAction.Add:
						this.trees.AddMultipleSubmission(e.Submissions);
						this.UpdateMultipleSubmission(e.Submissions);
						foreach (AlmeLor.PhotoSharing.Data.Submission submission in e.Submissions)
						{
							SubmissionHelper.SetSubmissionFoldersStatus(submission, true);
						}
						break;

					case AlmeLor.PhotoSharing.Data.ItemAction.Update:
						this.UpdateMultipleSubmission(e.Submissions);
						break;

					case AlmeLor.PhotoSharing.Data.ItemAction.Remove:
						this.RemoveMultipleSubmission(e.Submissions);
						foreach (AlmeLor.PhotoSharing.Data.Submission submission in e.Submissions)
						{
							SubmissionHelper.SetSubmissionFoldersStatus(submission, false);
						}
						break;
				}

				if (this.Mode == ViewMode.Home)
				{
					this.UpdateView();
				}
				else if (this.eventView != null)
				{
					// Outside Home, the event view is rebuilt only in author and calendar modes,
					// and only when a changed submission belongs to the selected author or group;
					// the flag is computed over all submissions before a single UpdateView.
					if (this.Mode == ViewMode.Contact || this.Mode == ViewMode.User || this.Mode == ViewMode.Month || this.Mode == ViewMode.Year)
					{
						refresh = false;
						foreach (AlmeLor.PhotoSharing.Data.Submission submission in e.Submissions)
						{
							group = this.SelectedTree.SelectedPhotoContainerGroup;
							if (this.SelectedTree.SelectedAuthor == submission.Author || (group != null && (group.Contains(submission) || group.Contains(submission.Event))))
							{
								refresh = true;
							}
						}
						if (refresh)
						{
							this.UpdateView();
						}
					}
				}
			}
			catch (Exception error)
			{
				MainFormHelper.ReportError(error);
			}
		}

		private void Context_SubmissionMoved(object sender, SubmissionMovedEventArgs e)
		{
			// The tree node is moved first, then the submission and its event are refreshed and
			// folder status set.
			this.trees.MoveSubmission(e.OldEvent, e.Submission, e.DestinationSubmission);
			this.UpdateSubmission(e.Submission);
			SubmissionHelper.SetSubmissionFoldersStatus(e.Submission, true);

			if (this.Mode == ViewMode.Home)
			{
				this.UpdateView();
			}
			else
			{
				AlmeLor.Data.IPhotoContainerGroup group = this.SelectedTree.SelectedPhotoContainerGroup;

				if (this.eventView != null)
				{
					if (this.Mode == ViewMode.Contact || this.Mode == ViewMode.User || this.Mode == ViewMode.Month || this.Mode == ViewMode.Year)
					{
						if (this.SelectedTree.SelectedAuthor == e.Submission.Author || (group != null && (group.Contains(e.Submission) || group.Contains(e.Submission.Event))))
						{
							this.UpdateView();
						}
					}
				}
			}
		}

		private void Context_SubmissionChanged(object sender, SubmissionEventArgs e)
		{
			try
			{
				switch (e.Action)
				{
					case AlmeLor.PhotoSharing.Data.ItemAction.Add:
						this.trees.AddSubmission(e.Submission);
						this.UpdateSubmission(e.Submission);
						SubmissionHelper.SetSubmissionFoldersStatus(e.Submission, true);
						break;
					case AlmeLor.PhotoSharing.Data.ItemAction.Update:
						this.UpdateSubmission(e.Submission);
						break;
					case AlmeLor.PhotoSharing.Data.ItemAction.Remove:
						this.RemoveSubmission(e.Submission);
						SubmissionHelper.SetSubmissionFoldersStatus(e.Submission, false);
						break;
				}
				
				if (this.Mode == ViewMode.Home)
				{
					this.UpdateView();
				}
				else 
				{
					AlmeLor.Data.IPhotoContainerGroup group = this.SelectedTree.SelectedPhotoContainerGroup;
					if (this.eventView != null)
					{
						if (this.Mode == ViewMode.Contact || this.Mode == ViewMode.User || this.Mode == ViewMode.Month || this.Mode == ViewMode.Year)
						{
							if (this.SelectedTree.SelectedAuthor == e.Submission.Author || (group != null && (group.Contains(e.Submission) || group.Contains(e.Submission.Event))))
							{
								this.UpdateView();
							}
						}
					}
				}
			}
			catch (Exception error)
			{
				MainFormHelper.ReportError(error);
			}
		}

		private void Context_MultipleIncomingInvitationsChanged(object sender, MultipleIncomingInvitationsEventArgs e)
		{
			// Same pattern as the identity batch: errors are collected per invitation, and batch
			// changes pass notify false.
			ExceptionCollection errors = new ExceptionCollection();

			foreach (AlmeLor.PhotoSharing.Data.IncomingInvitation incomingInvitation in e.IncomingInvitations)
			{
				try
				{
					this.HandleIncomingInvitationChanged(incomingInvitation, e.Action, false);
				}
				catch (Exception error)
				{
					errors.Add(error);
				}
			}

			if (errors.Count > 0)
			{
				MainFormHelper.ReportError(errors);
			}
		}

		private void Context_IncomingInvitationChanged(object sender, IncomingInvitationEventArgs e)
		{
			try
			{
				// A popup is raised only when the change reason is User.
				this.HandleIncomingInvitationChanged(e.IncomingInvitation, e.Action, (e.Reason == ChangeReason.User));
			}
			catch (Exception error)
			{
				MainFormHelper.ReportError(error);
			}
		}

		/// <summary>
		/// Adds or removes the invitation node. For an added invitation with notify, an empty Text
		/// picks the plain request format and any other text the variant that carries it as fourth
		/// argument; clicking the popup opens ContactListHelper.ReplyInvitation for the invitation.
		/// </summary>
		private void HandleIncomingInvitationChanged(AlmeLor.PhotoSharing.Data.IncomingInvitation invitation, AlmeLor.PhotoSharing.Data.ItemAction action, bool notify)
		{
			switch (action)
			{
				case AlmeLor.PhotoSharing.Data.ItemAction.Add:
					this.trees.AddIncomingInvitation(invitation);
					if (notify)
					{
						string message;
						Image thumbnail;

						if (invitation.Text.Length == 0)
						{
							message = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.ContactRequestNotification], invitation.Nickname, invitation.FirstName, invitation.LastName);
						}
						else
						{
							message = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.ContactRequestWithMessageNotification], invitation.Nickname, invitation.FirstName, invitation.LastName, invitation.Text);
						}
						thumbnail = this.GetHeaderImage(HeaderImage.IncomingInvitation);
						this.NotifyMessage(message, thumbnail, NotifyDefaultAction.CallEvent, new IncomingInvitationDelegate(ContactListHelper.ReplyInvitation), invitation);
					}
					break;

				case AlmeLor.PhotoSharing.Data.ItemAction.Remove:
					this.trees.RemoveIncomingInvitation(invitation);
					break;
			}

			if (this.Mode == ViewMode.Home)
			{
				this.UpdateView();
			}
			else if (this.Mode == ViewMode.IncomingInvitation)
			{
				this.UpdateHeader();
			}
		}

		private void Context_ContactStatusChanged(object sender, ContactStatusEventArgs e)
		{
			try
			{
				// Tree and chat statuses always update; the header only in Contact mode.
				this.trees.UpdateAuthorStatus(e.Contact);
				this.contactChats.UpdateStatus(e.Contact);
				if (this.Mode == ViewMode.Contact)
				{
					this.UpdateHeader();
				}
				if (e.IsOnline)
				{
					// Online popups are suppressed within 30 seconds of the last session state
					// change. Example: a contact reported online 20 seconds after connecting
					// raises no popup, one reported 45 seconds after does.
					if (AlmeLor.PhotoSharing.Data.Context.Current.SessionStateChangeDate < DateTime.Now - TimeSpan.FromSeconds(30))
					{
						this.NotifyMessage(
							String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.ContactOnlineNotification], e.Contact.DisplayName), 
							e.Contact.GetUserIcon() ?? this.GetHeaderImage(HeaderImage.Contact),
							NotifyDefaultAction.CallEvent,
							new ReturnBoolContactDelegate(ContactListHelper.ChatWithContact),
							e.Contact);
					}
				}
			}
			catch (Exception error)
			{
				MainFormHelper.ReportError(error);
			}
		}

		private void Context_PhotoAvailable(object sender, PhotoAvailableEventArgs e)
		{
			// The photo view item is touched only when the selected submission or event owns the
			// photo.
			if (this.SelectedTree.SelectedSubmission == e.Photo.Submission || this.SelectedTree.SelectedEvent == e.Photo.Event)
			{
				PictureViewItem item = this.PhotoView.GetItemByTag(e.Photo);

				if (item != null)
				{
					// The Photo stored in the item's Tag is reloaded, its display availability
					// copied to the item, and the header refreshed in photo-container modes.
					AlmeLor.PhotoSharing.Data.Photo photo = (AlmeLor.PhotoSharing.Data.Photo)item.Tag;

					photo.Reload();
					item.Available = photo.IsDisplayAvailable;
					this.PhotoView.UpdateItemState(item);
					if (this.Mode == ViewMode.OwnerSubmission || this.Mode == ViewMode.Submission || this.Mode == ViewMode.Event)
					{
						this.UpdateHeader();
					}
				}
			}

			this.pictureViews.Update(e.Photo);
			if (this.fullscreenView != null)
			{
				this.fullscreenView.UpdateStatus(e.Photo);
			}

			// Arrival at source-file quality raises a popup whose action browses the submission at
			// that photo.
			if (e.Quality == AlmeLor.PhotoSharing.Data.QualityLevel.SourceFile)
			{
				string message;
				Image thumbnail;

				message = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.SourceDownloadedNotification], e.Photo.Event.Name, e.Photo.Author.DisplayName);
				thumbnail = e.Photo.GetThumbnail(false);
				if (thumbnail == null)
				{
					thumbnail = this.GetHeaderImage(HeaderImage.Photo);
				}
				this.NotifyMessage(message, thumbnail, NotifyDefaultAction.CallEvent, new PhotoContainerPhotoDelegate(PhotoContainerHelper.BrowsePhotos), e.Photo.Submission, e.Photo);
			}
		}

		private void Context_SourceRequestChanged(object sender, SourceRequestEventArgs e)
		{
			// The photo is resolved by id; an unknown id ends the handler.
			AlmeLor.PhotoSharing.Data.Photo photo = SessionHelper.Session.GetPhoto(e.Request.PhotoId);

			if (photo == null)
			{
				return;
			}

			if (this.SelectedTree.SelectedSubmission == photo.Submission || this.SelectedTree.SelectedEvent == photo.Event)
			{
				PictureViewItem item = this.PhotoView.GetItemByTag(photo);

				if (item != null)
				{
					photo = item.Tag as AlmeLor.PhotoSharing.Data.Photo;

					photo.Reload();
					item.Available = photo.IsDisplayAvailable;
					this.PhotoView.UpdateItemState(item);
					this.UpdateHeader();
				}
			}

			// The Downloads page is told about the request only when it is the current mode and
			// already exists.
			if (this.Mode == ViewMode.Downloads && this.downloadsPage != null)
			{
				this.DownloadsPage.ProcessSourceRequestChanged(e);
			}

			this.pictureViews.Update(photo);
			if (this.fullscreenView != null)
			{
				this.fullscreenView.UpdateStatus(photo);
			}
		}

		private void Context_QuotaExceeded(object sender, QuotaEventArgs e)
		{
			MainFormHelper.UpdateQuotaStatus(e.Reason);
		}

		private void Context_DownloadInfoChanged(object sender, DownloadInfoEventArgs e)
		{
			// Transfer info goes only to the page of the current mode; other modes drop it.
			switch (this.Mode)
			{
				case ViewMode.Home:
					this.HomePage.ProcessDownloadInfoChanged(e);
					break;

				case ViewMode.Downloads:
					this.DownloadsPage.ProcessDownloadInfoChanged(e);
					break;

				case ViewMode.NetworkActivity:
					this.NetworkActivityPage.ProcessDownloadInfoChanged(e);
					break;
			}
		}

		/// <summary>
		/// Upload info has no Downloads branch, so in Downloads mode it is dropped.
		/// </summary>
		private void Context_UploadInfoChanged(object sender, UploadInfoEventArgs e)
		{
			switch (this.Mode)
			{
				case ViewMode.Home:
					this.HomePage.ProcessUploadInfoChanged(e);
					break;

				case ViewMode.NetworkActivity:
					this.NetworkActivityPage.ProcessUploadInfoChanged(e);
					break;
			}
		}

		private void Context_SubmissionAvailable(object sender, SubmissionAvailableEventArgs e)
		{
			AlmeLor.Data.IPhotoContainerGroup group = this.SelectedTree.SelectedPhotoContainerGroup;

			// At thumbnail quality: a submission by someone else that is not selected is marked
			// unseen, the event view item for the submission, or failing that for its event,
			// becomes available, and a popup is raised for submissions by other authors.
			if (e.Quality == AlmeLor.PhotoSharing.Data.QualityLevel.Thumbnail)
			{
				if (this.SelectedTree.SelectedSubmission != e.Submission && !e.Submission.Author.IsCurrentUser)
				{
					e.Submission.MarkAsNotSeen();
				}
				this.trees.UpdatePhotoContainerStatus(e.Submission, false);
				if (this.eventView != null)
				{
					if (this.SelectedTree.SelectedAuthor == e.Submission.Author || (group != null && (group.Contains(e.Submission) || group.Contains(e.Submission.Event))))
					{
						PictureViewItem item;

						item = this.EventView.GetItemByTag(e.Submission);
						if (item == null)
						{
							item = this.EventView.GetItemByTag(e.Submission.Event);
						}
						if (item != null)
						{
							item.Available = true;
							this.EventView.UpdateItemState(item);
							this.UpdateHeader();
						}
					}
				}

				if (!e.Submission.Author.IsCurrentUser)
				{
					string message;
					Image thumbnail;

					message = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.EventDownloadedNotification], e.Submission.Author.DisplayName, e.Submission.Name);
					thumbnail = e.Submission.GetThumbnail(false);
					if (thumbnail == null)
					{
						thumbnail = this.GetHeaderImage(HeaderImage.Submission);
					}
					this.NotifyMessage(message, thumbnail, NotifyDefaultAction.CallEvent, new PhotoContainerDelegate(PhotoContainerHelper.BrowsePhotos), e.Submission);
				}
			}
			else if (e.Quality == AlmeLor.PhotoSharing.Data.QualityLevel.ThumbnailExtract)
			{
				// At extract quality: in author or group context the event view item gets the
				// container's new thumbnail; a selected submission is rebuilt unless its
				// thumbnails are still updating, in which case only the header is; a selected
				// event containing it is rebuilt.
				if (this.eventView != null && (this.SelectedTree.SelectedAuthor != null || 
					(group != null && (group.Contains(e.Submission) || group.Contains(e.Submission.Event)))))
				{
					PictureViewItem item;

					item = this.eventView.GetItemByTag(e.Submission);
					if (item == null)
					{
						item = this.eventView.GetItemByTag(e.Submission.Event);
					}
					if (item != null)
					{
						AlmeLor.PhotoSharing.Data.IPhotoContainer container = (AlmeLor.PhotoSharing.Data.IPhotoContainer)item.Tag;

						item.Image = container.GetThumbnail(false);
						this.UpdateHeader();
					}
				}
				else if (this.SelectedTree.SelectedSubmission != null && this.SelectedTree.SelectedSubmission == e.Submission)
				{
					if (PhotoHelper.IsUpdatingThumbnails(e.Submission))
					{
						this.UpdateHeader();
					}
					else
					{
						this.UpdateView();
					}
				}
				else if (this.SelectedTree.SelectedEvent != null && this.SelectedTree.SelectedEvent.Submissions.Contains(e.Submission))
				{
					this.UpdateView();
				}

				this.trees.UpdatePhotoContainerStatus(e.Submission, false);
			}

			// Home is rebuilt after either quality level.
			if (this.Mode == ViewMode.Home)
			{
				this.UpdateView();
			}
		}

		/// <summary>
		/// Shows the waiting form inside a queue lock with the converting message for false and the
		/// connecting message for true; Context_AccountConversionStep reaches it through
		/// BeginInvoke.
		/// </summary>
		[OneWay()]
		private void OpenWaitingForm(bool synchronizing)
		{
			using (this.QueueLock)
			{
				if (!synchronizing)
				{
					WaitingForm.Show(EntryPoint.BestParentWindow, null, null, Messages.Message[ResMainWindow.Converting], false);
				}
				else
				{
					WaitingForm.Show(EntryPoint.BestParentWindow, null, null, Messages.Message[ResMainWindow.Connecting], false);
				}
			}
		}

		private void Context_AccountConversionStep(object sender, ConversionStepEventArgs e)
		{
			AlmeLor.PhotoSharing.Data.Submission submission;
			AlmeLor.PhotoSharing.Data.ConversionStep step;

			// The SynchronizationStep bit separates account conversion from synchronization and is
			// masked off before each switch. Example: SynchronizationStep combined with Start
			// opens the connecting form, plain Start opens the converting form.
			if ((e.Step & ConversionStep.SynchronizationStep) != ConversionStep.SynchronizationStep)
			{
				step = e.Step & ~ConversionStep.SynchronizationStep;

				switch (step)
				{
					case AlmeLor.PhotoSharing.Data.ConversionStep.Start:
						this.BeginInvoke(new BoolDelegate(OpenWaitingForm), false);
						break;

					case AlmeLor.PhotoSharing.Data.ConversionStep.Contacts:
						WaitingForm.SetMessage(Messages.Message[ResMainWindow.ConvertingContacts]);
						// When the contacts step reports Remaining 0, folder status is set for
						// every author in the contact list.
						if (e.StepProgress.Remaining == 0)
						{
							foreach (AlmeLor.PhotoSharing.Data.IAuthor author in SessionHelper.Session.ContactList.Authors)
							{
								ContactListHelper.SetAuthorFolderStatus(author, true);
							}
						}
						break;

					case AlmeLor.PhotoSharing.Data.ConversionStep.ContactRequests:
					case AlmeLor.PhotoSharing.Data.ConversionStep.PendingInvitations:
					case AlmeLor.PhotoSharing.Data.ConversionStep.RequestingContacts:
						WaitingForm.SetMessage(Messages.Message[ResMainWindow.ConvertingInvitations]);
						break;

					case AlmeLor.PhotoSharing.Data.ConversionStep.ContactGroups:
						WaitingForm.SetMessage(Messages.Message[ResMainWindow.ConvertingGroups]);
						break;

					case AlmeLor.PhotoSharing.Data.ConversionStep.Submissions:
						submission = e.Item as AlmeLor.PhotoSharing.Data.Submission;

						if (submission == null)
						{
							WaitingForm.SetMessage(Messages.Message[ResMainWindow.ConvertingEvents]);
							if (e.StepProgress.Remaining == 0)
							{
								foreach (AlmeLor.PhotoSharing.Data.Submission item in SessionHelper.Session.Submissions)
								{
									SubmissionHelper.SetSubmissionFoldersStatus(item, true);
								}
							}
						}
						else
						{
							// Per-submission progress shows current, total and the submission
							// title.
							WaitingForm.SetMessage(String.Format(Messages.Message[ResMainWindow.ConvertingSubmission], e.StepProgress.Current, e.StepProgress.Total, SubmissionHelper.GetTitle(submission)));
						}
						break;

					case AlmeLor.PhotoSharing.Data.ConversionStep.Cameras:
						WaitingForm.SetMessage(Messages.Message[ResMainWindow.ConvertingCameras]);
						break;

					case AlmeLor.PhotoSharing.Data.ConversionStep.Statistics:
						WaitingForm.SetMessage(Messages.Message[ResMainWindow.ConvertingStatistics]);
						break;

					// The wait form closes after tree state is reloaded, then profile editing is
					// proposed; the synchronization branch does the same without the profile
					// offer.
					case AlmeLor.PhotoSharing.Data.ConversionStep.AccountRegister:
						this.trees.LoadState();
						WaitingForm.Hide();
						MainFormHelper.ProposeEditProfile();
						break;
				}
			}
			else
			{
				step = e.Step & ~ConversionStep.SynchronizationStep;
				switch (step)
				{
					case AlmeLor.PhotoSharing.Data.ConversionStep.Start:
						this.BeginInvoke(new BoolDelegate(OpenWaitingForm), true);
						break;

					case AlmeLor.PhotoSharing.Data.ConversionStep.AccountRegister:
						this.trees.LoadState();
						WaitingForm.Hide();
						break;
				}
			}
		}

		private void Context_ConnectivityChanged(object sender, ConnectivityEventArgs e)
		{
			bool warn;

			// Only events whose Value is true are handled.
			if (!e.Value)
			{
				return;
			}
			// While IsQueueLocked is true the handler queues itself with its own sender and args,
			// asking the queue to avoid duplicates, and returns.
			if (this.IsQueueLocked)
			{
				this.Enqueue(new AlmeLor.PhotoSharing.P2P.ConnectivityEventHandler(this.Context_ConnectivityChanged), true, new object[] { sender, e });
				return;
			}

			// GetQueueLock hands this handler to the lock while its dialogs are shown; any
			// exception in the switch is swallowed.
			using (this.GetQueueLock(new AlmeLor.PhotoSharing.P2P.ConnectivityEventHandler(this.Context_ConnectivityChanged)))
			{
				try
				{
					switch (e.ModifiedConnectivity)
					{
						case AlmeLor.PhotoSharing.Data.Connectivity.Locked:
							warn = Settings.GetAlert(AlmeLor.Configuration.Settings.Alert.WebServiceLocked);
							if (warn)
							{
								InformationBox.Show(
									this.BestParent,
									Messages.Message[ResMainWindow.WebServiceLockedMessage], 
									Constants.ApplicationDisplayName, 
									MessageBoxButtons.OK, 
									MessageBoxIcon.Warning, 
									ref warn);
								Settings.SetAlert(AlmeLor.Configuration.Settings.Alert.WebServiceLocked, !warn);
							}
							break;

						case AlmeLor.PhotoSharing.Data.Connectivity.PeerToPeerLocked:
							warn = Settings.GetAlert(AlmeLor.Configuration.Settings.Alert.PeerToPeerLocked);
							if (warn)
							{
								InformationBox.Show(
									this.BestParent,
									Messages.Message[ResMainWindow.PeerToPeerLockedMessage], 
									Constants.ApplicationDisplayName, 
									MessageBoxButtons.OK, 
									MessageBoxIcon.Warning, 
									ref warn);
								Settings.SetAlert(AlmeLor.Configuration.Settings.Alert.PeerToPeerLocked, !warn);
							}
							break;

						// The firewall notice appears only while online.
						case AlmeLor.PhotoSharing.Data.Connectivity.Firewalled:
							if (SessionHelper.IsOnline)
							{
								warn = Settings.GetAlert(AlmeLor.Configuration.Settings.Alert.Firewalled);
								if (warn)
								{
									InformationBox.Show(
										this.BestParent,
										String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.FirewalledMessage], Constants.ApplicationDisplayName), 
										Constants.ApplicationDisplayName, 
										MessageBoxButtons.OK, 
										MessageBoxIcon.Information, 
										ref warn);
									Settings.SetAlert(AlmeLor.Configuration.Settings.Alert.Firewalled, !warn);
								}
							}
							break;

						case AlmeLor.PhotoSharing.Data.Connectivity.Maintenance:
							warn = Settings.GetAlert(AlmeLor.Configuration.Settings.Alert.Maintenance);
							if (warn)
							{
								InformationBox.Show(
									this.BestParent,
									String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.MaintenanceMessage], Constants.ApplicationDisplayName), 
									Constants.ApplicationDisplayName, 
									MessageBoxButtons.OK, 
									MessageBoxIcon.Warning, 
									ref warn);
								Settings.SetAlert(AlmeLor.Configuration.Settings.Alert.Maintenance, !warn);
							}
							break;
					}
				}
				catch
				{
				}
			}
		}

		private void trees_HiddenSubmissionsChanged(object sender, EventArgs e)
		{
			// The picture-window update is posted to run later, while the content view is rebuilt
			// immediately.
			this.BeginInvoke(new VoidDelegate(this.UpdateHiddenSubmissions));
            this.UpdateView();
		}

		/// <summary>
		/// Double-clicking an event view item navigates to its container when the Tag is one.
		/// </summary>
		private void calendarView_ItemDoubleClick(object sender, PictureViewItemMouseEventArgs e)
		{
			AlmeLor.PhotoSharing.Data.IPhotoContainer container = e.Item.Tag as AlmeLor.PhotoSharing.Data.IPhotoContainer;

			if (container != null)
			{
				MainFormHelper.GoTo(container);
			}
		}

		private void calendarView_ItemMouseUp(object sender, PictureViewItemMouseEventArgs e)
		{
			if (this.Mode == ViewMode.Contact || this.Mode == ViewMode.User || this.Mode == ViewMode.Month || this.Mode == ViewMode.Year)
			{
				// The menu is chosen from the first selected item: a Submission gets the
				// submission menu, anything else the event menu.
				if (e.Button == MouseButtons.Right && this.EventView.SelectedItems.Count > 0 && this.EventView.Visible)
				{
					if (this.EventView.SelectedItems[0].Tag is AlmeLor.PhotoSharing.Data.Submission)
					{
						SubmissionContextMenu.Show(this.EventView, e.ContainerPosition);
					}
					else
					{
						EventContextMenu.Show(this.EventView, e.ContainerPosition);
					}
				}
			}
		}

		/// <summary>
		/// Browses the selected container starting at the clicked photo; without a selected
		/// container nothing happens.
		/// </summary>
		private void photoView_ItemDoubleClick(object sender, PictureViewItemMouseEventArgs e)
		{
			if (this.SelectedTree.SelectedPhotoContainer == null)
			{
				return;
			}

			PhotoContainerHelper.BrowsePhotos(this.SelectedTree.SelectedPhotoContainer, e.Item.Tag as AlmeLor.PhotoSharing.Data.Photo);
		}

		private void photoView_ItemMouseUp(object sender, PictureViewItemMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (this.SelectedTree.SelectedPhotoContainer != null && this.PhotoView.SelectedItems.Count > 0 && this.PhotoView.Visible)
				{
					PhotoContextMenu.Show(this.PhotoView, e.ContainerPosition);
				}
			}
		}

		private void photoView_ItemButtonLicenseClick(object sender, PictureViewItemMouseEventArgs e)
		{
			AlmeLor.PhotoSharing.Data.Photo photo = (AlmeLor.PhotoSharing.Data.Photo)e.Item.Tag;

			PhotoHelper.DisplayPhotoProperties(this, photo, typeof(LicensePropertySheet));
		}

		private void photoView_ItemButtonDisplayClick(object sender, PictureViewItemMouseEventArgs e)
		{
			AlmeLor.PhotoSharing.Data.Photo photo = (AlmeLor.PhotoSharing.Data.Photo)e.Item.Tag;

			// Windowed browsing opens only when the photo's submission is visible.
			if (photo.Submission.Visible)
			{
				PhotoContainerHelper.BrowseContainerWindowed(this.SelectedTree.SelectedPhotoContainer, photo);
			}
		}

		/// <summary>
		/// Three outcomes: an available source shows the file-association menu, unless
		/// GetContextMenu returns null; a referenced but missing source on the current user's own
		/// photo shows the repair menu; anything else requests the source download, after an
		/// optional notice.
		/// </summary>
		private void photoView_ItemButtonSourceClick(object sender, PictureViewItemMouseEventArgs e)
		{
			AlmeLor.PhotoSharing.Data.Photo photo = (AlmeLor.PhotoSharing.Data.Photo)e.Item.Tag;
			FileAssociationContextMenu popup;

			if (photo.IsSourceAvailable)
			{
				string path = photo.SourceFilePath;

				popup = PhotoHelper.GetContextMenu(path, this.bitmapMenuExtender);
				if (popup != null)
				{
					popup.Show(this.PhotoView, e.ContainerPosition);
				}
			}
			else
			{
				if (photo.IsSourceReferenced && photo.Author.IsCurrentUser)
				{
					RepairPhotoContextMenu.Show(this.PhotoView, e.ContainerPosition, photo);
				}
				else
				{
					bool warn = Settings.GetAlert(AlmeLor.Configuration.Settings.Alert.SourceRequest);

					if (warn)
					{
						using (this.QueueLock)
						{
							InformationBox.Show(
								this.BestParent,
								String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.DownloadMessage], Constants.ApplicationDisplayName),
								Constants.ApplicationDisplayName, 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Information, 
								ref warn);
						}
						Settings.SetAlert(AlmeLor.Configuration.Settings.Alert.SourceRequest, !warn);
					}
					PhotoHelper.DownloadPhotoSource(photo, false);
				}
			}
		}

		private void homePage_SubmissionClick(object sender, NewPhotoEventArgs e)
		{
			MainFormHelper.GoTo(e.Submission);
		}

		private void homePage_CreateAccountClick(object sender, EventArgs e)
		{
			// Buttons are refreshed after creating the account.
			AccountHelper.CreateAccount();
            UpdateButtons();
		}

		private void homePage_RequestingContactReply(object sender, IncomingInvitationReplyEventArgs e)
		{
			// The reply dialog is posted through BeginInvoke so it opens after the home page click
			// handler returns.
			this.BeginInvoke(new IncomingInvitationDelegate(ContactListHelper.ReplyInvitation), e.IncomingInvitation);
		}

		private void homePage_AddPhotosClick(object sender, EventArgs e)
		{
			SubmissionHelper.AddPhotos();
		}

		private void SystemEvents_PowerSuspending(object sender, PowerOperationEventArgs e)
		{
			// Disconnects on suspend only when the user has not chosen WorkOffline.
			if (!SessionHelper.WorkOffline)
			{
				SessionHelper.Disconnect();
			}
		}

		private void SystemEvents_PowerResumed(object sender, PowerResumeEventArgs e)
		{
			// Reconnects only when offline and WorkOffline is off; Network_Connected applies the
			// same rule.
			if (!SessionHelper.IsOnline && !SessionHelper.WorkOffline)
			{
				SessionHelper.Connect();
			}
		}

		private void Network_Connected(object sender, NetworkEventArgs e)
		{
			if (!SessionHelper.IsOnline && !SessionHelper.WorkOffline)
			{
				SessionHelper.Connect();
			}
		}

		private void Network_Disconnected(object sender, NetworkEventArgs e)
		{
			SessionHelper.CheckConnection();
		}

		private void slideshowForm_Closed(object sender, EventArgs e)
		{
			AlmeLor.PhotoSharing.Data.IPhotoContainer container;
			FullscreenViewForm form = (FullscreenViewForm)sender;

			// The field is cleared first so any later FullscreenView read builds a new form
			// instead of activating this one; the handler is then detached and the form disposed.
			this.fullscreenView = null;

			if (form.SwitchToBrowser)
			{
				container = form.PhotoContainer;

				if (container != null)
				{
					PhotoContainerHelper.BrowseContainerWindowed(container, form.CurrentPhoto);
				}
			}

			form.Closed -= new EventHandler(this.slideshowForm_Closed);
			form.Dispose();
		}

		private void splitter_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Programmatic moves during ConfigureViews skip the Refresh.
			if (!this.configuringViews)
			{
				((Splitter)sender).Refresh();
			}
		}

		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if (e.Button == this.sharePhotosButton)
			{
				SubmissionHelper.AddPhotos();
			}
			else if (e.Button == this.addContactsButton)
			{
				ContactListHelper.AddContacts();
			}
			else if (e.Button == this.homeButton)
			{
				this.SetHome();
			}
			else if (e.Button == this.downloadsButton)
			{
				this.SetDownloads();
			}
			else if (e.Button == this.helpButton)
			{
				// Failures to open the help address are ignored.
				try
				{
					Gardatra.Net.WebBrowser.Launch(HelpHelper.GetHelpUrl());
				}
				catch
				{
				}
			}
		}

		private void MainForm_Layout(object sender, LayoutEventArgs e)
		{
			// One-shot: ConfigureViews needs real sizes, so it waits for a layout while visible
			// and not minimized, then unhooks.
			if (this.Visible && this.WindowState != FormWindowState.Minimized)
			{
				this.ConfigureViews();
				this.Layout -= new LayoutEventHandler(this.MainForm_Layout);
			}
		}

		/// <summary>
		/// Runs only while connected because the timer is started on Connected. Each online tick
		/// updates the tray icon and, on a visible home page, network activity.
		/// </summary>
		private void TimerUpdateStatus_OnTick(object sender, EventArgs e)
		{
			if (SessionHelper.IsOnline)
			{
				TrayIcon.TrayIconMode trayIconMode = TrayIcon.Update();

				if (this.Visible && this.Mode == ViewMode.Home)
				{
					this.HomePage.UpdateNetworkActivity();
				}
				this.countUpdateStatus = (this.countUpdateStatus + 1) % 30;
				// Memory is trimmed on every 30th online tick, and only when the tray icon is not
				// in Active, Download or Upload mode; ticks where the counter is 1 to 29 skip it.
				if (this.countUpdateStatus == 0 && trayIconMode != TrayIcon.TrayIconMode.Active && trayIconMode != TrayIcon.TrayIconMode.Download && trayIconMode != TrayIcon.TrayIconMode.Upload)
				{
					MainFormHelper.MinimizeMemory();
				}
			}
		}

		private void toolBar_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Right-clicking the toolbar opens the size menu at the mouse position.
				this.toolBarSizeMenu.Popup(this.toolBar, new Point(e.X, e.Y));
			}
		}

		private void toolBarSizeMenu_ToolBarSizeChanged(object sender, EventArgs e)
		{
			// The new mode is stored as an int, the form that BeginStart casts back to
			// ToolBarMode.
			Settings.SetInt32Value("ToolBarMode", (int)this.toolBarSizeMenu.ToolBarMode);
			this.UpdateToolBarMode();
		}
		#endregion

		#region upgrade to InitializeComponent VS2005
		/// <summary>
		/// Designer layout. Controls dock in reverse order of addition, so toolBar takes the top
		/// first, then trees the left edge, then splitter, and panel fills the rest, holding the
		/// header and its splitter. KeyPreview routes keys to OnKeyDown first and AllowDrop enables
		/// the drag handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.splitter = new System.Windows.Forms.Splitter();
			this.panel = new System.Windows.Forms.Panel();
			this.splitterHeader = new System.Windows.Forms.Splitter();
			this.headerView = new Gardatra.Windows.Forms.TasksHeaderControl();
			this.imageListThumbnailSource = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.toolBar = new Gardatra.Windows.Forms.ToolBarEx();
			this.homeButton = new System.Windows.Forms.ToolBarButton();
			this.buttonSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.sharePhotosButton = new System.Windows.Forms.ToolBarButton();
			this.addContactsButton = new System.Windows.Forms.ToolBarButton();
			this.buttonSeparator2 = new System.Windows.Forms.ToolBarButton();
			this.downloadsButton = new System.Windows.Forms.ToolBarButton();
			this.buttonSeparator3 = new System.Windows.Forms.ToolBarButton();
			this.helpButton = new System.Windows.Forms.ToolBarButton();
			this.toolbarSmallHotImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.toolbarSmallImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.trees = new AlmeLor.Client.Controls.SubmissionTreeViewTab();
			this.imageListHeader = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.miscImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
			this.toolbarImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.toolbarHotImageList = new Gardatra.Windows.Forms.AlphaImageList(this.components);
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitter
			// 
			this.splitter.Cursor = System.Windows.Forms.Cursors.NoMoveHoriz;
			this.splitter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.splitter.Location = new System.Drawing.Point(301, 28);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 514);
			this.splitter.TabIndex = 1;
			this.splitter.TabStop = false;
			this.splitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoved);
			// 
			// panel
			// 
			this.panel.BackColor = System.Drawing.SystemColors.Window;
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel.Controls.Add(this.splitterHeader);
			this.panel.Controls.Add(this.headerView);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(304, 28);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(488, 514);
			this.panel.TabIndex = 4;
			// 
			// splitterHeader
			// 
			this.splitterHeader.Cursor = System.Windows.Forms.Cursors.NoMoveVert;
			this.splitterHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterHeader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.splitterHeader.Location = new System.Drawing.Point(0, 64);
			this.splitterHeader.MinSize = 60;
			this.splitterHeader.Name = "splitterHeader";
			this.splitterHeader.Size = new System.Drawing.Size(484, 3);
			this.splitterHeader.TabIndex = 11;
			this.splitterHeader.TabStop = false;
			this.splitterHeader.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoved);
			// 
			// headerView
			// 
			this.headerView.ActiveLinkColor = System.Drawing.Color.Red;
			this.headerView.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.headerView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("headerView.BackgroundImage")));
			this.headerView.BitmapMenuExtender = null;
			this.headerView.Description = null;
			this.headerView.DetailNameColor = System.Drawing.SystemColors.WindowText;
			this.headerView.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
			this.headerView.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerView.GradientBackColor = System.Drawing.SystemColors.ControlLightLight;
			this.headerView.Image = null;
			this.headerView.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.headerView.Location = new System.Drawing.Point(0, 0);
			this.headerView.Margins = new System.Drawing.Printing.Margins(4, 4, 4, 20);
			this.headerView.MaximumImageWidth = 256;
			this.headerView.MoreTasksMenu = null;
			this.headerView.Name = "headerView";
			this.headerView.ShowImageBorder = false;
			this.headerView.Size = new System.Drawing.Size(484, 64);
			this.headerView.TabIndex = 1;
			this.headerView.Title = "";
			this.headerView.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
			// 
			// imageListThumbnailSource
			// 
			this.imageListThumbnailSource.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("imageListThumbnailSource.ImageStream")));
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 1500;
			this.toolTip.ReshowDelay = 500;
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.homeButton,
            this.buttonSeparator1,
            this.sharePhotosButton,
            this.addContactsButton,
            this.buttonSeparator2,
            this.downloadsButton,
            this.buttonSeparator3,
            this.helpButton});
			this.toolBar.ButtonSize = new System.Drawing.Size(125, 38);
			this.toolBar.DropDownArrows = true;
			this.toolBar.HotImageList = this.toolbarSmallHotImageList;
			this.toolBar.ImageList = this.toolbarSmallImageList;
			this.toolBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(792, 28);
			this.toolBar.TabIndex = 0;
			this.toolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar.Wrappable = false;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			this.toolBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolBar_MouseUp);
			// 
			// homeButton
			// 
			this.homeButton.ImageIndex = 3;
			this.homeButton.Text = "Home";
			this.homeButton.ToolTipText = "Display the AlmeLor home page";
			// 
			// buttonSeparator1
			// 
			this.buttonSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// sharePhotosButton
			// 
			this.sharePhotosButton.ImageIndex = 1;
			this.sharePhotosButton.Text = "Share Photos";
			this.sharePhotosButton.ToolTipText = "Share new photos";
			// 
			// addContactsButton
			// 
			this.addContactsButton.ImageIndex = 0;
			this.addContactsButton.Text = "Add Contact";
			this.addContactsButton.ToolTipText = "Add or invite a contact";
			// 
			// buttonSeparator2
			// 
			this.buttonSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// downloadsButton
			// 
			this.downloadsButton.ImageIndex = 4;
			this.downloadsButton.Text = "Source Requests";
			this.downloadsButton.ToolTipText = "Display the status of the photo source files you requested";
			// 
			// buttonSeparator3
			// 
			this.buttonSeparator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// helpButton
			// 
			this.helpButton.ImageIndex = 2;
			this.helpButton.Text = "Help";
			this.helpButton.ToolTipText = "Display the Help window";
			// 
			// toolbarSmallHotImageList
			// 
			this.toolbarSmallHotImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("toolbarSmallHotImageList.ImageStream")));
			// 
			// toolbarSmallImageList
			// 
			this.toolbarSmallImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("toolbarSmallImageList.ImageStream")));
			// 
			// trees
			// 
			this.trees.ContactsTreeSelected = true;
			this.trees.Dock = System.Windows.Forms.DockStyle.Left;
			this.trees.EventsTreeSelected = false;
			this.trees.Location = new System.Drawing.Point(0, 28);
			this.trees.Name = "trees";
			this.trees.PhotosTreeSelected = false;
			this.trees.Size = new System.Drawing.Size(301, 514);
			this.trees.TabIndex = 9;
			this.trees.TabMode = AlmeLor.Client.Controls.Menus.ToolBarMode.SelectiveTextOnRight;
			this.trees.HiddenSubmissionsChanged += new System.EventHandler(this.trees_HiddenSubmissionsChanged);
			// 
			// imageListHeader
			// 
			this.imageListHeader.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("imageListHeader.ImageStream")));
			// 
			// miscImageList
			// 
			this.miscImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("miscImageList.ImageStream")));
			// 
			// toolbarImageList
			// 
			this.toolbarImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("toolbarImageList.ImageStream")));
			// 
			// toolbarHotImageList
			// 
			this.toolbarHotImageList.ImageStream = ((Gardatra.Windows.Forms.AlphaImageListStreamer)(resources.GetObject("toolbarHotImageList.ImageStream")));
			// 
			// MainForm
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 542);
			this.Controls.Add(this.panel);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.trees);
			this.Controls.Add(this.toolBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(320, 240);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AlmeLor Beta";
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
