/*
 * Shows a read-only profile page for any IAuthor value. Initialize fills the labels with the name
 * fields, country, photo and submission counts, and the dates of the first and last sorted
 * submissions; for a Contact it also fills the last chat date. For a User, it keeps an icon
 * controller. Icon edits in userIcon go into that controller and mark the sheet modified, and
 * ApplyChanges commits them later. InitializeComponent loads all layout and text from the resource
 * file and must run before Initialize, because Initialize writes into those controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Gardatra.Drawing;
using System.Windows.Forms;
using AlmeLor.Data;
using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;
using System.Drawing.Imaging;

namespace AlmeLor.Client.Controls.PropertySheets
{
	public class AuthorPropertySheet : Gardatra.Windows.Forms.PropertySheetBase
	{
        private Gardatra.Windows.Forms.Themes.ThemeGroupBox profileGroup;
        private Gardatra.Windows.Forms.Themes.ThemeGroupBox statisticsGroup;
        private Gardatra.Windows.Forms.Themes.ThemeLabel photosText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel eventsText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel photosLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel eventsLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel countryText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel nicknameText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel firstNameLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel lastNameLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel countryLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel firstNameText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel lastNameText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel nicknameLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel beginText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel beginLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel endText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel endLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel themeLabel1;
        private OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolTip toolTip;
        private Gardatra.Windows.Forms.Themes.ThemeGroupBox chatsGroup;
        private Gardatra.Windows.Forms.Themes.ThemeLabel lastChatText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel lastChatLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLinkLabel chatHistoryLink;
        private UserIconControl userIcon;

		public AuthorPropertySheet() : this( null )
		{
		}

        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Adding the sheet to a container means that disposing the container also disposes this
		/// sheet and its icon controller.
		/// </summary>
		public AuthorPropertySheet (System.ComponentModel.IContainer container) 
		{
			if (container != null)
			{
				container.Add(this);
			}

			InitializeComponent();
		}

		/// <summary>
		/// The icon controller is disposed here, not in Initialize, so it lives as long as the
		/// sheet unless another Initialize call replaces it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

                if (this.iconController != null)
                {
                    this.iconController.Dispose();
                }
			}
			
			base.Dispose( disposing );
		}

		/// <summary>
		/// Initialize rejects any value this returns false for, so the two type checks must stay in
		/// step.
		/// </summary>
		public static bool Match( object value )
		{
            return value is IAuthor;
		}

        /// <summary>
        /// Non-null only when the last Initialize got a User; while it is null, icon edits and
        /// ApplyChanges do nothing with the icon.
        /// </summary>
        private PhotoSharing.Data.Controllers.UserIconController iconController = null;

        /// <summary>
        /// Assigned only when Initialize gets a Contact; the chat history link reads it.
        /// </summary>
        private ChatHistory history;

		/// <summary>
		/// Returns false when Match fails or when any step throws; after an exception, the labels
		/// already filled keep their new text.
		/// </summary>
		public override bool Initialize( object value )
		{
            try
            {
                if (Match(value) == false) return false;

                IAuthor user = (IAuthor)value;
                User actualUser = user as User;
                Contact contactUser = user as Contact;

                if (actualUser != null)
                {
                    iconController = actualUser.EditUserIcon();
                }
                else
                {
                    iconController = null;
                }

                if (contactUser != null)
                {
                    this.history = new ChatHistory(contactUser, 1024);
                    this.chatsGroup.Visible = this.history.HasHistory;

                    // With no items, the label shows the not-available message; otherwise it shows
                    // the date of the last entry in Items, in long date format "D" with the first
                    // letter upper-cased.
                    if (this.history.Items.Count == 0)
                    {
                        this.lastChatText.Text = Messages.Message[ResProperties.NotAvailable];
                    }
                    else
                    {
                        this.lastChatText.Text = Gardatra.StringUtility.ToFirstLetterTitleCase(this.history.Items[this.history.Items.Count - 1].Date.ToString("D"));
                    }
                }
                else
                {
                    this.chatsGroup.Visible = false;
                }

                // A hidden chat group would still hold space, so the minimum height is cut to the
                // group's top edge; for example, a Top of 200 gives a MinimumSize of (Width, 200).
                if (this.chatsGroup.Visible == false)
                {
                    this.MinimumSize = new Size(this.MinimumSize.Width, this.chatsGroup.Top);
                }

                this.userIcon.Author = user;
                this.nicknameText.Text = user.Nickname;
                this.firstNameText.Text = user.FirstName;
                this.lastNameText.Text = user.LastName;
                this.countryText.Text = user.Country.DisplayName;

                VisibilitySummary photoSummary = user.GetPhotoSummary();
                VisibilitySummary submissionSummary = user.GetSubmissionSummary();

                this.eventsText.Text = String.Format(Messages.Message[ResContainerGroupProperties.EventCount], submissionSummary.TotalCount, submissionSummary.HiddenCount);
                this.photosText.Text = String.Format(Messages.Message[ResContainerGroupProperties.PhotoCount], photoSummary.TotalCount, photoSummary.HiddenCount);

                // The first and last entries of the sorted collection give the begin and end
                // dates, so a single submission shows the same date in both labels.
                PhotoSharing.Data.Collections.SortedSubmissionCollection sortedEvents = user.GetSortedSubmissions(true);

                // An empty collection would make both index reads fail, so both labels show the
                // not-available message instead.
                if (sortedEvents.Count > 0)
                {
                    this.beginText.Text = Gardatra.StringUtility.ToFirstLetterTitleCase(sortedEvents[0].Date.Begin.ToString("D"));
                    this.endText.Text = Gardatra.StringUtility.ToFirstLetterTitleCase(sortedEvents[sortedEvents.Count - 1].Date.Begin.ToString("D"));
                }
                else
                {
                    this.beginText.Text = Messages.Message[ResProperties.NotAvailable];
                    this.endText.Text = Messages.Message[ResProperties.NotAvailable];
                }
               
                return true;
            }
            catch
            {
                return false;
            }
		}

        public override void ApplyChanges()
        {
            base.ApplyChanges();

            // The base changes are applied first; the icon is committed only when a controller
            // exists and the online check passes, so an offline apply drops the icon change.
            if (this.iconController != null && SessionHelper.EnsureIsOnline())
            {
                this.iconController.Apply();
            }
        }

        /// <summary>
        /// For authors that are not a User there is no controller, so the edited icon is neither
        /// stored nor reported as a change.
        /// </summary>
        private void userIcon_IconModified(object sender, EventArgs e)
        {
            if (this.iconController != null)
            {
                this.iconController.SetUserIcon(this.userIcon.IconPreview);

                OnModified(EventArgs.Empty);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AuthorPropertySheet));
            this.profileGroup = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.userIcon = new UserIconControl();
            this.themeLabel1 = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.countryText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.nicknameText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.firstNameLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.lastNameLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.countryLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.firstNameText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.lastNameText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.nicknameLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.statisticsGroup = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.endText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.endLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.beginText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.beginLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.photosText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.eventsText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.photosLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.eventsLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.chatsGroup = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.chatHistoryLink = new Gardatra.Windows.Forms.Themes.ThemeLinkLabel();
            this.lastChatText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.lastChatLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.profileGroup.SuspendLayout();
            this.statisticsGroup.SuspendLayout();
            this.chatsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // profileGroup
            // 
            this.profileGroup.AccessibleDescription = resources.GetString("profileGroup.AccessibleDescription");
            this.profileGroup.AccessibleName = resources.GetString("profileGroup.AccessibleName");
            this.profileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("profileGroup.Anchor")));
            this.profileGroup.BackColor = System.Drawing.Color.Transparent;
            this.profileGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("profileGroup.BackgroundImage")));
            this.profileGroup.Controls.Add(this.userIcon);
            this.profileGroup.Controls.Add(this.themeLabel1);
            this.profileGroup.Controls.Add(this.countryText);
            this.profileGroup.Controls.Add(this.nicknameText);
            this.profileGroup.Controls.Add(this.firstNameLabel);
            this.profileGroup.Controls.Add(this.lastNameLabel);
            this.profileGroup.Controls.Add(this.countryLabel);
            this.profileGroup.Controls.Add(this.firstNameText);
            this.profileGroup.Controls.Add(this.lastNameText);
            this.profileGroup.Controls.Add(this.nicknameLabel);
            this.profileGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("profileGroup.Dock")));
            this.profileGroup.Enabled = ((bool)(resources.GetObject("profileGroup.Enabled")));
            this.profileGroup.Font = ((System.Drawing.Font)(resources.GetObject("profileGroup.Font")));
            this.profileGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("profileGroup.ImeMode")));
            this.profileGroup.Location = ((System.Drawing.Point)(resources.GetObject("profileGroup.Location")));
            this.profileGroup.Name = "profileGroup";
            this.profileGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("profileGroup.RightToLeft")));
            this.profileGroup.Size = ((System.Drawing.Size)(resources.GetObject("profileGroup.Size")));
            this.profileGroup.TabIndex = ((int)(resources.GetObject("profileGroup.TabIndex")));
            this.profileGroup.TabStop = false;
            this.profileGroup.Text = resources.GetString("profileGroup.Text");
            this.toolTip.SetToolTip(this.profileGroup, resources.GetString("profileGroup.ToolTip"));
            this.profileGroup.Visible = ((bool)(resources.GetObject("profileGroup.Visible")));
            // 
            // userIcon
            // 
            this.userIcon.AccessibleDescription = resources.GetString("userIcon.AccessibleDescription");
            this.userIcon.AccessibleName = resources.GetString("userIcon.AccessibleName");
            this.userIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("userIcon.Anchor")));
            this.userIcon.Author = null;
            this.userIcon.AutoScroll = ((bool)(resources.GetObject("userIcon.AutoScroll")));
            this.userIcon.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("userIcon.AutoScrollMargin")));
            this.userIcon.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("userIcon.AutoScrollMinSize")));
            this.userIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("userIcon.BackgroundImage")));
            this.userIcon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("userIcon.Dock")));
            this.userIcon.Enabled = ((bool)(resources.GetObject("userIcon.Enabled")));
            this.userIcon.Font = ((System.Drawing.Font)(resources.GetObject("userIcon.Font")));
            this.userIcon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("userIcon.ImeMode")));
            this.userIcon.Location = ((System.Drawing.Point)(resources.GetObject("userIcon.Location")));
            this.userIcon.Name = "userIcon";
            this.userIcon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("userIcon.RightToLeft")));
            this.userIcon.Size = ((System.Drawing.Size)(resources.GetObject("userIcon.Size")));
            this.userIcon.TabIndex = ((int)(resources.GetObject("userIcon.TabIndex")));
            this.toolTip.SetToolTip(this.userIcon, resources.GetString("userIcon.ToolTip"));
            this.userIcon.Visible = ((bool)(resources.GetObject("userIcon.Visible")));
            this.userIcon.IconModified += new System.EventHandler(this.userIcon_IconModified);
            // 
            // themeLabel1
            // 
            this.themeLabel1.AccessibleDescription = resources.GetString("themeLabel1.AccessibleDescription");
            this.themeLabel1.AccessibleName = resources.GetString("themeLabel1.AccessibleName");
            this.themeLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("themeLabel1.Anchor")));
            this.themeLabel1.AutoSize = ((bool)(resources.GetObject("themeLabel1.AutoSize")));
            this.themeLabel1.BackColor = System.Drawing.Color.Transparent;
            this.themeLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("themeLabel1.Dock")));
            this.themeLabel1.Enabled = ((bool)(resources.GetObject("themeLabel1.Enabled")));
            this.themeLabel1.Font = ((System.Drawing.Font)(resources.GetObject("themeLabel1.Font")));
            this.themeLabel1.Image = ((System.Drawing.Image)(resources.GetObject("themeLabel1.Image")));
            this.themeLabel1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("themeLabel1.ImageAlign")));
            this.themeLabel1.ImageIndex = ((int)(resources.GetObject("themeLabel1.ImageIndex")));
            this.themeLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("themeLabel1.ImeMode")));
            this.themeLabel1.Location = ((System.Drawing.Point)(resources.GetObject("themeLabel1.Location")));
            this.themeLabel1.Name = "themeLabel1";
            this.themeLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("themeLabel1.RightToLeft")));
            this.themeLabel1.Size = ((System.Drawing.Size)(resources.GetObject("themeLabel1.Size")));
            this.themeLabel1.TabIndex = ((int)(resources.GetObject("themeLabel1.TabIndex")));
            this.themeLabel1.Text = resources.GetString("themeLabel1.Text");
            this.themeLabel1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("themeLabel1.TextAlign")));
            this.themeLabel1.Tooltip = null;
            this.toolTip.SetToolTip(this.themeLabel1, resources.GetString("themeLabel1.ToolTip"));
            this.themeLabel1.Trimming = System.Drawing.StringTrimming.None;
            this.themeLabel1.UseMnemonic = false;
            this.themeLabel1.Visible = ((bool)(resources.GetObject("themeLabel1.Visible")));
            // 
            // countryText
            // 
            this.countryText.AccessibleDescription = resources.GetString("countryText.AccessibleDescription");
            this.countryText.AccessibleName = resources.GetString("countryText.AccessibleName");
            this.countryText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("countryText.Anchor")));
            this.countryText.AutoSize = ((bool)(resources.GetObject("countryText.AutoSize")));
            this.countryText.BackColor = System.Drawing.Color.Transparent;
            this.countryText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("countryText.Dock")));
            this.countryText.Enabled = ((bool)(resources.GetObject("countryText.Enabled")));
            this.countryText.Font = ((System.Drawing.Font)(resources.GetObject("countryText.Font")));
            this.countryText.Image = ((System.Drawing.Image)(resources.GetObject("countryText.Image")));
            this.countryText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("countryText.ImageAlign")));
            this.countryText.ImageIndex = ((int)(resources.GetObject("countryText.ImageIndex")));
            this.countryText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("countryText.ImeMode")));
            this.countryText.Location = ((System.Drawing.Point)(resources.GetObject("countryText.Location")));
            this.countryText.Name = "countryText";
            this.countryText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("countryText.RightToLeft")));
            this.countryText.Size = ((System.Drawing.Size)(resources.GetObject("countryText.Size")));
            this.countryText.TabIndex = ((int)(resources.GetObject("countryText.TabIndex")));
            this.countryText.Text = resources.GetString("countryText.Text");
            this.countryText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("countryText.TextAlign")));
            this.countryText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.countryText, resources.GetString("countryText.ToolTip"));
            this.countryText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.countryText.UseMnemonic = false;
            this.countryText.Visible = ((bool)(resources.GetObject("countryText.Visible")));
            // 
            // nicknameText
            // 
            this.nicknameText.AccessibleDescription = resources.GetString("nicknameText.AccessibleDescription");
            this.nicknameText.AccessibleName = resources.GetString("nicknameText.AccessibleName");
            this.nicknameText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nicknameText.Anchor")));
            this.nicknameText.AutoSize = ((bool)(resources.GetObject("nicknameText.AutoSize")));
            this.nicknameText.BackColor = System.Drawing.Color.Transparent;
            this.nicknameText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nicknameText.Dock")));
            this.nicknameText.Enabled = ((bool)(resources.GetObject("nicknameText.Enabled")));
            this.nicknameText.Font = ((System.Drawing.Font)(resources.GetObject("nicknameText.Font")));
            this.nicknameText.Image = ((System.Drawing.Image)(resources.GetObject("nicknameText.Image")));
            this.nicknameText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nicknameText.ImageAlign")));
            this.nicknameText.ImageIndex = ((int)(resources.GetObject("nicknameText.ImageIndex")));
            this.nicknameText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nicknameText.ImeMode")));
            this.nicknameText.Location = ((System.Drawing.Point)(resources.GetObject("nicknameText.Location")));
            this.nicknameText.Name = "nicknameText";
            this.nicknameText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nicknameText.RightToLeft")));
            this.nicknameText.Size = ((System.Drawing.Size)(resources.GetObject("nicknameText.Size")));
            this.nicknameText.TabIndex = ((int)(resources.GetObject("nicknameText.TabIndex")));
            this.nicknameText.Text = resources.GetString("nicknameText.Text");
            this.nicknameText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nicknameText.TextAlign")));
            this.nicknameText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.nicknameText, resources.GetString("nicknameText.ToolTip"));
            this.nicknameText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.nicknameText.UseMnemonic = false;
            this.nicknameText.Visible = ((bool)(resources.GetObject("nicknameText.Visible")));
            // 
            // firstNameLabel
            // 
            this.firstNameLabel.AccessibleDescription = resources.GetString("firstNameLabel.AccessibleDescription");
            this.firstNameLabel.AccessibleName = resources.GetString("firstNameLabel.AccessibleName");
            this.firstNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("firstNameLabel.Anchor")));
            this.firstNameLabel.AutoSize = ((bool)(resources.GetObject("firstNameLabel.AutoSize")));
            this.firstNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.firstNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("firstNameLabel.Dock")));
            this.firstNameLabel.Enabled = ((bool)(resources.GetObject("firstNameLabel.Enabled")));
            this.firstNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("firstNameLabel.Font")));
            this.firstNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("firstNameLabel.Image")));
            this.firstNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("firstNameLabel.ImageAlign")));
            this.firstNameLabel.ImageIndex = ((int)(resources.GetObject("firstNameLabel.ImageIndex")));
            this.firstNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("firstNameLabel.ImeMode")));
            this.firstNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("firstNameLabel.Location")));
            this.firstNameLabel.Name = "firstNameLabel";
            this.firstNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("firstNameLabel.RightToLeft")));
            this.firstNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("firstNameLabel.Size")));
            this.firstNameLabel.TabIndex = ((int)(resources.GetObject("firstNameLabel.TabIndex")));
            this.firstNameLabel.Text = resources.GetString("firstNameLabel.Text");
            this.firstNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("firstNameLabel.TextAlign")));
            this.firstNameLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.firstNameLabel, resources.GetString("firstNameLabel.ToolTip"));
            this.firstNameLabel.Trimming = System.Drawing.StringTrimming.None;
            this.firstNameLabel.UseMnemonic = false;
            this.firstNameLabel.Visible = ((bool)(resources.GetObject("firstNameLabel.Visible")));
            // 
            // lastNameLabel
            // 
            this.lastNameLabel.AccessibleDescription = resources.GetString("lastNameLabel.AccessibleDescription");
            this.lastNameLabel.AccessibleName = resources.GetString("lastNameLabel.AccessibleName");
            this.lastNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lastNameLabel.Anchor")));
            this.lastNameLabel.AutoSize = ((bool)(resources.GetObject("lastNameLabel.AutoSize")));
            this.lastNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.lastNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lastNameLabel.Dock")));
            this.lastNameLabel.Enabled = ((bool)(resources.GetObject("lastNameLabel.Enabled")));
            this.lastNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("lastNameLabel.Font")));
            this.lastNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("lastNameLabel.Image")));
            this.lastNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastNameLabel.ImageAlign")));
            this.lastNameLabel.ImageIndex = ((int)(resources.GetObject("lastNameLabel.ImageIndex")));
            this.lastNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lastNameLabel.ImeMode")));
            this.lastNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("lastNameLabel.Location")));
            this.lastNameLabel.Name = "lastNameLabel";
            this.lastNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lastNameLabel.RightToLeft")));
            this.lastNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("lastNameLabel.Size")));
            this.lastNameLabel.TabIndex = ((int)(resources.GetObject("lastNameLabel.TabIndex")));
            this.lastNameLabel.Text = resources.GetString("lastNameLabel.Text");
            this.lastNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastNameLabel.TextAlign")));
            this.lastNameLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.lastNameLabel, resources.GetString("lastNameLabel.ToolTip"));
            this.lastNameLabel.Trimming = System.Drawing.StringTrimming.None;
            this.lastNameLabel.UseMnemonic = false;
            this.lastNameLabel.Visible = ((bool)(resources.GetObject("lastNameLabel.Visible")));
            // 
            // countryLabel
            // 
            this.countryLabel.AccessibleDescription = resources.GetString("countryLabel.AccessibleDescription");
            this.countryLabel.AccessibleName = resources.GetString("countryLabel.AccessibleName");
            this.countryLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("countryLabel.Anchor")));
            this.countryLabel.AutoSize = ((bool)(resources.GetObject("countryLabel.AutoSize")));
            this.countryLabel.BackColor = System.Drawing.Color.Transparent;
            this.countryLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("countryLabel.Dock")));
            this.countryLabel.Enabled = ((bool)(resources.GetObject("countryLabel.Enabled")));
            this.countryLabel.Font = ((System.Drawing.Font)(resources.GetObject("countryLabel.Font")));
            this.countryLabel.Image = ((System.Drawing.Image)(resources.GetObject("countryLabel.Image")));
            this.countryLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("countryLabel.ImageAlign")));
            this.countryLabel.ImageIndex = ((int)(resources.GetObject("countryLabel.ImageIndex")));
            this.countryLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("countryLabel.ImeMode")));
            this.countryLabel.Location = ((System.Drawing.Point)(resources.GetObject("countryLabel.Location")));
            this.countryLabel.Name = "countryLabel";
            this.countryLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("countryLabel.RightToLeft")));
            this.countryLabel.Size = ((System.Drawing.Size)(resources.GetObject("countryLabel.Size")));
            this.countryLabel.TabIndex = ((int)(resources.GetObject("countryLabel.TabIndex")));
            this.countryLabel.Text = resources.GetString("countryLabel.Text");
            this.countryLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("countryLabel.TextAlign")));
            this.countryLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.countryLabel, resources.GetString("countryLabel.ToolTip"));
            this.countryLabel.Trimming = System.Drawing.StringTrimming.None;
            this.countryLabel.UseMnemonic = false;
            this.countryLabel.Visible = ((bool)(resources.GetObject("countryLabel.Visible")));
            // 
            // firstNameText
            // 
            this.firstNameText.AccessibleDescription = resources.GetString("firstNameText.AccessibleDescription");
            this.firstNameText.AccessibleName = resources.GetString("firstNameText.AccessibleName");
            this.firstNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("firstNameText.Anchor")));
            this.firstNameText.AutoSize = ((bool)(resources.GetObject("firstNameText.AutoSize")));
            this.firstNameText.BackColor = System.Drawing.Color.Transparent;
            this.firstNameText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("firstNameText.Dock")));
            this.firstNameText.Enabled = ((bool)(resources.GetObject("firstNameText.Enabled")));
            this.firstNameText.Font = ((System.Drawing.Font)(resources.GetObject("firstNameText.Font")));
            this.firstNameText.Image = ((System.Drawing.Image)(resources.GetObject("firstNameText.Image")));
            this.firstNameText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("firstNameText.ImageAlign")));
            this.firstNameText.ImageIndex = ((int)(resources.GetObject("firstNameText.ImageIndex")));
            this.firstNameText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("firstNameText.ImeMode")));
            this.firstNameText.Location = ((System.Drawing.Point)(resources.GetObject("firstNameText.Location")));
            this.firstNameText.Name = "firstNameText";
            this.firstNameText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("firstNameText.RightToLeft")));
            this.firstNameText.Size = ((System.Drawing.Size)(resources.GetObject("firstNameText.Size")));
            this.firstNameText.TabIndex = ((int)(resources.GetObject("firstNameText.TabIndex")));
            this.firstNameText.Text = resources.GetString("firstNameText.Text");
            this.firstNameText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("firstNameText.TextAlign")));
            this.firstNameText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.firstNameText, resources.GetString("firstNameText.ToolTip"));
            this.firstNameText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.firstNameText.UseMnemonic = false;
            this.firstNameText.Visible = ((bool)(resources.GetObject("firstNameText.Visible")));
            // 
            // lastNameText
            // 
            this.lastNameText.AccessibleDescription = resources.GetString("lastNameText.AccessibleDescription");
            this.lastNameText.AccessibleName = resources.GetString("lastNameText.AccessibleName");
            this.lastNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lastNameText.Anchor")));
            this.lastNameText.AutoSize = ((bool)(resources.GetObject("lastNameText.AutoSize")));
            this.lastNameText.BackColor = System.Drawing.Color.Transparent;
            this.lastNameText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lastNameText.Dock")));
            this.lastNameText.Enabled = ((bool)(resources.GetObject("lastNameText.Enabled")));
            this.lastNameText.Font = ((System.Drawing.Font)(resources.GetObject("lastNameText.Font")));
            this.lastNameText.Image = ((System.Drawing.Image)(resources.GetObject("lastNameText.Image")));
            this.lastNameText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastNameText.ImageAlign")));
            this.lastNameText.ImageIndex = ((int)(resources.GetObject("lastNameText.ImageIndex")));
            this.lastNameText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lastNameText.ImeMode")));
            this.lastNameText.Location = ((System.Drawing.Point)(resources.GetObject("lastNameText.Location")));
            this.lastNameText.Name = "lastNameText";
            this.lastNameText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lastNameText.RightToLeft")));
            this.lastNameText.Size = ((System.Drawing.Size)(resources.GetObject("lastNameText.Size")));
            this.lastNameText.TabIndex = ((int)(resources.GetObject("lastNameText.TabIndex")));
            this.lastNameText.Text = resources.GetString("lastNameText.Text");
            this.lastNameText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastNameText.TextAlign")));
            this.lastNameText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.lastNameText, resources.GetString("lastNameText.ToolTip"));
            this.lastNameText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.lastNameText.UseMnemonic = false;
            this.lastNameText.Visible = ((bool)(resources.GetObject("lastNameText.Visible")));
            // 
            // nicknameLabel
            // 
            this.nicknameLabel.AccessibleDescription = resources.GetString("nicknameLabel.AccessibleDescription");
            this.nicknameLabel.AccessibleName = resources.GetString("nicknameLabel.AccessibleName");
            this.nicknameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nicknameLabel.Anchor")));
            this.nicknameLabel.AutoSize = ((bool)(resources.GetObject("nicknameLabel.AutoSize")));
            this.nicknameLabel.BackColor = System.Drawing.Color.Transparent;
            this.nicknameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nicknameLabel.Dock")));
            this.nicknameLabel.Enabled = ((bool)(resources.GetObject("nicknameLabel.Enabled")));
            this.nicknameLabel.Font = ((System.Drawing.Font)(resources.GetObject("nicknameLabel.Font")));
            this.nicknameLabel.Image = ((System.Drawing.Image)(resources.GetObject("nicknameLabel.Image")));
            this.nicknameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nicknameLabel.ImageAlign")));
            this.nicknameLabel.ImageIndex = ((int)(resources.GetObject("nicknameLabel.ImageIndex")));
            this.nicknameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nicknameLabel.ImeMode")));
            this.nicknameLabel.Location = ((System.Drawing.Point)(resources.GetObject("nicknameLabel.Location")));
            this.nicknameLabel.Name = "nicknameLabel";
            this.nicknameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nicknameLabel.RightToLeft")));
            this.nicknameLabel.Size = ((System.Drawing.Size)(resources.GetObject("nicknameLabel.Size")));
            this.nicknameLabel.TabIndex = ((int)(resources.GetObject("nicknameLabel.TabIndex")));
            this.nicknameLabel.Text = resources.GetString("nicknameLabel.Text");
            this.nicknameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nicknameLabel.TextAlign")));
            this.nicknameLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.nicknameLabel, resources.GetString("nicknameLabel.ToolTip"));
            this.nicknameLabel.Trimming = System.Drawing.StringTrimming.None;
            this.nicknameLabel.UseMnemonic = false;
            this.nicknameLabel.Visible = ((bool)(resources.GetObject("nicknameLabel.Visible")));
            // 
            // statisticsGroup
            // 
            this.statisticsGroup.AccessibleDescription = resources.GetString("statisticsGroup.AccessibleDescription");
            this.statisticsGroup.AccessibleName = resources.GetString("statisticsGroup.AccessibleName");
            this.statisticsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statisticsGroup.Anchor")));
            this.statisticsGroup.BackColor = System.Drawing.Color.Transparent;
            this.statisticsGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statisticsGroup.BackgroundImage")));
            this.statisticsGroup.Controls.Add(this.endText);
            this.statisticsGroup.Controls.Add(this.endLabel);
            this.statisticsGroup.Controls.Add(this.beginText);
            this.statisticsGroup.Controls.Add(this.beginLabel);
            this.statisticsGroup.Controls.Add(this.photosText);
            this.statisticsGroup.Controls.Add(this.eventsText);
            this.statisticsGroup.Controls.Add(this.photosLabel);
            this.statisticsGroup.Controls.Add(this.eventsLabel);
            this.statisticsGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statisticsGroup.Dock")));
            this.statisticsGroup.Enabled = ((bool)(resources.GetObject("statisticsGroup.Enabled")));
            this.statisticsGroup.Font = ((System.Drawing.Font)(resources.GetObject("statisticsGroup.Font")));
            this.statisticsGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statisticsGroup.ImeMode")));
            this.statisticsGroup.Location = ((System.Drawing.Point)(resources.GetObject("statisticsGroup.Location")));
            this.statisticsGroup.Name = "statisticsGroup";
            this.statisticsGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statisticsGroup.RightToLeft")));
            this.statisticsGroup.Size = ((System.Drawing.Size)(resources.GetObject("statisticsGroup.Size")));
            this.statisticsGroup.TabIndex = ((int)(resources.GetObject("statisticsGroup.TabIndex")));
            this.statisticsGroup.TabStop = false;
            this.statisticsGroup.Text = resources.GetString("statisticsGroup.Text");
            this.toolTip.SetToolTip(this.statisticsGroup, resources.GetString("statisticsGroup.ToolTip"));
            this.statisticsGroup.Visible = ((bool)(resources.GetObject("statisticsGroup.Visible")));
            // 
            // endText
            // 
            this.endText.AccessibleDescription = resources.GetString("endText.AccessibleDescription");
            this.endText.AccessibleName = resources.GetString("endText.AccessibleName");
            this.endText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("endText.Anchor")));
            this.endText.AutoSize = ((bool)(resources.GetObject("endText.AutoSize")));
            this.endText.BackColor = System.Drawing.Color.Transparent;
            this.endText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("endText.Dock")));
            this.endText.Enabled = ((bool)(resources.GetObject("endText.Enabled")));
            this.endText.Font = ((System.Drawing.Font)(resources.GetObject("endText.Font")));
            this.endText.Image = ((System.Drawing.Image)(resources.GetObject("endText.Image")));
            this.endText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("endText.ImageAlign")));
            this.endText.ImageIndex = ((int)(resources.GetObject("endText.ImageIndex")));
            this.endText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("endText.ImeMode")));
            this.endText.Location = ((System.Drawing.Point)(resources.GetObject("endText.Location")));
            this.endText.Name = "endText";
            this.endText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("endText.RightToLeft")));
            this.endText.Size = ((System.Drawing.Size)(resources.GetObject("endText.Size")));
            this.endText.TabIndex = ((int)(resources.GetObject("endText.TabIndex")));
            this.endText.Text = resources.GetString("endText.Text");
            this.endText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("endText.TextAlign")));
            this.endText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.endText, resources.GetString("endText.ToolTip"));
            this.endText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.endText.UseMnemonic = false;
            this.endText.Visible = ((bool)(resources.GetObject("endText.Visible")));
            // 
            // endLabel
            // 
            this.endLabel.AccessibleDescription = resources.GetString("endLabel.AccessibleDescription");
            this.endLabel.AccessibleName = resources.GetString("endLabel.AccessibleName");
            this.endLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("endLabel.Anchor")));
            this.endLabel.AutoSize = ((bool)(resources.GetObject("endLabel.AutoSize")));
            this.endLabel.BackColor = System.Drawing.Color.Transparent;
            this.endLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("endLabel.Dock")));
            this.endLabel.Enabled = ((bool)(resources.GetObject("endLabel.Enabled")));
            this.endLabel.Font = ((System.Drawing.Font)(resources.GetObject("endLabel.Font")));
            this.endLabel.Image = ((System.Drawing.Image)(resources.GetObject("endLabel.Image")));
            this.endLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("endLabel.ImageAlign")));
            this.endLabel.ImageIndex = ((int)(resources.GetObject("endLabel.ImageIndex")));
            this.endLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("endLabel.ImeMode")));
            this.endLabel.Location = ((System.Drawing.Point)(resources.GetObject("endLabel.Location")));
            this.endLabel.Name = "endLabel";
            this.endLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("endLabel.RightToLeft")));
            this.endLabel.Size = ((System.Drawing.Size)(resources.GetObject("endLabel.Size")));
            this.endLabel.TabIndex = ((int)(resources.GetObject("endLabel.TabIndex")));
            this.endLabel.Text = resources.GetString("endLabel.Text");
            this.endLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("endLabel.TextAlign")));
            this.endLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.endLabel, resources.GetString("endLabel.ToolTip"));
            this.endLabel.Trimming = System.Drawing.StringTrimming.None;
            this.endLabel.UseMnemonic = false;
            this.endLabel.Visible = ((bool)(resources.GetObject("endLabel.Visible")));
            // 
            // beginText
            // 
            this.beginText.AccessibleDescription = resources.GetString("beginText.AccessibleDescription");
            this.beginText.AccessibleName = resources.GetString("beginText.AccessibleName");
            this.beginText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("beginText.Anchor")));
            this.beginText.AutoSize = ((bool)(resources.GetObject("beginText.AutoSize")));
            this.beginText.BackColor = System.Drawing.Color.Transparent;
            this.beginText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("beginText.Dock")));
            this.beginText.Enabled = ((bool)(resources.GetObject("beginText.Enabled")));
            this.beginText.Font = ((System.Drawing.Font)(resources.GetObject("beginText.Font")));
            this.beginText.Image = ((System.Drawing.Image)(resources.GetObject("beginText.Image")));
            this.beginText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("beginText.ImageAlign")));
            this.beginText.ImageIndex = ((int)(resources.GetObject("beginText.ImageIndex")));
            this.beginText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("beginText.ImeMode")));
            this.beginText.Location = ((System.Drawing.Point)(resources.GetObject("beginText.Location")));
            this.beginText.Name = "beginText";
            this.beginText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("beginText.RightToLeft")));
            this.beginText.Size = ((System.Drawing.Size)(resources.GetObject("beginText.Size")));
            this.beginText.TabIndex = ((int)(resources.GetObject("beginText.TabIndex")));
            this.beginText.Text = resources.GetString("beginText.Text");
            this.beginText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("beginText.TextAlign")));
            this.beginText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.beginText, resources.GetString("beginText.ToolTip"));
            this.beginText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.beginText.UseMnemonic = false;
            this.beginText.Visible = ((bool)(resources.GetObject("beginText.Visible")));
            // 
            // beginLabel
            // 
            this.beginLabel.AccessibleDescription = resources.GetString("beginLabel.AccessibleDescription");
            this.beginLabel.AccessibleName = resources.GetString("beginLabel.AccessibleName");
            this.beginLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("beginLabel.Anchor")));
            this.beginLabel.AutoSize = ((bool)(resources.GetObject("beginLabel.AutoSize")));
            this.beginLabel.BackColor = System.Drawing.Color.Transparent;
            this.beginLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("beginLabel.Dock")));
            this.beginLabel.Enabled = ((bool)(resources.GetObject("beginLabel.Enabled")));
            this.beginLabel.Font = ((System.Drawing.Font)(resources.GetObject("beginLabel.Font")));
            this.beginLabel.Image = ((System.Drawing.Image)(resources.GetObject("beginLabel.Image")));
            this.beginLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("beginLabel.ImageAlign")));
            this.beginLabel.ImageIndex = ((int)(resources.GetObject("beginLabel.ImageIndex")));
            this.beginLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("beginLabel.ImeMode")));
            this.beginLabel.Location = ((System.Drawing.Point)(resources.GetObject("beginLabel.Location")));
            this.beginLabel.Name = "beginLabel";
            this.beginLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("beginLabel.RightToLeft")));
            this.beginLabel.Size = ((System.Drawing.Size)(resources.GetObject("beginLabel.Size")));
            this.beginLabel.TabIndex = ((int)(resources.GetObject("beginLabel.TabIndex")));
            this.beginLabel.Text = resources.GetString("beginLabel.Text");
            this.beginLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("beginLabel.TextAlign")));
            this.beginLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.beginLabel, resources.GetString("beginLabel.ToolTip"));
            this.beginLabel.Trimming = System.Drawing.StringTrimming.None;
            this.beginLabel.UseMnemonic = false;
            this.beginLabel.Visible = ((bool)(resources.GetObject("beginLabel.Visible")));
            // 
            // photosText
            // 
            this.photosText.AccessibleDescription = resources.GetString("photosText.AccessibleDescription");
            this.photosText.AccessibleName = resources.GetString("photosText.AccessibleName");
            this.photosText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("photosText.Anchor")));
            this.photosText.AutoSize = ((bool)(resources.GetObject("photosText.AutoSize")));
            this.photosText.BackColor = System.Drawing.Color.Transparent;
            this.photosText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("photosText.Dock")));
            this.photosText.Enabled = ((bool)(resources.GetObject("photosText.Enabled")));
            this.photosText.Font = ((System.Drawing.Font)(resources.GetObject("photosText.Font")));
            this.photosText.Image = ((System.Drawing.Image)(resources.GetObject("photosText.Image")));
            this.photosText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("photosText.ImageAlign")));
            this.photosText.ImageIndex = ((int)(resources.GetObject("photosText.ImageIndex")));
            this.photosText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("photosText.ImeMode")));
            this.photosText.Location = ((System.Drawing.Point)(resources.GetObject("photosText.Location")));
            this.photosText.Name = "photosText";
            this.photosText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("photosText.RightToLeft")));
            this.photosText.Size = ((System.Drawing.Size)(resources.GetObject("photosText.Size")));
            this.photosText.TabIndex = ((int)(resources.GetObject("photosText.TabIndex")));
            this.photosText.Text = resources.GetString("photosText.Text");
            this.photosText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("photosText.TextAlign")));
            this.photosText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.photosText, resources.GetString("photosText.ToolTip"));
            this.photosText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.photosText.UseMnemonic = false;
            this.photosText.Visible = ((bool)(resources.GetObject("photosText.Visible")));
            // 
            // eventsText
            // 
            this.eventsText.AccessibleDescription = resources.GetString("eventsText.AccessibleDescription");
            this.eventsText.AccessibleName = resources.GetString("eventsText.AccessibleName");
            this.eventsText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("eventsText.Anchor")));
            this.eventsText.AutoSize = ((bool)(resources.GetObject("eventsText.AutoSize")));
            this.eventsText.BackColor = System.Drawing.Color.Transparent;
            this.eventsText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("eventsText.Dock")));
            this.eventsText.Enabled = ((bool)(resources.GetObject("eventsText.Enabled")));
            this.eventsText.Font = ((System.Drawing.Font)(resources.GetObject("eventsText.Font")));
            this.eventsText.Image = ((System.Drawing.Image)(resources.GetObject("eventsText.Image")));
            this.eventsText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("eventsText.ImageAlign")));
            this.eventsText.ImageIndex = ((int)(resources.GetObject("eventsText.ImageIndex")));
            this.eventsText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("eventsText.ImeMode")));
            this.eventsText.Location = ((System.Drawing.Point)(resources.GetObject("eventsText.Location")));
            this.eventsText.Name = "eventsText";
            this.eventsText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("eventsText.RightToLeft")));
            this.eventsText.Size = ((System.Drawing.Size)(resources.GetObject("eventsText.Size")));
            this.eventsText.TabIndex = ((int)(resources.GetObject("eventsText.TabIndex")));
            this.eventsText.Text = resources.GetString("eventsText.Text");
            this.eventsText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("eventsText.TextAlign")));
            this.eventsText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.eventsText, resources.GetString("eventsText.ToolTip"));
            this.eventsText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.eventsText.UseMnemonic = false;
            this.eventsText.Visible = ((bool)(resources.GetObject("eventsText.Visible")));
            // 
            // photosLabel
            // 
            this.photosLabel.AccessibleDescription = resources.GetString("photosLabel.AccessibleDescription");
            this.photosLabel.AccessibleName = resources.GetString("photosLabel.AccessibleName");
            this.photosLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("photosLabel.Anchor")));
            this.photosLabel.AutoSize = ((bool)(resources.GetObject("photosLabel.AutoSize")));
            this.photosLabel.BackColor = System.Drawing.Color.Transparent;
            this.photosLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("photosLabel.Dock")));
            this.photosLabel.Enabled = ((bool)(resources.GetObject("photosLabel.Enabled")));
            this.photosLabel.Font = ((System.Drawing.Font)(resources.GetObject("photosLabel.Font")));
            this.photosLabel.Image = ((System.Drawing.Image)(resources.GetObject("photosLabel.Image")));
            this.photosLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("photosLabel.ImageAlign")));
            this.photosLabel.ImageIndex = ((int)(resources.GetObject("photosLabel.ImageIndex")));
            this.photosLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("photosLabel.ImeMode")));
            this.photosLabel.Location = ((System.Drawing.Point)(resources.GetObject("photosLabel.Location")));
            this.photosLabel.Name = "photosLabel";
            this.photosLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("photosLabel.RightToLeft")));
            this.photosLabel.Size = ((System.Drawing.Size)(resources.GetObject("photosLabel.Size")));
            this.photosLabel.TabIndex = ((int)(resources.GetObject("photosLabel.TabIndex")));
            this.photosLabel.Text = resources.GetString("photosLabel.Text");
            this.photosLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("photosLabel.TextAlign")));
            this.photosLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.photosLabel, resources.GetString("photosLabel.ToolTip"));
            this.photosLabel.Trimming = System.Drawing.StringTrimming.None;
            this.photosLabel.UseMnemonic = false;
            this.photosLabel.Visible = ((bool)(resources.GetObject("photosLabel.Visible")));
            // 
            // eventsLabel
            // 
            this.eventsLabel.AccessibleDescription = resources.GetString("eventsLabel.AccessibleDescription");
            this.eventsLabel.AccessibleName = resources.GetString("eventsLabel.AccessibleName");
            this.eventsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("eventsLabel.Anchor")));
            this.eventsLabel.AutoSize = ((bool)(resources.GetObject("eventsLabel.AutoSize")));
            this.eventsLabel.BackColor = System.Drawing.Color.Transparent;
            this.eventsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("eventsLabel.Dock")));
            this.eventsLabel.Enabled = ((bool)(resources.GetObject("eventsLabel.Enabled")));
            this.eventsLabel.Font = ((System.Drawing.Font)(resources.GetObject("eventsLabel.Font")));
            this.eventsLabel.Image = ((System.Drawing.Image)(resources.GetObject("eventsLabel.Image")));
            this.eventsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("eventsLabel.ImageAlign")));
            this.eventsLabel.ImageIndex = ((int)(resources.GetObject("eventsLabel.ImageIndex")));
            this.eventsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("eventsLabel.ImeMode")));
            this.eventsLabel.Location = ((System.Drawing.Point)(resources.GetObject("eventsLabel.Location")));
            this.eventsLabel.Name = "eventsLabel";
            this.eventsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("eventsLabel.RightToLeft")));
            this.eventsLabel.Size = ((System.Drawing.Size)(resources.GetObject("eventsLabel.Size")));
            this.eventsLabel.TabIndex = ((int)(resources.GetObject("eventsLabel.TabIndex")));
            this.eventsLabel.Text = resources.GetString("eventsLabel.Text");
            this.eventsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("eventsLabel.TextAlign")));
            this.eventsLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.eventsLabel, resources.GetString("eventsLabel.ToolTip"));
            this.eventsLabel.Trimming = System.Drawing.StringTrimming.None;
            this.eventsLabel.UseMnemonic = false;
            this.eventsLabel.Visible = ((bool)(resources.GetObject("eventsLabel.Visible")));
            // 
            // chatsGroup
            // 
            this.chatsGroup.AccessibleDescription = resources.GetString("chatsGroup.AccessibleDescription");
            this.chatsGroup.AccessibleName = resources.GetString("chatsGroup.AccessibleName");
            this.chatsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chatsGroup.Anchor")));
            this.chatsGroup.BackColor = System.Drawing.Color.Transparent;
            this.chatsGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chatsGroup.BackgroundImage")));
            this.chatsGroup.Controls.Add(this.chatHistoryLink);
            this.chatsGroup.Controls.Add(this.lastChatText);
            this.chatsGroup.Controls.Add(this.lastChatLabel);
            this.chatsGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chatsGroup.Dock")));
            this.chatsGroup.Enabled = ((bool)(resources.GetObject("chatsGroup.Enabled")));
            this.chatsGroup.Font = ((System.Drawing.Font)(resources.GetObject("chatsGroup.Font")));
            this.chatsGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chatsGroup.ImeMode")));
            this.chatsGroup.Location = ((System.Drawing.Point)(resources.GetObject("chatsGroup.Location")));
            this.chatsGroup.Name = "chatsGroup";
            this.chatsGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chatsGroup.RightToLeft")));
            this.chatsGroup.Size = ((System.Drawing.Size)(resources.GetObject("chatsGroup.Size")));
            this.chatsGroup.TabIndex = ((int)(resources.GetObject("chatsGroup.TabIndex")));
            this.chatsGroup.TabStop = false;
            this.chatsGroup.Text = resources.GetString("chatsGroup.Text");
            this.toolTip.SetToolTip(this.chatsGroup, resources.GetString("chatsGroup.ToolTip"));
            this.chatsGroup.Visible = ((bool)(resources.GetObject("chatsGroup.Visible")));
            // 
            // chatHistoryLink
            // 
            this.chatHistoryLink.AccessibleDescription = resources.GetString("chatHistoryLink.AccessibleDescription");
            this.chatHistoryLink.AccessibleName = resources.GetString("chatHistoryLink.AccessibleName");
            this.chatHistoryLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chatHistoryLink.Anchor")));
            this.chatHistoryLink.AutoSize = ((bool)(resources.GetObject("chatHistoryLink.AutoSize")));
            this.chatHistoryLink.BackColor = System.Drawing.Color.Transparent;
            this.chatHistoryLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chatHistoryLink.Dock")));
            this.chatHistoryLink.Enabled = ((bool)(resources.GetObject("chatHistoryLink.Enabled")));
            this.chatHistoryLink.Font = ((System.Drawing.Font)(resources.GetObject("chatHistoryLink.Font")));
            this.chatHistoryLink.Image = ((System.Drawing.Image)(resources.GetObject("chatHistoryLink.Image")));
            this.chatHistoryLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chatHistoryLink.ImageAlign")));
            this.chatHistoryLink.ImageIndex = ((int)(resources.GetObject("chatHistoryLink.ImageIndex")));
            this.chatHistoryLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chatHistoryLink.ImeMode")));
            this.chatHistoryLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("chatHistoryLink.LinkArea")));
            this.chatHistoryLink.Location = ((System.Drawing.Point)(resources.GetObject("chatHistoryLink.Location")));
            this.chatHistoryLink.Name = "chatHistoryLink";
            this.chatHistoryLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chatHistoryLink.RightToLeft")));
            this.chatHistoryLink.Size = ((System.Drawing.Size)(resources.GetObject("chatHistoryLink.Size")));
            this.chatHistoryLink.TabIndex = ((int)(resources.GetObject("chatHistoryLink.TabIndex")));
            this.chatHistoryLink.TabStop = true;
            this.chatHistoryLink.Text = resources.GetString("chatHistoryLink.Text");
            this.chatHistoryLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chatHistoryLink.TextAlign")));
            this.chatHistoryLink.Tooltip = null;
            this.toolTip.SetToolTip(this.chatHistoryLink, resources.GetString("chatHistoryLink.ToolTip"));
            this.chatHistoryLink.Trimming = false;
            this.chatHistoryLink.UseMnemonic = false;
            this.chatHistoryLink.Visible = ((bool)(resources.GetObject("chatHistoryLink.Visible")));
            this.chatHistoryLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.chatHistoryLink_LinkClicked);
            // 
            // lastChatText
            // 
            this.lastChatText.AccessibleDescription = resources.GetString("lastChatText.AccessibleDescription");
            this.lastChatText.AccessibleName = resources.GetString("lastChatText.AccessibleName");
            this.lastChatText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lastChatText.Anchor")));
            this.lastChatText.AutoSize = ((bool)(resources.GetObject("lastChatText.AutoSize")));
            this.lastChatText.BackColor = System.Drawing.Color.Transparent;
            this.lastChatText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lastChatText.Dock")));
            this.lastChatText.Enabled = ((bool)(resources.GetObject("lastChatText.Enabled")));
            this.lastChatText.Font = ((System.Drawing.Font)(resources.GetObject("lastChatText.Font")));
            this.lastChatText.Image = ((System.Drawing.Image)(resources.GetObject("lastChatText.Image")));
            this.lastChatText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastChatText.ImageAlign")));
            this.lastChatText.ImageIndex = ((int)(resources.GetObject("lastChatText.ImageIndex")));
            this.lastChatText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lastChatText.ImeMode")));
            this.lastChatText.Location = ((System.Drawing.Point)(resources.GetObject("lastChatText.Location")));
            this.lastChatText.Name = "lastChatText";
            this.lastChatText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lastChatText.RightToLeft")));
            this.lastChatText.Size = ((System.Drawing.Size)(resources.GetObject("lastChatText.Size")));
            this.lastChatText.TabIndex = ((int)(resources.GetObject("lastChatText.TabIndex")));
            this.lastChatText.Text = resources.GetString("lastChatText.Text");
            this.lastChatText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastChatText.TextAlign")));
            this.lastChatText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.lastChatText, resources.GetString("lastChatText.ToolTip"));
            this.lastChatText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.lastChatText.UseMnemonic = false;
            this.lastChatText.Visible = ((bool)(resources.GetObject("lastChatText.Visible")));
            // 
            // lastChatLabel
            // 
            this.lastChatLabel.AccessibleDescription = resources.GetString("lastChatLabel.AccessibleDescription");
            this.lastChatLabel.AccessibleName = resources.GetString("lastChatLabel.AccessibleName");
            this.lastChatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lastChatLabel.Anchor")));
            this.lastChatLabel.AutoSize = ((bool)(resources.GetObject("lastChatLabel.AutoSize")));
            this.lastChatLabel.BackColor = System.Drawing.Color.Transparent;
            this.lastChatLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lastChatLabel.Dock")));
            this.lastChatLabel.Enabled = ((bool)(resources.GetObject("lastChatLabel.Enabled")));
            this.lastChatLabel.Font = ((System.Drawing.Font)(resources.GetObject("lastChatLabel.Font")));
            this.lastChatLabel.Image = ((System.Drawing.Image)(resources.GetObject("lastChatLabel.Image")));
            this.lastChatLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastChatLabel.ImageAlign")));
            this.lastChatLabel.ImageIndex = ((int)(resources.GetObject("lastChatLabel.ImageIndex")));
            this.lastChatLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lastChatLabel.ImeMode")));
            this.lastChatLabel.Location = ((System.Drawing.Point)(resources.GetObject("lastChatLabel.Location")));
            this.lastChatLabel.Name = "lastChatLabel";
            this.lastChatLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lastChatLabel.RightToLeft")));
            this.lastChatLabel.Size = ((System.Drawing.Size)(resources.GetObject("lastChatLabel.Size")));
            this.lastChatLabel.TabIndex = ((int)(resources.GetObject("lastChatLabel.TabIndex")));
            this.lastChatLabel.Text = resources.GetString("lastChatLabel.Text");
            this.lastChatLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lastChatLabel.TextAlign")));
            this.lastChatLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.lastChatLabel, resources.GetString("lastChatLabel.ToolTip"));
            this.lastChatLabel.Trimming = System.Drawing.StringTrimming.None;
            this.lastChatLabel.UseMnemonic = false;
            this.lastChatLabel.Visible = ((bool)(resources.GetObject("lastChatLabel.Visible")));
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = resources.GetString("openFileDialog.Filter");
            this.openFileDialog.Title = resources.GetString("openFileDialog.Title");
            // 
            // AuthorPropertySheet
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.chatsGroup);
            this.Controls.Add(this.statisticsGroup);
            this.Controls.Add(this.profileGroup);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "AuthorPropertySheet";
            this.Priority = ((int)(resources.GetObject("$this.Priority")));
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.profileGroup.ResumeLayout(false);
            this.statisticsGroup.ResumeLayout(false);
            this.chatsGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The history is null for non-contacts and may hold no entries, so both are checked before
        /// it is opened.
        /// </summary>
        private void chatHistoryLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.history != null && this.history.HasHistory)
            {
                this.history.Open();
            }
        }
    }
}
