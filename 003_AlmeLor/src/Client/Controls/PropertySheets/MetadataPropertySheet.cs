/*
 * Property page that shows camera details read from a photo's EXIF data. Initialize accepts a
 * Photo or an EditablePhotoInfo, picks the file to read, opens it with ImageStorage, and fills the
 * maker, model, flash, distance, exposure, aperture and file source labels. Its return value tells
 * the caller whether any of the main values was found, and every failure becomes false. The model
 * is a link whose click passes the camera in its Tag to PhotoHelper.BrowseCamera. All layout and
 * static texts come from the resource file in InitializeComponent.
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Themes;

using Gardatra.Drawing;
using Gardatra.Drawing.Metadata;

using AlmeLor.PhotoSharing.Data;

using AlmeLor.Client.Helpers;

#endregion

namespace AlmeLor.Client.Controls.PropertySheets
{
	public class MetadataPropertySheet : PropertySheetBase
	{
		#region Control Declarations

		private ThemeGroupBox    informationBox;
		private ThemeLinkLabel              modelLink;
		private ThemeLabel       apertureText;
		private ThemeLabel       apertureLabel;
		private ThemeLabel       exposureText;
		private ThemeLabel       exposureLabel;
		private ThemeLabel       distanceText;
		private ThemeLabel       flashText;
		private ThemeLabel       originText;
		private ThemeLabel       distanceLabel;
		private ThemeLabel       flashLabel;
		private ThemeLabel       originLabel;
		private ToolTip          toolTip;
		private ThemeLabel       makerText;
		private ThemeLabel       modelLabel;

		#endregion

		#region Constructors and Destructor

		public MetadataPropertySheet() : this(null)
		{
		}

		public MetadataPropertySheet(IContainer container)
		{
			//
			// Required for Windows Form Designer support
			//
			if (null != container)
			{
				// Adding the sheet to a container lets that container dispose it along with its
				// other components.
				container.Add(this);
			}
			InitializeComponent();
		}

		/// <summary>
		/// components owns the tool tip created in InitializeComponent, so disposing components
		/// releases the tool tip too.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && null != components)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		
		#region Static Methods

		/// <summary>
		/// Decides which objects this sheet serves. Initialize calls it first and returns false for
		/// anything else, null included.
		/// </summary>
		public static bool Match(object value)
		{
			return value is Photo || value is EditablePhotoInfo;
		}

		#endregion
		
		#region Methods Invocked At Initialization Time

		/// <summary>
		/// Returns true only when at least one maker, model, flash, distance, exposure or aperture
		/// value was found.
		/// </summary>
		public override bool Initialize(object value)
		{
			try
			{
				if (false == Match(value))
				{
					return false;
				}

				Photo photo = value as Photo;
				EditablePhotoInfo editablePhotoInfo = value as EditablePhotoInfo;

				string filePath;
				// A photo prefers its source file, then its display file, and gives up when
				// neither is available.
				if (null != photo)
				{
					if (true == photo.IsSourceAvailable)
					{
						filePath = photo.SourceFilePath;
					}
					else if (true == photo.IsDisplayAvailable)
					{
						filePath = photo.DisplayFilePath;
					}
					else
					{
						return false;
					}
				}
				else
				{
					// The path is taken as it stands; if opening it throws, the catch below turns
					// that into false.
					filePath = editablePhotoInfo.FilePath;
				}
			
				bool returnValue = false;
			
				// Every property is read inside this block because the image is disposed when it
				// ends.
				using (ImageStorage image = ImageStorage.FromFile(filePath))
				{
					ExifPropertyCollection properties = image.ExifProperties;
			
					// The file source is shown but never sets the result, so a photo with only
					// this tag reports no data.
					SetPropertyDisplayValue(originText, properties, IfdPropertyTag.FileSource);
			
					// Check the manufacturer and model.
					Camera camera, friendlyCamera;
					camera = Camera.FromExifProperties(properties);
					friendlyCamera = PhotoHelper.GetCameraFriendlyName(camera);
			
					// The maker and model shown are the friendly names from PhotoHelper, each used
					// only when non-empty. A missing maker hides its label, while a missing model
					// keeps the link but empties its text and link area.
					if (friendlyCamera != null && friendlyCamera.Manufacturer != null && friendlyCamera.Manufacturer.Length != 0)
					{
						this.makerText.Text = friendlyCamera.Manufacturer;
						returnValue = true;
						this.makerText.Visible = true;
					}
					else
					{
						this.makerText.Visible = false;
					}

					if (friendlyCamera != null && friendlyCamera.Model != null && friendlyCamera.Model.Length != 0)
					{
						modelLink.Text = friendlyCamera.Model;
						// The tag keeps the camera as read from the file, not the friendly name,
						// so the link click browses that camera.
						modelLink.Tag = camera;
						UIHelper.SetLinkArea(modelLink);
						returnValue = true;
					}
					else
					{
						modelLink.Text = null;
						modelLink.LinkArea = UIHelper.EmptyLinkArea;
					}

					if (true == SetPropertyDisplayValue(flashText, properties, IfdPropertyTag.Flash))
					{
						returnValue = true;
					}
				
					// SubjectDistanceRange is read only when SubjectDistance is absent, so it
					// overwrites the not-available text and never a real distance.
					if (false == SetPropertyDisplayValue(distanceText, properties, IfdPropertyTag.SubjectDistance))
					{
						if (true == SetPropertyDisplayValue(distanceText, properties, IfdPropertyTag.SubjectDistanceRange))
						{
							returnValue = true;
						}
					}
					else
					{
						returnValue = true;
					}

					if (true == SetPropertyDisplayValue(exposureText, properties, IfdPropertyTag.ExposureTime))
					{
						returnValue = true;
					}

					if (true == SetPropertyDisplayValue(apertureText, properties, IfdPropertyTag.FNumber))
					{
						returnValue = true;
					}
				}

				// For example, a file with only an ExposureTime tag shows the not-available text
				// in the other value labels and returns true.
				return returnValue;
			}
			catch
			{
				// Any failure, such as an unreadable file or a missing tag collection, reports no
				// data instead of throwing.
				return false;
			}
		}

		/// <summary>
		/// Writes the tag's display text, or the not-available message, into the label and reports
		/// whether the tag exists at all. The label is always overwritten, so text from an earlier
		/// photo never stays.
		/// </summary>
		private bool SetPropertyDisplayValue(Label label, ExifPropertyCollection properties, IfdPropertyTag tag)
		{
			ExifProperty property = properties[tag];

			string labelText;

			if (null == property || null == property.DisplayValue)
			{
				labelText = Messages.Message[ResProperties.NotAvailable];
			}
			else
			{
				labelText = property.DisplayValue.ToString();
			}

			label.Text = labelText;

			// A tag that is present but has no display value still counts as found, even though
			// the label then reads as not available.
			return (null != property);
		}

		private void modelLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            // The cast yields null when Tag holds no Camera, and that null is passed on unchanged.
            PhotoHelper.BrowseCamera(modelLink.Tag as Camera);
			modelLink.LinkVisited = true;
		}

		#endregion

		#region Component Designer Generated Code

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Each label's layout, text and visibility come from the resource file. The value labels
		/// share the tool tip, the caption labels have none, and the model link's click handler is
		/// attached here.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MetadataPropertySheet));
			this.informationBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
			this.makerText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.modelLink = new Gardatra.Windows.Forms.Themes.ThemeLinkLabel();
			this.modelLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.apertureText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.apertureLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.exposureText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.exposureLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.distanceText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.flashText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.originText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.distanceLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.flashLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.originLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.informationBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// informationBox
			// 
			((System.Windows.Forms.GroupBox)(this.informationBox)).AccessibleDescription = resources.GetString("informationBox.AccessibleDescription");
			((System.Windows.Forms.GroupBox)(this.informationBox)).AccessibleName = resources.GetString("informationBox.AccessibleName");
			((System.Windows.Forms.GroupBox)(this.informationBox)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("informationBox.Anchor")));
			((System.Windows.Forms.GroupBox)(this.informationBox)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.GroupBox)(this.informationBox)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("informationBox.BackgroundImage")));
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.makerText);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.modelLink);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.modelLabel);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.apertureText);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.apertureLabel);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.exposureText);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.exposureLabel);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.distanceText);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.flashText);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.originText);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.distanceLabel);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.flashLabel);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Controls.Add(this.originLabel);
			((System.Windows.Forms.GroupBox)(this.informationBox)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("informationBox.Dock")));
			((System.Windows.Forms.GroupBox)(this.informationBox)).Enabled = ((bool)(resources.GetObject("informationBox.Enabled")));
			((System.Windows.Forms.GroupBox)(this.informationBox)).Font = ((System.Drawing.Font)(resources.GetObject("informationBox.Font")));
			((System.Windows.Forms.GroupBox)(this.informationBox)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("informationBox.ImeMode")));
			((System.Windows.Forms.GroupBox)(this.informationBox)).Location = ((System.Drawing.Point)(resources.GetObject("informationBox.Location")));
			((System.Windows.Forms.GroupBox)(this.informationBox)).Name = "informationBox";
			((System.Windows.Forms.GroupBox)(this.informationBox)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("informationBox.RightToLeft")));
			((System.Windows.Forms.GroupBox)(this.informationBox)).Size = ((System.Drawing.Size)(resources.GetObject("informationBox.Size")));
			((System.Windows.Forms.GroupBox)(this.informationBox)).TabIndex = ((int)(resources.GetObject("informationBox.TabIndex")));
			((System.Windows.Forms.GroupBox)(this.informationBox)).TabStop = false;
			((System.Windows.Forms.GroupBox)(this.informationBox)).Text = resources.GetString("informationBox.Text");
			this.toolTip.SetToolTip(this.informationBox, resources.GetString("informationBox.ToolTip"));
			((System.Windows.Forms.GroupBox)(this.informationBox)).Visible = ((bool)(resources.GetObject("informationBox.Visible")));
			// 
			// makerText
			// 
			((System.Windows.Forms.Label)(this.makerText)).AccessibleDescription = resources.GetString("makerText.AccessibleDescription");
			((System.Windows.Forms.Label)(this.makerText)).AccessibleName = resources.GetString("makerText.AccessibleName");
			((System.Windows.Forms.Label)(this.makerText)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("makerText.Anchor")));
			((System.Windows.Forms.Label)(this.makerText)).AutoSize = ((bool)(resources.GetObject("makerText.AutoSize")));
			((System.Windows.Forms.Label)(this.makerText)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.makerText)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("makerText.Dock")));
			((System.Windows.Forms.Label)(this.makerText)).Enabled = ((bool)(resources.GetObject("makerText.Enabled")));
			((System.Windows.Forms.Label)(this.makerText)).Font = ((System.Drawing.Font)(resources.GetObject("makerText.Font")));
			((System.Windows.Forms.Label)(this.makerText)).Image = ((System.Drawing.Image)(resources.GetObject("makerText.Image")));
			((System.Windows.Forms.Label)(this.makerText)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("makerText.ImageAlign")));
			((System.Windows.Forms.Label)(this.makerText)).ImageIndex = ((int)(resources.GetObject("makerText.ImageIndex")));
			((System.Windows.Forms.Label)(this.makerText)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("makerText.ImeMode")));
			((System.Windows.Forms.Label)(this.makerText)).Location = ((System.Drawing.Point)(resources.GetObject("makerText.Location")));
			((System.Windows.Forms.Label)(this.makerText)).Name = "makerText";
			((System.Windows.Forms.Label)(this.makerText)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("makerText.RightToLeft")));
			((System.Windows.Forms.Label)(this.makerText)).Size = ((System.Drawing.Size)(resources.GetObject("makerText.Size")));
			((System.Windows.Forms.Label)(this.makerText)).TabIndex = ((int)(resources.GetObject("makerText.TabIndex")));
			((System.Windows.Forms.Label)(this.makerText)).Text = resources.GetString("makerText.Text");
			((System.Windows.Forms.Label)(this.makerText)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("makerText.TextAlign")));
			this.makerText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.makerText, resources.GetString("makerText.ToolTip"));
			this.makerText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			((System.Windows.Forms.Label)(this.makerText)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.makerText)).Visible = ((bool)(resources.GetObject("makerText.Visible")));
			// 
			// modelLink
			// 
			((System.Windows.Forms.Label)(this.modelLink)).AccessibleDescription = resources.GetString("modelLink.AccessibleDescription");
			((System.Windows.Forms.Label)(this.modelLink)).AccessibleName = resources.GetString("modelLink.AccessibleName");
			((System.Windows.Forms.Label)(this.modelLink)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("modelLink.Anchor")));
			((System.Windows.Forms.Label)(this.modelLink)).AutoSize = ((bool)(resources.GetObject("modelLink.AutoSize")));
			((System.Windows.Forms.Label)(this.modelLink)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.modelLink)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("modelLink.Dock")));
			((System.Windows.Forms.Label)(this.modelLink)).Enabled = ((bool)(resources.GetObject("modelLink.Enabled")));
			((System.Windows.Forms.Label)(this.modelLink)).Font = ((System.Drawing.Font)(resources.GetObject("modelLink.Font")));
			((System.Windows.Forms.Label)(this.modelLink)).Image = ((System.Drawing.Image)(resources.GetObject("modelLink.Image")));
			((System.Windows.Forms.Label)(this.modelLink)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("modelLink.ImageAlign")));
			((System.Windows.Forms.Label)(this.modelLink)).ImageIndex = ((int)(resources.GetObject("modelLink.ImageIndex")));
			((System.Windows.Forms.Label)(this.modelLink)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("modelLink.ImeMode")));
			((System.Windows.Forms.LinkLabel)(this.modelLink)).LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("modelLink.LinkArea")));
			((System.Windows.Forms.Label)(this.modelLink)).Location = ((System.Drawing.Point)(resources.GetObject("modelLink.Location")));
			((System.Windows.Forms.Label)(this.modelLink)).Name = "modelLink";
			((System.Windows.Forms.Label)(this.modelLink)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("modelLink.RightToLeft")));
			((System.Windows.Forms.Label)(this.modelLink)).Size = ((System.Drawing.Size)(resources.GetObject("modelLink.Size")));
			((System.Windows.Forms.Label)(this.modelLink)).TabIndex = ((int)(resources.GetObject("modelLink.TabIndex")));
			this.modelLink.Text = resources.GetString("modelLink.Text");
			((System.Windows.Forms.Label)(this.modelLink)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("modelLink.TextAlign")));
			this.modelLink.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.modelLink, resources.GetString("modelLink.ToolTip"));
			this.modelLink.Trimming = true;
			((System.Windows.Forms.Label)(this.modelLink)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.modelLink)).Visible = ((bool)(resources.GetObject("modelLink.Visible")));
			this.modelLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.modelLink_LinkClicked);
			// 
			// modelLabel
			// 
			((System.Windows.Forms.Label)(this.modelLabel)).AccessibleDescription = resources.GetString("modelLabel.AccessibleDescription");
			((System.Windows.Forms.Label)(this.modelLabel)).AccessibleName = resources.GetString("modelLabel.AccessibleName");
			((System.Windows.Forms.Label)(this.modelLabel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("modelLabel.Anchor")));
			((System.Windows.Forms.Label)(this.modelLabel)).AutoSize = ((bool)(resources.GetObject("modelLabel.AutoSize")));
			((System.Windows.Forms.Label)(this.modelLabel)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.modelLabel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("modelLabel.Dock")));
			((System.Windows.Forms.Label)(this.modelLabel)).Enabled = ((bool)(resources.GetObject("modelLabel.Enabled")));
			((System.Windows.Forms.Label)(this.modelLabel)).Font = ((System.Drawing.Font)(resources.GetObject("modelLabel.Font")));
			((System.Windows.Forms.Label)(this.modelLabel)).Image = ((System.Drawing.Image)(resources.GetObject("modelLabel.Image")));
			((System.Windows.Forms.Label)(this.modelLabel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("modelLabel.ImageAlign")));
			((System.Windows.Forms.Label)(this.modelLabel)).ImageIndex = ((int)(resources.GetObject("modelLabel.ImageIndex")));
			((System.Windows.Forms.Label)(this.modelLabel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("modelLabel.ImeMode")));
			((System.Windows.Forms.Label)(this.modelLabel)).Location = ((System.Drawing.Point)(resources.GetObject("modelLabel.Location")));
			((System.Windows.Forms.Label)(this.modelLabel)).Name = "modelLabel";
			((System.Windows.Forms.Label)(this.modelLabel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("modelLabel.RightToLeft")));
			((System.Windows.Forms.Label)(this.modelLabel)).Size = ((System.Drawing.Size)(resources.GetObject("modelLabel.Size")));
			((System.Windows.Forms.Label)(this.modelLabel)).TabIndex = ((int)(resources.GetObject("modelLabel.TabIndex")));
			((System.Windows.Forms.Label)(this.modelLabel)).Text = resources.GetString("modelLabel.Text");
			((System.Windows.Forms.Label)(this.modelLabel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("modelLabel.TextAlign")));
			this.modelLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.modelLabel, resources.GetString("modelLabel.ToolTip"));
			this.modelLabel.Trimming = System.Drawing.StringTrimming.None;
			((System.Windows.Forms.Label)(this.modelLabel)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.modelLabel)).Visible = ((bool)(resources.GetObject("modelLabel.Visible")));
			// 
			// apertureText
			// 
			((System.Windows.Forms.Label)(this.apertureText)).AccessibleDescription = resources.GetString("apertureText.AccessibleDescription");
			((System.Windows.Forms.Label)(this.apertureText)).AccessibleName = resources.GetString("apertureText.AccessibleName");
			((System.Windows.Forms.Label)(this.apertureText)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("apertureText.Anchor")));
			((System.Windows.Forms.Label)(this.apertureText)).AutoSize = ((bool)(resources.GetObject("apertureText.AutoSize")));
			((System.Windows.Forms.Label)(this.apertureText)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.apertureText)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("apertureText.Dock")));
			((System.Windows.Forms.Label)(this.apertureText)).Enabled = ((bool)(resources.GetObject("apertureText.Enabled")));
			((System.Windows.Forms.Label)(this.apertureText)).Font = ((System.Drawing.Font)(resources.GetObject("apertureText.Font")));
			((System.Windows.Forms.Label)(this.apertureText)).Image = ((System.Drawing.Image)(resources.GetObject("apertureText.Image")));
			((System.Windows.Forms.Label)(this.apertureText)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("apertureText.ImageAlign")));
			((System.Windows.Forms.Label)(this.apertureText)).ImageIndex = ((int)(resources.GetObject("apertureText.ImageIndex")));
			((System.Windows.Forms.Label)(this.apertureText)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("apertureText.ImeMode")));
			((System.Windows.Forms.Label)(this.apertureText)).Location = ((System.Drawing.Point)(resources.GetObject("apertureText.Location")));
			((System.Windows.Forms.Label)(this.apertureText)).Name = "apertureText";
			((System.Windows.Forms.Label)(this.apertureText)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("apertureText.RightToLeft")));
			((System.Windows.Forms.Label)(this.apertureText)).Size = ((System.Drawing.Size)(resources.GetObject("apertureText.Size")));
			((System.Windows.Forms.Label)(this.apertureText)).TabIndex = ((int)(resources.GetObject("apertureText.TabIndex")));
			((System.Windows.Forms.Label)(this.apertureText)).Text = resources.GetString("apertureText.Text");
			((System.Windows.Forms.Label)(this.apertureText)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("apertureText.TextAlign")));
			this.apertureText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.apertureText, resources.GetString("apertureText.ToolTip"));
			this.apertureText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			((System.Windows.Forms.Label)(this.apertureText)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.apertureText)).Visible = ((bool)(resources.GetObject("apertureText.Visible")));
			// 
			// apertureLabel
			// 
			((System.Windows.Forms.Label)(this.apertureLabel)).AccessibleDescription = resources.GetString("apertureLabel.AccessibleDescription");
			((System.Windows.Forms.Label)(this.apertureLabel)).AccessibleName = resources.GetString("apertureLabel.AccessibleName");
			((System.Windows.Forms.Label)(this.apertureLabel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("apertureLabel.Anchor")));
			((System.Windows.Forms.Label)(this.apertureLabel)).AutoSize = ((bool)(resources.GetObject("apertureLabel.AutoSize")));
			((System.Windows.Forms.Label)(this.apertureLabel)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.apertureLabel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("apertureLabel.Dock")));
			((System.Windows.Forms.Label)(this.apertureLabel)).Enabled = ((bool)(resources.GetObject("apertureLabel.Enabled")));
			((System.Windows.Forms.Label)(this.apertureLabel)).Font = ((System.Drawing.Font)(resources.GetObject("apertureLabel.Font")));
			((System.Windows.Forms.Label)(this.apertureLabel)).Image = ((System.Drawing.Image)(resources.GetObject("apertureLabel.Image")));
			((System.Windows.Forms.Label)(this.apertureLabel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("apertureLabel.ImageAlign")));
			((System.Windows.Forms.Label)(this.apertureLabel)).ImageIndex = ((int)(resources.GetObject("apertureLabel.ImageIndex")));
			((System.Windows.Forms.Label)(this.apertureLabel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("apertureLabel.ImeMode")));
			((System.Windows.Forms.Label)(this.apertureLabel)).Location = ((System.Drawing.Point)(resources.GetObject("apertureLabel.Location")));
			((System.Windows.Forms.Label)(this.apertureLabel)).Name = "apertureLabel";
			((System.Windows.Forms.Label)(this.apertureLabel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("apertureLabel.RightToLeft")));
			((System.Windows.Forms.Label)(this.apertureLabel)).Size = ((System.Drawing.Size)(resources.GetObject("apertureLabel.Size")));
			((System.Windows.Forms.Label)(this.apertureLabel)).TabIndex = ((int)(resources.GetObject("apertureLabel.TabIndex")));
			((System.Windows.Forms.Label)(this.apertureLabel)).Text = resources.GetString("apertureLabel.Text");
			((System.Windows.Forms.Label)(this.apertureLabel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("apertureLabel.TextAlign")));
			this.apertureLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.apertureLabel, resources.GetString("apertureLabel.ToolTip"));
			this.apertureLabel.Trimming = System.Drawing.StringTrimming.None;
			((System.Windows.Forms.Label)(this.apertureLabel)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.apertureLabel)).Visible = ((bool)(resources.GetObject("apertureLabel.Visible")));
			// 
			// exposureText
			// 
			((System.Windows.Forms.Label)(this.exposureText)).AccessibleDescription = resources.GetString("exposureText.AccessibleDescription");
			((System.Windows.Forms.Label)(this.exposureText)).AccessibleName = resources.GetString("exposureText.AccessibleName");
			((System.Windows.Forms.Label)(this.exposureText)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("exposureText.Anchor")));
			((System.Windows.Forms.Label)(this.exposureText)).AutoSize = ((bool)(resources.GetObject("exposureText.AutoSize")));
			((System.Windows.Forms.Label)(this.exposureText)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.exposureText)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("exposureText.Dock")));
			((System.Windows.Forms.Label)(this.exposureText)).Enabled = ((bool)(resources.GetObject("exposureText.Enabled")));
			((System.Windows.Forms.Label)(this.exposureText)).Font = ((System.Drawing.Font)(resources.GetObject("exposureText.Font")));
			((System.Windows.Forms.Label)(this.exposureText)).Image = ((System.Drawing.Image)(resources.GetObject("exposureText.Image")));
			((System.Windows.Forms.Label)(this.exposureText)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("exposureText.ImageAlign")));
			((System.Windows.Forms.Label)(this.exposureText)).ImageIndex = ((int)(resources.GetObject("exposureText.ImageIndex")));
			((System.Windows.Forms.Label)(this.exposureText)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("exposureText.ImeMode")));
			((System.Windows.Forms.Label)(this.exposureText)).Location = ((System.Drawing.Point)(resources.GetObject("exposureText.Location")));
			((System.Windows.Forms.Label)(this.exposureText)).Name = "exposureText";
			((System.Windows.Forms.Label)(this.exposureText)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("exposureText.RightToLeft")));
			((System.Windows.Forms.Label)(this.exposureText)).Size = ((System.Drawing.Size)(resources.GetObject("exposureText.Size")));
			((System.Windows.Forms.Label)(this.exposureText)).TabIndex = ((int)(resources.GetObject("exposureText.TabIndex")));
			((System.Windows.Forms.Label)(this.exposureText)).Text = resources.GetString("exposureText.Text");
			((System.Windows.Forms.Label)(this.exposureText)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("exposureText.TextAlign")));
			this.exposureText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.exposureText, resources.GetString("exposureText.ToolTip"));
			this.exposureText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			((System.Windows.Forms.Label)(this.exposureText)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.exposureText)).Visible = ((bool)(resources.GetObject("exposureText.Visible")));
			// 
			// exposureLabel
			// 
			((System.Windows.Forms.Label)(this.exposureLabel)).AccessibleDescription = resources.GetString("exposureLabel.AccessibleDescription");
			((System.Windows.Forms.Label)(this.exposureLabel)).AccessibleName = resources.GetString("exposureLabel.AccessibleName");
			((System.Windows.Forms.Label)(this.exposureLabel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("exposureLabel.Anchor")));
			((System.Windows.Forms.Label)(this.exposureLabel)).AutoSize = ((bool)(resources.GetObject("exposureLabel.AutoSize")));
			((System.Windows.Forms.Label)(this.exposureLabel)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.exposureLabel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("exposureLabel.Dock")));
			((System.Windows.Forms.Label)(this.exposureLabel)).Enabled = ((bool)(resources.GetObject("exposureLabel.Enabled")));
			((System.Windows.Forms.Label)(this.exposureLabel)).Font = ((System.Drawing.Font)(resources.GetObject("exposureLabel.Font")));
			((System.Windows.Forms.Label)(this.exposureLabel)).Image = ((System.Drawing.Image)(resources.GetObject("exposureLabel.Image")));
			((System.Windows.Forms.Label)(this.exposureLabel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("exposureLabel.ImageAlign")));
			((System.Windows.Forms.Label)(this.exposureLabel)).ImageIndex = ((int)(resources.GetObject("exposureLabel.ImageIndex")));
			((System.Windows.Forms.Label)(this.exposureLabel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("exposureLabel.ImeMode")));
			((System.Windows.Forms.Label)(this.exposureLabel)).Location = ((System.Drawing.Point)(resources.GetObject("exposureLabel.Location")));
			((System.Windows.Forms.Label)(this.exposureLabel)).Name = "exposureLabel";
			((System.Windows.Forms.Label)(this.exposureLabel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("exposureLabel.RightToLeft")));
			((System.Windows.Forms.Label)(this.exposureLabel)).Size = ((System.Drawing.Size)(resources.GetObject("exposureLabel.Size")));
			((System.Windows.Forms.Label)(this.exposureLabel)).TabIndex = ((int)(resources.GetObject("exposureLabel.TabIndex")));
			((System.Windows.Forms.Label)(this.exposureLabel)).Text = resources.GetString("exposureLabel.Text");
			((System.Windows.Forms.Label)(this.exposureLabel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("exposureLabel.TextAlign")));
			this.exposureLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.exposureLabel, resources.GetString("exposureLabel.ToolTip"));
			this.exposureLabel.Trimming = System.Drawing.StringTrimming.None;
			((System.Windows.Forms.Label)(this.exposureLabel)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.exposureLabel)).Visible = ((bool)(resources.GetObject("exposureLabel.Visible")));
			// 
			// distanceText
			// 
			((System.Windows.Forms.Label)(this.distanceText)).AccessibleDescription = resources.GetString("distanceText.AccessibleDescription");
			((System.Windows.Forms.Label)(this.distanceText)).AccessibleName = resources.GetString("distanceText.AccessibleName");
			((System.Windows.Forms.Label)(this.distanceText)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("distanceText.Anchor")));
			((System.Windows.Forms.Label)(this.distanceText)).AutoSize = ((bool)(resources.GetObject("distanceText.AutoSize")));
			((System.Windows.Forms.Label)(this.distanceText)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.distanceText)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("distanceText.Dock")));
			((System.Windows.Forms.Label)(this.distanceText)).Enabled = ((bool)(resources.GetObject("distanceText.Enabled")));
			((System.Windows.Forms.Label)(this.distanceText)).Font = ((System.Drawing.Font)(resources.GetObject("distanceText.Font")));
			((System.Windows.Forms.Label)(this.distanceText)).Image = ((System.Drawing.Image)(resources.GetObject("distanceText.Image")));
			((System.Windows.Forms.Label)(this.distanceText)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("distanceText.ImageAlign")));
			((System.Windows.Forms.Label)(this.distanceText)).ImageIndex = ((int)(resources.GetObject("distanceText.ImageIndex")));
			((System.Windows.Forms.Label)(this.distanceText)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("distanceText.ImeMode")));
			((System.Windows.Forms.Label)(this.distanceText)).Location = ((System.Drawing.Point)(resources.GetObject("distanceText.Location")));
			((System.Windows.Forms.Label)(this.distanceText)).Name = "distanceText";
			((System.Windows.Forms.Label)(this.distanceText)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("distanceText.RightToLeft")));
			((System.Windows.Forms.Label)(this.distanceText)).Size = ((System.Drawing.Size)(resources.GetObject("distanceText.Size")));
			((System.Windows.Forms.Label)(this.distanceText)).TabIndex = ((int)(resources.GetObject("distanceText.TabIndex")));
			((System.Windows.Forms.Label)(this.distanceText)).Text = resources.GetString("distanceText.Text");
			((System.Windows.Forms.Label)(this.distanceText)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("distanceText.TextAlign")));
			this.distanceText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.distanceText, resources.GetString("distanceText.ToolTip"));
			this.distanceText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			((System.Windows.Forms.Label)(this.distanceText)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.distanceText)).Visible = ((bool)(resources.GetObject("distanceText.Visible")));
			// 
			// flashText
			// 
			((System.Windows.Forms.Label)(this.flashText)).AccessibleDescription = resources.GetString("flashText.AccessibleDescription");
			((System.Windows.Forms.Label)(this.flashText)).AccessibleName = resources.GetString("flashText.AccessibleName");
			((System.Windows.Forms.Label)(this.flashText)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flashText.Anchor")));
			((System.Windows.Forms.Label)(this.flashText)).AutoSize = ((bool)(resources.GetObject("flashText.AutoSize")));
			((System.Windows.Forms.Label)(this.flashText)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.flashText)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flashText.Dock")));
			((System.Windows.Forms.Label)(this.flashText)).Enabled = ((bool)(resources.GetObject("flashText.Enabled")));
			((System.Windows.Forms.Label)(this.flashText)).Font = ((System.Drawing.Font)(resources.GetObject("flashText.Font")));
			((System.Windows.Forms.Label)(this.flashText)).Image = ((System.Drawing.Image)(resources.GetObject("flashText.Image")));
			((System.Windows.Forms.Label)(this.flashText)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flashText.ImageAlign")));
			((System.Windows.Forms.Label)(this.flashText)).ImageIndex = ((int)(resources.GetObject("flashText.ImageIndex")));
			((System.Windows.Forms.Label)(this.flashText)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flashText.ImeMode")));
			((System.Windows.Forms.Label)(this.flashText)).Location = ((System.Drawing.Point)(resources.GetObject("flashText.Location")));
			((System.Windows.Forms.Label)(this.flashText)).Name = "flashText";
			((System.Windows.Forms.Label)(this.flashText)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flashText.RightToLeft")));
			((System.Windows.Forms.Label)(this.flashText)).Size = ((System.Drawing.Size)(resources.GetObject("flashText.Size")));
			((System.Windows.Forms.Label)(this.flashText)).TabIndex = ((int)(resources.GetObject("flashText.TabIndex")));
			((System.Windows.Forms.Label)(this.flashText)).Text = resources.GetString("flashText.Text");
			((System.Windows.Forms.Label)(this.flashText)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flashText.TextAlign")));
			this.flashText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.flashText, resources.GetString("flashText.ToolTip"));
			this.flashText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			((System.Windows.Forms.Label)(this.flashText)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.flashText)).Visible = ((bool)(resources.GetObject("flashText.Visible")));
			// 
			// originText
			// 
			((System.Windows.Forms.Label)(this.originText)).AccessibleDescription = resources.GetString("originText.AccessibleDescription");
			((System.Windows.Forms.Label)(this.originText)).AccessibleName = resources.GetString("originText.AccessibleName");
			((System.Windows.Forms.Label)(this.originText)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("originText.Anchor")));
			((System.Windows.Forms.Label)(this.originText)).AutoSize = ((bool)(resources.GetObject("originText.AutoSize")));
			((System.Windows.Forms.Label)(this.originText)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.originText)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("originText.Dock")));
			((System.Windows.Forms.Label)(this.originText)).Enabled = ((bool)(resources.GetObject("originText.Enabled")));
			((System.Windows.Forms.Label)(this.originText)).Font = ((System.Drawing.Font)(resources.GetObject("originText.Font")));
			((System.Windows.Forms.Label)(this.originText)).Image = ((System.Drawing.Image)(resources.GetObject("originText.Image")));
			((System.Windows.Forms.Label)(this.originText)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("originText.ImageAlign")));
			((System.Windows.Forms.Label)(this.originText)).ImageIndex = ((int)(resources.GetObject("originText.ImageIndex")));
			((System.Windows.Forms.Label)(this.originText)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("originText.ImeMode")));
			((System.Windows.Forms.Label)(this.originText)).Location = ((System.Drawing.Point)(resources.GetObject("originText.Location")));
			((System.Windows.Forms.Label)(this.originText)).Name = "originText";
			((System.Windows.Forms.Label)(this.originText)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("originText.RightToLeft")));
			((System.Windows.Forms.Label)(this.originText)).Size = ((System.Drawing.Size)(resources.GetObject("originText.Size")));
			((System.Windows.Forms.Label)(this.originText)).TabIndex = ((int)(resources.GetObject("originText.TabIndex")));
			((System.Windows.Forms.Label)(this.originText)).Text = resources.GetString("originText.Text");
			((System.Windows.Forms.Label)(this.originText)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("originText.TextAlign")));
			this.originText.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.originText, resources.GetString("originText.ToolTip"));
			this.originText.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			((System.Windows.Forms.Label)(this.originText)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.originText)).Visible = ((bool)(resources.GetObject("originText.Visible")));
			// 
			// distanceLabel
			// 
			((System.Windows.Forms.Label)(this.distanceLabel)).AccessibleDescription = resources.GetString("distanceLabel.AccessibleDescription");
			((System.Windows.Forms.Label)(this.distanceLabel)).AccessibleName = resources.GetString("distanceLabel.AccessibleName");
			((System.Windows.Forms.Label)(this.distanceLabel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("distanceLabel.Anchor")));
			((System.Windows.Forms.Label)(this.distanceLabel)).AutoSize = ((bool)(resources.GetObject("distanceLabel.AutoSize")));
			((System.Windows.Forms.Label)(this.distanceLabel)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.distanceLabel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("distanceLabel.Dock")));
			((System.Windows.Forms.Label)(this.distanceLabel)).Enabled = ((bool)(resources.GetObject("distanceLabel.Enabled")));
			((System.Windows.Forms.Label)(this.distanceLabel)).Font = ((System.Drawing.Font)(resources.GetObject("distanceLabel.Font")));
			((System.Windows.Forms.Label)(this.distanceLabel)).Image = ((System.Drawing.Image)(resources.GetObject("distanceLabel.Image")));
			((System.Windows.Forms.Label)(this.distanceLabel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("distanceLabel.ImageAlign")));
			((System.Windows.Forms.Label)(this.distanceLabel)).ImageIndex = ((int)(resources.GetObject("distanceLabel.ImageIndex")));
			((System.Windows.Forms.Label)(this.distanceLabel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("distanceLabel.ImeMode")));
			((System.Windows.Forms.Label)(this.distanceLabel)).Location = ((System.Drawing.Point)(resources.GetObject("distanceLabel.Location")));
			((System.Windows.Forms.Label)(this.distanceLabel)).Name = "distanceLabel";
			((System.Windows.Forms.Label)(this.distanceLabel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("distanceLabel.RightToLeft")));
			((System.Windows.Forms.Label)(this.distanceLabel)).Size = ((System.Drawing.Size)(resources.GetObject("distanceLabel.Size")));
			((System.Windows.Forms.Label)(this.distanceLabel)).TabIndex = ((int)(resources.GetObject("distanceLabel.TabIndex")));
			((System.Windows.Forms.Label)(this.distanceLabel)).Text = resources.GetString("distanceLabel.Text");
			((System.Windows.Forms.Label)(this.distanceLabel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("distanceLabel.TextAlign")));
			this.distanceLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.distanceLabel, resources.GetString("distanceLabel.ToolTip"));
			this.distanceLabel.Trimming = System.Drawing.StringTrimming.None;
			((System.Windows.Forms.Label)(this.distanceLabel)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.distanceLabel)).Visible = ((bool)(resources.GetObject("distanceLabel.Visible")));
			// 
			// flashLabel
			// 
			((System.Windows.Forms.Label)(this.flashLabel)).AccessibleDescription = resources.GetString("flashLabel.AccessibleDescription");
			((System.Windows.Forms.Label)(this.flashLabel)).AccessibleName = resources.GetString("flashLabel.AccessibleName");
			((System.Windows.Forms.Label)(this.flashLabel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flashLabel.Anchor")));
			((System.Windows.Forms.Label)(this.flashLabel)).AutoSize = ((bool)(resources.GetObject("flashLabel.AutoSize")));
			((System.Windows.Forms.Label)(this.flashLabel)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.flashLabel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flashLabel.Dock")));
			((System.Windows.Forms.Label)(this.flashLabel)).Enabled = ((bool)(resources.GetObject("flashLabel.Enabled")));
			((System.Windows.Forms.Label)(this.flashLabel)).Font = ((System.Drawing.Font)(resources.GetObject("flashLabel.Font")));
			((System.Windows.Forms.Label)(this.flashLabel)).Image = ((System.Drawing.Image)(resources.GetObject("flashLabel.Image")));
			((System.Windows.Forms.Label)(this.flashLabel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flashLabel.ImageAlign")));
			((System.Windows.Forms.Label)(this.flashLabel)).ImageIndex = ((int)(resources.GetObject("flashLabel.ImageIndex")));
			((System.Windows.Forms.Label)(this.flashLabel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flashLabel.ImeMode")));
			((System.Windows.Forms.Label)(this.flashLabel)).Location = ((System.Drawing.Point)(resources.GetObject("flashLabel.Location")));
			((System.Windows.Forms.Label)(this.flashLabel)).Name = "flashLabel";
			((System.Windows.Forms.Label)(this.flashLabel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flashLabel.RightToLeft")));
			((System.Windows.Forms.Label)(this.flashLabel)).Size = ((System.Drawing.Size)(resources.GetObject("flashLabel.Size")));
			((System.Windows.Forms.Label)(this.flashLabel)).TabIndex = ((int)(resources.GetObject("flashLabel.TabIndex")));
			((System.Windows.Forms.Label)(this.flashLabel)).Text = resources.GetString("flashLabel.Text");
			((System.Windows.Forms.Label)(this.flashLabel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flashLabel.TextAlign")));
			this.flashLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.flashLabel, resources.GetString("flashLabel.ToolTip"));
			this.flashLabel.Trimming = System.Drawing.StringTrimming.None;
			((System.Windows.Forms.Label)(this.flashLabel)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.flashLabel)).Visible = ((bool)(resources.GetObject("flashLabel.Visible")));
			// 
			// originLabel
			// 
			((System.Windows.Forms.Label)(this.originLabel)).AccessibleDescription = resources.GetString("originLabel.AccessibleDescription");
			((System.Windows.Forms.Label)(this.originLabel)).AccessibleName = resources.GetString("originLabel.AccessibleName");
			((System.Windows.Forms.Label)(this.originLabel)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("originLabel.Anchor")));
			((System.Windows.Forms.Label)(this.originLabel)).AutoSize = ((bool)(resources.GetObject("originLabel.AutoSize")));
			((System.Windows.Forms.Label)(this.originLabel)).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Label)(this.originLabel)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("originLabel.Dock")));
			((System.Windows.Forms.Label)(this.originLabel)).Enabled = ((bool)(resources.GetObject("originLabel.Enabled")));
			((System.Windows.Forms.Label)(this.originLabel)).Font = ((System.Drawing.Font)(resources.GetObject("originLabel.Font")));
			((System.Windows.Forms.Label)(this.originLabel)).Image = ((System.Drawing.Image)(resources.GetObject("originLabel.Image")));
			((System.Windows.Forms.Label)(this.originLabel)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("originLabel.ImageAlign")));
			((System.Windows.Forms.Label)(this.originLabel)).ImageIndex = ((int)(resources.GetObject("originLabel.ImageIndex")));
			((System.Windows.Forms.Label)(this.originLabel)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("originLabel.ImeMode")));
			((System.Windows.Forms.Label)(this.originLabel)).Location = ((System.Drawing.Point)(resources.GetObject("originLabel.Location")));
			((System.Windows.Forms.Label)(this.originLabel)).Name = "originLabel";
			((System.Windows.Forms.Label)(this.originLabel)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("originLabel.RightToLeft")));
			((System.Windows.Forms.Label)(this.originLabel)).Size = ((System.Drawing.Size)(resources.GetObject("originLabel.Size")));
			((System.Windows.Forms.Label)(this.originLabel)).TabIndex = ((int)(resources.GetObject("originLabel.TabIndex")));
			((System.Windows.Forms.Label)(this.originLabel)).Text = resources.GetString("originLabel.Text");
			((System.Windows.Forms.Label)(this.originLabel)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("originLabel.TextAlign")));
			this.originLabel.Tooltip = null;
			this.toolTip.SetToolTip(this.originLabel, resources.GetString("originLabel.ToolTip"));
			this.originLabel.Trimming = System.Drawing.StringTrimming.None;
			((System.Windows.Forms.Label)(this.originLabel)).UseMnemonic = false;
			((System.Windows.Forms.Label)(this.originLabel)).Visible = ((bool)(resources.GetObject("originLabel.Visible")));
			// 
			// MetadataPropertySheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.informationBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "MetadataPropertySheet";
			this.Priority = ((int)(resources.GetObject("$this.Priority")));
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.informationBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
