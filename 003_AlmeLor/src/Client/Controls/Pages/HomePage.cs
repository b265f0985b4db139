/*
 * Builds and lays out a scrollable home page for the photo-sharing client: server news fetched
 * over HTTP, alerts for incoming invitations or an empty own-photo list, a list of recent contact
 * submissions, statistics, and the current upload and download. Build is the entry point: it
 * clears the controls it creates at runtime, starts a throttled background fetch of server
 * information, fills the lists from the current session, and then calls UpdateLayout to stack the
 * visible sections vertically. The background fetch reports back through SetServerInfo or
 * ResetServerInfo, which move onto the UI thread with BeginInvoke. Transfer change notifications
 * only re-enable a timer, whose tick refreshes the network frame. Clicks on links and buttons are
 * passed to the host through public events.
 */
using System;
using System.Globalization;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using Gardatra.Windows.Forms;
using Gardatra;
using Gardatra.Drawing;
using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;
using AlmeLor.Data;
using AlmeLor.PhotoSharing.Data;

using IdedReadOnlyCollectionBase = Gardatra.Collections.IdedReadOnlyCollectionBase;
using Settings = AlmeLor.Configuration.Settings;
using WebBrowser = Gardatra.Net.WebBrowser;

namespace AlmeLor.Client.Controls.Pages
{
	/// <summary>
	/// A user control that paints its own background, a composed image anchored to the bottom-right
	/// corner, behind a transparent scrollable panel that holds every section.
	/// </summary>
	public class HomePage : UserControl
	{
		#region Fields

		/// <summary>
		/// Link labels created by AddRecentSubmission, one per listed submission in display order;
		/// null rather than empty when there are none, which ClearNewSubmissions and
		/// AddRecentSubmission both test.
		/// </summary>
		private System.Windows.Forms.LinkLabel[] linkNewPhoto;
		/// <summary>
		/// The next three arrays are parallel and built by AddIncomingInvitation, so index i in
		/// each belongs to the same invitation; AlertsCount reads the length of this one.
		/// </summary>
		private System.Windows.Forms.PictureBox[] pictureRequesting;
		private System.Windows.Forms.Label[] labelRequesting;
		private System.Windows.Forms.Button[] buttonRequestingReply;

		/// <summary>
		/// Image set through Background, kept apart from the base BackgroundImage, which this
		/// control forces to null.
		/// </summary>
		private System.Drawing.Image backgroundImage;
		/// <summary>
		/// Background image composed over BackColor by UpdateDrawBitmap; OnPaintBackground draws
		/// this bitmap rather than the raw image.
		/// </summary>
		private Bitmap backgroundDrawBitmap;

		private System.ComponentModel.IContainer components;
		private ScrollablePanel panel;
		private System.Windows.Forms.Panel panelServerInfo;
		private System.Windows.Forms.PictureBox pictureServerInfo;
		private System.Windows.Forms.Label labelServerInfo;
		private System.Windows.Forms.LinkLabel linkServerInfo;
		private Gardatra.Windows.Forms.FrameBox frameBoxNews;
		private System.Windows.Forms.Panel panelNewPhotos;
		private System.Windows.Forms.PictureBox pictureNewPhotos;
		private System.Windows.Forms.Label labelNewPhotos;
		private Gardatra.Windows.Forms.FrameBox frameBoxAlerts;
		private System.Windows.Forms.Panel panelNoPhotos;
		private System.Windows.Forms.Label labelNoPhoto;
		private System.Windows.Forms.PictureBox pictureNoPhoto;
		private System.Windows.Forms.Button buttonNoPhotoShare;
		private System.Windows.Forms.Panel panelRequesting;
		private System.Windows.Forms.Panel panelStats;
		private System.Windows.Forms.Label labelStatsEvents;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.PictureBox pictureLogo;
		private System.Windows.Forms.Panel panelBlank;
		private System.Windows.Forms.Label labelStatsFriends;
		private System.Windows.Forms.Label labelStatsMe;
		private Gardatra.Windows.Forms.FrameBox frameBoxNetwork;
		private System.Windows.Forms.Label labelDownload;
		private System.Windows.Forms.Label labelDownloadSpeed;
		private System.Windows.Forms.LinkLabel labelDownloadDetails;
		private System.Windows.Forms.Label labelUploadSpeed;
		private System.Windows.Forms.Label labelUpload;
		private System.Windows.Forms.LinkLabel labelUploadDetails;
		private System.Windows.Forms.PictureBox pictureRequestingTemplate;
		private System.Windows.Forms.PictureBox pictureDownloadOff;
		private System.Windows.Forms.PictureBox pictureUploadOff;
		private System.Windows.Forms.PictureBox pictureDownloadOn;
		private System.Windows.Forms.PictureBox pictureUploadOn;
		private System.Windows.Forms.Panel panelNoAccount;
		private System.Windows.Forms.Label labelNoAccount;
		private Gardatra.Windows.Forms.FrameBox frameBoxPending;
		private System.Windows.Forms.Timer networkActivityTimer;
		private System.Windows.Forms.LinkLabel linkCreateAccount;

		/// <summary>
		/// Time of the last server information request; MinValue makes the first Build always start
		/// one.
		/// </summary>
		private DateTime lastInfoRequest = DateTime.MinValue;
		/// <summary>
		/// Context captured at construction; Build, UpdateLayout and LoadStatistics read the
		/// session state through it.
		/// </summary>
		private Context context = Context.Current;
		/// <summary>
		/// Backing value for the BackColor override, stored here so that setting it can rebuild the
		/// composed background bitmap.
		/// </summary>
		private Color backgroundColor = SystemColors.Window;

		#endregion
		#region Constructors
		public HomePage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs after InitializeComponent because it changes styles and colors of the controls
			// that call creates.
			Initialize();
		}
		#endregion

		#region Dispose

		/// <summary>
		/// Stops the timer and releases the labels, pictures and buttons created at runtime before
		/// the container disposes the components it owns.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				networkActivityTimer.Dispose();
				
				ClearNewSubmissions();
				ClearIncomingInvitations();

			    // A non-null image implies a composed bitmap, because the Background setter
			    // rebuilds it right after assigning the image.
			    if (backgroundImage != null)
			    {
			        backgroundDrawBitmap.Dispose();
			        backgroundDrawBitmap = null;
			        backgroundImage.Dispose();
			        backgroundImage = null;
			    }

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Properties
		/// <summary>
		/// Hides the inherited background image: the getter returns null and the setter clears the
		/// base value, so only Background supplies a painted image.
		/// </summary>
		[Browsable(false)]
		public override Image BackgroundImage
		{
			get
			{
				return null;
			}
			set
			{
				base.BackgroundImage = null;
			}
		}
		/// <summary>
		/// Image drawn at the bottom-right corner; the control disposes it in Dispose, so the
		/// caller hands over ownership.
		/// </summary>
		[DefaultValue(null), Category("Appearance")]
		public Image Background
		{
			get
			{
				return backgroundImage;
			}
			set
			{
				backgroundImage = value;

				UpdateDrawBitmap();
			}
		}
		/// <summary>
		/// Overridden so that a new color recomposes the background bitmap, which has the color
		/// baked in beneath the image.
		/// </summary>
		[Category("Appearance")]
		public override Color BackColor
		{
			get
			{
				return backgroundColor;
			}
			set
			{
				backgroundColor = value;

				UpdateDrawBitmap();
			}
		}
		/// <summary>
		/// Passes through to the alerts frame, so the host can color that frame apart from the rest
		/// of the page.
		/// </summary>
		[Category("Appearance")]
		public Color AlertsBackColor
		{
			get
			{
				return frameBoxAlerts.BackColor;
			}
			set
			{
				frameBoxAlerts.BackColor = value;
			}
		}
		#endregion
		#region Public Interface
		/// <summary>
		/// Rebuilds the whole page from the current session. Scrolling is reset and disabled while
		/// controls are torn down and recreated, and the finally block restores it even if a step
		/// throws; selecting the logo at the end moves focus away from any link.
		/// </summary>
		public void Build()
		{
			panel.ScrollPosition = Point.Empty;
			panel.AutoScroll = false;

			SuspendLayout();
			try
			{
				// Detaches the transfer links from submissions that may no longer exist;
				// UpdateNetworkActivity sets them again when it runs below.
				labelDownloadDetails.Tag = null;
				labelUploadDetails.Tag = null;

				ClearNewSubmissions();
				ClearIncomingInvitations();

				// Starts a throttled asynchronous fetch whose result arrives later and triggers
				// its own layout pass.
				LoadServerInformation();

				// Without a started session, only server information and the no-account panel
				// appear, as decided in UpdateLayout.
				if(this.context.SessionState != SessionState.SessionNotStarted)
				{
					Session session = this.context.Session;

					foreach(IncomingInvitation incomingInvitation in session.ContactList.IncomingInvitations)
					{
						AddIncomingInvitation(incomingInvitation);
					}

					Settings settings = Settings.Handler;

					// A negative list size is an age limit in days rather than a count. For -3, a
					// loaded, visible submission is listed when its change date is today or one of
					// the two days before, since the difference must be under 3 days. A value of
					// zero or more caps the number of entries.
					int maxNewCount = settings.GetInt32Value("NewSubmissionsListSize");
					bool showHiddenNodes = settings.GetBoolValue("ShowHiddenNodes");

					ArrayList newSubmissions = new ArrayList(session.ContactList.GetContactSubmissions());
					// Sorted newest first by the date part of LastChange, with ties broken by the
					// submission's own dates; see LastChangeComparer.
					newSubmissions.Sort(new LastChangeComparer(false));

					ArrayList newPhotoSet = new ArrayList();
					if(maxNewCount < 0)
					{
						DateTime currentDate = DateTime.Now.Date;

						foreach(Submission submission in newSubmissions)
						{
							if(submission.Visible || showHiddenNodes)
							{
								if(submission.LoadState == LoadState.Loaded)
								{
									if(currentDate - submission.LastChange.Date < TimeSpan.FromDays(-maxNewCount))
									{
										newPhotoSet.Add(submission);
									}
								}
							}
						}
					}
					else
					{
						// The cap is reduced to the list size so the count check below can stop
						// the loop; a setting of 5 with 3 submissions gives 3. Hidden or unloaded
						// submissions are skipped without counting.
						int maxNew = Math.Min(newSubmissions.Count, maxNewCount);
						foreach(Submission submission in newSubmissions)
						{
							if(submission.Visible || showHiddenNodes)
							{
								if(submission.LoadState == LoadState.Loaded)
								{
									newPhotoSet.Add(submission);
								}
							}
							if(newPhotoSet.Count == maxNew)
							{
								break;
							}
						}
					}

					// UpdateLayout reads this count from the Tag and hides the new photos panel,
					// shrinking the news frame, when it is zero.
					panelNewPhotos.Tag = newPhotoSet.Count;
					if(newPhotoSet.Count != 0)
					{
						foreach(Submission submission in newPhotoSet)
						{
							AddRecentSubmission(submission);
						}
					}

					// All three read the session, so they run only in this branch.
					UpdateNetworkActivity();
					LoadStatistics();
					CheckButtonsVisibility();
				}

				// Positions depend on the rows just added, so layout runs last.
				UpdateLayout();
			}
			finally
			{
				ResumeLayout();

				// Re-enabled here so the panel recomputes its scroll range for the new content.
				panel.AutoScroll = true;

				pictureLogo.Select();
			}
		}
        /// <summary>
        /// Refreshes the speed and detail labels for downloads and uploads, showing the first
        /// transfer in progress or else the first pending one. Any exception is swallowed so a
        /// timer tick cannot fail, but the labels may then be left partly updated.
        /// </summary>
        public void UpdateNetworkActivity()
		{
			Session session = SessionHelper.Session;
			if(session == null)
			{
				return;
			}

			try
			{
				string previousDownloadDetailsText = this.labelDownloadDetails.Text;
				// Bandwidth is divided by 1024 before formatting, so 2048 is shown as 2.
				labelDownloadSpeed.Text = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResHome.NetworkSpeed], this.context.DownloadBandwidth / 1024);

				DownloadInfoCollection downloads = session.Downloads;
				DownloadInfo downloadInfo = null;

				if(downloads != null)
				{
					downloadInfo = downloads.FirstInProgress;
					if(downloadInfo == null)
					{
						downloadInfo = downloads.FirstPending;
					}
				}

				// The default text is set first; a recognized transfer type below replaces it with
				// details, and any other type leaves the waiting text.
				if(downloadInfo == null)
				{
					labelDownloadDetails.Text = Messages.Message[ResHome.NetworkInactive];
				}
				else
				{
					labelDownloadDetails.Text = Messages.Message[ResHome.NetworkWaiting];
				}
				// The link area and tag are reset on every refresh so the label does not keep
				// linking to an earlier submission.
				labelDownloadDetails.LinkArea = UIHelper.EmptyLinkArea;
				labelDownloadDetails.Tag = null;

				pictureDownloadOff.Visible = downloadInfo == null;
				pictureDownloadOn.Visible = !(downloadInfo == null);

				if(downloadInfo != null)
				{
					Submission downloadSubmission = downloadInfo.Submission;

					switch(downloadInfo.Type)
					{
						case TransferType.ResizedPhoto:
						{
							// Position is one-based: with CompletedCount 2 the text reports photo
							// 3 of PhotoCount.
							labelDownloadDetails.Text = String.Format(
								CultureInfo.CurrentUICulture,
								Messages.Message[ResHome.DownloadDetails],
								downloadInfo.CompletedCount + 1,
								downloadSubmission.PhotoCount,
								downloadSubmission.Name,
								downloadInfo.Photo.Date,
								downloadSubmission.Author.DisplayName,
								StringUtility.ToFirstLetterTitleCase(downloadInfo.ServantName)
							);
							break;
						}
						case TransferType.Thumbnail:
						{
							labelDownloadDetails.Text = String.Format(
								CultureInfo.CurrentUICulture,
								Messages.Message[ResHome.DownloadDetailsThumbnails],
								downloadSubmission.Name,
								downloadSubmission.Author.DisplayName,
								StringUtility.ToFirstLetterTitleCase(downloadInfo.ServantName)
							);
							break;
						}
						case TransferType.Original:
						{
							labelDownloadDetails.Text = String.Format(
								CultureInfo.CurrentUICulture,
								Messages.Message[ResHome.DownloadDetailsSource],
								downloadSubmission.Name,
								downloadInfo.Photo.Date,
								downloadSubmission.Author.DisplayName,
								StringUtility.ToFirstLetterTitleCase(downloadInfo.ServantName)
							);
							break;
						}
					}
					// Only the first occurrence of the submission name in the text becomes
					// clickable, and the Tag lets submission_LinkClicked raise SubmissionClick for
					// it. If a format leaves out the name, the label stays plain text.
					if(labelDownloadDetails.Text.IndexOf(downloadSubmission.Name) >= 0)
					{
						labelDownloadDetails.LinkArea = new LinkArea(labelDownloadDetails.Text.IndexOf(downloadSubmission.Name), downloadSubmission.Name.Length);
						labelDownloadDetails.Tag = downloadSubmission;
					}
				}

				// Changed text means a different transfer, so the visited color is cleared.
				if(previousDownloadDetailsText != labelDownloadDetails.Text)
				{
					labelDownloadDetails.LinkVisited = false;
				}

				string previousUploadDetailsText = this.labelUploadDetails.Text;
				this.labelUploadSpeed.Text = String.Format(CultureInfo.CurrentUICulture, Messages.Message[ResHome.NetworkSpeed], this.context.UploadBandwidth / 1024);

				UploadInfoCollection uploads = session.Uploads;
				UploadInfo uploadInfo = null;

				if(uploads != null)
				{
					uploadInfo = uploads.FirstInProgress;
					if(uploadInfo == null)
					{
						uploadInfo = uploads.FirstPending;
					}
				}

				if(uploadInfo == null)
				{
					labelUploadDetails.Text = Messages.Message[ResHome.NetworkInactive];
				}
				else
				{
					labelUploadDetails.Text = Messages.Message[ResHome.NetworkWaiting];
				}
				labelUploadDetails.LinkArea = UIHelper.EmptyLinkArea;
				labelUploadDetails.Tag = null;

				pictureUploadOff.Visible = uploadInfo == null;
				pictureUploadOn.Visible = !(uploadInfo == null);

