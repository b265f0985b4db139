/*
 * Shows a read-only summary of an Event in two group boxes: one with name, begin and end dates,
 * visibility, photo count and a list of submission authors, and one with thumbnail and display
 * availability. InitializeComponent builds every control and reads its layout and static texts
 * from this class's resources. Initialize then fills the value labels from an Event and returns
 * whether it did. Match lets a caller test an object before handing it over.
 */
namespace AlmeLor.Client.Controls.PropertySheets
{
    using AlmeLor.Client.Helpers;
    using AlmeLor.PhotoSharing.Data;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Gardatra;
    using Gardatra.Collections;
    using Gardatra.Windows.Forms;
    using Gardatra.Windows.Forms.Themes;

    public class EventPropertySheet : PropertySheetBase
    {
        private ThemeGroupBox infoBox;
        private ThemeLabel nameLabel;
        private ThemeLabel dateLabel;
        private ThemeLabel visibleLabel;
        private ThemeLabel nameText;
        private ThemeLabel visibleText;
        private ThemeLabel thumbnailText;
        private ThemeLabel thumbnailLabel;
        private ThemeGroupBox availabilityBox;
        private ThemeLabel photosText;
        private ThemeLabel downloadedText;
        private ThemeLabel photosLabel;
        private ThemeLabel downloadedLabel;
        private ThemeLabel dateBeginText;
        private ThemeLabel dateEndText;
        private ThemeLabel authorsLabel;
        private ToolTip toolTip;
        private ListBox authorsList;

        public EventPropertySheet() : 
                this(null)
        {
        }
        private IContainer components = null;

