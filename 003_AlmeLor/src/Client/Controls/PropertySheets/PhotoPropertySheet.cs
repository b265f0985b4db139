/*
 * Shows a Photo's event name, author, date and visibility, and whether its thumbnail, display and
 * source images are available. Match decides whether a value is a Photo. Initialize fills the
 * designer-built labels from that photo and sizes the thumbnail group and the sheet to the
 * thumbnail. The constructor must run InitializeComponent first, because that creates the
 * controls.
 */
using System.Drawing;
using System.Windows.Forms;
using Gardatra;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Themes;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls.PropertySheets
{
	#region PhotoPropertySheet
	public class PhotoPropertySheet : Gardatra.Windows.Forms.PropertySheetBase
	{
		private ThemeGroupBox infoBox;
		private ThemeLabel nameLabel;
		private ThemeLabel authorLabel;
		private ThemeLabel dateLabel;
		private ThemeLabel visibleLabel;
		private ThemeLabel nameText;
		private ThemeLabel authorText;
		private ThemeLabel dateText;
		private ThemeLabel visibleText;
		private ThemeLabel sourceText;
		private ThemeLabel displayText;
		private ThemeLabel thumbnailText;
		private ThemeLabel sourceLabel;
		private ThemeLabel displayLabel;
		private ThemeLabel thumbnailLabel;
		private ThemeGroupBox availabilityBox;
		private ThemeGroupBox thumbnailBox;
		private ToolTip toolTip;
		private ThumbnailBox thumbnailPicture;
		private System.ComponentModel.IContainer components = null;

		#region Construction
		public PhotoPropertySheet() : this(null) {}

		/// <summary>
		/// A non-null container takes the sheet through Add, so that container disposes it with its
		/// other components.
		/// </summary>
		public PhotoPropertySheet(System.ComponentModel.IContainer container)
		{
			if(container != null)
				container.Add(this);

			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Properties
		/// <summary>
		/// A null value fails the is test, so it returns false.
		/// </summary>
		public static bool Match(object value)
		{
			return value is Photo;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns false rather than throwing when the value is no Photo or when any step throws,
		/// such as on a null Event or Author. Labels already set before the failure keep their new
		/// text.
		/// </summary>
		public override bool Initialize(object value)
		{
			try
			{
				if(!Match(value))
					return false;

				Photo photo = (Photo)value;

				nameText.Text			= photo.Event.Name;
				authorText.Text			= ContactListHelper.GetAuthorDisplayName(photo.Author);
				// The F format is the current culture's full date and time pattern.
				dateText.Text			= StringUtility.ToFirstLetterTitleCase(photo.Date.ToString("F"));
				visibleText.Text		= UIHelper.GetBoolText(photo.Visible);

				// Read once so the availability text, the group's visibility and the picture all
				// agree.
				Image thumbnail = photo.GetThumbnail(false);

				thumbnailText.Text		= UIHelper.GetBoolText(thumbnail != null);
				displayText.Text		= UIHelper.GetBoolText(photo.IsDisplayAvailable);
				sourceText.Text			= UIHelper.GetBoolText(photo.IsSourceAvailable);
				thumbnailBox.Visible	= thumbnail != null;
				thumbnailPicture.Image	= thumbnail;
				// The group is 38 pixels taller than the picture and the sheet's minimum height
				// 286 more, so a 100-pixel picture gives 138 and 386; the minimum width is kept.
				thumbnailBox.Height		= thumbnailPicture.Height + 38;
				this.MinimumSize		= new Size(this.MinimumSize.Width,thumbnailPicture.Height + 286);

				return true;
			}
			catch { return false; }
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoPropertySheet));
			this.infoBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
			this.visibleText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.dateText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.authorText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.nameText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.visibleLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.dateLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.authorLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.nameLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.availabilityBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
			this.sourceText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.displayText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.thumbnailText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.sourceLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.displayLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.thumbnailLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.thumbnailBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
			this.thumbnailPicture = new AlmeLor.Client.Controls.ThumbnailBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.infoBox.SuspendLayout();
			this.availabilityBox.SuspendLayout();
			this.thumbnailBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBox
			// 
			this.infoBox.AccessibleDescription = resources.GetString("infoBox.AccessibleDescription");
			this.infoBox.AccessibleName = resources.GetString("infoBox.AccessibleName");
			this.infoBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("infoBox.Anchor")));
			this.infoBox.BackColor = System.Drawing.Color.Transparent;
			this.infoBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("infoBox.BackgroundImage")));
			this.infoBox.Controls.Add(this.visibleText);
			this.infoBox.Controls.Add(this.dateText);
			this.infoBox.Controls.Add(this.authorText);
			this.infoBox.Controls.Add(this.nameText);
			this.infoBox.Controls.Add(this.visibleLabel);
			this.infoBox.Controls.Add(this.dateLabel);
			this.infoBox.Controls.Add(this.authorLabel);
			this.infoBox.Controls.Add(this.nameLabel);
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
			// dateText
			// 
			this.dateText.AccessibleDescription = resources.GetString("dateText.AccessibleDescription");
			this.dateText.AccessibleName = resources.GetString("dateText.AccessibleName");
			this.dateText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dateText.Anchor")));
			this.dateText.AutoSize = ((bool)(resources.GetObject("dateText.AutoSize")));
			this.dateText.BackColor = System.Drawing.Color.Transparent;
			this.dateText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dateText.Dock")));
			this.dateText.Enabled = ((bool)(resources.GetObject("dateText.Enabled")));
			this.dateText.Font = ((System.Drawing.Font)(resources.GetObject("dateText.Font")));
			this.dateText.Image = ((System.Drawing.Image)(resources.GetObject("dateText.Image")));
			this.dateText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateText.ImageAlign")));
			this.dateText.ImageIndex = ((int)(resources.GetObject("dateText.ImageIndex")));
			this.dateText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dateText.ImeMode")));
			this.dateText.Location = ((System.Drawing.Point)(resources.GetObject("dateText.Location")));
			this.dateText.Name = "dateText";
			this.dateText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dateText.RightToLeft")));
			this.dateText.Size = ((System.Drawing.Size)(resources.GetObject("dateText.Size")));
			this.dateText.TabIndex = ((int)(resources.GetObject("dateText.TabIndex")));
			this.dateText.Text = resources.GetString("dateText.Text");
			this.dateText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dateText.TextAlign")));
			this.dateText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.dateText, resources.GetString("dateText.ToolTip"));
			this.dateText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.dateText.UseMnemonic = false;
			this.dateText.Visible = ((bool)(resources.GetObject("dateText.Visible")));
			// 
			// authorText
			// 
			this.authorText.AccessibleDescription = resources.GetString("authorText.AccessibleDescription");
			this.authorText.AccessibleName = resources.GetString("authorText.AccessibleName");
			this.authorText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("authorText.Anchor")));
			this.authorText.AutoSize = ((bool)(resources.GetObject("authorText.AutoSize")));
			this.authorText.BackColor = System.Drawing.Color.Transparent;
			this.authorText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("authorText.Dock")));
			this.authorText.Enabled = ((bool)(resources.GetObject("authorText.Enabled")));
			this.authorText.Font = ((System.Drawing.Font)(resources.GetObject("authorText.Font")));
			this.authorText.Image = ((System.Drawing.Image)(resources.GetObject("authorText.Image")));
			this.authorText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("authorText.ImageAlign")));
			this.authorText.ImageIndex = ((int)(resources.GetObject("authorText.ImageIndex")));
			this.authorText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("authorText.ImeMode")));
			this.authorText.Location = ((System.Drawing.Point)(resources.GetObject("authorText.Location")));
			this.authorText.Name = "authorText";
			this.authorText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("authorText.RightToLeft")));
			this.authorText.Size = ((System.Drawing.Size)(resources.GetObject("authorText.Size")));
			this.authorText.TabIndex = ((int)(resources.GetObject("authorText.TabIndex")));
			this.authorText.Text = resources.GetString("authorText.Text");
			this.authorText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("authorText.TextAlign")));
			this.authorText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.authorText, resources.GetString("authorText.ToolTip"));
			this.authorText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.authorText.UseMnemonic = false;
			this.authorText.Visible = ((bool)(resources.GetObject("authorText.Visible")));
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
			// authorLabel
			// 
			this.authorLabel.AccessibleDescription = resources.GetString("authorLabel.AccessibleDescription");
			this.authorLabel.AccessibleName = resources.GetString("authorLabel.AccessibleName");
			this.authorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("authorLabel.Anchor")));
			this.authorLabel.AutoSize = ((bool)(resources.GetObject("authorLabel.AutoSize")));
			this.authorLabel.BackColor = System.Drawing.Color.Transparent;
			this.authorLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("authorLabel.Dock")));
			this.authorLabel.Enabled = ((bool)(resources.GetObject("authorLabel.Enabled")));
			this.authorLabel.Font = ((System.Drawing.Font)(resources.GetObject("authorLabel.Font")));
			this.authorLabel.Image = ((System.Drawing.Image)(resources.GetObject("authorLabel.Image")));
			this.authorLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("authorLabel.ImageAlign")));
			this.authorLabel.ImageIndex = ((int)(resources.GetObject("authorLabel.ImageIndex")));
			this.authorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("authorLabel.ImeMode")));
			this.authorLabel.Location = ((System.Drawing.Point)(resources.GetObject("authorLabel.Location")));
			this.authorLabel.Name = "authorLabel";
			this.authorLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("authorLabel.RightToLeft")));
			this.authorLabel.Size = ((System.Drawing.Size)(resources.GetObject("authorLabel.Size")));
			this.authorLabel.TabIndex = ((int)(resources.GetObject("authorLabel.TabIndex")));
			this.authorLabel.Text = resources.GetString("authorLabel.Text");
			this.authorLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("authorLabel.TextAlign")));
			this.authorLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.authorLabel, resources.GetString("authorLabel.ToolTip"));
			this.authorLabel.Trimming = System.Drawing.StringTrimming.None;
			this.authorLabel.UseMnemonic = false;
			this.authorLabel.Visible = ((bool)(resources.GetObject("authorLabel.Visible")));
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
			// availabilityBox
			// 
			this.availabilityBox.AccessibleDescription = resources.GetString("availabilityBox.AccessibleDescription");
			this.availabilityBox.AccessibleName = resources.GetString("availabilityBox.AccessibleName");
			this.availabilityBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("availabilityBox.Anchor")));
			this.availabilityBox.BackColor = System.Drawing.Color.Transparent;
			this.availabilityBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("availabilityBox.BackgroundImage")));
			this.availabilityBox.Controls.Add(this.sourceText);
			this.availabilityBox.Controls.Add(this.displayText);
			this.availabilityBox.Controls.Add(this.thumbnailText);
			this.availabilityBox.Controls.Add(this.sourceLabel);
			this.availabilityBox.Controls.Add(this.displayLabel);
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
			// sourceText
			// 
			this.sourceText.AccessibleDescription = resources.GetString("sourceText.AccessibleDescription");
			this.sourceText.AccessibleName = resources.GetString("sourceText.AccessibleName");
			this.sourceText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sourceText.Anchor")));
			this.sourceText.AutoSize = ((bool)(resources.GetObject("sourceText.AutoSize")));
			this.sourceText.BackColor = System.Drawing.Color.Transparent;
			this.sourceText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sourceText.Dock")));
			this.sourceText.Enabled = ((bool)(resources.GetObject("sourceText.Enabled")));
			this.sourceText.Font = ((System.Drawing.Font)(resources.GetObject("sourceText.Font")));
			this.sourceText.Image = ((System.Drawing.Image)(resources.GetObject("sourceText.Image")));
			this.sourceText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sourceText.ImageAlign")));
			this.sourceText.ImageIndex = ((int)(resources.GetObject("sourceText.ImageIndex")));
			this.sourceText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sourceText.ImeMode")));
			this.sourceText.Location = ((System.Drawing.Point)(resources.GetObject("sourceText.Location")));
			this.sourceText.Name = "sourceText";
			this.sourceText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sourceText.RightToLeft")));
			this.sourceText.Size = ((System.Drawing.Size)(resources.GetObject("sourceText.Size")));
			this.sourceText.TabIndex = ((int)(resources.GetObject("sourceText.TabIndex")));
			this.sourceText.Text = resources.GetString("sourceText.Text");
			this.sourceText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sourceText.TextAlign")));
			this.sourceText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.sourceText, resources.GetString("sourceText.ToolTip"));
			this.sourceText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.sourceText.UseMnemonic = false;
			this.sourceText.Visible = ((bool)(resources.GetObject("sourceText.Visible")));
			// 
			// displayText
			// 
			this.displayText.AccessibleDescription = resources.GetString("displayText.AccessibleDescription");
			this.displayText.AccessibleName = resources.GetString("displayText.AccessibleName");
			this.displayText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("displayText.Anchor")));
			this.displayText.AutoSize = ((bool)(resources.GetObject("displayText.AutoSize")));
			this.displayText.BackColor = System.Drawing.Color.Transparent;
			this.displayText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("displayText.Dock")));
			this.displayText.Enabled = ((bool)(resources.GetObject("displayText.Enabled")));
			this.displayText.Font = ((System.Drawing.Font)(resources.GetObject("displayText.Font")));
			this.displayText.Image = ((System.Drawing.Image)(resources.GetObject("displayText.Image")));
			this.displayText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("displayText.ImageAlign")));
			this.displayText.ImageIndex = ((int)(resources.GetObject("displayText.ImageIndex")));
			this.displayText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("displayText.ImeMode")));
			this.displayText.Location = ((System.Drawing.Point)(resources.GetObject("displayText.Location")));
			this.displayText.Name = "displayText";
			this.displayText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("displayText.RightToLeft")));
			this.displayText.Size = ((System.Drawing.Size)(resources.GetObject("displayText.Size")));
			this.displayText.TabIndex = ((int)(resources.GetObject("displayText.TabIndex")));
			this.displayText.Text = resources.GetString("displayText.Text");
			this.displayText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("displayText.TextAlign")));
			this.displayText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.displayText, resources.GetString("displayText.ToolTip"));
			this.displayText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.displayText.UseMnemonic = false;
			this.displayText.Visible = ((bool)(resources.GetObject("displayText.Visible")));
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
			// sourceLabel
			// 
			this.sourceLabel.AccessibleDescription = resources.GetString("sourceLabel.AccessibleDescription");
			this.sourceLabel.AccessibleName = resources.GetString("sourceLabel.AccessibleName");
			this.sourceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sourceLabel.Anchor")));
			this.sourceLabel.AutoSize = ((bool)(resources.GetObject("sourceLabel.AutoSize")));
			this.sourceLabel.BackColor = System.Drawing.Color.Transparent;
			this.sourceLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sourceLabel.Dock")));
			this.sourceLabel.Enabled = ((bool)(resources.GetObject("sourceLabel.Enabled")));
			this.sourceLabel.Font = ((System.Drawing.Font)(resources.GetObject("sourceLabel.Font")));
			this.sourceLabel.Image = ((System.Drawing.Image)(resources.GetObject("sourceLabel.Image")));
			this.sourceLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sourceLabel.ImageAlign")));
			this.sourceLabel.ImageIndex = ((int)(resources.GetObject("sourceLabel.ImageIndex")));
			this.sourceLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sourceLabel.ImeMode")));
			this.sourceLabel.Location = ((System.Drawing.Point)(resources.GetObject("sourceLabel.Location")));
			this.sourceLabel.Name = "sourceLabel";
			this.sourceLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sourceLabel.RightToLeft")));
			this.sourceLabel.Size = ((System.Drawing.Size)(resources.GetObject("sourceLabel.Size")));
			this.sourceLabel.TabIndex = ((int)(resources.GetObject("sourceLabel.TabIndex")));
			this.sourceLabel.Text = resources.GetString("sourceLabel.Text");
			this.sourceLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sourceLabel.TextAlign")));
			this.sourceLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.sourceLabel, resources.GetString("sourceLabel.ToolTip"));
			this.sourceLabel.Trimming = System.Drawing.StringTrimming.None;
			this.sourceLabel.UseMnemonic = false;
			this.sourceLabel.Visible = ((bool)(resources.GetObject("sourceLabel.Visible")));
			// 
			// displayLabel
			// 
			this.displayLabel.AccessibleDescription = resources.GetString("displayLabel.AccessibleDescription");
			this.displayLabel.AccessibleName = resources.GetString("displayLabel.AccessibleName");
			this.displayLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("displayLabel.Anchor")));
			this.displayLabel.AutoSize = ((bool)(resources.GetObject("displayLabel.AutoSize")));
			this.displayLabel.BackColor = System.Drawing.Color.Transparent;
			this.displayLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("displayLabel.Dock")));
			this.displayLabel.Enabled = ((bool)(resources.GetObject("displayLabel.Enabled")));
			this.displayLabel.Font = ((System.Drawing.Font)(resources.GetObject("displayLabel.Font")));
			this.displayLabel.Image = ((System.Drawing.Image)(resources.GetObject("displayLabel.Image")));
			this.displayLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("displayLabel.ImageAlign")));
			this.displayLabel.ImageIndex = ((int)(resources.GetObject("displayLabel.ImageIndex")));
			this.displayLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("displayLabel.ImeMode")));
			this.displayLabel.Location = ((System.Drawing.Point)(resources.GetObject("displayLabel.Location")));
			this.displayLabel.Name = "displayLabel";
			this.displayLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("displayLabel.RightToLeft")));
			this.displayLabel.Size = ((System.Drawing.Size)(resources.GetObject("displayLabel.Size")));
			this.displayLabel.TabIndex = ((int)(resources.GetObject("displayLabel.TabIndex")));
			this.displayLabel.Text = resources.GetString("displayLabel.Text");
			this.displayLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("displayLabel.TextAlign")));
			this.displayLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.displayLabel, resources.GetString("displayLabel.ToolTip"));
			this.displayLabel.Trimming = System.Drawing.StringTrimming.None;
			this.displayLabel.UseMnemonic = false;
			this.displayLabel.Visible = ((bool)(resources.GetObject("displayLabel.Visible")));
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
			// thumbnailBox
			// 
			this.thumbnailBox.AccessibleDescription = resources.GetString("thumbnailBox.AccessibleDescription");
			this.thumbnailBox.AccessibleName = resources.GetString("thumbnailBox.AccessibleName");
			this.thumbnailBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("thumbnailBox.Anchor")));
			this.thumbnailBox.BackColor = System.Drawing.Color.Transparent;
			this.thumbnailBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("thumbnailBox.BackgroundImage")));
			this.thumbnailBox.Controls.Add(this.thumbnailPicture);
			this.thumbnailBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("thumbnailBox.Dock")));
			this.thumbnailBox.Enabled = ((bool)(resources.GetObject("thumbnailBox.Enabled")));
			this.thumbnailBox.Font = ((System.Drawing.Font)(resources.GetObject("thumbnailBox.Font")));
			this.thumbnailBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("thumbnailBox.ImeMode")));
			this.thumbnailBox.Location = ((System.Drawing.Point)(resources.GetObject("thumbnailBox.Location")));
			this.thumbnailBox.Name = "thumbnailBox";
			this.thumbnailBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("thumbnailBox.RightToLeft")));
			this.thumbnailBox.Size = ((System.Drawing.Size)(resources.GetObject("thumbnailBox.Size")));
			this.thumbnailBox.TabIndex = ((int)(resources.GetObject("thumbnailBox.TabIndex")));
			this.thumbnailBox.TabStop = false;
			this.thumbnailBox.Text = resources.GetString("thumbnailBox.Text");
			this.toolTip.SetToolTip(this.thumbnailBox, resources.GetString("thumbnailBox.ToolTip"));
			this.thumbnailBox.Visible = ((bool)(resources.GetObject("thumbnailBox.Visible")));
			// 
			// thumbnailPicture
			// 
			this.thumbnailPicture.AccessibleDescription = resources.GetString("thumbnailPicture.AccessibleDescription");
			this.thumbnailPicture.AccessibleName = resources.GetString("thumbnailPicture.AccessibleName");
			this.thumbnailPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("thumbnailPicture.Anchor")));
			this.thumbnailPicture.AutoScroll = ((bool)(resources.GetObject("thumbnailPicture.AutoScroll")));
			this.thumbnailPicture.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("thumbnailPicture.AutoScrollMargin")));
			this.thumbnailPicture.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("thumbnailPicture.AutoScrollMinSize")));
			this.thumbnailPicture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("thumbnailPicture.BackgroundImage")));
			this.thumbnailPicture.BorderColor = System.Drawing.SystemColors.Control;
			this.thumbnailPicture.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("thumbnailPicture.Dock")));
			this.thumbnailPicture.Enabled = ((bool)(resources.GetObject("thumbnailPicture.Enabled")));
			this.thumbnailPicture.Font = ((System.Drawing.Font)(resources.GetObject("thumbnailPicture.Font")));
			this.thumbnailPicture.Image = null;
			this.thumbnailPicture.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("thumbnailPicture.ImeMode")));
			this.thumbnailPicture.Location = ((System.Drawing.Point)(resources.GetObject("thumbnailPicture.Location")));
			this.thumbnailPicture.Margin = 4;
			this.thumbnailPicture.Name = "thumbnailPicture";
			this.thumbnailPicture.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("thumbnailPicture.RightToLeft")));
			this.thumbnailPicture.Size = ((System.Drawing.Size)(resources.GetObject("thumbnailPicture.Size")));
			this.thumbnailPicture.TabIndex = ((int)(resources.GetObject("thumbnailPicture.TabIndex")));
			this.toolTip.SetToolTip(this.thumbnailPicture, resources.GetString("thumbnailPicture.ToolTip"));
			this.thumbnailPicture.Visible = ((bool)(resources.GetObject("thumbnailPicture.Visible")));
			// 
			// PhotoPropertySheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.thumbnailBox);
			this.Controls.Add(this.availabilityBox);
			this.Controls.Add(this.infoBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PhotoPropertySheet";
			this.Priority = ((int)(resources.GetObject("$this.Priority")));
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.infoBox.ResumeLayout(false);
			this.availabilityBox.ResumeLayout(false);
			this.thumbnailBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
	#endregion
	
}