				if(uploadInfo != null)
				{
					Submission uploadSubmission = uploadInfo.Submission;

					switch(uploadInfo.Type)
					{
						case TransferType.ResizedPhoto:
						{
							// Position is derived from what remains: PhotoCount 10 with
							// RemainingCount 4 shows photo 7 of 10.
							labelUploadDetails.Text = String.Format(
								CultureInfo.CurrentUICulture,
								Messages.Message[ResHome.UploadDetails],
								uploadSubmission.PhotoCount - uploadInfo.RemainingCount + 1,
								uploadSubmission.PhotoCount,
								uploadSubmission.Name,
								uploadInfo.Photo.Date,
								uploadSubmission.Author.DisplayName,
								StringUtility.ToFirstLetterTitleCase(uploadInfo.ServantName)
							);
							break;
						}
						case TransferType.Thumbnail:
						{
							labelUploadDetails.Text = String.Format(
								CultureInfo.CurrentUICulture,
								Messages.Message[ResHome.UploadDetailsThumbnails],
								uploadSubmission.Name,
								uploadSubmission.Author.DisplayName,
								StringUtility.ToFirstLetterTitleCase(uploadInfo.ServantName)
							);
							break;
						}
						case TransferType.Original:
						{
							labelUploadDetails.Text = String.Format(
								CultureInfo.CurrentUICulture,
								Messages.Message[ResHome.UploadDetailsSource],
								uploadSubmission.Name,
								uploadInfo.Photo.Date,
								uploadSubmission.Author.DisplayName,
								StringUtility.ToFirstLetterTitleCase(uploadInfo.ServantName)
							);
							break;
						}
					}
					// Same linking rule as for downloads.
					if(labelUploadDetails.Text.IndexOf(uploadSubmission.Name) >= 0)
					{
						labelUploadDetails.LinkArea = new LinkArea(labelUploadDetails.Text.IndexOf(uploadSubmission.Name), uploadSubmission.Name.Length);
						labelUploadDetails.Tag = uploadSubmission;
					}
				}