        /// <summary>
        /// The sheet joins the given container, if any, before its controls are built.
        /// </summary>
        public EventPropertySheet(IContainer container)
        {
            if ((container != null))
            {
                container.Add(this);
            }
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Uses a plain type test, so null and any other type give false.
        /// </summary>
        public static bool Match(object value)
        {
            return (value is AlmeLor.PhotoSharing.Data.Event);
        }

        /// <summary>
        /// Returns false for a non-Event value and for any exception raised while filling, so a
        /// caller cannot tell those two cases apart.
        /// </summary>
        public override bool Initialize(object value)
        {
            try
            {
                if (Match(value))
                {
                    AlmeLor.PhotoSharing.Data.Event ev = ((AlmeLor.PhotoSharing.Data.Event)(value));
                    this.nameText.Text = ev.Name;
                    this.dateBeginText.Text = String.Format(Messages.Message[ResEvents.BeginDate], ev.Date.Begin);
                    this.dateEndText.Text = String.Format(Messages.Message[ResEvents.EndDate], ev.Date.End);
                    this.visibleText.Text = UIHelper.GetBoolText(ev.Visible);
                    this.photosText.Text = ev.PhotoCount.ToString();
                    bool thumbnail = false;
                    // Each submission adds one author name to the list. The list has Sorted set,
                    // so names appear in alphabetical order, not in submission order.
                    foreach (AlmeLor.PhotoSharing.Data.Submission submission in ev.Submissions)
                    {
                        this.authorsList.Items.Add(ContactListHelper.GetAuthorDisplayName(submission.Author));
                        // Once one submission reports a thumbnail, the flag stays true. An event
                        // with no submissions shows false.
                        if ((thumbnail == false))
                        {
                            thumbnail = thumbnail || submission.IsThumbnailAvailable;
                        }
                    }
                    this.thumbnailText.Text = UIHelper.GetBoolText(thumbnail);
                    PhotoCollection photos = ev.GetPhotos();
                    // Counts the photos whose IsDisplayAvailable is true. For example, 3 such
                    // photos out of 5 gives download = 3 and photos.Count = 5 for the format
                    // string below.
                    int download = 0;
                    foreach (AlmeLor.PhotoSharing.Data.Photo photo in photos)
                    {
                        if (photo.IsDisplayAvailable)
                        {
                            download = (download + 1);
                        }
                    }
                    this.downloadedText.Text = String.Format(Messages.Message[ResEvents.PhotosDownloadCount], download, photos.Count);
                    return true;
                }
                return false;
            }
            catch
            {
                // Labels set before the failure keep their new text.
                return false;
            }
        }

        /// <summary>
        /// Layout is suspended while controls are added and configured, then resumed without an
        /// immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EventPropertySheet));
            this.infoBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.authorsList = new System.Windows.Forms.ListBox();
            this.dateEndText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.visibleText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.dateBeginText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.nameText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.visibleLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.dateLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.authorsLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.nameLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.photosLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.photosText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.availabilityBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.downloadedText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.thumbnailText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.downloadedLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.thumbnailLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.infoBox.SuspendLayout();
            this.availabilityBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoBox
            // 
            this.infoBox.AccessibleDescription = resources.GetString("infoBox.AccessibleDescription");
            this.infoBox.AccessibleName = resources.GetString("infoBox.AccessibleName");
            this.infoBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("infoBox.Anchor")));
            this.infoBox.BackColor = System.Drawing.Color.Transparent;
            this.infoBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("infoBox.BackgroundImage")));
            this.infoBox.Controls.Add(this.authorsList);
            this.infoBox.Controls.Add(this.dateEndText);
            this.infoBox.Controls.Add(this.visibleText);
            this.infoBox.Controls.Add(this.dateBeginText);
            this.infoBox.Controls.Add(this.nameText);
            this.infoBox.Controls.Add(this.visibleLabel);
            this.infoBox.Controls.Add(this.dateLabel);
            this.infoBox.Controls.Add(this.authorsLabel);
            this.infoBox.Controls.Add(this.nameLabel);
            this.infoBox.Controls.Add(this.photosLabel);
            this.infoBox.Controls.Add(this.photosText);
            this.infoBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("infoBox.Dock")));
            this.infoBox.Enabled = ((bool)(resources.GetObject("infoBox.Enabled")));
            this.infoBox.Font = ((System.Drawing.Font)(resources.GetObject("infoBox.Font")));
            this.infoBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("infoBox.ImeMode")));
            this.infoBox.Location = ((System.Drawing.Point)(resources.GetObject("infoBox.Location")));
            this.infoBox.Name = "infoBox";
            this.infoBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("infoBox.RightToLeft")));
            this.infoBox.Size = ((System.Drawing.Size)(resources.GetObject("infoBox.Size")));
            this.infoBox.TabIndex = ((int)(resources.GetObject("infoBox.TabIndex")));
            this.infoBox.TabStop = false;
            this.infoBox.Text = resources.GetString("infoBox.Text");
            this.toolTip.SetToolTip(this.infoBox, resources.GetString("infoBox.ToolTip"));
            this.infoBox.Visible = ((bool)(resources.GetObject("infoBox.Visible")));
            // 
            // authorsList
            // 
            this.authorsList.AccessibleDescription = resources.GetString("authorsList.AccessibleDescription");
            this.authorsList.AccessibleName = resources.GetString("authorsList.AccessibleName");
            this.authorsList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("authorsList.Anchor")));
            this.authorsList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("authorsList.BackgroundImage")));
            this.authorsList.ColumnWidth = ((int)(resources.GetObject("authorsList.ColumnWidth")));
            this.authorsList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("authorsList.Dock")));
            this.authorsList.Enabled = ((bool)(resources.GetObject("authorsList.Enabled")));
            this.authorsList.Font = ((System.Drawing.Font)(resources.GetObject("authorsList.Font")));
            this.authorsList.HorizontalExtent = ((int)(resources.GetObject("authorsList.HorizontalExtent")));
            this.authorsList.HorizontalScrollbar = ((bool)(resources.GetObject("authorsList.HorizontalScrollbar")));
            this.authorsList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("authorsList.ImeMode")));
            this.authorsList.IntegralHeight = ((bool)(resources.GetObject("authorsList.IntegralHeight")));
            this.authorsList.ItemHeight = ((int)(resources.GetObject("authorsList.ItemHeight")));
            this.authorsList.Location = ((System.Drawing.Point)(resources.GetObject("authorsList.Location")));
            this.authorsList.Name = "authorsList";
            this.authorsList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("authorsList.RightToLeft")));
            this.authorsList.ScrollAlwaysVisible = ((bool)(resources.GetObject("authorsList.ScrollAlwaysVisible")));
            this.authorsList.Size = ((System.Drawing.Size)(resources.GetObject("authorsList.Size")));
            this.authorsList.Sorted = true;
            this.authorsList.TabIndex = ((int)(resources.GetObject("authorsList.TabIndex")));
            this.toolTip.SetToolTip(this.authorsList, resources.GetString("authorsList.ToolTip"));
            this.authorsList.Visible = ((bool)(resources.GetObject("authorsList.Visible")));
            // 
            // dateEndText
            // 
            this.dateEndText.AccessibleDescription = resources.GetString("dateEndText.AccessibleDescription");
            this.dateEndText.AccessibleName = resources.GetString("dateEndText.AccessibleName");
            this.dateEndText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dateEndText.Anchor")));
            this.dateEndText.AutoSize = ((bool)(resources.GetObject("dateEndText.AutoSize")));
            this.dateEndText.BackColor = System.Drawing.Color.Transparent;
            this.dateEndText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateEndText.Dock")));
            this.dateEndText.Enabled = ((bool)(resources.GetObject("dateEndText.Enabled")));
            this.dateEndText.Font = ((System.Drawing.Font)(resources.GetObject("dateEndText.Font")));
            this.dateEndText.Image = ((System.Drawing.Image)(resources.GetObject("dateEndText.Image")));
            this.dateEndText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateEndText.ImageAlign")));
            this.dateEndText.ImageIndex = ((int)(resources.GetObject("dateEndText.ImageIndex")));
            this.dateEndText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateEndText.ImeMode")));
            this.dateEndText.Location = ((System.Drawing.Point)(resources.GetObject("dateEndText.Location")));
            this.dateEndText.Name = "dateEndText";
            this.dateEndText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dateEndText.RightToLeft")));
            this.dateEndText.Size = ((System.Drawing.Size)(resources.GetObject("dateEndText.Size")));
            this.dateEndText.TabIndex = ((int)(resources.GetObject("dateEndText.TabIndex")));
            this.dateEndText.Text = resources.GetString("dateEndText.Text");
            this.dateEndText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateEndText.TextAlign")));
            this.dateEndText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.dateEndText, resources.GetString("dateEndText.ToolTip"));
            this.dateEndText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.dateEndText.UseMnemonic = false;
            this.dateEndText.Visible = ((bool)(resources.GetObject("dateEndText.Visible")));
            // 
            // visibleText
            // 
            this.visibleText.AccessibleDescription = resources.GetString("visibleText.AccessibleDescription");
            this.visibleText.AccessibleName = resources.GetString("visibleText.AccessibleName");
            this.visibleText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("visibleText.Anchor")));
            this.visibleText.AutoSize = ((bool)(resources.GetObject("visibleText.AutoSize")));
            this.visibleText.BackColor = System.Drawing.Color.Transparent;
            this.visibleText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("visibleText.Dock")));
            this.visibleText.Enabled = ((bool)(resources.GetObject("visibleText.Enabled")));
            this.visibleText.Font = ((System.Drawing.Font)(resources.GetObject("visibleText.Font")));
            this.visibleText.Image = ((System.Drawing.Image)(resources.GetObject("visibleText.Image")));
            this.visibleText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("visibleText.ImageAlign")));
            this.visibleText.ImageIndex = ((int)(resources.GetObject("visibleText.ImageIndex")));
            this.visibleText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("visibleText.ImeMode")));
            this.visibleText.Location = ((System.Drawing.Point)(resources.GetObject("visibleText.Location")));
            this.visibleText.Name = "visibleText";
            this.visibleText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("visibleText.RightToLeft")));
            this.visibleText.Size = ((System.Drawing.Size)(resources.GetObject("visibleText.Size")));
            this.visibleText.TabIndex = ((int)(resources.GetObject("visibleText.TabIndex")));
            this.visibleText.Text = resources.GetString("visibleText.Text");
            this.visibleText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("visibleText.TextAlign")));
            this.visibleText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.visibleText, resources.GetString("visibleText.ToolTip"));
            this.visibleText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.visibleText.UseMnemonic = false;
            this.visibleText.Visible = ((bool)(resources.GetObject("visibleText.Visible")));
            // 
            // dateBeginText
            // 
            this.dateBeginText.AccessibleDescription = resources.GetString("dateBeginText.AccessibleDescription");
            this.dateBeginText.AccessibleName = resources.GetString("dateBeginText.AccessibleName");
            this.dateBeginText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dateBeginText.Anchor")));
            this.dateBeginText.AutoSize = ((bool)(resources.GetObject("dateBeginText.AutoSize")));
            this.dateBeginText.BackColor = System.Drawing.Color.Transparent;
            this.dateBeginText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateBeginText.Dock")));
            this.dateBeginText.Enabled = ((bool)(resources.GetObject("dateBeginText.Enabled")));
            this.dateBeginText.Font = ((System.Drawing.Font)(resources.GetObject("dateBeginText.Font")));
            this.dateBeginText.Image = ((System.Drawing.Image)(resources.GetObject("dateBeginText.Image")));
            this.dateBeginText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateBeginText.ImageAlign")));
            this.dateBeginText.ImageIndex = ((int)(resources.GetObject("dateBeginText.ImageIndex")));
            this.dateBeginText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateBeginText.ImeMode")));
            this.dateBeginText.Location = ((System.Drawing.Point)(resources.GetObject("dateBeginText.Location")));
            this.dateBeginText.Name = "dateBeginText";
            this.dateBeginText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dateBeginText.RightToLeft")));
            this.dateBeginText.Size = ((System.Drawing.Size)(resources.GetObject("dateBeginText.Size")));
            this.dateBeginText.TabIndex = ((int)(resources.GetObject("dateBeginText.TabIndex")));
            this.dateBeginText.Text = resources.GetString("dateBeginText.Text");
            this.dateBeginText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateBeginText.TextAlign")));
            this.dateBeginText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.dateBeginText, resources.GetString("dateBeginText.ToolTip"));
            this.dateBeginText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.dateBeginText.UseMnemonic = false;
            this.dateBeginText.Visible = ((bool)(resources.GetObject("dateBeginText.Visible")));
            // 
            // nameText
            // 
            this.nameText.AccessibleDescription = resources.GetString("nameText.AccessibleDescription");
            this.nameText.AccessibleName = resources.GetString("nameText.AccessibleName");
            this.nameText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nameText.Anchor")));
            this.nameText.AutoSize = ((bool)(resources.GetObject("nameText.AutoSize")));
            this.nameText.BackColor = System.Drawing.Color.Transparent;
            this.nameText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nameText.Dock")));
            this.nameText.Enabled = ((bool)(resources.GetObject("nameText.Enabled")));
            this.nameText.Font = ((System.Drawing.Font)(resources.GetObject("nameText.Font")));
            this.nameText.Image = ((System.Drawing.Image)(resources.GetObject("nameText.Image")));
            this.nameText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nameText.ImageAlign")));
            this.nameText.ImageIndex = ((int)(resources.GetObject("nameText.ImageIndex")));
            this.nameText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nameText.ImeMode")));
            this.nameText.Location = ((System.Drawing.Point)(resources.GetObject("nameText.Location")));
            this.nameText.Name = "nameText";
            this.nameText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nameText.RightToLeft")));
            this.nameText.Size = ((System.Drawing.Size)(resources.GetObject("nameText.Size")));
            this.nameText.TabIndex = ((int)(resources.GetObject("nameText.TabIndex")));
            this.nameText.Text = resources.GetString("nameText.Text");
            this.nameText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nameText.TextAlign")));
            this.nameText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.nameText, resources.GetString("nameText.ToolTip"));
            this.nameText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.nameText.UseMnemonic = false;
            this.nameText.Visible = ((bool)(resources.GetObject("nameText.Visible")));
            // 
            // visibleLabel
            // 
            this.visibleLabel.AccessibleDescription = resources.GetString("visibleLabel.AccessibleDescription");
            this.visibleLabel.AccessibleName = resources.GetString("visibleLabel.AccessibleName");
            this.visibleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("visibleLabel.Anchor")));
            this.visibleLabel.AutoSize = ((bool)(resources.GetObject("visibleLabel.AutoSize")));
            this.visibleLabel.BackColor = System.Drawing.Color.Transparent;
            this.visibleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("visibleLabel.Dock")));
            this.visibleLabel.Enabled = ((bool)(resources.GetObject("visibleLabel.Enabled")));
            this.visibleLabel.Font = ((System.Drawing.Font)(resources.GetObject("visibleLabel.Font")));
            this.visibleLabel.Image = ((System.Drawing.Image)(resources.GetObject("visibleLabel.Image")));
            this.visibleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("visibleLabel.ImageAlign")));
            this.visibleLabel.ImageIndex = ((int)(resources.GetObject("visibleLabel.ImageIndex")));
            this.visibleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("visibleLabel.ImeMode")));
            this.visibleLabel.Location = ((System.Drawing.Point)(resources.GetObject("visibleLabel.Location")));
            this.visibleLabel.Name = "visibleLabel";
            this.visibleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("visibleLabel.RightToLeft")));
            this.visibleLabel.Size = ((System.Drawing.Size)(resources.GetObject("visibleLabel.Size")));
            this.visibleLabel.TabIndex = ((int)(resources.GetObject("visibleLabel.TabIndex")));
            this.visibleLabel.Text = resources.GetString("visibleLabel.Text");
            this.visibleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("visibleLabel.TextAlign")));
            this.visibleLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.visibleLabel, resources.GetString("visibleLabel.ToolTip"));
            this.visibleLabel.Trimming = System.Drawing.StringTrimming.None;
            this.visibleLabel.UseMnemonic = false;
            this.visibleLabel.Visible = ((bool)(resources.GetObject("visibleLabel.Visible")));
            // 
            // dateLabel
            // 
            this.dateLabel.AccessibleDescription = resources.GetString("dateLabel.AccessibleDescription");
            this.dateLabel.AccessibleName = resources.GetString("dateLabel.AccessibleName");
            this.dateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dateLabel.Anchor")));
            this.dateLabel.AutoSize = ((bool)(resources.GetObject("dateLabel.AutoSize")));
            this.dateLabel.BackColor = System.Drawing.Color.Transparent;
            this.dateLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateLabel.Dock")));
            this.dateLabel.Enabled = ((bool)(resources.GetObject("dateLabel.Enabled")));
            this.dateLabel.Font = ((System.Drawing.Font)(resources.GetObject("dateLabel.Font")));
            this.dateLabel.Image = ((System.Drawing.Image)(resources.GetObject("dateLabel.Image")));
            this.dateLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateLabel.ImageAlign")));
            this.dateLabel.ImageIndex = ((int)(resources.GetObject("dateLabel.ImageIndex")));
            this.dateLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateLabel.ImeMode")));
            this.dateLabel.Location = ((System.Drawing.Point)(resources.GetObject("dateLabel.Location")));
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dateLabel.RightToLeft")));
            this.dateLabel.Size = ((System.Drawing.Size)(resources.GetObject("dateLabel.Size")));
            this.dateLabel.TabIndex = ((int)(resources.GetObject("dateLabel.TabIndex")));
            this.dateLabel.Text = resources.GetString("dateLabel.Text");
            this.dateLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateLabel.TextAlign")));
            this.dateLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.dateLabel, resources.GetString("dateLabel.ToolTip"));
            this.dateLabel.Trimming = System.Drawing.StringTrimming.None;
            this.dateLabel.UseMnemonic = false;
            this.dateLabel.Visible = ((bool)(resources.GetObject("dateLabel.Visible")));
            // 
            // authorsLabel
            // 
            this.authorsLabel.AccessibleDescription = resources.GetString("authorsLabel.AccessibleDescription");
            this.authorsLabel.AccessibleName = resources.GetString("authorsLabel.AccessibleName");
            this.authorsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("authorsLabel.Anchor")));
            this.authorsLabel.AutoSize = ((bool)(resources.GetObject("authorsLabel.AutoSize")));
            this.authorsLabel.BackColor = System.Drawing.Color.Transparent;
            this.authorsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("authorsLabel.Dock")));
            this.authorsLabel.Enabled = ((bool)(resources.GetObject("authorsLabel.Enabled")));
            this.authorsLabel.Font = ((System.Drawing.Font)(resources.GetObject("authorsLabel.Font")));
            this.authorsLabel.Image = ((System.Drawing.Image)(resources.GetObject("authorsLabel.Image")));
            this.authorsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("authorsLabel.ImageAlign")));
            this.authorsLabel.ImageIndex = ((int)(resources.GetObject("authorsLabel.ImageIndex")));
            this.authorsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("authorsLabel.ImeMode")));
            this.authorsLabel.Location = ((System.Drawing.Point)(resources.GetObject("authorsLabel.Location")));
            this.authorsLabel.Name = "authorsLabel";
            this.authorsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("authorsLabel.RightToLeft")));
            this.authorsLabel.Size = ((System.Drawing.Size)(resources.GetObject("authorsLabel.Size")));
            this.authorsLabel.TabIndex = ((int)(resources.GetObject("authorsLabel.TabIndex")));
            this.authorsLabel.Text = resources.GetString("authorsLabel.Text");
            this.authorsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("authorsLabel.TextAlign")));
            this.authorsLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.authorsLabel, resources.GetString("authorsLabel.ToolTip"));
            this.authorsLabel.Trimming = System.Drawing.StringTrimming.None;
            this.authorsLabel.UseMnemonic = false;
            this.authorsLabel.Visible = ((bool)(resources.GetObject("authorsLabel.Visible")));
            // 
            // nameLabel
            // 
            this.nameLabel.AccessibleDescription = resources.GetString("nameLabel.AccessibleDescription");
            this.nameLabel.AccessibleName = resources.GetString("nameLabel.AccessibleName");
            this.nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nameLabel.Anchor")));
            this.nameLabel.AutoSize = ((bool)(resources.GetObject("nameLabel.AutoSize")));
            this.nameLabel.BackColor = System.Drawing.Color.Transparent;
            this.nameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nameLabel.Dock")));
            this.nameLabel.Enabled = ((bool)(resources.GetObject("nameLabel.Enabled")));
            this.nameLabel.Font = ((System.Drawing.Font)(resources.GetObject("nameLabel.Font")));
            this.nameLabel.Image = ((System.Drawing.Image)(resources.GetObject("nameLabel.Image")));
            this.nameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nameLabel.ImageAlign")));
            this.nameLabel.ImageIndex = ((int)(resources.GetObject("nameLabel.ImageIndex")));
            this.nameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nameLabel.ImeMode")));
            this.nameLabel.Location = ((System.Drawing.Point)(resources.GetObject("nameLabel.Location")));
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nameLabel.RightToLeft")));
            this.nameLabel.Size = ((System.Drawing.Size)(resources.GetObject("nameLabel.Size")));
            this.nameLabel.TabIndex = ((int)(resources.GetObject("nameLabel.TabIndex")));
            this.nameLabel.Text = resources.GetString("nameLabel.Text");
            this.nameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nameLabel.TextAlign")));
            this.nameLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.nameLabel, resources.GetString("nameLabel.ToolTip"));
            this.nameLabel.Trimming = System.Drawing.StringTrimming.None;
            this.nameLabel.UseMnemonic = false;
            this.nameLabel.Visible = ((bool)(resources.GetObject("nameLabel.Visible")));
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
            // availabilityBox
            // 
            this.availabilityBox.AccessibleDescription = resources.GetString("availabilityBox.AccessibleDescription");
            this.availabilityBox.AccessibleName = resources.GetString("availabilityBox.AccessibleName");
            this.availabilityBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("availabilityBox.Anchor")));
            this.availabilityBox.BackColor = System.Drawing.Color.Transparent;
            this.availabilityBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("availabilityBox.BackgroundImage")));
            this.availabilityBox.Controls.Add(this.downloadedText);
            this.availabilityBox.Controls.Add(this.thumbnailText);
            this.availabilityBox.Controls.Add(this.downloadedLabel);
            this.availabilityBox.Controls.Add(this.thumbnailLabel);
            this.availabilityBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("availabilityBox.Dock")));
            this.availabilityBox.Enabled = ((bool)(resources.GetObject("availabilityBox.Enabled")));
            this.availabilityBox.Font = ((System.Drawing.Font)(resources.GetObject("availabilityBox.Font")));
            this.availabilityBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("availabilityBox.ImeMode")));
            this.availabilityBox.Location = ((System.Drawing.Point)(resources.GetObject("availabilityBox.Location")));
            this.availabilityBox.Name = "availabilityBox";
            this.availabilityBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("availabilityBox.RightToLeft")));
            this.availabilityBox.Size = ((System.Drawing.Size)(resources.GetObject("availabilityBox.Size")));
            this.availabilityBox.TabIndex = ((int)(resources.GetObject("availabilityBox.TabIndex")));
            this.availabilityBox.TabStop = false;
            this.availabilityBox.Text = resources.GetString("availabilityBox.Text");
            this.toolTip.SetToolTip(this.availabilityBox, resources.GetString("availabilityBox.ToolTip"));
            this.availabilityBox.Visible = ((bool)(resources.GetObject("availabilityBox.Visible")));
            // 
            // downloadedText
            // 
            this.downloadedText.AccessibleDescription = resources.GetString("downloadedText.AccessibleDescription");
            this.downloadedText.AccessibleName = resources.GetString("downloadedText.AccessibleName");
            this.downloadedText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("downloadedText.Anchor")));
            this.downloadedText.AutoSize = ((bool)(resources.GetObject("downloadedText.AutoSize")));
            this.downloadedText.BackColor = System.Drawing.Color.Transparent;
            this.downloadedText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("downloadedText.Dock")));
            this.downloadedText.Enabled = ((bool)(resources.GetObject("downloadedText.Enabled")));
            this.downloadedText.Font = ((System.Drawing.Font)(resources.GetObject("downloadedText.Font")));
            this.downloadedText.Image = ((System.Drawing.Image)(resources.GetObject("downloadedText.Image")));
            this.downloadedText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("downloadedText.ImageAlign")));
            this.downloadedText.ImageIndex = ((int)(resources.GetObject("downloadedText.ImageIndex")));
            this.downloadedText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("downloadedText.ImeMode")));
            this.downloadedText.Location = ((System.Drawing.Point)(resources.GetObject("downloadedText.Location")));
            this.downloadedText.Name = "downloadedText";
            this.downloadedText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("downloadedText.RightToLeft")));
            this.downloadedText.Size = ((System.Drawing.Size)(resources.GetObject("downloadedText.Size")));
            this.downloadedText.TabIndex = ((int)(resources.GetObject("downloadedText.TabIndex")));
            this.downloadedText.Text = resources.GetString("downloadedText.Text");
            this.downloadedText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("downloadedText.TextAlign")));
            this.downloadedText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.downloadedText, resources.GetString("downloadedText.ToolTip"));
            this.downloadedText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.downloadedText.UseMnemonic = false;
            this.downloadedText.Visible = ((bool)(resources.GetObject("downloadedText.Visible")));
            // 
            // thumbnailText
            // 
            this.thumbnailText.AccessibleDescription = resources.GetString("thumbnailText.AccessibleDescription");
            this.thumbnailText.AccessibleName = resources.GetString("thumbnailText.AccessibleName");
            this.thumbnailText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("thumbnailText.Anchor")));
            this.thumbnailText.AutoSize = ((bool)(resources.GetObject("thumbnailText.AutoSize")));
            this.thumbnailText.BackColor = System.Drawing.Color.Transparent;
            this.thumbnailText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("thumbnailText.Dock")));
            this.thumbnailText.Enabled = ((bool)(resources.GetObject("thumbnailText.Enabled")));
            this.thumbnailText.Font = ((System.Drawing.Font)(resources.GetObject("thumbnailText.Font")));
            this.thumbnailText.Image = ((System.Drawing.Image)(resources.GetObject("thumbnailText.Image")));
            this.thumbnailText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("thumbnailText.ImageAlign")));
            this.thumbnailText.ImageIndex = ((int)(resources.GetObject("thumbnailText.ImageIndex")));
            this.thumbnailText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("thumbnailText.ImeMode")));
            this.thumbnailText.Location = ((System.Drawing.Point)(resources.GetObject("thumbnailText.Location")));
            this.thumbnailText.Name = "thumbnailText";
            this.thumbnailText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("thumbnailText.RightToLeft")));
            this.thumbnailText.Size = ((System.Drawing.Size)(resources.GetObject("thumbnailText.Size")));
            this.thumbnailText.TabIndex = ((int)(resources.GetObject("thumbnailText.TabIndex")));
            this.thumbnailText.Text = resources.GetString("thumbnailText.Text");
            this.thumbnailText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("thumbnailText.TextAlign")));
            this.thumbnailText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip(this.thumbnailText, resources.GetString("thumbnailText.ToolTip"));
            this.thumbnailText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
            this.thumbnailText.UseMnemonic = false;
            this.thumbnailText.Visible = ((bool)(resources.GetObject("thumbnailText.Visible")));
            // 
            // downloadedLabel
            // 
            this.downloadedLabel.AccessibleDescription = resources.GetString("downloadedLabel.AccessibleDescription");
            this.downloadedLabel.AccessibleName = resources.GetString("downloadedLabel.AccessibleName");
            this.downloadedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("downloadedLabel.Anchor")));
            this.downloadedLabel.AutoSize = ((bool)(resources.GetObject("downloadedLabel.AutoSize")));
            this.downloadedLabel.BackColor = System.Drawing.Color.Transparent;
            this.downloadedLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("downloadedLabel.Dock")));
            this.downloadedLabel.Enabled = ((bool)(resources.GetObject("downloadedLabel.Enabled")));
            this.downloadedLabel.Font = ((System.Drawing.Font)(resources.GetObject("downloadedLabel.Font")));
            this.downloadedLabel.Image = ((System.Drawing.Image)(resources.GetObject("downloadedLabel.Image")));
            this.downloadedLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("downloadedLabel.ImageAlign")));
            this.downloadedLabel.ImageIndex = ((int)(resources.GetObject("downloadedLabel.ImageIndex")));
            this.downloadedLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("downloadedLabel.ImeMode")));
            this.downloadedLabel.Location = ((System.Drawing.Point)(resources.GetObject("downloadedLabel.Location")));
            this.downloadedLabel.Name = "downloadedLabel";
            this.downloadedLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("downloadedLabel.RightToLeft")));
            this.downloadedLabel.Size = ((System.Drawing.Size)(resources.GetObject("downloadedLabel.Size")));
            this.downloadedLabel.TabIndex = ((int)(resources.GetObject("downloadedLabel.TabIndex")));
            this.downloadedLabel.Text = resources.GetString("downloadedLabel.Text");
            this.downloadedLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("downloadedLabel.TextAlign")));
            this.downloadedLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.downloadedLabel, resources.GetString("downloadedLabel.ToolTip"));
            this.downloadedLabel.Trimming = System.Drawing.StringTrimming.None;
            this.downloadedLabel.UseMnemonic = false;
            this.downloadedLabel.Visible = ((bool)(resources.GetObject("downloadedLabel.Visible")));
            // 
            // thumbnailLabel
            // 
            this.thumbnailLabel.AccessibleDescription = resources.GetString("thumbnailLabel.AccessibleDescription");
            this.thumbnailLabel.AccessibleName = resources.GetString("thumbnailLabel.AccessibleName");
            this.thumbnailLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("thumbnailLabel.Anchor")));
            this.thumbnailLabel.AutoSize = ((bool)(resources.GetObject("thumbnailLabel.AutoSize")));
            this.thumbnailLabel.BackColor = System.Drawing.Color.Transparent;
            this.thumbnailLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("thumbnailLabel.Dock")));
            this.thumbnailLabel.Enabled = ((bool)(resources.GetObject("thumbnailLabel.Enabled")));
            this.thumbnailLabel.Font = ((System.Drawing.Font)(resources.GetObject("thumbnailLabel.Font")));
            this.thumbnailLabel.Image = ((System.Drawing.Image)(resources.GetObject("thumbnailLabel.Image")));
            this.thumbnailLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("thumbnailLabel.ImageAlign")));
            this.thumbnailLabel.ImageIndex = ((int)(resources.GetObject("thumbnailLabel.ImageIndex")));
            this.thumbnailLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("thumbnailLabel.ImeMode")));
            this.thumbnailLabel.Location = ((System.Drawing.Point)(resources.GetObject("thumbnailLabel.Location")));
            this.thumbnailLabel.Name = "thumbnailLabel";
            this.thumbnailLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("thumbnailLabel.RightToLeft")));
            this.thumbnailLabel.Size = ((System.Drawing.Size)(resources.GetObject("thumbnailLabel.Size")));
            this.thumbnailLabel.TabIndex = ((int)(resources.GetObject("thumbnailLabel.TabIndex")));
            this.thumbnailLabel.Text = resources.GetString("thumbnailLabel.Text");
            this.thumbnailLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("thumbnailLabel.TextAlign")));
            this.thumbnailLabel.Tooltip = null;
            this.toolTip.SetToolTip(this.thumbnailLabel, resources.GetString("thumbnailLabel.ToolTip"));
            this.thumbnailLabel.Trimming = System.Drawing.StringTrimming.None;
            this.thumbnailLabel.UseMnemonic = false;
            this.thumbnailLabel.Visible = ((bool)(resources.GetObject("thumbnailLabel.Visible")));
            // 
            // $this
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.availabilityBox);
            this.Controls.Add(this.infoBox);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "EventPropertySheet";
            this.Priority = ((int)(resources.GetObject("$this.Priority")));
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Title = resources.GetString("$this.Title");
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.infoBox.ResumeLayout(false);
            this.availabilityBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
