/*
 * Keeps one hidden control per process that owns the notification-area icon and its icon list,
 * created once by Attach inside the main form's component container. Static members forward to
 * that instance and fall back to Unknown, false or null when none exists. Dispose clears the
 * static reference so that Attach can create a new one. Update picks an icon from the session's
 * transfer and submission state and writes a tooltip from the session state. Mouse clicks open a
 * refreshed context menu or restore the main form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Gardatra;
using Gardatra.Threading;
using Gardatra.Windows.Forms;

using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client.Controls.Menus;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls
{
	public class TrayIcon : UserControl
	{
		/// <summary>
		/// Offline to Active are 0 to 5 and are added to the icon-set offset in UpdateTray. Unknown
		/// is only returned when no icon is shown.
		/// </summary>
		public enum TrayIconMode
		{
			Unknown = -1,
			Offline,
			Online,
			New,
			Download,
			Upload,
			Active
		};

		#region Fields

		private IContainer components;

		private IconList trayIconList;
		private Gardatra.Windows.Forms.TrayIcon icon;

		private static TrayIcon trayIcon = null;

		#endregion
		#region Constructors

		/// <summary>
		/// Adding this control to the passed container lets that container dispose it along with
		/// its other components.
		/// </summary>
		private TrayIcon(IContainer container)
		{
			if(container != null)
				container.Add(this);
			this.InitializeComponent();
		}

		#endregion
		#region Overrides

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
				this.components.Dispose();
			TrayIcon.trayIcon = null;
			base.Dispose( disposing );
		}

		#endregion
		#region Properties

		internal static IContainer Components
		{
			get
			{
				if(TrayIcon.trayIcon != null)
					return TrayIcon.trayIcon.components;
				return null;
			}
		}

		#endregion

		public static void Attach(MainForm mainForm)
		{
			// A second call while an instance exists is ignored, so the mainForm passed in later
			// calls is not used.
			if(TrayIcon.trayIcon == null)
				TrayIcon.trayIcon = new TrayIcon(mainForm.Components);
		}

		public static bool Visible
		{
			get
			{
				if(TrayIcon.trayIcon == null)
					return false;
				return TrayIcon.trayIcon.icon.Visible;
			}
			set
			{
				if(TrayIcon.trayIcon != null)
					TrayIcon.trayIcon.icon.Visible = value;
			}
		}

		public static TrayIconMode Update()
		{
			if(TrayIcon.trayIcon != null)
				return TrayIcon.trayIcon.UpdateTray();
			return TrayIconMode.Unknown;
		}

		#region Private

		private TrayIconMode UpdateTray()
		{
			TrayIconMode mode = TrayIconMode.Unknown;
			// When the main form does not exist or the icon is hidden, the icon image is cleared
			// and Unknown is returned.
			if(EntryPoint.MainForm.Exists && TrayIcon.Visible)
			{
				int i = 0;
				// Windows version 5.1 or later selects the second set of six icons. For example,
				// Download on such a system uses index 6 + 3 = 9.
				if(Environment.OSVersion.Version >= new Version(5, 1))
					i = 6; // XP icon set

				Session session = SessionHelper.Session;
				bool hasDownloads, hasUploads;

				if(SessionHelper.IsOnline && session != null)
				{
					hasDownloads = (session.Downloads.Count != 0);
					hasUploads = (session.Uploads.Count != 0);

					if(hasDownloads && hasUploads)
						mode = TrayIconMode.Active;
					else if(hasDownloads)
						mode = TrayIconMode.Download;
					else if(hasUploads)
						mode = TrayIconMode.Upload;
				}

				// Transfers take priority, then new submissions win over the connection status.
				// Since the last fallback is Offline, mode is never Unknown when the icon list is
				// indexed.
				if(mode == TrayIconMode.Unknown)
				{
					if(session != null && session.HasNewSubmissions)
						mode = TrayIconMode.New;
					else if(SessionHelper.IsOnline)
						mode = TrayIconMode.Online;
					else
						mode = TrayIconMode.Offline;
				}

				// Set tray icon
				this.icon.Icon = this.trayIconList.Icons[i + (int) mode];

				Context context = Context.Current;
				SessionState state = SessionHelper.SessionState;

				switch(state)
				{
					case SessionState.Online:
						// Bandwidth values are integer-divided by 1024, so 2047 shows as 1.
						// Session states not listed in this switch leave the previous tooltip text
						// unchanged.
						this.icon.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.TrayIconBandwidthTooltip], Constants.ApplicationDisplayName, Messages.Message[ResMainWindow.Connected], context.DownloadBandwidth / 1024, context.UploadBandwidth / 1024);
						break;

					case SessionState.Connecting:
						this.icon.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.TrayIconTooltip], Constants.ApplicationDisplayName, Messages.Message[ResMainWindow.Connecting]);
						break;

					case SessionState.Offline:
						this.icon.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.TrayIconTooltip], Constants.ApplicationDisplayName, Messages.Message[ResMainWindow.Offline]);
						break;

					case SessionState.None:
						this.icon.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResMainWindow.TrayIconTooltip], Constants.ApplicationDisplayName, Messages.Message[ResMainWindow.NoSession]);
						break;
				}
			}
			else
				this.icon.Icon = null;
			return mode;
		}

		#endregion

		#region Events

		private void icon_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				TrayIconContextMenu contextMenu = TrayIconContextMenu.Current;
				// The menu is attached on the first right click and then refreshed on every right
				// click.
				if(this.icon.ContextMenu == null)
					this.icon.ContextMenu = contextMenu.Menu;
				contextMenu.UpdateMenu();
			}
			else if(e.Button == MouseButtons.Left && !EntryPoint.MainForm.IsQueueLocked)
				EntryPoint.MainForm.Restore();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrayIcon));
			this.trayIconList = new Gardatra.Windows.Forms.IconList(this.components);
			this.icon = new Gardatra.Windows.Forms.TrayIcon(this.components);
			// 
			// trayIconList
			// 
			this.trayIconList.IconStream = ((Gardatra.Windows.Forms.IconListStreamer)(resources.GetObject("trayIconList.IconStream")));
			// 
			// icon
			// 
			this.icon.Text = "AlmeLor Beta";
			this.icon.Visible = true;
			this.icon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.icon_MouseDown);
			// 
			// TrayIcon
			// 
			this.Name = "TrayIcon";
			this.Size = new System.Drawing.Size(100, 0);
		}
		#endregion
	}
}
