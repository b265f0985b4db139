/*
 * Lets the user set the cache limit as a percentage and shows how much cache is in use. Loading
 * starts only after both OnLoad and LoadSettings have run, and their order does not matter. A
 * thread-pool worker reads the usage figures, then hands the text back to the UI thread, which
 * fills in the controls and sets cacheReady. SaveSettings writes the limit only once that load has
 * finished. The slider and the numeric box copy each other's value.
 */
using System;


using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;
using Gardatra.Net;
using Gardatra.Windows.Forms;
using AlmeLor.Configuration;
using System.Threading;
using System.Runtime.Remoting.Messaging;
namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	public sealed class CacheConfigurationSheet : ConfigurationSheetBase
	{
		private System.Windows.Forms.LinkLabel linkResetCache;
		private System.Windows.Forms.GroupBox groupCacheSize;
		private System.Windows.Forms.Label labelCache2;
		private System.Windows.Forms.NumericUpDown nudCacheSize;
		private System.Windows.Forms.Label labelCachePercent;
		private System.Windows.Forms.TrackBar trackCacheSize;
		private System.Windows.Forms.Label labelCache;
		private WaitingControl waitingCache;
		private System.Windows.Forms.Label currentSizeLabel;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Gains one flag from each of OnLoad and LoadSettings, and the load starts when both are
		/// set.
		/// </summary>
		private LoadingMask loadingMask=LoadingMask.None;
		/// <summary>
		/// Stays false until ShowCacheSettings succeeds, so SaveSettings never writes the
		/// designer's placeholder value of 15.
		/// </summary>
		private bool cacheReady;
		[Flags]
		private enum LoadingMask
		{
			None=0,
			OnLoad = 0x1,
			LoadSettings = 0x2,
			All = OnLoad | LoadSettings
		}
		public CacheConfigurationSheet()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.ParentCategory = typeof(CacheSectionSheet);
			UIHelper.SetLinkArea(this.linkResetCache);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		public override void LoadSettings()
		{
			loadingMask|=LoadingMask.LoadSettings;
			LoadIfReady();
			base.LoadSettings ();
		}

		public override void SaveSettings()
		{
			if(this.cacheReady)
			{
				int newLimit=(int)this.nudCacheSize.Value;
				Settings.SetInt32Value("CacheLimit",newLimit);
				// Turns the percentage into a ratio, so a limit of 25 is sent as 0.25.
				if(Context.Current.SessionState!=PhotoSharing.Data.SessionState.NotLoggedIn)
					Context.Current.Session.Quotas.SetRatio(newLimit/100d); 
			}
			base.SaveSettings ();
		}

		#region Private methods
		protected override void OnLoad(EventArgs e)
		{
			this.loadingMask|=LoadingMask.OnLoad;
			LoadIfReady();
			base.OnLoad (e);
		}
		private void LoadIfReady()
		{
			if(this.loadingMask==LoadingMask.All)
			{
				// The window handle must exist before the worker calls InvokeRequired or
				// BeginInvoke.
				if(!IsHandleCreated)
					CreateHandle();
				// Calling BeginInvoke on the delegate runs AsyncLoadSettings on a thread-pool
				// thread.
				new ThreadStart(this.AsyncLoadSettings).BeginInvoke(null,null);
			}
		}
		[OneWay]
		private void AsyncLoadSettings()
		{
			Context context=Context.Current;
			string cacheInfo;
			// When no one is logged in there are no quota figures, so the usage label is left
			// empty.
			if(context.SessionState==SessionState.NotLoggedIn)
				cacheInfo=String.Empty;
			else
			{
				double ratioFree=0, ratioUsed=0;
				long lFree=0, lUsed=0;
				context.Session.Quotas.GetUsedCacheSpace(out ratioUsed,out lUsed,out ratioFree,out lFree);
				cacheInfo=String.Format(System.Globalization.CultureInfo.CurrentUICulture,
					Messages.Message[ResPreferences.CurrentCacheSize],
					ratioUsed,
					LightweightShell.FormatByteSize(lUsed)
					);
			}
			ShowCacheSettings(cacheInfo);
		}

		[OneWay]
		private void ShowCacheSettings(string currentCache)
		{
			if(IsDisposed)
				return;
			// When called from the worker, this queues the same method on the UI thread and
			// returns.
			if(InvokeRequired)
				this.BeginInvoke(new AlmeLor.Data.StringDelegate(ShowCacheSettings),
					currentCache);
			else
			{
				try
				{
					int cacheLimit=Settings.GetInt32Value("CacheLimit",
						false);
					// Raises a low stored value, such as 0, to 5, the lowest value either control
					// accepts. A value above 75 would make the setter throw, and the catch block
					// would log it, leaving cacheReady false.
					if(cacheLimit<5)
						cacheLimit=5;
					trackCacheSize.Value=cacheLimit;
					nudCacheSize.Value=(decimal)cacheLimit;
					this.currentSizeLabel.Text=currentCache;
					this.waitingCache.Visible=false;
					cacheReady=true;
				}
				catch(Exception err)
				{
					AlmeLor.Diagnostics.LogUtility.WriteError("CacheConfiguration", err);
				}
			}
		}
		#endregion private methods
		#region Events
		private void trackCacheSize_Scroll(object sender, System.EventArgs e)
		{
			// Setting the box raises ValueChanged, which sets the slider back to the same value.
			nudCacheSize.Value=(decimal)trackCacheSize.Value;
		}

		private void nudCacheSize_ValueChanged(object sender, System.EventArgs e)
		{
			trackCacheSize.Value=(int)nudCacheSize.Value;
		}

		private void nudCacheSize_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			trackCacheSize.Value=(int)nudCacheSize.Value;
		}

		private void linkResetCache_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Resets both controls to the configured default but saves nothing; that happens in
			// SaveSettings.
			int limit=AlmeLor.Configuration.Settings.Handler.GetInt32DefaultValue("CacheLimit");
			trackCacheSize.Value=limit;
			nudCacheSize.Value=(decimal)limit;
			linkResetCache.LinkVisited=true;
		}
		#endregion

		#region Designer code
		/// <summary>
		/// Both controls range from 5 to 75, and the box moves in steps of 5.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CacheConfigurationSheet));
			this.linkResetCache = new System.Windows.Forms.LinkLabel();
			this.groupCacheSize = new System.Windows.Forms.GroupBox();
			this.labelCache2 = new System.Windows.Forms.Label();
			this.nudCacheSize = new System.Windows.Forms.NumericUpDown();
			this.labelCachePercent = new System.Windows.Forms.Label();
			this.trackCacheSize = new System.Windows.Forms.TrackBar();
			this.labelCache = new System.Windows.Forms.Label();
			this.waitingCache = new AlmeLor.Client.Controls.WaitingControl(this.components);
			this.currentSizeLabel = new System.Windows.Forms.Label();
			this.groupCacheSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudCacheSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackCacheSize)).BeginInit();
			this.SuspendLayout();
			// 
			// linkResetCache
			// 
			this.linkResetCache.AccessibleDescription = resources.GetString("linkResetCache.AccessibleDescription");
			this.linkResetCache.AccessibleName = resources.GetString("linkResetCache.AccessibleName");
			this.linkResetCache.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkResetCache.Anchor")));
			this.linkResetCache.AutoSize = ((bool)(resources.GetObject("linkResetCache.AutoSize")));
			this.linkResetCache.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkResetCache.Dock")));
			this.linkResetCache.Enabled = ((bool)(resources.GetObject("linkResetCache.Enabled")));
			this.linkResetCache.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkResetCache.Font = ((System.Drawing.Font)(resources.GetObject("linkResetCache.Font")));
			this.linkResetCache.Image = ((System.Drawing.Image)(resources.GetObject("linkResetCache.Image")));
			this.linkResetCache.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetCache.ImageAlign")));
			this.linkResetCache.ImageIndex = ((int)(resources.GetObject("linkResetCache.ImageIndex")));
			this.linkResetCache.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkResetCache.ImeMode")));
			this.linkResetCache.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkResetCache.LinkArea")));
			this.linkResetCache.Location = ((System.Drawing.Point)(resources.GetObject("linkResetCache.Location")));
			this.linkResetCache.Name = "linkResetCache";
			this.linkResetCache.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkResetCache.RightToLeft")));
			this.linkResetCache.Size = ((System.Drawing.Size)(resources.GetObject("linkResetCache.Size")));
			this.linkResetCache.TabIndex = ((int)(resources.GetObject("linkResetCache.TabIndex")));
			this.linkResetCache.TabStop = true;
			this.linkResetCache.Text = resources.GetString("linkResetCache.Text");
			this.linkResetCache.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkResetCache.TextAlign")));
			this.linkResetCache.Visible = ((bool)(resources.GetObject("linkResetCache.Visible")));
			this.linkResetCache.UseMnemonic =  false;
			this.linkResetCache.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetCache_LinkClicked);
			// 
			// groupCacheSize
			// 
			this.groupCacheSize.AccessibleDescription = resources.GetString("groupCacheSize.AccessibleDescription");
			this.groupCacheSize.AccessibleName = resources.GetString("groupCacheSize.AccessibleName");
			this.groupCacheSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupCacheSize.Anchor")));
			this.groupCacheSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupCacheSize.BackgroundImage")));
			this.groupCacheSize.Controls.Add(this.labelCache2);
			this.groupCacheSize.Controls.Add(this.nudCacheSize);
			this.groupCacheSize.Controls.Add(this.labelCachePercent);
			this.groupCacheSize.Controls.Add(this.trackCacheSize);
			this.groupCacheSize.Controls.Add(this.labelCache);
			this.groupCacheSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupCacheSize.Dock")));
			this.groupCacheSize.Enabled = ((bool)(resources.GetObject("groupCacheSize.Enabled")));
			this.groupCacheSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupCacheSize.Font = ((System.Drawing.Font)(resources.GetObject("groupCacheSize.Font")));
			this.groupCacheSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupCacheSize.ImeMode")));
			this.groupCacheSize.Location = ((System.Drawing.Point)(resources.GetObject("groupCacheSize.Location")));
			this.groupCacheSize.Name = "groupCacheSize";
			this.groupCacheSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupCacheSize.RightToLeft")));
			this.groupCacheSize.Size = ((System.Drawing.Size)(resources.GetObject("groupCacheSize.Size")));
			this.groupCacheSize.TabIndex = ((int)(resources.GetObject("groupCacheSize.TabIndex")));
			this.groupCacheSize.TabStop = false;
			this.groupCacheSize.Text = resources.GetString("groupCacheSize.Text");
			this.groupCacheSize.Visible = ((bool)(resources.GetObject("groupCacheSize.Visible")));
			// 
			// labelCache2
			// 
			this.labelCache2.AccessibleDescription = resources.GetString("labelCache2.AccessibleDescription");
			this.labelCache2.AccessibleName = resources.GetString("labelCache2.AccessibleName");
			this.labelCache2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCache2.Anchor")));
			this.labelCache2.AutoSize = ((bool)(resources.GetObject("labelCache2.AutoSize")));
			this.labelCache2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCache2.Dock")));
			this.labelCache2.Enabled = ((bool)(resources.GetObject("labelCache2.Enabled")));
			this.labelCache2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCache2.Font = ((System.Drawing.Font)(resources.GetObject("labelCache2.Font")));
			this.labelCache2.Image = ((System.Drawing.Image)(resources.GetObject("labelCache2.Image")));
			this.labelCache2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCache2.ImageAlign")));
			this.labelCache2.ImageIndex = ((int)(resources.GetObject("labelCache2.ImageIndex")));
			this.labelCache2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCache2.ImeMode")));
			this.labelCache2.Location = ((System.Drawing.Point)(resources.GetObject("labelCache2.Location")));
			this.labelCache2.Name = "labelCache2";
			this.labelCache2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCache2.RightToLeft")));
			this.labelCache2.Size = ((System.Drawing.Size)(resources.GetObject("labelCache2.Size")));
			this.labelCache2.TabIndex = ((int)(resources.GetObject("labelCache2.TabIndex")));
			this.labelCache2.Text = resources.GetString("labelCache2.Text");
			this.labelCache2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCache2.TextAlign")));
			this.labelCache2.Visible = ((bool)(resources.GetObject("labelCache2.Visible")));
			this.labelCache2.UseMnemonic =  false;
			// 
			// nudCacheSize
			// 
			this.nudCacheSize.AccessibleDescription = resources.GetString("nudCacheSize.AccessibleDescription");
			this.nudCacheSize.AccessibleName = resources.GetString("nudCacheSize.AccessibleName");
			this.nudCacheSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nudCacheSize.Anchor")));
			this.nudCacheSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nudCacheSize.Dock")));
			this.nudCacheSize.Enabled = ((bool)(resources.GetObject("nudCacheSize.Enabled")));
			this.nudCacheSize.Font = ((System.Drawing.Font)(resources.GetObject("nudCacheSize.Font")));
			this.nudCacheSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nudCacheSize.ImeMode")));
			this.nudCacheSize.Increment = new System.Decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nudCacheSize.Location = ((System.Drawing.Point)(resources.GetObject("nudCacheSize.Location")));
			this.nudCacheSize.Maximum = new System.Decimal(new int[] {
            75,
            0,
            0,
            0});
			this.nudCacheSize.Minimum = new System.Decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nudCacheSize.Name = "nudCacheSize";
			this.nudCacheSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nudCacheSize.RightToLeft")));
			this.nudCacheSize.Size = ((System.Drawing.Size)(resources.GetObject("nudCacheSize.Size")));
			this.nudCacheSize.TabIndex = ((int)(resources.GetObject("nudCacheSize.TabIndex")));
			this.nudCacheSize.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nudCacheSize.TextAlign")));
			this.nudCacheSize.ThousandsSeparator = ((bool)(resources.GetObject("nudCacheSize.ThousandsSeparator")));
			this.nudCacheSize.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("nudCacheSize.UpDownAlign")));
			this.nudCacheSize.Value = new System.Decimal(new int[] {
            15,
            0,
            0,
            0});
			this.nudCacheSize.Visible = ((bool)(resources.GetObject("nudCacheSize.Visible")));
			this.nudCacheSize.ValueChanged += new System.EventHandler(this.nudCacheSize_ValueChanged);
			this.nudCacheSize.KeyUp+=new System.Windows.Forms.KeyEventHandler(nudCacheSize_KeyUp);
			// 
			// labelCachePercent
			// 
			this.labelCachePercent.AccessibleDescription = resources.GetString("labelCachePercent.AccessibleDescription");
			this.labelCachePercent.AccessibleName = resources.GetString("labelCachePercent.AccessibleName");
			this.labelCachePercent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCachePercent.Anchor")));
			this.labelCachePercent.AutoSize = ((bool)(resources.GetObject("labelCachePercent.AutoSize")));
			this.labelCachePercent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCachePercent.Dock")));
			this.labelCachePercent.Enabled = ((bool)(resources.GetObject("labelCachePercent.Enabled")));
			this.labelCachePercent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCachePercent.Font = ((System.Drawing.Font)(resources.GetObject("labelCachePercent.Font")));
			this.labelCachePercent.Image = ((System.Drawing.Image)(resources.GetObject("labelCachePercent.Image")));
			this.labelCachePercent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCachePercent.ImageAlign")));
			this.labelCachePercent.ImageIndex = ((int)(resources.GetObject("labelCachePercent.ImageIndex")));
			this.labelCachePercent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCachePercent.ImeMode")));
			this.labelCachePercent.Location = ((System.Drawing.Point)(resources.GetObject("labelCachePercent.Location")));
			this.labelCachePercent.Name = "labelCachePercent";
			this.labelCachePercent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCachePercent.RightToLeft")));
			this.labelCachePercent.Size = ((System.Drawing.Size)(resources.GetObject("labelCachePercent.Size")));
			this.labelCachePercent.TabIndex = ((int)(resources.GetObject("labelCachePercent.TabIndex")));
			this.labelCachePercent.Text = resources.GetString("labelCachePercent.Text");
			this.labelCachePercent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCachePercent.TextAlign")));
			this.labelCachePercent.Visible = ((bool)(resources.GetObject("labelCachePercent.Visible")));
			this.labelCachePercent.UseMnemonic =  false;
			// 
			// trackCacheSize
			// 
			this.trackCacheSize.AccessibleDescription = resources.GetString("trackCacheSize.AccessibleDescription");
			this.trackCacheSize.AccessibleName = resources.GetString("trackCacheSize.AccessibleName");
			this.trackCacheSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trackCacheSize.Anchor")));
			this.trackCacheSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackCacheSize.BackgroundImage")));
			this.trackCacheSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trackCacheSize.Dock")));
			this.trackCacheSize.Enabled = ((bool)(resources.GetObject("trackCacheSize.Enabled")));
			this.trackCacheSize.Font = ((System.Drawing.Font)(resources.GetObject("trackCacheSize.Font")));
			this.trackCacheSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trackCacheSize.ImeMode")));
			this.trackCacheSize.Location = ((System.Drawing.Point)(resources.GetObject("trackCacheSize.Location")));
			this.trackCacheSize.Maximum = 75;
			this.trackCacheSize.Minimum = 5;
			this.trackCacheSize.Name = "trackCacheSize";
			this.trackCacheSize.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("trackCacheSize.Orientation")));
			this.trackCacheSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trackCacheSize.RightToLeft")));
			this.trackCacheSize.Size = ((System.Drawing.Size)(resources.GetObject("trackCacheSize.Size")));
			this.trackCacheSize.TabIndex = ((int)(resources.GetObject("trackCacheSize.TabIndex")));
			this.trackCacheSize.Text = resources.GetString("trackCacheSize.Text");
			this.trackCacheSize.TickFrequency = 5;
			this.trackCacheSize.Value = 25;
			this.trackCacheSize.Visible = ((bool)(resources.GetObject("trackCacheSize.Visible")));
			this.trackCacheSize.Scroll += new System.EventHandler(this.trackCacheSize_Scroll);
			// 
			// labelCache
			// 
			this.labelCache.AccessibleDescription = resources.GetString("labelCache.AccessibleDescription");
			this.labelCache.AccessibleName = resources.GetString("labelCache.AccessibleName");
			this.labelCache.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCache.Anchor")));
			this.labelCache.AutoSize = ((bool)(resources.GetObject("labelCache.AutoSize")));
			this.labelCache.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCache.Dock")));
			this.labelCache.Enabled = ((bool)(resources.GetObject("labelCache.Enabled")));
			this.labelCache.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCache.Font = ((System.Drawing.Font)(resources.GetObject("labelCache.Font")));
			this.labelCache.Image = ((System.Drawing.Image)(resources.GetObject("labelCache.Image")));
			this.labelCache.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCache.ImageAlign")));
			this.labelCache.ImageIndex = ((int)(resources.GetObject("labelCache.ImageIndex")));
			this.labelCache.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCache.ImeMode")));
			this.labelCache.Location = ((System.Drawing.Point)(resources.GetObject("labelCache.Location")));
			this.labelCache.Name = "labelCache";
			this.labelCache.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCache.RightToLeft")));
			this.labelCache.Size = ((System.Drawing.Size)(resources.GetObject("labelCache.Size")));
			this.labelCache.TabIndex = ((int)(resources.GetObject("labelCache.TabIndex")));
			this.labelCache.Text = resources.GetString("labelCache.Text");
			this.labelCache.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCache.TextAlign")));
			this.labelCache.Visible = ((bool)(resources.GetObject("labelCache.Visible")));
			this.labelCache.UseMnemonic =  false;
			// 
			// waitingCache
			// 
			this.waitingCache.AccessibleDescription = resources.GetString("waitingCache.AccessibleDescription");
			this.waitingCache.AccessibleName = resources.GetString("waitingCache.AccessibleName");
			this.waitingCache.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("waitingCache.Anchor")));
			this.waitingCache.BackColor = System.Drawing.SystemColors.Control;
			this.waitingCache.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("waitingCache.BackgroundImage")));
			this.waitingCache.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("waitingCache.Dock")));
			this.waitingCache.Enabled = ((bool)(resources.GetObject("waitingCache.Enabled")));
			this.waitingCache.Font = ((System.Drawing.Font)(resources.GetObject("waitingCache.Font")));
			this.waitingCache.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("waitingCache.ImeMode")));
			this.waitingCache.Location = ((System.Drawing.Point)(resources.GetObject("waitingCache.Location")));
			this.waitingCache.Name = "waitingCache";
			this.waitingCache.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("waitingCache.RightToLeft")));
			this.waitingCache.Size = ((System.Drawing.Size)(resources.GetObject("waitingCache.Size")));
			this.waitingCache.TabIndex = ((int)(resources.GetObject("waitingCache.TabIndex")));
			this.waitingCache.Text = resources.GetString("waitingCache.Text");
			this.waitingCache.Visible = ((bool)(resources.GetObject("waitingCache.Visible")));
			// 
			// currentSizeLabel
			// 
			this.currentSizeLabel.AccessibleDescription = resources.GetString("currentSizeLabel.AccessibleDescription");
			this.currentSizeLabel.AccessibleName = resources.GetString("currentSizeLabel.AccessibleName");
			this.currentSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("currentSizeLabel.Anchor")));
			this.currentSizeLabel.AutoSize = ((bool)(resources.GetObject("currentSizeLabel.AutoSize")));
			this.currentSizeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("currentSizeLabel.Dock")));
			this.currentSizeLabel.Enabled = ((bool)(resources.GetObject("currentSizeLabel.Enabled")));
			this.currentSizeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.currentSizeLabel.Font = ((System.Drawing.Font)(resources.GetObject("currentSizeLabel.Font")));
			this.currentSizeLabel.Image = ((System.Drawing.Image)(resources.GetObject("currentSizeLabel.Image")));
			this.currentSizeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("currentSizeLabel.ImageAlign")));
			this.currentSizeLabel.ImageIndex = ((int)(resources.GetObject("currentSizeLabel.ImageIndex")));
			this.currentSizeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("currentSizeLabel.ImeMode")));
			this.currentSizeLabel.Location = ((System.Drawing.Point)(resources.GetObject("currentSizeLabel.Location")));
			this.currentSizeLabel.Name = "currentSizeLabel";
			this.currentSizeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("currentSizeLabel.RightToLeft")));
			this.currentSizeLabel.Size = ((System.Drawing.Size)(resources.GetObject("currentSizeLabel.Size")));
			this.currentSizeLabel.TabIndex = ((int)(resources.GetObject("currentSizeLabel.TabIndex")));
			this.currentSizeLabel.Text = resources.GetString("currentSizeLabel.Text");
			this.currentSizeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("currentSizeLabel.TextAlign")));
			this.currentSizeLabel.Visible = ((bool)(resources.GetObject("currentSizeLabel.Visible")));
			// 
			// CacheConfigurationSheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll =true;
			((System.Windows.Forms.ScrollableControl)(this)).AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			((System.Windows.Forms.ScrollableControl)(this)).AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Category = resources.GetString("$this.Category");
			this.Controls.Add(this.waitingCache);
			this.Controls.Add(this.currentSizeLabel);
			this.Controls.Add(this.linkResetCache);
			this.Controls.Add(this.groupCacheSize);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CacheConfigurationSheet";
			this.Priority = 1;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.groupCacheSize, 0);
			this.Controls.SetChildIndex(this.linkResetCache, 0);
			this.Controls.SetChildIndex(this.currentSizeLabel, 0);
			this.Controls.SetChildIndex(this.waitingCache, 0);
			this.groupCacheSize.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudCacheSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackCacheSize)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion Designer code
	}
}