				if(previousUploadDetailsText != labelUploadDetails.Text)
				{
					labelUploadDetails.LinkVisited = false;
				}
			}
			catch
			{
			}
		}
        /// <summary>
        /// Raised when the create-account link in the no-account panel is clicked.
        /// </summary>
        public event EventHandler CreateAccountClick;
        /// <summary>
        /// Raised by the share button shown when the user has no submissions.
        /// </summary>
        public event EventHandler AddPhotosClick;
        /// <summary>
        /// Raised with the invitation stored in the clicked reply button's Tag.
        /// </summary>
        public event IncomingInvitationReplyEventHandler IncomingInvitationReply;
        /// <summary>
        /// Raised for the new-photo links and for the transfer detail links when their Tag holds a
        /// submission.
        /// </summary>
        public event NewPhotoEventHandler SubmissionClick;
		/// <summary>
		/// Any change other than an addition only re-enables the timer. The refresh then happens on
		/// the next tick, so several changes before a tick lead to one update.
		/// </summary>
		public void ProcessUploadInfoChanged(UploadInfoEventArgs e)
		{
			if(e.Action != ItemAction.Add)
			{
				this.networkActivityTimer.Enabled = true;
			}
		}
		/// <summary>
		/// Same deferral for download changes.
		/// </summary>
		public void ProcessDownloadInfoChanged(DownloadInfoEventArgs e)
		{
			if(e.Action != ItemAction.Add)
			{
				this.networkActivityTimer.Enabled = true;
			}
		}
		#endregion
		#region Control Initialization
		/// <summary>
		/// Double buffering, painting only in WM_PAINT and user painting let OnPaintBackground draw
		/// the composed background without flicker; ResizeRedraw repaints on resize because the
		/// image is anchored to the bottom-right corner.
		/// </summary>
		private void Initialize()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ContainerControl, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			this.BackgroundImage = null;

			UIHelper.SetLinkArea(this.linkCreateAccount);

			this.frameBoxAlerts.BorderColor = UIColors.HomePageAlertsFrameBorder;
			this.frameBoxNews.BorderColor = UIColors.HomePageFrameBorder;
			this.frameBoxPending.BorderColor = UIColors.HomePageFrameBorder;
			this.frameBoxNetwork.BorderColor = UIColors.HomePageFrameBorder;

		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// Turns itself off before refreshing so that each enabling by a transfer change gives one
		/// refresh; skipped while the control is being disposed.
		/// </summary>
		private void networkActivityTimer_Tick(object sender, System.EventArgs e)
		{
			if(!this.Disposing && !this.IsDisposed)
			{
				this.networkActivityTimer.Enabled = false;
				UpdateNetworkActivity();
			}
		}
		#endregion
		#region Routines
		/// <summary>
		/// Stacks the visible sections from top to bottom with fixed offsets and 24-pixel gaps. The
		/// scroll position is saved and restored so that a relayout triggered by server information
		/// does not move the view.
		/// </summary>
		private void UpdateLayout()
		{
			Point position = this.panel.ScrollPosition;
			this.panel.ScrollPosition = Point.Empty;
			this.panel.AutoScroll = false;

			SuspendLayout();
			try
			{
				pictureLogo.Top = 8;

				// Server information counts as present only when its text is non-empty.
				bool serverInfoVisible = labelServerInfo.Text.Length != 0;

				panelServerInfo.Top = 88;
				panelServerInfo.Visible = serverInfoVisible;

				if(this.context.SessionState != SessionState.SessionNotStarted)
				{
					Session session = this.context.Session;
					bool visibleAlerts = true;

					frameBoxNews.Visible = true;
					panelNoAccount.Visible = false;

					bool visibleRequesting = session.ContactList.IncomingInvitations.Count != 0;
					panelRequesting.Visible = visibleRequesting;

					bool visibleNoPhotos = session.ContactList.User.Submissions.Count == 0;
					panelNoPhotos.Visible = visibleNoPhotos;
					// Alerts frame height by case: both alerts give 88 plus the invitation panel
					// height, with that panel moved to 80 below the no-photos panel; no photos
					// alone gives 80; invitations alone give 32 plus the panel height, with the
					// panel at 24. With neither, the frame is hidden.
					if(visibleNoPhotos && visibleRequesting)
					{
						this.frameBoxAlerts.Height = 88 + this.panelRequesting.Height;
						panelRequesting.Top = 80;
					}
					else if(visibleNoPhotos)
					{
						frameBoxAlerts.Height = 80;
					}
					else if(visibleRequesting)
					{
						frameBoxAlerts.Height = 32 + this.panelRequesting.Height;
						panelRequesting.Top = 24;
					}
					else
					{
						visibleAlerts = false;
					}

					frameBoxAlerts.Visible = visibleAlerts;
					// Without server information, the alerts frame takes the server panel's slot
					// at 88.
					if(serverInfoVisible)
					{
						frameBoxAlerts.Top = this.panelServerInfo.Bottom + 24;
					}
					else
					{
						frameBoxAlerts.Top = this.panelServerInfo.Top;
					}
					// A hidden frame passes its top on to the next section so no gap is left.
					if(visibleAlerts)
					{
						frameBoxNews.Top = this.frameBoxAlerts.Bottom + 24;
					}
					else
					{
						frameBoxNews.Top = this.frameBoxAlerts.Top;
					}

					// The Tag holds the count written by Build; null means Build has not filled
					// the list yet.
					if(panelNewPhotos.Tag == null || (int) panelNewPhotos.Tag == 0)
					{
						frameBoxNews.Height = 104;
						panelNewPhotos.Visible = false;
					}
					else
					{
						frameBoxNews.Height = this.panelNewPhotos.Height + 104;
						panelNewPhotos.Visible = true;
					}

					// The pending frame shows only when its Tag holds something, and the network
					// frame then moves below it.
					bool visibleUploads = frameBoxPending.Tag != null;
					frameBoxPending.Visible = visibleUploads;

					frameBoxPending.Top = frameBoxNews.Bottom + 24;

					frameBoxNetwork.Visible = true;

					if(visibleUploads)
					{
						this.frameBoxNetwork.Top = frameBoxPending.Bottom + 24;
					}
					else
					{
						this.frameBoxNetwork.Top = frameBoxNews.Bottom + 24;
					}

					// The blank panel is the lowest child, so the scrollable area reaches 8 pixels
					// past the last section.
					panelBlank.Top = this.frameBoxNetwork.Bottom + 8;
				}
				else
				{
					// Without a session, only server information and the no-account panel remain.
					frameBoxNews.Visible = false;
					frameBoxAlerts.Visible = false;
					frameBoxPending.Visible = false;
					frameBoxNetwork.Visible = false;
					panelNoAccount.Visible = true;

					if(serverInfoVisible)
					{
						panelNoAccount.Top = this.panelServerInfo.Top + this.panelServerInfo.Height + 24;
					}
					else
					{
						panelNoAccount.Top = this.panelServerInfo.Top;
					}

					panelBlank.Top = panelNoAccount.Top + panelNoAccount.Height + 8;
				}
			}
			finally
			{
				ResumeLayout();

				panel.AutoScroll = true;
				// Restored after AutoScroll is back on, since the position was zeroed at the
				// start.
				panel.ScrollPosition = position;
			}
		}
		#endregion
		#region Server Information
		/// <summary>
		/// Allows one request per ServerInformationMinInterval and runs the fetch on a thread-pool
		/// thread through the delegate's BeginInvoke, so Build does not wait for the network.
		/// </summary>
		private void LoadServerInformation()
		{
			if(DateTime.Now - this.lastInfoRequest < Constants.ServerInformationMinInterval)
			{
				return;
			}
			// The timestamp is taken before the request, so a failed fetch also counts toward the
			// interval.
			this.lastInfoRequest = DateTime.Now;

			VoidDelegate load = new VoidDelegate(InternalLoadServerInformation);
			load.BeginInvoke(null, null);
		}
		/// <summary>
		/// Runs off the UI thread, and all control updates go through SetServerInfo or
		/// ResetServerInfo. Any exception, including one from a missing XML node, ends in
		/// ResetServerInfo.
		/// </summary>
		[OneWay]
		private void InternalLoadServerInformation()
		{
			try
			{
				// Adds the application culture name as the lang query value.
				string uri = String.Format(CultureInfo.InvariantCulture, "{0}/?lang={1}", Constants.ServerInformationUrl, System.Windows.Forms.Application.CurrentCulture.Name);
				HttpWebRequest request = (HttpWebRequest) WebRequest.Create(uri);
				request.UserAgent = Constants.UserAgent;
				request.Proxy = AlmeLor.PhotoSharing.Configuration.WebProxy.GetProxy(request.RequestUri);
				// Credentials are sent up front only when the proxy has credentials configured.
				request.PreAuthenticate = request.Proxy != null && request.Proxy.Credentials != null;
				HttpWebResponse response = (HttpWebResponse) request.GetResponse();
				using(Stream inputStream = response.GetResponseStream())
				{
					XmlDocument document = new XmlDocument();
					// With no resolver, external entities and DTDs are not fetched while parsing.
					document.XmlResolver = null;
					document.Load(inputStream);

					XmlNode infoNode = document.SelectSingleNode("/info");
					Version infoVersion = null;
					if(infoNode != null)
					{
						XmlAttribute versionAttribute = infoNode.Attributes["version"];
						if(versionAttribute != null)
						{
							infoVersion = new Version(versionAttribute.Value);
						}
					}
					// Version selection: a root without a version is used as it is, and a root
					// whose version is above the running assembly's is shown. Otherwise the
					// alternate child is used when it has no version or one above the assembly's.
					// Failing that, a random entry is chosen when ShowTipInfo is set, and
					// otherwise nothing is shown. Assembly 2.0 with root 2.1 shows the root; root
					// 1.5 with alternate 2.5 shows the alternate.
					if(infoVersion != null && Assembly.GetExecutingAssembly().GetName().Version >= infoVersion)
					{
						XmlNode alternateNode = infoNode.SelectSingleNode("alternate");
						infoVersion = null;
						if(alternateNode != null)
						{
							XmlAttribute versionAttribute = alternateNode.Attributes["version"];
							if(versionAttribute != null)
							{
								infoVersion = new Version(versionAttribute.Value);
							}
						}
						if(alternateNode != null && (infoVersion == null || Assembly.GetExecutingAssembly().GetName().Version < infoVersion))
						{
							infoNode = alternateNode;
						}
						else if(Settings.Handler.GetBoolValue("ShowTipInfo"))
						{
							// Picks among the random/info entries; when there are none, nothing is
							// shown.
							XmlNodeList infoList = infoNode.SelectNodes("random/info");
							if(infoList != null && infoList.Count != 0)
							{
								Random random = new Random();
								infoNode = infoList[random.Next(infoList.Count)];
								if(infoNode == null)
								{
									infoNode = infoList[infoList.Count];
								}
							}
							else
							{
								infoNode = null;
							}
						}
						else
						{
							infoNode = null;

						}
					}

					// Title, icon, link url and link text must all exist; a missing one throws and
					// leads to the reset path.
					if(infoNode != null)
					{
						XmlNode node;

						node = infoNode.SelectSingleNode("title/text()");
						string infoText = node.Value;

						node = infoNode.SelectSingleNode("icon/text()");
						string iconFile = node.Value;

						node = infoNode.SelectSingleNode("link/@url");
						string linkInfoTag = node.Value;

						node = infoNode.SelectSingleNode("link/text()");
						string linkInfoText = node.Value;

						// The icon is fetched relative to the same base URL as the information
						// document.
						WebRequest webRequest = WebRequest.Create(String.Format(CultureInfo.InvariantCulture, "{0}/{1}", Constants.ServerInformationUrl, iconFile));
						// The decoded image outlives these usings and goes to SetServerInfo, which
						// disposes the previously shown image when replacing it.
						using(WebResponse webResponse = webRequest.GetResponse())
						using(Stream webStream = Gardatra.IO.StreamUtility.Clone(webResponse.GetResponseStream()))
						{
							Image infoImage = ImageFormat.FromStream(webStream).Load(webStream, true);

							SetServerInfo(infoText, linkInfoTag, linkInfoText, infoImage);
						}
					}
				}
			}
			catch
			{
				ResetServerInfo();
			}
		}
		/// <summary>
		/// Applies fetched information on the UI thread, posting itself again with BeginInvoke when
		/// called from the worker. The visited state is reset when the link text changes, and the
		/// old image is disposed only after the new one is assigned, so the picture box does not
		/// hold a disposed image.
		/// </summary>
		private void SetServerInfo(string infoText, string linkInfoTag, string linkInfoText, Image image)
		{
			if(this.InvokeRequired)
			{
				SetServerInfoDelegate call = new SetServerInfoDelegate(SetServerInfo);
				this.BeginInvoke(call, new object[] {infoText, linkInfoTag, linkInfoText, image});
			}
			else
			{
				if(this.linkServerInfo.Text != linkInfoText)
				{
					this.linkServerInfo.LinkVisited = false;
				}

				this.labelServerInfo.Text = infoText;
				this.linkServerInfo.Text = linkInfoText;
				this.linkServerInfo.Tag = linkInfoTag;

				Image previousImage = this.pictureServerInfo.Image;
				this.pictureServerInfo.Image = image;
				if(previousImage != null)
				{
					previousImage.Dispose();
				}

				// The panel shows only when there is text, and the relayout moves the following
				// sections to match.
				panelServerInfo.Visible = !(infoText.Length == 0);

				UpdateLayout();
			}
		}
		/// <summary>
		/// Clears server information on the UI thread and then rebuilds the whole page, while
		/// SetServerInfo only relayouts. Build calls LoadServerInformation again, which returns
		/// early until ServerInformationMinInterval has passed since the failed request.
		/// </summary>
		private void ResetServerInfo()
		{
			if(this.InvokeRequired)
			{
				ResetServerInfoDelegate call = new ResetServerInfoDelegate(ResetServerInfo);
				this.BeginInvoke(call);
			}
			else
			{
				this.labelServerInfo.Text = String.Empty;
				this.linkServerInfo.Text = String.Empty;
				this.linkServerInfo.Tag = null;
				this.linkServerInfo.LinkVisited = false;

				Image previousImage = this.pictureServerInfo.Image;
				this.pictureServerInfo.Image = null;
				if(previousImage != null)
				{
					previousImage.Dispose();
				}

				Build();
			}
		}
		/// <summary>
		/// Opens the URL stored in the link's Tag; a null or malformed value is ignored, and the
		/// link is marked visited either way.
		/// </summary>
		private void linkServerInfo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				WebBrowser.Launch(new Uri((string) this.linkServerInfo.Tag));
			}
			catch
			{
			}
			this.linkServerInfo.LinkVisited = true;
		}
		#endregion
		#region Create Account
		private void OnCreateAccountClick(EventArgs e)
		{
			if(this.CreateAccountClick != null)
			{
				this.CreateAccountClick(this, e);
			}
		}
		/// <summary>
		/// Raises CreateAccountClick and marks the link visited.
		/// </summary>
		private void linkCreateAccount_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnCreateAccountClick(EventArgs.Empty);
			this.linkCreateAccount.LinkVisited = true;
		}
		#endregion
		#region New Submissions
		/// <summary>
		/// Unhooks, removes and disposes every link created by AddRecentSubmission, then nulls the
		/// array so the next addition starts at index 0.
		/// </summary>
		private void ClearNewSubmissions()
		{
			if(this.linkNewPhoto != null)
			{
				foreach(LinkLabel linkLabel in this.linkNewPhoto)
				{
					linkLabel.LinkClicked -= new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.submission_LinkClicked);
					this.panelNewPhotos.Controls.Remove(linkLabel);
					linkLabel.Dispose();
				}

				this.linkNewPhoto = null;
			}
		}
		/// <summary>
		/// Appends a link for the submission by growing the array by one element. Rows are 24
		/// pixels apart starting at 40, so the link at index 2 sits at y 88, and the panel height
		/// becomes the bottom of the newest link plus 8.
		/// </summary>
		private void AddRecentSubmission(Submission submission)
		{
			int index = 0;
			if(this.linkNewPhoto != null)
			{
				index = this.linkNewPhoto.Length;
				LinkLabel[] _linkNewPhoto = new System.Windows.Forms.LinkLabel[index + 1];
				this.linkNewPhoto.CopyTo(_linkNewPhoto, 0);
				this.linkNewPhoto = _linkNewPhoto;
			}
			else
			{
				this.linkNewPhoto = new LinkLabel[index + 1];
			}

			LinkLabel linkNewPhoto = new LinkLabel();
			this.linkNewPhoto[index] = linkNewPhoto;

			linkNewPhoto.AutoSize = true;
			// Loaded submissions not yet seen are shown in bold; all others are regular.
			if(submission.LoadState == LoadState.Loaded && !submission.Seen)
			{
				linkNewPhoto.Font = new Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			}
			else
			{
				linkNewPhoto.Font = new Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			}
			linkNewPhoto.Location = new System.Drawing.Point(48, 40 + 24 * index);
			linkNewPhoto.Name = String.Format(CultureInfo.InvariantCulture, "linkNewPhoto{0}", index);
			linkNewPhoto.Size = new System.Drawing.Size(294, 18);
			// Tab order continues after the invitation rows: with 2 invitations, AlertsCount is 2
			// and the first link gets 4 + 4 + 0 = 8. Build adds invitations before submissions, so
			// AlertsCount is final by now.
			linkNewPhoto.TabIndex = 4 + 2 * AlertsCount + index;
			linkNewPhoto.TabStop = true;
			// Mnemonics are off so an ampersand in a name or author shows as it is.
			linkNewPhoto.UseMnemonic = false;
			linkNewPhoto.Text = String.Format(
				CultureInfo.CurrentUICulture,
				Messages.Message[ResHome.NewSubmission],
				submission.LastChange,
				submission.Author.DisplayName,
				submission.Name,
				submission.Date.Begin);
			linkNewPhoto.LinkVisited = submission.Seen;
			linkNewPhoto.Tag = submission;
			linkNewPhoto.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.submission_LinkClicked);
			this.panelNewPhotos.Controls.Add(linkNewPhoto);

			panelNewPhotos.Height = linkNewPhoto.Top + linkNewPhoto.Height + 8;
		}
		/// <summary>
		/// Shared by the new-photo links and the two transfer detail links; a label whose Tag holds
		/// no submission is only marked visited.
		/// </summary>
		private void submission_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LinkLabel linkLabel = sender as LinkLabel;
			if(linkLabel != null)
			{
				Submission submission = linkLabel.Tag as Submission;
				if(submission != null)
				{
					OnSubmissionClick(new NewPhotoEventArgs(submission));
				}

				linkLabel.LinkVisited = true;
			}
		}
		private void OnSubmissionClick(NewPhotoEventArgs e)
		{
			if(this.SubmissionClick != null)
			{
				this.SubmissionClick(this, e);
			}
		}
		#endregion
		#region Statistics
		/// <summary>
		/// Counts photos and events in the session and formats three statistics lines. Photo counts
		/// come from PhotoCount, split by whether the submission is editable, and hidden photos are
		/// counted from both kinds.
		/// </summary>
		private void LoadStatistics()
		{
			if(Context.Current == null)
			{
				return;
			}

			Session session = this.context.Session;

			int myShares = 0;
			int mySubmissions = 0;
			int friendsAccesssible = 0;
			int friendsSubmissions = 0;
			int friendsHidden = 0;

			foreach(Submission friendSubmission in session.Submissions)
			{
				int photoCount = friendSubmission.PhotoCount;
				if(friendSubmission is EditableSubmission)
				{
					mySubmissions += photoCount;
				}
				else
				{
					friendsSubmissions += photoCount;
				}

				if(!friendSubmission.Visible)
				{
					friendsHidden += photoCount;
				}
			}

			// Starting from the opposite extremes lets the first event set both bounds; with no
			// events they go unused because the no-event message is shown.
			DateTime maxDate = DateTime.MinValue;
			DateTime minDate = DateTime.MaxValue;

			foreach(Event eventNode in session.Events)
			{
				// Only visible events count as accessible, and among those, the ones with a
				// submission by the user count as shared; the date range covers every event,
				// visible or not.
				if(eventNode.Visible)
				{
					friendsAccesssible++;
					if(eventNode.Submissions.ContainsAuthor(session.ContactList.User))
					{
						myShares++;
					}
				}

				DateTime date = eventNode.Date.Begin;
				if(maxDate < date)
				{
					maxDate = date;
				}
				if(minDate > date)
				{
					minDate = date;
				}
			}

			labelStatsMe.Text = String.Format(
				CultureInfo.CurrentUICulture,
				Messages.Message[ResHome.StatisticsSharing],
				mySubmissions,
				myShares
			);

			// The first figure is the total of the user's photos and the others' photos.
			labelStatsFriends.Text = String.Format(
				CultureInfo.CurrentUICulture,
				Messages.Message[ResHome.StatisticsAccess],
				friendsSubmissions + mySubmissions,
				friendsSubmissions,
				friendsHidden);

			if(session.Events.Count != 0)
			{
				labelStatsEvents.Text = String.Format(
					CultureInfo.CurrentUICulture,
					Messages.Message[ResHome.StatisticsEvents],
					session.Events.Count,
					minDate,
					maxDate,
					friendsAccesssible
				);
			}
			else
			{
				labelStatsEvents.Text = Messages.Message[ResHome.StatisticsNoEvent];
			}
		}
		#endregion
		#region Layout
		/// <summary>
		/// Number of invitation rows, or 0 when none were added; used for the tab order of the
		/// new-photo links.
		/// </summary>
		private int AlertsCount
		{
			get
			{
				if(pictureRequesting == null)
				{
					return 0;
				}
				return this.pictureRequesting.Length;
			}
		}
		/// <summary>
		/// Hides the reply and share buttons when their panel is too narrow and gives the labels
		/// the freed space. A 300-pixel invitation panel keeps its buttons with 68-pixel labels; a
		/// 200-pixel one hides them and gives 160.
		/// </summary>
		private void CheckButtonsVisibility()
		{
			if(buttonRequestingReply != null)
			{
				for(int i = 0; i < this.buttonRequestingReply.Length; i++)
				{
					bool visibleButton = panelRequesting.Width >= 224;
					this.buttonRequestingReply[i].Visible = visibleButton;
					if(visibleButton)
					{
						this.labelRequesting[i].Width = panelRequesting.Width - 232;
					}
					else
					{
						this.labelRequesting[i].Width = panelRequesting.Width - 40;
					}
				}
			}

			// Same rule for the no-photos panel with a 240 threshold: at 300 wide the label gets
			// 52 pixels.
			bool visibleNoPhoto = panelNoPhotos.Width >= 240;
			this.buttonNoPhotoShare.Visible = visibleNoPhoto;
			if(visibleNoPhoto)
			{
				labelNoPhoto.Width = this.panelNoPhotos.Width - 248;
			}
			else
			{
				labelNoPhoto.Width = this.panelNoPhotos.Width - 56;
			}
		}
		#endregion
		#region Requesting Contact
		/// <summary>
		/// Removes the three arrays of invitation controls, clearing tooltips and handlers before
		/// disposal, and nulls each array so AddIncomingInvitation starts again at index 0.
		/// </summary>
		private void ClearIncomingInvitations()
		{
			if(pictureRequesting != null)
			{
				foreach(PictureBox pictureBox in pictureRequesting)
				{
					panelRequesting.Controls.Remove(pictureBox);
					toolTip.SetToolTip(pictureBox, null);
					pictureBox.Dispose();
				}

				this.pictureRequesting = null;
			}
			if(this.labelRequesting != null)
			{
				foreach(Label label in labelRequesting)
				{
					panelRequesting.Controls.Remove(label);
					toolTip.SetToolTip(label, null);
					label.Dispose();
				}

				this.labelRequesting = null;
			}
			if(this.buttonRequestingReply != null)
			{
				foreach(Button button in this.buttonRequestingReply)
				{
					button.Click -= new EventHandler(this.buttonRequestingReply_Click);
					this.panelRequesting.Controls.Remove(button);
					button.Dispose();
				}

				this.buttonRequestingReply = null;
			}
		}
		/// <summary>
		/// Adds one row per invitation: a picture, a label and a reply button, each array grown by
		/// one so index i matches across them. Rows are 32 pixels apart, with the picture at y 8 +
		/// 32i and the label 2 pixels lower. Names use i + 1, so the first row's picture is
		/// pictureRequesting1.
		/// </summary>
		private void AddIncomingInvitation(IncomingInvitation incomingInvitation)
		{
			int index = 0;
			// Reads the icon from this control's resources so each row shows the same image as the
			// template picture box.
			ResourceManager resourceManager = new ResourceManager(typeof(HomePage));

			if(pictureRequesting != null)
			{
				index = this.pictureRequesting.Length;
				PictureBox[] _pictureRequesting = new System.Windows.Forms.PictureBox[index + 1];
				this.pictureRequesting.CopyTo(_pictureRequesting, 0);
				this.pictureRequesting = _pictureRequesting;
			}
			else
			{
				this.pictureRequesting = new PictureBox[index + 1];
			}

			PictureBox pictureRequest = new PictureBox();
			pictureRequesting[index] = pictureRequest;

			// Disabled so the icon takes no input.
			pictureRequest.Enabled = false;
			pictureRequest.Name = String.Format(CultureInfo.InvariantCulture, "pictureRequesting{0}", index + 1);
			pictureRequest.Image = (System.Drawing.Image)(resourceManager.GetObject("pictureRequestingTemplate.Image"));
			pictureRequest.TabStop = false;
			pictureRequest.Location = new System.Drawing.Point(8, 8 + 32 * index);
			pictureRequest.Size = new System.Drawing.Size(22, 22);
			toolTip.SetToolTip(pictureRequest, incomingInvitation.Text);
			panelRequesting.Controls.Add(pictureRequest);

			if(this.labelRequesting != null)
			{
				Label[] _labelRequesting = new System.Windows.Forms.Label[index + 1];
				this.labelRequesting.CopyTo(_labelRequesting, 0);
				this.labelRequesting = _labelRequesting;
			}
			else
			{
				this.labelRequesting = new Label[index + 1];
			}

			Label labelRequesting = new Label();
			this.labelRequesting[index] = labelRequesting;

			labelRequesting.Name = String.Format(CultureInfo.InvariantCulture, "labelRequesting{0}", index + 1);
			labelRequesting.Anchor = ((System.Windows.Forms.AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left)
				| AnchorStyles.Right)));
			labelRequesting.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			labelRequesting.Text = String.Format(
				CultureInfo.CurrentUICulture,
				Messages.Message[ResHome.AskAuthorization],
				incomingInvitation.Nickname,
				incomingInvitation.FirstName,
				incomingInvitation.LastName);
			labelRequesting.Location = new System.Drawing.Point(32, 10 + 32 * index);
			labelRequesting.Size = new System.Drawing.Size(panelRequesting.Width - 232, 18);
			labelRequesting.UseMnemonic = false;
			toolTip.SetToolTip(labelRequesting, incomingInvitation.Text);
			panelRequesting.Controls.Add(labelRequesting);

			if(this.buttonRequestingReply != null)
			{
				Button[] _buttonRequestingReply = new System.Windows.Forms.Button[index + 1];
				this.buttonRequestingReply.CopyTo(_buttonRequestingReply, 0);
				this.buttonRequestingReply = _buttonRequestingReply;
			}
			else
			{
				this.buttonRequestingReply = new Button[index + 1];
			}

			Button buttonRequestingReply = new Button();
			this.buttonRequestingReply[index] = buttonRequestingReply;

			buttonRequestingReply.Name = String.Format(CultureInfo.InvariantCulture, "buttonRequestingReply{0}", index + 1);
			// Reply buttons take tab indexes 2, 4, 6 and so on, and the new-photo links follow
			// after them.
			buttonRequestingReply.TabIndex = 2 + 2 * index;
			buttonRequestingReply.Anchor = ((System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
			buttonRequestingReply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			buttonRequestingReply.BackColor = System.Drawing.SystemColors.Control;
			// Placed 8 pixels from the panel's right edge, sized like the share button and
			// anchored right so they follow width changes.
			buttonRequestingReply.Location = new System.Drawing.Point(panelRequesting.Width - this.buttonNoPhotoShare.Width - 8, 8 + 32 * index);
			buttonRequestingReply.Size = this.buttonNoPhotoShare.Size;
			buttonRequestingReply.Text = Messages.Message[ResHome.Reply];
			buttonRequestingReply.Tag = incomingInvitation;
			buttonRequestingReply.Click += new EventHandler(this.buttonRequestingReply_Click);
			panelRequesting.Controls.Add(buttonRequestingReply);

			// The panel grows to the newest button's bottom plus 8, and UpdateLayout uses this
			// height for the alerts frame.
			panelRequesting.Height = buttonRequestingReply.Top + buttonRequestingReply.Height + 8;
		}
		private void OnAddPhotosClick(EventArgs e)
		{
			if(this.AddPhotosClick != null)
			{
				this.AddPhotosClick(this, e);
			}
		}
		/// <summary>
		/// Passes the share button click on as AddPhotosClick.
		/// </summary>
		private void buttonNoPhotoShare_Click(object sender, System.EventArgs e)
		{
			OnAddPhotosClick(EventArgs.Empty);
		}
		private void OnRequestingContactReply(IncomingInvitationReplyEventArgs e)
		{
			if(this.IncomingInvitationReply != null)
			{
				this.IncomingInvitationReply(this, e);
			}
		}
		/// <summary>
		/// Passes on the invitation stored in the Tag when the row was created.
		/// </summary>
		private void buttonRequestingReply_Click(object sender, System.EventArgs e)
		{
			Button button = (Button) sender;
			OnRequestingContactReply(new IncomingInvitationReplyEventArgs((IncomingInvitation) button.Tag));
		}
		#endregion
		#region UI Updates
		/// <summary>
		/// Button visibility depends on panel widths, so it is checked again on each resize.
		/// </summary>
		private void panel_SizeChanged(object sender, System.EventArgs e)
		{
			CheckButtonsVisibility();
		}
		/// <summary>
		/// Composes the background image over BackColor into a new bitmap of the same size,
		/// disposing the previous one first, so transparent pixels show the current color. With no
		/// image, the bitmap stays null and only the color is painted.
		/// </summary>
		private void UpdateDrawBitmap()
		{
			if(this.backgroundDrawBitmap != null)
			{
				this.backgroundDrawBitmap.Dispose();
				this.backgroundDrawBitmap = null;
			}

			if(this.backgroundImage != null)
			{
				this.backgroundDrawBitmap = new Bitmap(this.backgroundImage.Width, this.backgroundImage.Height);

				using(System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(backgroundDrawBitmap))
				{
					graphics.Clear(this.BackColor);
					graphics.DrawImageUnscaled(this.backgroundImage, 0, 0);
				}
			}
		}
		/// <summary>
		/// Clears to BackColor and draws the composed bitmap unscaled at the bottom-right corner: a
		/// 200 by 100 bitmap on an 800 by 600 control is drawn at (600, 500). Drawing errors are
		/// ignored, and the graphics state is restored through the container.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			GraphicsContainer container = e.Graphics.BeginContainer();
			try
			{
				e.Graphics.Clear(this.BackColor);

				if(this.backgroundDrawBitmap != null)
				{
					Point location = new Point(this.Width - this.backgroundDrawBitmap.Width, this.Height - this.backgroundDrawBitmap.Height);
					e.Graphics.DrawImageUnscaled(this.backgroundDrawBitmap, location);

				}
			}
			catch
			{
			}
			finally
			{
				e.Graphics.EndContainer(container);
			}
		}
		/// <summary>
		/// Repaints on scroll because the background is anchored to the control, not to the
		/// scrolled content.
		/// </summary>
		private void panel_Scroll(object sender, EventArgs e)
		{
			Invalidate();
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HomePage));
			this.panel = new Gardatra.Windows.Forms.ScrollablePanel();
			this.frameBoxNetwork = new Gardatra.Windows.Forms.FrameBox();
			this.pictureUploadOn = new System.Windows.Forms.PictureBox();
			this.pictureDownloadOn = new System.Windows.Forms.PictureBox();
			this.pictureUploadOff = new System.Windows.Forms.PictureBox();
			this.pictureDownloadOff = new System.Windows.Forms.PictureBox();
			this.labelUploadDetails = new System.Windows.Forms.LinkLabel();
			this.labelUploadSpeed = new System.Windows.Forms.Label();
			this.labelUpload = new System.Windows.Forms.Label();
			this.labelDownloadDetails = new System.Windows.Forms.LinkLabel();
			this.labelDownloadSpeed = new System.Windows.Forms.Label();
			this.labelDownload = new System.Windows.Forms.Label();
			this.panelBlank = new System.Windows.Forms.Panel();
			this.pictureLogo = new System.Windows.Forms.PictureBox();
			this.frameBoxNews = new Gardatra.Windows.Forms.FrameBox();
			this.panelStats = new System.Windows.Forms.Panel();
			this.labelStatsEvents = new System.Windows.Forms.Label();
			this.labelStatsFriends = new System.Windows.Forms.Label();
			this.labelStatsMe = new System.Windows.Forms.Label();
			this.panelNewPhotos = new System.Windows.Forms.Panel();
			this.labelNewPhotos = new System.Windows.Forms.Label();
			this.pictureNewPhotos = new System.Windows.Forms.PictureBox();
			this.panelServerInfo = new System.Windows.Forms.Panel();
			this.linkServerInfo = new System.Windows.Forms.LinkLabel();
			this.labelServerInfo = new System.Windows.Forms.Label();
			this.pictureServerInfo = new System.Windows.Forms.PictureBox();
			this.frameBoxAlerts = new Gardatra.Windows.Forms.FrameBox();
			this.panelRequesting = new System.Windows.Forms.Panel();
			this.pictureRequestingTemplate = new System.Windows.Forms.PictureBox();
			this.panelNoPhotos = new System.Windows.Forms.Panel();
			this.buttonNoPhotoShare = new System.Windows.Forms.Button();
			this.labelNoPhoto = new System.Windows.Forms.Label();
			this.pictureNoPhoto = new System.Windows.Forms.PictureBox();
			this.panelNoAccount = new System.Windows.Forms.Panel();
			this.labelNoAccount = new System.Windows.Forms.Label();
			this.linkCreateAccount = new System.Windows.Forms.LinkLabel();
			this.frameBoxPending = new Gardatra.Windows.Forms.FrameBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.networkActivityTimer = new System.Windows.Forms.Timer(this.components);
			this.panel.SuspendLayout();
			this.frameBoxNetwork.SuspendLayout();
			this.frameBoxNews.SuspendLayout();
			this.panelStats.SuspendLayout();
			this.panelNewPhotos.SuspendLayout();
			this.panelServerInfo.SuspendLayout();
			this.frameBoxAlerts.SuspendLayout();
			this.panelRequesting.SuspendLayout();
			this.panelNoPhotos.SuspendLayout();
			this.panelNoAccount.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.AccessibleDescription = resources.GetString("panel.AccessibleDescription");
			this.panel.AccessibleName = resources.GetString("panel.AccessibleName");
			this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel.Anchor")));
			this.panel.AutoScroll = ((bool)(resources.GetObject("panel.AutoScroll")));
			this.panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel.AutoScrollMargin")));
			this.panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel.AutoScrollMinSize")));
			this.panel.BackColor = System.Drawing.Color.Transparent;
			this.panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel.BackgroundImage")));
			this.panel.Controls.Add(this.frameBoxNetwork);
			this.panel.Controls.Add(this.panelBlank);
			this.panel.Controls.Add(this.pictureLogo);
			this.panel.Controls.Add(this.frameBoxNews);
			this.panel.Controls.Add(this.panelServerInfo);
			this.panel.Controls.Add(this.frameBoxAlerts);
			this.panel.Controls.Add(this.panelNoAccount);
			this.panel.Controls.Add(this.frameBoxPending);
			this.panel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel.Dock")));
			this.panel.Enabled = ((bool)(resources.GetObject("panel.Enabled")));
			this.panel.Font = ((System.Drawing.Font)(resources.GetObject("panel.Font")));
			this.panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel.ImeMode")));
			this.panel.Location = ((System.Drawing.Point)(resources.GetObject("panel.Location")));
			this.panel.Name = "panel";
			this.panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel.RightToLeft")));
			this.panel.ScrollPosition = new System.Drawing.Point(0, 0);
			this.panel.Size = ((System.Drawing.Size)(resources.GetObject("panel.Size")));
			this.panel.TabIndex = ((int)(resources.GetObject("panel.TabIndex")));
			this.panel.Text = resources.GetString("panel.Text");
			this.toolTip.SetToolTip(this.panel, resources.GetString("panel.ToolTip"));
			this.panel.Visible = ((bool)(resources.GetObject("panel.Visible")));
			this.panel.SizeChanged += new System.EventHandler(this.panel_SizeChanged);
			this.panel.Scroll += new System.EventHandler(this.panel_Scroll);
			// 
			// frameBoxNetwork
			// 
			this.frameBoxNetwork.AccessibleDescription = resources.GetString("frameBoxNetwork.AccessibleDescription");
			this.frameBoxNetwork.AccessibleName = resources.GetString("frameBoxNetwork.AccessibleName");
			this.frameBoxNetwork.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("frameBoxNetwork.Anchor")));
			this.frameBoxNetwork.AutoScroll = ((bool)(resources.GetObject("frameBoxNetwork.AutoScroll")));
			this.frameBoxNetwork.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("frameBoxNetwork.AutoScrollMargin")));
			this.frameBoxNetwork.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("frameBoxNetwork.AutoScrollMinSize")));
			this.frameBoxNetwork.BackColor = System.Drawing.Color.Transparent;
			this.frameBoxNetwork.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("frameBoxNetwork.BackgroundImage")));
			this.frameBoxNetwork.Controls.Add(this.pictureUploadOn);
			this.frameBoxNetwork.Controls.Add(this.pictureDownloadOn);
			this.frameBoxNetwork.Controls.Add(this.pictureUploadOff);
			this.frameBoxNetwork.Controls.Add(this.pictureDownloadOff);
			this.frameBoxNetwork.Controls.Add(this.labelUploadDetails);
			this.frameBoxNetwork.Controls.Add(this.labelUploadSpeed);
			this.frameBoxNetwork.Controls.Add(this.labelUpload);
			this.frameBoxNetwork.Controls.Add(this.labelDownloadDetails);
			this.frameBoxNetwork.Controls.Add(this.labelDownloadSpeed);
			this.frameBoxNetwork.Controls.Add(this.labelDownload);
			this.frameBoxNetwork.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("frameBoxNetwork.Dock")));
			this.frameBoxNetwork.Enabled = ((bool)(resources.GetObject("frameBoxNetwork.Enabled")));
			this.frameBoxNetwork.Font = ((System.Drawing.Font)(resources.GetObject("frameBoxNetwork.Font")));
			this.frameBoxNetwork.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.frameBoxNetwork.HeaderText = resources.GetString("frameBoxNetwork.HeaderText");
			this.frameBoxNetwork.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("frameBoxNetwork.ImeMode")));
			this.frameBoxNetwork.Location = ((System.Drawing.Point)(resources.GetObject("frameBoxNetwork.Location")));
			this.frameBoxNetwork.Name = "frameBoxNetwork";
			this.frameBoxNetwork.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("frameBoxNetwork.RightToLeft")));
			this.frameBoxNetwork.Size = ((System.Drawing.Size)(resources.GetObject("frameBoxNetwork.Size")));
			this.frameBoxNetwork.TabIndex = ((int)(resources.GetObject("frameBoxNetwork.TabIndex")));
			this.frameBoxNetwork.Text = resources.GetString("frameBoxNetwork.Text");
			this.toolTip.SetToolTip(this.frameBoxNetwork, resources.GetString("frameBoxNetwork.ToolTip"));
			this.frameBoxNetwork.Visible = ((bool)(resources.GetObject("frameBoxNetwork.Visible")));
			// 
			// pictureUploadOn
			// 
			this.pictureUploadOn.AccessibleDescription = resources.GetString("pictureUploadOn.AccessibleDescription");
			this.pictureUploadOn.AccessibleName = resources.GetString("pictureUploadOn.AccessibleName");
			this.pictureUploadOn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureUploadOn.Anchor")));
			this.pictureUploadOn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureUploadOn.BackgroundImage")));
			this.pictureUploadOn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureUploadOn.Dock")));
			this.pictureUploadOn.Enabled = ((bool)(resources.GetObject("pictureUploadOn.Enabled")));
			this.pictureUploadOn.Font = ((System.Drawing.Font)(resources.GetObject("pictureUploadOn.Font")));
			this.pictureUploadOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureUploadOn.Image")));
			this.pictureUploadOn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureUploadOn.ImeMode")));
			this.pictureUploadOn.Location = ((System.Drawing.Point)(resources.GetObject("pictureUploadOn.Location")));
			this.pictureUploadOn.Name = "pictureUploadOn";
			this.pictureUploadOn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureUploadOn.RightToLeft")));
			this.pictureUploadOn.Size = ((System.Drawing.Size)(resources.GetObject("pictureUploadOn.Size")));
			this.pictureUploadOn.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureUploadOn.SizeMode")));
			this.pictureUploadOn.TabIndex = ((int)(resources.GetObject("pictureUploadOn.TabIndex")));
			this.pictureUploadOn.TabStop = false;
			this.pictureUploadOn.Text = resources.GetString("pictureUploadOn.Text");
			this.toolTip.SetToolTip(this.pictureUploadOn, resources.GetString("pictureUploadOn.ToolTip"));
			this.pictureUploadOn.Visible = ((bool)(resources.GetObject("pictureUploadOn.Visible")));
			// 
			// pictureDownloadOn
			// 
			this.pictureDownloadOn.AccessibleDescription = resources.GetString("pictureDownloadOn.AccessibleDescription");
			this.pictureDownloadOn.AccessibleName = resources.GetString("pictureDownloadOn.AccessibleName");
			this.pictureDownloadOn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureDownloadOn.Anchor")));
			this.pictureDownloadOn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureDownloadOn.BackgroundImage")));
			this.pictureDownloadOn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureDownloadOn.Dock")));
			this.pictureDownloadOn.Enabled = ((bool)(resources.GetObject("pictureDownloadOn.Enabled")));
			this.pictureDownloadOn.Font = ((System.Drawing.Font)(resources.GetObject("pictureDownloadOn.Font")));
			this.pictureDownloadOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureDownloadOn.Image")));
			this.pictureDownloadOn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureDownloadOn.ImeMode")));
			this.pictureDownloadOn.Location = ((System.Drawing.Point)(resources.GetObject("pictureDownloadOn.Location")));
			this.pictureDownloadOn.Name = "pictureDownloadOn";
			this.pictureDownloadOn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureDownloadOn.RightToLeft")));
			this.pictureDownloadOn.Size = ((System.Drawing.Size)(resources.GetObject("pictureDownloadOn.Size")));
			this.pictureDownloadOn.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureDownloadOn.SizeMode")));
			this.pictureDownloadOn.TabIndex = ((int)(resources.GetObject("pictureDownloadOn.TabIndex")));
			this.pictureDownloadOn.TabStop = false;
			this.pictureDownloadOn.Text = resources.GetString("pictureDownloadOn.Text");
			this.toolTip.SetToolTip(this.pictureDownloadOn, resources.GetString("pictureDownloadOn.ToolTip"));
			this.pictureDownloadOn.Visible = ((bool)(resources.GetObject("pictureDownloadOn.Visible")));
			// 
			// pictureUploadOff
			// 
			this.pictureUploadOff.AccessibleDescription = resources.GetString("pictureUploadOff.AccessibleDescription");
			this.pictureUploadOff.AccessibleName = resources.GetString("pictureUploadOff.AccessibleName");
			this.pictureUploadOff.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureUploadOff.Anchor")));
			this.pictureUploadOff.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureUploadOff.BackgroundImage")));
			this.pictureUploadOff.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureUploadOff.Dock")));
			this.pictureUploadOff.Enabled = ((bool)(resources.GetObject("pictureUploadOff.Enabled")));
			this.pictureUploadOff.Font = ((System.Drawing.Font)(resources.GetObject("pictureUploadOff.Font")));
			this.pictureUploadOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureUploadOff.Image")));
			this.pictureUploadOff.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureUploadOff.ImeMode")));
			this.pictureUploadOff.Location = ((System.Drawing.Point)(resources.GetObject("pictureUploadOff.Location")));
			this.pictureUploadOff.Name = "pictureUploadOff";
			this.pictureUploadOff.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureUploadOff.RightToLeft")));
			this.pictureUploadOff.Size = ((System.Drawing.Size)(resources.GetObject("pictureUploadOff.Size")));
			this.pictureUploadOff.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureUploadOff.SizeMode")));
			this.pictureUploadOff.TabIndex = ((int)(resources.GetObject("pictureUploadOff.TabIndex")));
			this.pictureUploadOff.TabStop = false;
			this.pictureUploadOff.Text = resources.GetString("pictureUploadOff.Text");
			this.toolTip.SetToolTip(this.pictureUploadOff, resources.GetString("pictureUploadOff.ToolTip"));
			this.pictureUploadOff.Visible = ((bool)(resources.GetObject("pictureUploadOff.Visible")));
			// 
			// pictureDownloadOff
			// 
			this.pictureDownloadOff.AccessibleDescription = resources.GetString("pictureDownloadOff.AccessibleDescription");
			this.pictureDownloadOff.AccessibleName = resources.GetString("pictureDownloadOff.AccessibleName");
			this.pictureDownloadOff.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureDownloadOff.Anchor")));
			this.pictureDownloadOff.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureDownloadOff.BackgroundImage")));
			this.pictureDownloadOff.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureDownloadOff.Dock")));
			this.pictureDownloadOff.Enabled = ((bool)(resources.GetObject("pictureDownloadOff.Enabled")));
			this.pictureDownloadOff.Font = ((System.Drawing.Font)(resources.GetObject("pictureDownloadOff.Font")));
			this.pictureDownloadOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureDownloadOff.Image")));
			this.pictureDownloadOff.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureDownloadOff.ImeMode")));
			this.pictureDownloadOff.Location = ((System.Drawing.Point)(resources.GetObject("pictureDownloadOff.Location")));
			this.pictureDownloadOff.Name = "pictureDownloadOff";
			this.pictureDownloadOff.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureDownloadOff.RightToLeft")));
			this.pictureDownloadOff.Size = ((System.Drawing.Size)(resources.GetObject("pictureDownloadOff.Size")));
			this.pictureDownloadOff.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureDownloadOff.SizeMode")));
			this.pictureDownloadOff.TabIndex = ((int)(resources.GetObject("pictureDownloadOff.TabIndex")));
			this.pictureDownloadOff.TabStop = false;
			this.pictureDownloadOff.Text = resources.GetString("pictureDownloadOff.Text");
			this.toolTip.SetToolTip(this.pictureDownloadOff, resources.GetString("pictureDownloadOff.ToolTip"));
			this.pictureDownloadOff.Visible = ((bool)(resources.GetObject("pictureDownloadOff.Visible")));
			// 
			// labelUploadDetails
			// 
			this.labelUploadDetails.AccessibleDescription = resources.GetString("labelUploadDetails.AccessibleDescription");
			this.labelUploadDetails.AccessibleName = resources.GetString("labelUploadDetails.AccessibleName");
			this.labelUploadDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUploadDetails.Anchor")));
			this.labelUploadDetails.AutoSize = ((bool)(resources.GetObject("labelUploadDetails.AutoSize")));
			this.labelUploadDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUploadDetails.Dock")));
			this.labelUploadDetails.Enabled = ((bool)(resources.GetObject("labelUploadDetails.Enabled")));
			this.labelUploadDetails.Font = ((System.Drawing.Font)(resources.GetObject("labelUploadDetails.Font")));
			this.labelUploadDetails.Image = ((System.Drawing.Image)(resources.GetObject("labelUploadDetails.Image")));
			this.labelUploadDetails.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUploadDetails.ImageAlign")));
			this.labelUploadDetails.ImageIndex = ((int)(resources.GetObject("labelUploadDetails.ImageIndex")));
			this.labelUploadDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUploadDetails.ImeMode")));
			this.labelUploadDetails.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("labelUploadDetails.LinkArea")));
			this.labelUploadDetails.Location = ((System.Drawing.Point)(resources.GetObject("labelUploadDetails.Location")));
			this.labelUploadDetails.Name = "labelUploadDetails";
			this.labelUploadDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUploadDetails.RightToLeft")));
			this.labelUploadDetails.Size = ((System.Drawing.Size)(resources.GetObject("labelUploadDetails.Size")));
			this.labelUploadDetails.TabIndex = ((int)(resources.GetObject("labelUploadDetails.TabIndex")));
			this.labelUploadDetails.Text = resources.GetString("labelUploadDetails.Text");
			this.labelUploadDetails.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUploadDetails.TextAlign")));
			this.toolTip.SetToolTip(this.labelUploadDetails, resources.GetString("labelUploadDetails.ToolTip"));
			this.labelUploadDetails.UseMnemonic = false;
			this.labelUploadDetails.Visible = ((bool)(resources.GetObject("labelUploadDetails.Visible")));
			this.labelUploadDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.submission_LinkClicked);
			// 
			// labelUploadSpeed
			// 
			this.labelUploadSpeed.AccessibleDescription = resources.GetString("labelUploadSpeed.AccessibleDescription");
			this.labelUploadSpeed.AccessibleName = resources.GetString("labelUploadSpeed.AccessibleName");
			this.labelUploadSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUploadSpeed.Anchor")));
			this.labelUploadSpeed.AutoSize = ((bool)(resources.GetObject("labelUploadSpeed.AutoSize")));
			this.labelUploadSpeed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUploadSpeed.Dock")));
			this.labelUploadSpeed.Enabled = ((bool)(resources.GetObject("labelUploadSpeed.Enabled")));
			this.labelUploadSpeed.Font = ((System.Drawing.Font)(resources.GetObject("labelUploadSpeed.Font")));
			this.labelUploadSpeed.Image = ((System.Drawing.Image)(resources.GetObject("labelUploadSpeed.Image")));
			this.labelUploadSpeed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUploadSpeed.ImageAlign")));
			this.labelUploadSpeed.ImageIndex = ((int)(resources.GetObject("labelUploadSpeed.ImageIndex")));
			this.labelUploadSpeed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUploadSpeed.ImeMode")));
			this.labelUploadSpeed.Location = ((System.Drawing.Point)(resources.GetObject("labelUploadSpeed.Location")));
			this.labelUploadSpeed.Name = "labelUploadSpeed";
			this.labelUploadSpeed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUploadSpeed.RightToLeft")));
			this.labelUploadSpeed.Size = ((System.Drawing.Size)(resources.GetObject("labelUploadSpeed.Size")));
			this.labelUploadSpeed.TabIndex = ((int)(resources.GetObject("labelUploadSpeed.TabIndex")));
			this.labelUploadSpeed.Text = resources.GetString("labelUploadSpeed.Text");
			this.labelUploadSpeed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUploadSpeed.TextAlign")));
			this.toolTip.SetToolTip(this.labelUploadSpeed, resources.GetString("labelUploadSpeed.ToolTip"));
			this.labelUploadSpeed.UseMnemonic = false;
			this.labelUploadSpeed.Visible = ((bool)(resources.GetObject("labelUploadSpeed.Visible")));
			// 
			// labelUpload
			// 
			this.labelUpload.AccessibleDescription = resources.GetString("labelUpload.AccessibleDescription");
			this.labelUpload.AccessibleName = resources.GetString("labelUpload.AccessibleName");
			this.labelUpload.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUpload.Anchor")));
			this.labelUpload.AutoSize = ((bool)(resources.GetObject("labelUpload.AutoSize")));
			this.labelUpload.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUpload.Dock")));
			this.labelUpload.Enabled = ((bool)(resources.GetObject("labelUpload.Enabled")));
			this.labelUpload.Font = ((System.Drawing.Font)(resources.GetObject("labelUpload.Font")));
			this.labelUpload.Image = ((System.Drawing.Image)(resources.GetObject("labelUpload.Image")));
			this.labelUpload.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUpload.ImageAlign")));
			this.labelUpload.ImageIndex = ((int)(resources.GetObject("labelUpload.ImageIndex")));
			this.labelUpload.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUpload.ImeMode")));
			this.labelUpload.Location = ((System.Drawing.Point)(resources.GetObject("labelUpload.Location")));
			this.labelUpload.Name = "labelUpload";
			this.labelUpload.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUpload.RightToLeft")));
			this.labelUpload.Size = ((System.Drawing.Size)(resources.GetObject("labelUpload.Size")));
			this.labelUpload.TabIndex = ((int)(resources.GetObject("labelUpload.TabIndex")));
			this.labelUpload.Text = resources.GetString("labelUpload.Text");
			this.labelUpload.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUpload.TextAlign")));
			this.toolTip.SetToolTip(this.labelUpload, resources.GetString("labelUpload.ToolTip"));
			this.labelUpload.UseMnemonic = false;
			this.labelUpload.Visible = ((bool)(resources.GetObject("labelUpload.Visible")));
			// 
			// labelDownloadDetails
			// 
			this.labelDownloadDetails.AccessibleDescription = resources.GetString("labelDownloadDetails.AccessibleDescription");
			this.labelDownloadDetails.AccessibleName = resources.GetString("labelDownloadDetails.AccessibleName");
			this.labelDownloadDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDownloadDetails.Anchor")));
			this.labelDownloadDetails.AutoSize = ((bool)(resources.GetObject("labelDownloadDetails.AutoSize")));
			this.labelDownloadDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDownloadDetails.Dock")));
			this.labelDownloadDetails.Enabled = ((bool)(resources.GetObject("labelDownloadDetails.Enabled")));
			this.labelDownloadDetails.Font = ((System.Drawing.Font)(resources.GetObject("labelDownloadDetails.Font")));
			this.labelDownloadDetails.Image = ((System.Drawing.Image)(resources.GetObject("labelDownloadDetails.Image")));
			this.labelDownloadDetails.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownloadDetails.ImageAlign")));
			this.labelDownloadDetails.ImageIndex = ((int)(resources.GetObject("labelDownloadDetails.ImageIndex")));
			this.labelDownloadDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDownloadDetails.ImeMode")));
			this.labelDownloadDetails.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("labelDownloadDetails.LinkArea")));
			this.labelDownloadDetails.Location = ((System.Drawing.Point)(resources.GetObject("labelDownloadDetails.Location")));
			this.labelDownloadDetails.Name = "labelDownloadDetails";
			this.labelDownloadDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDownloadDetails.RightToLeft")));
			this.labelDownloadDetails.Size = ((System.Drawing.Size)(resources.GetObject("labelDownloadDetails.Size")));
			this.labelDownloadDetails.TabIndex = ((int)(resources.GetObject("labelDownloadDetails.TabIndex")));
			this.labelDownloadDetails.Text = resources.GetString("labelDownloadDetails.Text");
			this.labelDownloadDetails.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownloadDetails.TextAlign")));
			this.toolTip.SetToolTip(this.labelDownloadDetails, resources.GetString("labelDownloadDetails.ToolTip"));
			this.labelDownloadDetails.UseMnemonic = false;
			this.labelDownloadDetails.Visible = ((bool)(resources.GetObject("labelDownloadDetails.Visible")));
			this.labelDownloadDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.submission_LinkClicked);
			// 
			// labelDownloadSpeed
			// 
			this.labelDownloadSpeed.AccessibleDescription = resources.GetString("labelDownloadSpeed.AccessibleDescription");
			this.labelDownloadSpeed.AccessibleName = resources.GetString("labelDownloadSpeed.AccessibleName");
			this.labelDownloadSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDownloadSpeed.Anchor")));
			this.labelDownloadSpeed.AutoSize = ((bool)(resources.GetObject("labelDownloadSpeed.AutoSize")));
			this.labelDownloadSpeed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDownloadSpeed.Dock")));
			this.labelDownloadSpeed.Enabled = ((bool)(resources.GetObject("labelDownloadSpeed.Enabled")));
			this.labelDownloadSpeed.Font = ((System.Drawing.Font)(resources.GetObject("labelDownloadSpeed.Font")));
			this.labelDownloadSpeed.Image = ((System.Drawing.Image)(resources.GetObject("labelDownloadSpeed.Image")));
			this.labelDownloadSpeed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownloadSpeed.ImageAlign")));
			this.labelDownloadSpeed.ImageIndex = ((int)(resources.GetObject("labelDownloadSpeed.ImageIndex")));
			this.labelDownloadSpeed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDownloadSpeed.ImeMode")));
			this.labelDownloadSpeed.Location = ((System.Drawing.Point)(resources.GetObject("labelDownloadSpeed.Location")));
			this.labelDownloadSpeed.Name = "labelDownloadSpeed";
			this.labelDownloadSpeed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDownloadSpeed.RightToLeft")));
			this.labelDownloadSpeed.Size = ((System.Drawing.Size)(resources.GetObject("labelDownloadSpeed.Size")));
			this.labelDownloadSpeed.TabIndex = ((int)(resources.GetObject("labelDownloadSpeed.TabIndex")));
			this.labelDownloadSpeed.Text = resources.GetString("labelDownloadSpeed.Text");
			this.labelDownloadSpeed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownloadSpeed.TextAlign")));
			this.toolTip.SetToolTip(this.labelDownloadSpeed, resources.GetString("labelDownloadSpeed.ToolTip"));
			this.labelDownloadSpeed.UseMnemonic = false;
			this.labelDownloadSpeed.Visible = ((bool)(resources.GetObject("labelDownloadSpeed.Visible")));
			// 
			// labelDownload
			// 
			this.labelDownload.AccessibleDescription = resources.GetString("labelDownload.AccessibleDescription");
			this.labelDownload.AccessibleName = resources.GetString("labelDownload.AccessibleName");
			this.labelDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDownload.Anchor")));
			this.labelDownload.AutoSize = ((bool)(resources.GetObject("labelDownload.AutoSize")));
			this.labelDownload.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDownload.Dock")));
			this.labelDownload.Enabled = ((bool)(resources.GetObject("labelDownload.Enabled")));
			this.labelDownload.Font = ((System.Drawing.Font)(resources.GetObject("labelDownload.Font")));
			this.labelDownload.Image = ((System.Drawing.Image)(resources.GetObject("labelDownload.Image")));
			this.labelDownload.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownload.ImageAlign")));
			this.labelDownload.ImageIndex = ((int)(resources.GetObject("labelDownload.ImageIndex")));
			this.labelDownload.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDownload.ImeMode")));
			this.labelDownload.Location = ((System.Drawing.Point)(resources.GetObject("labelDownload.Location")));
			this.labelDownload.Name = "labelDownload";
			this.labelDownload.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDownload.RightToLeft")));
			this.labelDownload.Size = ((System.Drawing.Size)(resources.GetObject("labelDownload.Size")));
			this.labelDownload.TabIndex = ((int)(resources.GetObject("labelDownload.TabIndex")));
			this.labelDownload.Text = resources.GetString("labelDownload.Text");
			this.labelDownload.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownload.TextAlign")));
			this.toolTip.SetToolTip(this.labelDownload, resources.GetString("labelDownload.ToolTip"));
			this.labelDownload.UseMnemonic = false;
			this.labelDownload.Visible = ((bool)(resources.GetObject("labelDownload.Visible")));
			// 
			// panelBlank
			// 
			this.panelBlank.AccessibleDescription = resources.GetString("panelBlank.AccessibleDescription");
			this.panelBlank.AccessibleName = resources.GetString("panelBlank.AccessibleName");
			this.panelBlank.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelBlank.Anchor")));
			this.panelBlank.AutoScroll = ((bool)(resources.GetObject("panelBlank.AutoScroll")));
			this.panelBlank.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelBlank.AutoScrollMargin")));
			this.panelBlank.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelBlank.AutoScrollMinSize")));
			this.panelBlank.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelBlank.BackgroundImage")));
			this.panelBlank.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelBlank.Dock")));
			this.panelBlank.Enabled = ((bool)(resources.GetObject("panelBlank.Enabled")));
			this.panelBlank.Font = ((System.Drawing.Font)(resources.GetObject("panelBlank.Font")));
			this.panelBlank.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelBlank.ImeMode")));
			this.panelBlank.Location = ((System.Drawing.Point)(resources.GetObject("panelBlank.Location")));
			this.panelBlank.Name = "panelBlank";
			this.panelBlank.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelBlank.RightToLeft")));
			this.panelBlank.Size = ((System.Drawing.Size)(resources.GetObject("panelBlank.Size")));
			this.panelBlank.TabIndex = ((int)(resources.GetObject("panelBlank.TabIndex")));
			this.panelBlank.Text = resources.GetString("panelBlank.Text");
			this.toolTip.SetToolTip(this.panelBlank, resources.GetString("panelBlank.ToolTip"));
			this.panelBlank.Visible = ((bool)(resources.GetObject("panelBlank.Visible")));
			// 
			// pictureLogo
			// 
			this.pictureLogo.AccessibleDescription = resources.GetString("pictureLogo.AccessibleDescription");
			this.pictureLogo.AccessibleName = resources.GetString("pictureLogo.AccessibleName");
			this.pictureLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureLogo.Anchor")));
			this.pictureLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureLogo.BackgroundImage")));
			this.pictureLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureLogo.Dock")));
			this.pictureLogo.Enabled = ((bool)(resources.GetObject("pictureLogo.Enabled")));
			this.pictureLogo.Font = ((System.Drawing.Font)(resources.GetObject("pictureLogo.Font")));
			this.pictureLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureLogo.Image")));
			this.pictureLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureLogo.ImeMode")));
			this.pictureLogo.Location = ((System.Drawing.Point)(resources.GetObject("pictureLogo.Location")));
			this.pictureLogo.Name = "pictureLogo";
			this.pictureLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureLogo.RightToLeft")));
			this.pictureLogo.Size = ((System.Drawing.Size)(resources.GetObject("pictureLogo.Size")));
			this.pictureLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureLogo.SizeMode")));
			this.pictureLogo.TabIndex = ((int)(resources.GetObject("pictureLogo.TabIndex")));
			this.pictureLogo.TabStop = false;
			this.pictureLogo.Text = resources.GetString("pictureLogo.Text");
			this.toolTip.SetToolTip(this.pictureLogo, resources.GetString("pictureLogo.ToolTip"));
			this.pictureLogo.Visible = ((bool)(resources.GetObject("pictureLogo.Visible")));
			// 
			// frameBoxNews
			// 
			this.frameBoxNews.AccessibleDescription = resources.GetString("frameBoxNews.AccessibleDescription");
			this.frameBoxNews.AccessibleName = resources.GetString("frameBoxNews.AccessibleName");
			this.frameBoxNews.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("frameBoxNews.Anchor")));
			this.frameBoxNews.AutoScroll = ((bool)(resources.GetObject("frameBoxNews.AutoScroll")));
			this.frameBoxNews.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("frameBoxNews.AutoScrollMargin")));
			this.frameBoxNews.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("frameBoxNews.AutoScrollMinSize")));
			this.frameBoxNews.BackColor = System.Drawing.Color.Transparent;
			this.frameBoxNews.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("frameBoxNews.BackgroundImage")));
			this.frameBoxNews.Controls.Add(this.panelStats);
			this.frameBoxNews.Controls.Add(this.panelNewPhotos);
			this.frameBoxNews.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("frameBoxNews.Dock")));
			this.frameBoxNews.Enabled = ((bool)(resources.GetObject("frameBoxNews.Enabled")));
			this.frameBoxNews.Font = ((System.Drawing.Font)(resources.GetObject("frameBoxNews.Font")));
			this.frameBoxNews.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.frameBoxNews.HeaderText = resources.GetString("frameBoxNews.HeaderText");
			this.frameBoxNews.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("frameBoxNews.ImeMode")));
			this.frameBoxNews.Location = ((System.Drawing.Point)(resources.GetObject("frameBoxNews.Location")));
			this.frameBoxNews.Name = "frameBoxNews";
			this.frameBoxNews.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("frameBoxNews.RightToLeft")));
			this.frameBoxNews.Size = ((System.Drawing.Size)(resources.GetObject("frameBoxNews.Size")));
			this.frameBoxNews.TabIndex = ((int)(resources.GetObject("frameBoxNews.TabIndex")));
			this.frameBoxNews.Text = resources.GetString("frameBoxNews.Text");
			this.toolTip.SetToolTip(this.frameBoxNews, resources.GetString("frameBoxNews.ToolTip"));
			this.frameBoxNews.Visible = ((bool)(resources.GetObject("frameBoxNews.Visible")));
			// 
			// panelStats
			// 
			this.panelStats.AccessibleDescription = resources.GetString("panelStats.AccessibleDescription");
			this.panelStats.AccessibleName = resources.GetString("panelStats.AccessibleName");
			this.panelStats.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelStats.Anchor")));
			this.panelStats.AutoScroll = ((bool)(resources.GetObject("panelStats.AutoScroll")));
			this.panelStats.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelStats.AutoScrollMargin")));
			this.panelStats.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelStats.AutoScrollMinSize")));
			this.panelStats.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelStats.BackgroundImage")));
			this.panelStats.Controls.Add(this.labelStatsEvents);
			this.panelStats.Controls.Add(this.labelStatsFriends);
			this.panelStats.Controls.Add(this.labelStatsMe);
			this.panelStats.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelStats.Dock")));
			this.panelStats.Enabled = ((bool)(resources.GetObject("panelStats.Enabled")));
			this.panelStats.Font = ((System.Drawing.Font)(resources.GetObject("panelStats.Font")));
			this.panelStats.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelStats.ImeMode")));
			this.panelStats.Location = ((System.Drawing.Point)(resources.GetObject("panelStats.Location")));
			this.panelStats.Name = "panelStats";
			this.panelStats.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelStats.RightToLeft")));
			this.panelStats.Size = ((System.Drawing.Size)(resources.GetObject("panelStats.Size")));
			this.panelStats.TabIndex = ((int)(resources.GetObject("panelStats.TabIndex")));
			this.panelStats.Text = resources.GetString("panelStats.Text");
			this.toolTip.SetToolTip(this.panelStats, resources.GetString("panelStats.ToolTip"));
			this.panelStats.Visible = ((bool)(resources.GetObject("panelStats.Visible")));
			// 
			// labelStatsEvents
			// 
			this.labelStatsEvents.AccessibleDescription = resources.GetString("labelStatsEvents.AccessibleDescription");
			this.labelStatsEvents.AccessibleName = resources.GetString("labelStatsEvents.AccessibleName");
			this.labelStatsEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelStatsEvents.Anchor")));
			this.labelStatsEvents.AutoSize = ((bool)(resources.GetObject("labelStatsEvents.AutoSize")));
			this.labelStatsEvents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelStatsEvents.Dock")));
			this.labelStatsEvents.Enabled = ((bool)(resources.GetObject("labelStatsEvents.Enabled")));
			this.labelStatsEvents.Font = ((System.Drawing.Font)(resources.GetObject("labelStatsEvents.Font")));
			this.labelStatsEvents.Image = ((System.Drawing.Image)(resources.GetObject("labelStatsEvents.Image")));
			this.labelStatsEvents.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatsEvents.ImageAlign")));
			this.labelStatsEvents.ImageIndex = ((int)(resources.GetObject("labelStatsEvents.ImageIndex")));
			this.labelStatsEvents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelStatsEvents.ImeMode")));
			this.labelStatsEvents.Location = ((System.Drawing.Point)(resources.GetObject("labelStatsEvents.Location")));
			this.labelStatsEvents.Name = "labelStatsEvents";
			this.labelStatsEvents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelStatsEvents.RightToLeft")));
			this.labelStatsEvents.Size = ((System.Drawing.Size)(resources.GetObject("labelStatsEvents.Size")));
			this.labelStatsEvents.TabIndex = ((int)(resources.GetObject("labelStatsEvents.TabIndex")));
			this.labelStatsEvents.Text = resources.GetString("labelStatsEvents.Text");
			this.labelStatsEvents.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatsEvents.TextAlign")));
			this.toolTip.SetToolTip(this.labelStatsEvents, resources.GetString("labelStatsEvents.ToolTip"));
			this.labelStatsEvents.UseMnemonic = false;
			this.labelStatsEvents.Visible = ((bool)(resources.GetObject("labelStatsEvents.Visible")));
			// 
			// labelStatsFriends
			// 
			this.labelStatsFriends.AccessibleDescription = resources.GetString("labelStatsFriends.AccessibleDescription");
			this.labelStatsFriends.AccessibleName = resources.GetString("labelStatsFriends.AccessibleName");
			this.labelStatsFriends.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelStatsFriends.Anchor")));
			this.labelStatsFriends.AutoSize = ((bool)(resources.GetObject("labelStatsFriends.AutoSize")));
			this.labelStatsFriends.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelStatsFriends.Dock")));
			this.labelStatsFriends.Enabled = ((bool)(resources.GetObject("labelStatsFriends.Enabled")));
			this.labelStatsFriends.Font = ((System.Drawing.Font)(resources.GetObject("labelStatsFriends.Font")));
			this.labelStatsFriends.Image = ((System.Drawing.Image)(resources.GetObject("labelStatsFriends.Image")));
			this.labelStatsFriends.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatsFriends.ImageAlign")));
			this.labelStatsFriends.ImageIndex = ((int)(resources.GetObject("labelStatsFriends.ImageIndex")));
			this.labelStatsFriends.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelStatsFriends.ImeMode")));
			this.labelStatsFriends.Location = ((System.Drawing.Point)(resources.GetObject("labelStatsFriends.Location")));
			this.labelStatsFriends.Name = "labelStatsFriends";
			this.labelStatsFriends.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelStatsFriends.RightToLeft")));
			this.labelStatsFriends.Size = ((System.Drawing.Size)(resources.GetObject("labelStatsFriends.Size")));
			this.labelStatsFriends.TabIndex = ((int)(resources.GetObject("labelStatsFriends.TabIndex")));
			this.labelStatsFriends.Text = resources.GetString("labelStatsFriends.Text");
			this.labelStatsFriends.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatsFriends.TextAlign")));
			this.toolTip.SetToolTip(this.labelStatsFriends, resources.GetString("labelStatsFriends.ToolTip"));
			this.labelStatsFriends.UseMnemonic = false;
			this.labelStatsFriends.Visible = ((bool)(resources.GetObject("labelStatsFriends.Visible")));
			// 
			// labelStatsMe
			// 
			this.labelStatsMe.AccessibleDescription = resources.GetString("labelStatsMe.AccessibleDescription");
			this.labelStatsMe.AccessibleName = resources.GetString("labelStatsMe.AccessibleName");
			this.labelStatsMe.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelStatsMe.Anchor")));
			this.labelStatsMe.AutoSize = ((bool)(resources.GetObject("labelStatsMe.AutoSize")));
			this.labelStatsMe.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelStatsMe.Dock")));
			this.labelStatsMe.Enabled = ((bool)(resources.GetObject("labelStatsMe.Enabled")));
			this.labelStatsMe.Font = ((System.Drawing.Font)(resources.GetObject("labelStatsMe.Font")));
			this.labelStatsMe.Image = ((System.Drawing.Image)(resources.GetObject("labelStatsMe.Image")));
			this.labelStatsMe.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatsMe.ImageAlign")));
			this.labelStatsMe.ImageIndex = ((int)(resources.GetObject("labelStatsMe.ImageIndex")));
			this.labelStatsMe.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelStatsMe.ImeMode")));
			this.labelStatsMe.Location = ((System.Drawing.Point)(resources.GetObject("labelStatsMe.Location")));
			this.labelStatsMe.Name = "labelStatsMe";
			this.labelStatsMe.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelStatsMe.RightToLeft")));
			this.labelStatsMe.Size = ((System.Drawing.Size)(resources.GetObject("labelStatsMe.Size")));
			this.labelStatsMe.TabIndex = ((int)(resources.GetObject("labelStatsMe.TabIndex")));
			this.labelStatsMe.Text = resources.GetString("labelStatsMe.Text");
			this.labelStatsMe.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStatsMe.TextAlign")));
			this.toolTip.SetToolTip(this.labelStatsMe, resources.GetString("labelStatsMe.ToolTip"));
			this.labelStatsMe.UseMnemonic = false;
			this.labelStatsMe.Visible = ((bool)(resources.GetObject("labelStatsMe.Visible")));
			// 
			// panelNewPhotos
			// 
			this.panelNewPhotos.AccessibleDescription = resources.GetString("panelNewPhotos.AccessibleDescription");
			this.panelNewPhotos.AccessibleName = resources.GetString("panelNewPhotos.AccessibleName");
			this.panelNewPhotos.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelNewPhotos.Anchor")));
			this.panelNewPhotos.AutoScroll = ((bool)(resources.GetObject("panelNewPhotos.AutoScroll")));
			this.panelNewPhotos.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelNewPhotos.AutoScrollMargin")));
			this.panelNewPhotos.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelNewPhotos.AutoScrollMinSize")));
			this.panelNewPhotos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNewPhotos.BackgroundImage")));
			this.panelNewPhotos.Controls.Add(this.labelNewPhotos);
			this.panelNewPhotos.Controls.Add(this.pictureNewPhotos);
			this.panelNewPhotos.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelNewPhotos.Dock")));
			this.panelNewPhotos.Enabled = ((bool)(resources.GetObject("panelNewPhotos.Enabled")));
			this.panelNewPhotos.Font = ((System.Drawing.Font)(resources.GetObject("panelNewPhotos.Font")));
			this.panelNewPhotos.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelNewPhotos.ImeMode")));
			this.panelNewPhotos.Location = ((System.Drawing.Point)(resources.GetObject("panelNewPhotos.Location")));
			this.panelNewPhotos.Name = "panelNewPhotos";
			this.panelNewPhotos.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelNewPhotos.RightToLeft")));
			this.panelNewPhotos.Size = ((System.Drawing.Size)(resources.GetObject("panelNewPhotos.Size")));
			this.panelNewPhotos.TabIndex = ((int)(resources.GetObject("panelNewPhotos.TabIndex")));
			this.panelNewPhotos.Text = resources.GetString("panelNewPhotos.Text");
			this.toolTip.SetToolTip(this.panelNewPhotos, resources.GetString("panelNewPhotos.ToolTip"));
			this.panelNewPhotos.Visible = ((bool)(resources.GetObject("panelNewPhotos.Visible")));
			// 
			// labelNewPhotos
			// 
			this.labelNewPhotos.AccessibleDescription = resources.GetString("labelNewPhotos.AccessibleDescription");
			this.labelNewPhotos.AccessibleName = resources.GetString("labelNewPhotos.AccessibleName");
			this.labelNewPhotos.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNewPhotos.Anchor")));
			this.labelNewPhotos.AutoSize = ((bool)(resources.GetObject("labelNewPhotos.AutoSize")));
			this.labelNewPhotos.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNewPhotos.Dock")));
			this.labelNewPhotos.Enabled = ((bool)(resources.GetObject("labelNewPhotos.Enabled")));
			this.labelNewPhotos.Font = ((System.Drawing.Font)(resources.GetObject("labelNewPhotos.Font")));
			this.labelNewPhotos.Image = ((System.Drawing.Image)(resources.GetObject("labelNewPhotos.Image")));
			this.labelNewPhotos.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNewPhotos.ImageAlign")));
			this.labelNewPhotos.ImageIndex = ((int)(resources.GetObject("labelNewPhotos.ImageIndex")));
			this.labelNewPhotos.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNewPhotos.ImeMode")));
			this.labelNewPhotos.Location = ((System.Drawing.Point)(resources.GetObject("labelNewPhotos.Location")));
			this.labelNewPhotos.Name = "labelNewPhotos";
			this.labelNewPhotos.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNewPhotos.RightToLeft")));
			this.labelNewPhotos.Size = ((System.Drawing.Size)(resources.GetObject("labelNewPhotos.Size")));
			this.labelNewPhotos.TabIndex = ((int)(resources.GetObject("labelNewPhotos.TabIndex")));
			this.labelNewPhotos.Text = resources.GetString("labelNewPhotos.Text");
			this.labelNewPhotos.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNewPhotos.TextAlign")));
			this.toolTip.SetToolTip(this.labelNewPhotos, resources.GetString("labelNewPhotos.ToolTip"));
			this.labelNewPhotos.UseMnemonic = false;
			this.labelNewPhotos.Visible = ((bool)(resources.GetObject("labelNewPhotos.Visible")));
			// 
			// pictureNewPhotos
			// 
			this.pictureNewPhotos.AccessibleDescription = resources.GetString("pictureNewPhotos.AccessibleDescription");
			this.pictureNewPhotos.AccessibleName = resources.GetString("pictureNewPhotos.AccessibleName");
			this.pictureNewPhotos.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureNewPhotos.Anchor")));
			this.pictureNewPhotos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureNewPhotos.BackgroundImage")));
			this.pictureNewPhotos.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureNewPhotos.Dock")));
			this.pictureNewPhotos.Enabled = ((bool)(resources.GetObject("pictureNewPhotos.Enabled")));
			this.pictureNewPhotos.Font = ((System.Drawing.Font)(resources.GetObject("pictureNewPhotos.Font")));
			this.pictureNewPhotos.Image = ((System.Drawing.Image)(resources.GetObject("pictureNewPhotos.Image")));
			this.pictureNewPhotos.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureNewPhotos.ImeMode")));
			this.pictureNewPhotos.Location = ((System.Drawing.Point)(resources.GetObject("pictureNewPhotos.Location")));
			this.pictureNewPhotos.Name = "pictureNewPhotos";
			this.pictureNewPhotos.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureNewPhotos.RightToLeft")));
			this.pictureNewPhotos.Size = ((System.Drawing.Size)(resources.GetObject("pictureNewPhotos.Size")));
			this.pictureNewPhotos.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureNewPhotos.SizeMode")));
			this.pictureNewPhotos.TabIndex = ((int)(resources.GetObject("pictureNewPhotos.TabIndex")));
			this.pictureNewPhotos.TabStop = false;
			this.pictureNewPhotos.Text = resources.GetString("pictureNewPhotos.Text");
			this.toolTip.SetToolTip(this.pictureNewPhotos, resources.GetString("pictureNewPhotos.ToolTip"));
			this.pictureNewPhotos.Visible = ((bool)(resources.GetObject("pictureNewPhotos.Visible")));
			// 
			// panelServerInfo
			// 
			this.panelServerInfo.AccessibleDescription = resources.GetString("panelServerInfo.AccessibleDescription");
			this.panelServerInfo.AccessibleName = resources.GetString("panelServerInfo.AccessibleName");
			this.panelServerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelServerInfo.Anchor")));
			this.panelServerInfo.AutoScroll = ((bool)(resources.GetObject("panelServerInfo.AutoScroll")));
			this.panelServerInfo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelServerInfo.AutoScrollMargin")));
			this.panelServerInfo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelServerInfo.AutoScrollMinSize")));
			this.panelServerInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelServerInfo.BackgroundImage")));
			this.panelServerInfo.Controls.Add(this.linkServerInfo);
			this.panelServerInfo.Controls.Add(this.labelServerInfo);
			this.panelServerInfo.Controls.Add(this.pictureServerInfo);
			this.panelServerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelServerInfo.Dock")));
			this.panelServerInfo.Enabled = ((bool)(resources.GetObject("panelServerInfo.Enabled")));
			this.panelServerInfo.Font = ((System.Drawing.Font)(resources.GetObject("panelServerInfo.Font")));
			this.panelServerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelServerInfo.ImeMode")));
			this.panelServerInfo.Location = ((System.Drawing.Point)(resources.GetObject("panelServerInfo.Location")));
			this.panelServerInfo.Name = "panelServerInfo";
			this.panelServerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelServerInfo.RightToLeft")));
			this.panelServerInfo.Size = ((System.Drawing.Size)(resources.GetObject("panelServerInfo.Size")));
			this.panelServerInfo.TabIndex = ((int)(resources.GetObject("panelServerInfo.TabIndex")));
			this.panelServerInfo.Text = resources.GetString("panelServerInfo.Text");
			this.toolTip.SetToolTip(this.panelServerInfo, resources.GetString("panelServerInfo.ToolTip"));
			this.panelServerInfo.Visible = ((bool)(resources.GetObject("panelServerInfo.Visible")));
			// 
			// linkServerInfo
			// 
			this.linkServerInfo.AccessibleDescription = resources.GetString("linkServerInfo.AccessibleDescription");
			this.linkServerInfo.AccessibleName = resources.GetString("linkServerInfo.AccessibleName");
			this.linkServerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkServerInfo.Anchor")));
			this.linkServerInfo.AutoSize = ((bool)(resources.GetObject("linkServerInfo.AutoSize")));
			this.linkServerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkServerInfo.Dock")));
			this.linkServerInfo.Enabled = ((bool)(resources.GetObject("linkServerInfo.Enabled")));
			this.linkServerInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkServerInfo.Font = ((System.Drawing.Font)(resources.GetObject("linkServerInfo.Font")));
			this.linkServerInfo.Image = ((System.Drawing.Image)(resources.GetObject("linkServerInfo.Image")));
			this.linkServerInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkServerInfo.ImageAlign")));
			this.linkServerInfo.ImageIndex = ((int)(resources.GetObject("linkServerInfo.ImageIndex")));
			this.linkServerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkServerInfo.ImeMode")));
			this.linkServerInfo.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkServerInfo.LinkArea")));
			this.linkServerInfo.Location = ((System.Drawing.Point)(resources.GetObject("linkServerInfo.Location")));
			this.linkServerInfo.Name = "linkServerInfo";
			this.linkServerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkServerInfo.RightToLeft")));
			this.linkServerInfo.Size = ((System.Drawing.Size)(resources.GetObject("linkServerInfo.Size")));
			this.linkServerInfo.TabIndex = ((int)(resources.GetObject("linkServerInfo.TabIndex")));
			this.linkServerInfo.Text = resources.GetString("linkServerInfo.Text");
			this.linkServerInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkServerInfo.TextAlign")));
			this.toolTip.SetToolTip(this.linkServerInfo, resources.GetString("linkServerInfo.ToolTip"));
			this.linkServerInfo.UseMnemonic = false;
			this.linkServerInfo.Visible = ((bool)(resources.GetObject("linkServerInfo.Visible")));
			this.linkServerInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkServerInfo_LinkClicked);
			// 
			// labelServerInfo
			// 
			this.labelServerInfo.AccessibleDescription = resources.GetString("labelServerInfo.AccessibleDescription");
			this.labelServerInfo.AccessibleName = resources.GetString("labelServerInfo.AccessibleName");
			this.labelServerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelServerInfo.Anchor")));
			this.labelServerInfo.AutoSize = ((bool)(resources.GetObject("labelServerInfo.AutoSize")));
			this.labelServerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelServerInfo.Dock")));
			this.labelServerInfo.Enabled = ((bool)(resources.GetObject("labelServerInfo.Enabled")));
			this.labelServerInfo.Font = ((System.Drawing.Font)(resources.GetObject("labelServerInfo.Font")));
			this.labelServerInfo.Image = ((System.Drawing.Image)(resources.GetObject("labelServerInfo.Image")));
			this.labelServerInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelServerInfo.ImageAlign")));
			this.labelServerInfo.ImageIndex = ((int)(resources.GetObject("labelServerInfo.ImageIndex")));
			this.labelServerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelServerInfo.ImeMode")));
			this.labelServerInfo.Location = ((System.Drawing.Point)(resources.GetObject("labelServerInfo.Location")));
			this.labelServerInfo.Name = "labelServerInfo";
			this.labelServerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelServerInfo.RightToLeft")));
			this.labelServerInfo.Size = ((System.Drawing.Size)(resources.GetObject("labelServerInfo.Size")));
			this.labelServerInfo.TabIndex = ((int)(resources.GetObject("labelServerInfo.TabIndex")));
			this.labelServerInfo.Text = resources.GetString("labelServerInfo.Text");
			this.labelServerInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelServerInfo.TextAlign")));
			this.toolTip.SetToolTip(this.labelServerInfo, resources.GetString("labelServerInfo.ToolTip"));
			this.labelServerInfo.UseMnemonic = false;
			this.labelServerInfo.Visible = ((bool)(resources.GetObject("labelServerInfo.Visible")));
			// 
			// pictureServerInfo
			// 
			this.pictureServerInfo.AccessibleDescription = resources.GetString("pictureServerInfo.AccessibleDescription");
			this.pictureServerInfo.AccessibleName = resources.GetString("pictureServerInfo.AccessibleName");
			this.pictureServerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureServerInfo.Anchor")));
			this.pictureServerInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureServerInfo.BackgroundImage")));
			this.pictureServerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureServerInfo.Dock")));
			this.pictureServerInfo.Enabled = ((bool)(resources.GetObject("pictureServerInfo.Enabled")));
			this.pictureServerInfo.Font = ((System.Drawing.Font)(resources.GetObject("pictureServerInfo.Font")));
			this.pictureServerInfo.Image = ((System.Drawing.Image)(resources.GetObject("pictureServerInfo.Image")));
			this.pictureServerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureServerInfo.ImeMode")));
			this.pictureServerInfo.Location = ((System.Drawing.Point)(resources.GetObject("pictureServerInfo.Location")));
			this.pictureServerInfo.Name = "pictureServerInfo";
			this.pictureServerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureServerInfo.RightToLeft")));
			this.pictureServerInfo.Size = ((System.Drawing.Size)(resources.GetObject("pictureServerInfo.Size")));
			this.pictureServerInfo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureServerInfo.SizeMode")));
			this.pictureServerInfo.TabIndex = ((int)(resources.GetObject("pictureServerInfo.TabIndex")));
			this.pictureServerInfo.TabStop = false;
			this.pictureServerInfo.Text = resources.GetString("pictureServerInfo.Text");
			this.toolTip.SetToolTip(this.pictureServerInfo, resources.GetString("pictureServerInfo.ToolTip"));
			this.pictureServerInfo.Visible = ((bool)(resources.GetObject("pictureServerInfo.Visible")));
			// 
			// frameBoxAlerts
			// 
			this.frameBoxAlerts.AccessibleDescription = resources.GetString("frameBoxAlerts.AccessibleDescription");
			this.frameBoxAlerts.AccessibleName = resources.GetString("frameBoxAlerts.AccessibleName");
			this.frameBoxAlerts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("frameBoxAlerts.Anchor")));
			this.frameBoxAlerts.AutoScroll = ((bool)(resources.GetObject("frameBoxAlerts.AutoScroll")));
			this.frameBoxAlerts.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("frameBoxAlerts.AutoScrollMargin")));
			this.frameBoxAlerts.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("frameBoxAlerts.AutoScrollMinSize")));
			this.frameBoxAlerts.BackColor = System.Drawing.Color.Transparent;
			this.frameBoxAlerts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("frameBoxAlerts.BackgroundImage")));
			this.frameBoxAlerts.Controls.Add(this.panelRequesting);
			this.frameBoxAlerts.Controls.Add(this.panelNoPhotos);
			this.frameBoxAlerts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("frameBoxAlerts.Dock")));
			this.frameBoxAlerts.Enabled = ((bool)(resources.GetObject("frameBoxAlerts.Enabled")));
			this.frameBoxAlerts.Font = ((System.Drawing.Font)(resources.GetObject("frameBoxAlerts.Font")));
			this.frameBoxAlerts.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.frameBoxAlerts.HeaderText = resources.GetString("frameBoxAlerts.HeaderText");
			this.frameBoxAlerts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("frameBoxAlerts.ImeMode")));
			this.frameBoxAlerts.Location = ((System.Drawing.Point)(resources.GetObject("frameBoxAlerts.Location")));
			this.frameBoxAlerts.Name = "frameBoxAlerts";
			this.frameBoxAlerts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("frameBoxAlerts.RightToLeft")));
			this.frameBoxAlerts.Size = ((System.Drawing.Size)(resources.GetObject("frameBoxAlerts.Size")));
			this.frameBoxAlerts.TabIndex = ((int)(resources.GetObject("frameBoxAlerts.TabIndex")));
			this.frameBoxAlerts.Text = resources.GetString("frameBoxAlerts.Text");
			this.toolTip.SetToolTip(this.frameBoxAlerts, resources.GetString("frameBoxAlerts.ToolTip"));
			this.frameBoxAlerts.Visible = ((bool)(resources.GetObject("frameBoxAlerts.Visible")));
			// 
			// panelRequesting
			// 
			this.panelRequesting.AccessibleDescription = resources.GetString("panelRequesting.AccessibleDescription");
			this.panelRequesting.AccessibleName = resources.GetString("panelRequesting.AccessibleName");
			this.panelRequesting.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelRequesting.Anchor")));
			this.panelRequesting.AutoScroll = ((bool)(resources.GetObject("panelRequesting.AutoScroll")));
			this.panelRequesting.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelRequesting.AutoScrollMargin")));
			this.panelRequesting.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelRequesting.AutoScrollMinSize")));
			this.panelRequesting.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelRequesting.BackgroundImage")));
			this.panelRequesting.Controls.Add(this.pictureRequestingTemplate);
			this.panelRequesting.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelRequesting.Dock")));
			this.panelRequesting.Enabled = ((bool)(resources.GetObject("panelRequesting.Enabled")));
			this.panelRequesting.Font = ((System.Drawing.Font)(resources.GetObject("panelRequesting.Font")));
			this.panelRequesting.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelRequesting.ImeMode")));
			this.panelRequesting.Location = ((System.Drawing.Point)(resources.GetObject("panelRequesting.Location")));
			this.panelRequesting.Name = "panelRequesting";
			this.panelRequesting.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelRequesting.RightToLeft")));
			this.panelRequesting.Size = ((System.Drawing.Size)(resources.GetObject("panelRequesting.Size")));
			this.panelRequesting.TabIndex = ((int)(resources.GetObject("panelRequesting.TabIndex")));
			this.panelRequesting.Text = resources.GetString("panelRequesting.Text");
			this.toolTip.SetToolTip(this.panelRequesting, resources.GetString("panelRequesting.ToolTip"));
			this.panelRequesting.Visible = ((bool)(resources.GetObject("panelRequesting.Visible")));
			// 
			// pictureRequestingTemplate
			// 
			this.pictureRequestingTemplate.AccessibleDescription = resources.GetString("pictureRequestingTemplate.AccessibleDescription");
			this.pictureRequestingTemplate.AccessibleName = resources.GetString("pictureRequestingTemplate.AccessibleName");
			this.pictureRequestingTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureRequestingTemplate.Anchor")));
			this.pictureRequestingTemplate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureRequestingTemplate.BackgroundImage")));
			this.pictureRequestingTemplate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureRequestingTemplate.Dock")));
			this.pictureRequestingTemplate.Enabled = ((bool)(resources.GetObject("pictureRequestingTemplate.Enabled")));
			this.pictureRequestingTemplate.Font = ((System.Drawing.Font)(resources.GetObject("pictureRequestingTemplate.Font")));
			this.pictureRequestingTemplate.Image = ((System.Drawing.Image)(resources.GetObject("pictureRequestingTemplate.Image")));
			this.pictureRequestingTemplate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureRequestingTemplate.ImeMode")));
			this.pictureRequestingTemplate.Location = ((System.Drawing.Point)(resources.GetObject("pictureRequestingTemplate.Location")));
			this.pictureRequestingTemplate.Name = "pictureRequestingTemplate";
			this.pictureRequestingTemplate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureRequestingTemplate.RightToLeft")));
			this.pictureRequestingTemplate.Size = ((System.Drawing.Size)(resources.GetObject("pictureRequestingTemplate.Size")));
			this.pictureRequestingTemplate.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureRequestingTemplate.SizeMode")));
			this.pictureRequestingTemplate.TabIndex = ((int)(resources.GetObject("pictureRequestingTemplate.TabIndex")));
			this.pictureRequestingTemplate.TabStop = false;
			this.pictureRequestingTemplate.Text = resources.GetString("pictureRequestingTemplate.Text");
			this.toolTip.SetToolTip(this.pictureRequestingTemplate, resources.GetString("pictureRequestingTemplate.ToolTip"));
			this.pictureRequestingTemplate.Visible = ((bool)(resources.GetObject("pictureRequestingTemplate.Visible")));
			// 
			// panelNoPhotos
			// 
			this.panelNoPhotos.AccessibleDescription = resources.GetString("panelNoPhotos.AccessibleDescription");
			this.panelNoPhotos.AccessibleName = resources.GetString("panelNoPhotos.AccessibleName");
			this.panelNoPhotos.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelNoPhotos.Anchor")));
			this.panelNoPhotos.AutoScroll = ((bool)(resources.GetObject("panelNoPhotos.AutoScroll")));
			this.panelNoPhotos.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelNoPhotos.AutoScrollMargin")));
			this.panelNoPhotos.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelNoPhotos.AutoScrollMinSize")));
			this.panelNoPhotos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNoPhotos.BackgroundImage")));
			this.panelNoPhotos.Controls.Add(this.buttonNoPhotoShare);
			this.panelNoPhotos.Controls.Add(this.labelNoPhoto);
			this.panelNoPhotos.Controls.Add(this.pictureNoPhoto);
			this.panelNoPhotos.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelNoPhotos.Dock")));
			this.panelNoPhotos.Enabled = ((bool)(resources.GetObject("panelNoPhotos.Enabled")));
			this.panelNoPhotos.Font = ((System.Drawing.Font)(resources.GetObject("panelNoPhotos.Font")));
			this.panelNoPhotos.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelNoPhotos.ImeMode")));
			this.panelNoPhotos.Location = ((System.Drawing.Point)(resources.GetObject("panelNoPhotos.Location")));
			this.panelNoPhotos.Name = "panelNoPhotos";
			this.panelNoPhotos.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelNoPhotos.RightToLeft")));
			this.panelNoPhotos.Size = ((System.Drawing.Size)(resources.GetObject("panelNoPhotos.Size")));
			this.panelNoPhotos.TabIndex = ((int)(resources.GetObject("panelNoPhotos.TabIndex")));
			this.panelNoPhotos.Text = resources.GetString("panelNoPhotos.Text");
			this.toolTip.SetToolTip(this.panelNoPhotos, resources.GetString("panelNoPhotos.ToolTip"));
			this.panelNoPhotos.Visible = ((bool)(resources.GetObject("panelNoPhotos.Visible")));
			// 
			// buttonNoPhotoShare
			// 
			this.buttonNoPhotoShare.AccessibleDescription = resources.GetString("buttonNoPhotoShare.AccessibleDescription");
			this.buttonNoPhotoShare.AccessibleName = resources.GetString("buttonNoPhotoShare.AccessibleName");
			this.buttonNoPhotoShare.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonNoPhotoShare.Anchor")));
			this.buttonNoPhotoShare.BackColor = System.Drawing.SystemColors.Control;
			this.buttonNoPhotoShare.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonNoPhotoShare.BackgroundImage")));
			this.buttonNoPhotoShare.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonNoPhotoShare.Dock")));
			this.buttonNoPhotoShare.Enabled = ((bool)(resources.GetObject("buttonNoPhotoShare.Enabled")));
			this.buttonNoPhotoShare.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonNoPhotoShare.FlatStyle")));
			this.buttonNoPhotoShare.Font = ((System.Drawing.Font)(resources.GetObject("buttonNoPhotoShare.Font")));
			this.buttonNoPhotoShare.Image = ((System.Drawing.Image)(resources.GetObject("buttonNoPhotoShare.Image")));
			this.buttonNoPhotoShare.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNoPhotoShare.ImageAlign")));
			this.buttonNoPhotoShare.ImageIndex = ((int)(resources.GetObject("buttonNoPhotoShare.ImageIndex")));
			this.buttonNoPhotoShare.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonNoPhotoShare.ImeMode")));
			this.buttonNoPhotoShare.Location = ((System.Drawing.Point)(resources.GetObject("buttonNoPhotoShare.Location")));
			this.buttonNoPhotoShare.Name = "buttonNoPhotoShare";
			this.buttonNoPhotoShare.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonNoPhotoShare.RightToLeft")));
			this.buttonNoPhotoShare.Size = ((System.Drawing.Size)(resources.GetObject("buttonNoPhotoShare.Size")));
			this.buttonNoPhotoShare.TabIndex = ((int)(resources.GetObject("buttonNoPhotoShare.TabIndex")));
			this.buttonNoPhotoShare.Text = resources.GetString("buttonNoPhotoShare.Text");
			this.buttonNoPhotoShare.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNoPhotoShare.TextAlign")));
			this.toolTip.SetToolTip(this.buttonNoPhotoShare, resources.GetString("buttonNoPhotoShare.ToolTip"));
			this.buttonNoPhotoShare.Visible = ((bool)(resources.GetObject("buttonNoPhotoShare.Visible")));
			this.buttonNoPhotoShare.Click += new System.EventHandler(this.buttonNoPhotoShare_Click);
			// 
			// labelNoPhoto
			// 
			this.labelNoPhoto.AccessibleDescription = resources.GetString("labelNoPhoto.AccessibleDescription");
			this.labelNoPhoto.AccessibleName = resources.GetString("labelNoPhoto.AccessibleName");
			this.labelNoPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNoPhoto.Anchor")));
			this.labelNoPhoto.AutoSize = ((bool)(resources.GetObject("labelNoPhoto.AutoSize")));
			this.labelNoPhoto.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNoPhoto.Dock")));
			this.labelNoPhoto.Enabled = ((bool)(resources.GetObject("labelNoPhoto.Enabled")));
			this.labelNoPhoto.Font = ((System.Drawing.Font)(resources.GetObject("labelNoPhoto.Font")));
			this.labelNoPhoto.Image = ((System.Drawing.Image)(resources.GetObject("labelNoPhoto.Image")));
			this.labelNoPhoto.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNoPhoto.ImageAlign")));
			this.labelNoPhoto.ImageIndex = ((int)(resources.GetObject("labelNoPhoto.ImageIndex")));
			this.labelNoPhoto.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNoPhoto.ImeMode")));
			this.labelNoPhoto.Location = ((System.Drawing.Point)(resources.GetObject("labelNoPhoto.Location")));
			this.labelNoPhoto.Name = "labelNoPhoto";
			this.labelNoPhoto.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNoPhoto.RightToLeft")));
			this.labelNoPhoto.Size = ((System.Drawing.Size)(resources.GetObject("labelNoPhoto.Size")));
			this.labelNoPhoto.TabIndex = ((int)(resources.GetObject("labelNoPhoto.TabIndex")));
			this.labelNoPhoto.Text = resources.GetString("labelNoPhoto.Text");
			this.labelNoPhoto.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNoPhoto.TextAlign")));
			this.toolTip.SetToolTip(this.labelNoPhoto, resources.GetString("labelNoPhoto.ToolTip"));
			this.labelNoPhoto.UseMnemonic = false;
			this.labelNoPhoto.Visible = ((bool)(resources.GetObject("labelNoPhoto.Visible")));
			// 
			// pictureNoPhoto
			// 
			this.pictureNoPhoto.AccessibleDescription = resources.GetString("pictureNoPhoto.AccessibleDescription");
			this.pictureNoPhoto.AccessibleName = resources.GetString("pictureNoPhoto.AccessibleName");
			this.pictureNoPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureNoPhoto.Anchor")));
			this.pictureNoPhoto.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureNoPhoto.BackgroundImage")));
			this.pictureNoPhoto.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureNoPhoto.Dock")));
			this.pictureNoPhoto.Enabled = ((bool)(resources.GetObject("pictureNoPhoto.Enabled")));
			this.pictureNoPhoto.Font = ((System.Drawing.Font)(resources.GetObject("pictureNoPhoto.Font")));
			this.pictureNoPhoto.Image = ((System.Drawing.Image)(resources.GetObject("pictureNoPhoto.Image")));
			this.pictureNoPhoto.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureNoPhoto.ImeMode")));
			this.pictureNoPhoto.Location = ((System.Drawing.Point)(resources.GetObject("pictureNoPhoto.Location")));
			this.pictureNoPhoto.Name = "pictureNoPhoto";
			this.pictureNoPhoto.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureNoPhoto.RightToLeft")));
			this.pictureNoPhoto.Size = ((System.Drawing.Size)(resources.GetObject("pictureNoPhoto.Size")));
			this.pictureNoPhoto.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureNoPhoto.SizeMode")));
			this.pictureNoPhoto.TabIndex = ((int)(resources.GetObject("pictureNoPhoto.TabIndex")));
			this.pictureNoPhoto.TabStop = false;
			this.pictureNoPhoto.Text = resources.GetString("pictureNoPhoto.Text");
			this.toolTip.SetToolTip(this.pictureNoPhoto, resources.GetString("pictureNoPhoto.ToolTip"));
			this.pictureNoPhoto.Visible = ((bool)(resources.GetObject("pictureNoPhoto.Visible")));
			// 
			// panelNoAccount
			// 
			this.panelNoAccount.AccessibleDescription = resources.GetString("panelNoAccount.AccessibleDescription");
			this.panelNoAccount.AccessibleName = resources.GetString("panelNoAccount.AccessibleName");
			this.panelNoAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelNoAccount.Anchor")));
			this.panelNoAccount.AutoScroll = ((bool)(resources.GetObject("panelNoAccount.AutoScroll")));
			this.panelNoAccount.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelNoAccount.AutoScrollMargin")));
			this.panelNoAccount.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelNoAccount.AutoScrollMinSize")));
			this.panelNoAccount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNoAccount.BackgroundImage")));
			this.panelNoAccount.Controls.Add(this.labelNoAccount);
			this.panelNoAccount.Controls.Add(this.linkCreateAccount);
			this.panelNoAccount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelNoAccount.Dock")));
			this.panelNoAccount.Enabled = ((bool)(resources.GetObject("panelNoAccount.Enabled")));
			this.panelNoAccount.Font = ((System.Drawing.Font)(resources.GetObject("panelNoAccount.Font")));
			this.panelNoAccount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelNoAccount.ImeMode")));
			this.panelNoAccount.Location = ((System.Drawing.Point)(resources.GetObject("panelNoAccount.Location")));
			this.panelNoAccount.Name = "panelNoAccount";
			this.panelNoAccount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelNoAccount.RightToLeft")));
			this.panelNoAccount.Size = ((System.Drawing.Size)(resources.GetObject("panelNoAccount.Size")));
			this.panelNoAccount.TabIndex = ((int)(resources.GetObject("panelNoAccount.TabIndex")));
			this.panelNoAccount.Text = resources.GetString("panelNoAccount.Text");
			this.toolTip.SetToolTip(this.panelNoAccount, resources.GetString("panelNoAccount.ToolTip"));
			this.panelNoAccount.Visible = ((bool)(resources.GetObject("panelNoAccount.Visible")));
			// 
			// labelNoAccount
			// 
			this.labelNoAccount.AccessibleDescription = resources.GetString("labelNoAccount.AccessibleDescription");
			this.labelNoAccount.AccessibleName = resources.GetString("labelNoAccount.AccessibleName");
			this.labelNoAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNoAccount.Anchor")));
			this.labelNoAccount.AutoSize = ((bool)(resources.GetObject("labelNoAccount.AutoSize")));
			this.labelNoAccount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNoAccount.Dock")));
			this.labelNoAccount.Enabled = ((bool)(resources.GetObject("labelNoAccount.Enabled")));
			this.labelNoAccount.Font = ((System.Drawing.Font)(resources.GetObject("labelNoAccount.Font")));
			this.labelNoAccount.Image = ((System.Drawing.Image)(resources.GetObject("labelNoAccount.Image")));
			this.labelNoAccount.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNoAccount.ImageAlign")));
			this.labelNoAccount.ImageIndex = ((int)(resources.GetObject("labelNoAccount.ImageIndex")));
			this.labelNoAccount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNoAccount.ImeMode")));
			this.labelNoAccount.Location = ((System.Drawing.Point)(resources.GetObject("labelNoAccount.Location")));
			this.labelNoAccount.Name = "labelNoAccount";
			this.labelNoAccount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNoAccount.RightToLeft")));
			this.labelNoAccount.Size = ((System.Drawing.Size)(resources.GetObject("labelNoAccount.Size")));
			this.labelNoAccount.TabIndex = ((int)(resources.GetObject("labelNoAccount.TabIndex")));
			this.labelNoAccount.Text = resources.GetString("labelNoAccount.Text");
			this.labelNoAccount.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNoAccount.TextAlign")));
			this.toolTip.SetToolTip(this.labelNoAccount, resources.GetString("labelNoAccount.ToolTip"));
			this.labelNoAccount.UseMnemonic = false;
			this.labelNoAccount.Visible = ((bool)(resources.GetObject("labelNoAccount.Visible")));
			// 
			// linkCreateAccount
			// 
			this.linkCreateAccount.AccessibleDescription = resources.GetString("linkCreateAccount.AccessibleDescription");
			this.linkCreateAccount.AccessibleName = resources.GetString("linkCreateAccount.AccessibleName");
			this.linkCreateAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkCreateAccount.Anchor")));
			this.linkCreateAccount.AutoSize = ((bool)(resources.GetObject("linkCreateAccount.AutoSize")));
			this.linkCreateAccount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkCreateAccount.Dock")));
			this.linkCreateAccount.Enabled = ((bool)(resources.GetObject("linkCreateAccount.Enabled")));
			this.linkCreateAccount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkCreateAccount.Font = ((System.Drawing.Font)(resources.GetObject("linkCreateAccount.Font")));
			this.linkCreateAccount.Image = ((System.Drawing.Image)(resources.GetObject("linkCreateAccount.Image")));
			this.linkCreateAccount.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkCreateAccount.ImageAlign")));
			this.linkCreateAccount.ImageIndex = ((int)(resources.GetObject("linkCreateAccount.ImageIndex")));
			this.linkCreateAccount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkCreateAccount.ImeMode")));
			this.linkCreateAccount.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkCreateAccount.LinkArea")));
			this.linkCreateAccount.Location = ((System.Drawing.Point)(resources.GetObject("linkCreateAccount.Location")));
			this.linkCreateAccount.Name = "linkCreateAccount";
			this.linkCreateAccount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkCreateAccount.RightToLeft")));
			this.linkCreateAccount.Size = ((System.Drawing.Size)(resources.GetObject("linkCreateAccount.Size")));
			this.linkCreateAccount.TabIndex = ((int)(resources.GetObject("linkCreateAccount.TabIndex")));
			this.linkCreateAccount.TabStop = true;
			this.linkCreateAccount.Text = resources.GetString("linkCreateAccount.Text");
			this.linkCreateAccount.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkCreateAccount.TextAlign")));
			this.toolTip.SetToolTip(this.linkCreateAccount, resources.GetString("linkCreateAccount.ToolTip"));
			this.linkCreateAccount.UseMnemonic = false;
			this.linkCreateAccount.Visible = ((bool)(resources.GetObject("linkCreateAccount.Visible")));
			this.linkCreateAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCreateAccount_LinkClicked);
			// 
			// frameBoxPending
			// 
			this.frameBoxPending.AccessibleDescription = resources.GetString("frameBoxPending.AccessibleDescription");
			this.frameBoxPending.AccessibleName = resources.GetString("frameBoxPending.AccessibleName");
			this.frameBoxPending.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("frameBoxPending.Anchor")));
			this.frameBoxPending.AutoScroll = ((bool)(resources.GetObject("frameBoxPending.AutoScroll")));
			this.frameBoxPending.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("frameBoxPending.AutoScrollMargin")));
			this.frameBoxPending.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("frameBoxPending.AutoScrollMinSize")));
			this.frameBoxPending.BackColor = System.Drawing.Color.Transparent;
			this.frameBoxPending.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("frameBoxPending.BackgroundImage")));
			this.frameBoxPending.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("frameBoxPending.Dock")));
			this.frameBoxPending.Enabled = ((bool)(resources.GetObject("frameBoxPending.Enabled")));
			this.frameBoxPending.Font = ((System.Drawing.Font)(resources.GetObject("frameBoxPending.Font")));
			this.frameBoxPending.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.frameBoxPending.HeaderText = resources.GetString("frameBoxPending.HeaderText");
			this.frameBoxPending.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("frameBoxPending.ImeMode")));
			this.frameBoxPending.Location = ((System.Drawing.Point)(resources.GetObject("frameBoxPending.Location")));
			this.frameBoxPending.Name = "frameBoxPending";
			this.frameBoxPending.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("frameBoxPending.RightToLeft")));
			this.frameBoxPending.Size = ((System.Drawing.Size)(resources.GetObject("frameBoxPending.Size")));
			this.frameBoxPending.TabIndex = ((int)(resources.GetObject("frameBoxPending.TabIndex")));
			this.frameBoxPending.Text = resources.GetString("frameBoxPending.Text");
			this.toolTip.SetToolTip(this.frameBoxPending, resources.GetString("frameBoxPending.ToolTip"));
			this.frameBoxPending.Visible = ((bool)(resources.GetObject("frameBoxPending.Visible")));
			// 
			// networkActivityTimer
			// 
			this.networkActivityTimer.Tick += new System.EventHandler(this.networkActivityTimer_Tick);
			// 
			// HomePage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Window;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.panel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "HomePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.panel.ResumeLayout(false);
			this.frameBoxNetwork.ResumeLayout(false);
			this.frameBoxNews.ResumeLayout(false);
			this.panelStats.ResumeLayout(false);
			this.panelNewPhotos.ResumeLayout(false);
			this.panelServerInfo.ResumeLayout(false);
			this.frameBoxAlerts.ResumeLayout(false);
			this.panelRequesting.ResumeLayout(false);
			this.panelNoPhotos.ResumeLayout(false);
			this.panelNoAccount.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The next two delegates post SetServerInfo and ResetServerInfo again onto the UI thread.
		/// </summary>
		private delegate void SetServerInfoDelegate(string infoText, string linkInfoTag, string linkInfoText, Image image);
		private delegate void ResetServerInfoDelegate();
		/// <summary>
		/// Orders submissions by the date part of LastChange, then by the start date and end date
		/// of the submission, comparing dates only, so changes on the same day tie on the first
		/// key. Null entries come first when ascending and last when descending.
		/// </summary>
		private class LastChangeComparer : IComparer
		{
			/// <summary>
			/// +1 for ascending, -1 for descending; each comparison result is multiplied by it.
			/// </summary>
			private int sortFactor;

			public LastChangeComparer(bool sortAscending)
			{
				if(sortAscending)
				{
					this.sortFactor = 1;
				}
				else
				{
					this.sortFactor = -1;
				}
			}

			public int Compare(object x, object y)
			{
				Submission submissionX = x as Submission;
				Submission submissionY = y as Submission;

				if(submissionX == null && submissionY == null)
				{
					return 0;
				}
				if(submissionY == null)
				{
					return this.sortFactor;
				}
				if(submissionX == null)
				{
					return -this.sortFactor;
				}

				// When x changed on an earlier day than y, DateTime.Compare gives -1 and the
				// factor -1 turns it into 1, so y, the newer one, sorts first.
				int value = this.sortFactor * DateTime.Compare(submissionX.LastChange.Date, submissionY.LastChange.Date);
				if(value == 0)
				{
					value = this.sortFactor * DateTime.Compare(submissionX.Date.Begin.Date, submissionY.Date.Begin.Date);
				}
				if(value == 0)
				{
					value = this.sortFactor * DateTime.Compare(submissionX.Date.End.Date, submissionY.Date.End.Date);
				}

				return value;
			}
		}
	}
}
