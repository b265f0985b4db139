/*
 * Fills a themed property panel with a summary of one photo container group. Match accepts only
 * values that implement IPhotoContainerGroup. Initialize sets the heading and author text, then
 * walks the group's children once to count load states, sum photo counts and find the earliest and
 * latest container begin dates. It writes those results into labels that InitializeComponent must
 * already have created. Any exception while filling makes Initialize return false instead of
 * propagating.
 */
namespace AlmeLor.Client.Controls.PropertySheets
{
	using System;
	using System.Resources;
	using System.Drawing;
	using System.Windows.Forms;
    using Gardatra;
    using Gardatra.Windows.Forms;
    using AlmeLor.Data;
    using AlmeLor.Client.Helpers;

	public class ContainerGroupPropertySheet : PropertySheetBase
	{
        private Gardatra.Windows.Forms.Themes.ThemeGroupBox infoBox;
        private Gardatra.Windows.Forms.Themes.ThemeLabel toText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel fromText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel toLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel fromLabel;
        private Gardatra.Windows.Forms.Themes.ThemeGroupBox eventsBox;
        private Gardatra.Windows.Forms.Themes.ThemeLabel downloadingText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel eventsText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel downloadingLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel eventsLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel notAvailableLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel notAvailableText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel photosLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel photosText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel authorText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel authorLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel availableText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel availableLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel visibleText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel visibleLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel seenText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel seenLabel;
        private Gardatra.Windows.Forms.Themes.ThemeLabel groupText;
        private Gardatra.Windows.Forms.Themes.ThemeLabel groupLabel;
        private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// Passing null means the sheet is not added to any designer container.
		/// </summary>
		public ContainerGroupPropertySheet() : this(null)
		{
		}

        private System.ComponentModel.IContainer components = null;

        public ContainerGroupPropertySheet(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
            if (container != null) container.Add(this);

			// This must run before Initialize, because every label Initialize writes to is created
			// here.
			InitializeComponent();

		}

        /// <summary>
        /// The components container owns the tooltip, so disposing it here releases the tooltip
        /// before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

		/// <summary>
		/// Static, so a caller can test a value before creating a sheet; null and any non-group
		/// object give false.
		/// </summary>
		public static bool Match(object value)
		{
			return (value is IPhotoContainerGroup);
		}

		public override bool Initialize(object value)
		{
			try
			{
				// A non-matching value returns false before any label is touched.
				if (Match(value) == false) return false;

				IPhotoContainerGroup photoGroup = (IPhotoContainerGroup)value;

				// A PhotoContainerTree gets the year caption; every other group type gets the
				// month caption.
				if (photoGroup is PhotoContainerTree)
				{
					groupLabel.Text = Messages.Message[ResContainerGroupProperties.YearLabel];
				}
				else
				{
					groupLabel.Text = Messages.Message[ResContainerGroupProperties.MonthLabel];
				}

				groupText.Text = PhotoContainerGroupHelper.GetTitle(photoGroup);

				AlmeLor.PhotoSharing.Data.IAuthor[] authors = photoGroup.Authors;

                // Only exactly one author shows a name; zero or several authors both show the
                // multiple-authors text.
                if (authors.Length == 1)
                {
                    authorText.Text = ContactListHelper.GetAuthorDisplayName(authors[0]);
                }
                else
                {
                    authorText.Text = Messages.Message[ResContainerGroupProperties.MultipleAuthors];
                }

				AlmeLor.PhotoSharing.Data.VisibilitySummary photoContainerSummary = photoGroup.GetPhotoContainerSummary();

				// The total and hidden counts are passed as the first and second format arguments
				// of the localized message.
				eventsText.Text = string.Format(Messages.Message[ResContainerGroupProperties.EventCount], photoContainerSummary.TotalCount, photoContainerSummary.HiddenCount);

				visibleText.Text = UIHelper.GetBoolText(photoGroup.Visible);
				seenText.Text = UIHelper.GetBoolText(photoGroup.Seen);

                int downloaded = 0;
                int downloading = 0;
                int notdownloaded = 0;
                int totalPhotos = 0;
                int hiddenPhotos = 0;
                // The sentinels make the first container date replace both bounds; begins of 3
                // March and 5 January give from 5 January and to 3 March. With no containers, the
                // sentinels themselves are displayed.
                DateTime from = DateTime.MaxValue;
                DateTime to = DateTime.MinValue;

				// A direct container is counted as it is; a subgroup is opened only one level
				// deep; any other child is ignored.
				foreach (object obj in photoGroup)
				{
					IPhotoContainerGroup cGroup = obj as IPhotoContainerGroup;
					AlmeLor.PhotoSharing.Data.IPhotoContainer container = obj as AlmeLor.PhotoSharing.Data.IPhotoContainer;

					if (container != null)
					{
						// Masking strips extra flag bits before matching, so a state outside the
						// three cases adds to no counter.
						switch (container.LoadState & PhotoSharing.Data.LoadState.Mask)
						{
							case PhotoSharing.Data.LoadState.None:
                                notdownloaded++;
								break;
							case PhotoSharing.Data.LoadState.Loading:
                                downloading++;
								break;
							case PhotoSharing.Data.LoadState.Loaded:
								downloaded++;
								break;
						}

						AlmeLor.PhotoSharing.Data.VisibilitySummary photoSummary = container.GetPhotoSummary();
						totalPhotos += photoSummary.TotalCount;
						hiddenPhotos += photoSummary.HiddenCount;

						if (container.Date.Begin < from) from = container.Date.Begin;
						if (container.Date.Begin > to) to = container.Date.Begin;
					}
					else if (cGroup != null)
					{
						// The typed foreach casts each item; an item that is not an
						// IPhotoContainer throws, and the catch turns that into a false result.
						foreach (AlmeLor.PhotoSharing.Data.IPhotoContainer sCon in cGroup)
						{
							// This switch masks the LoadState as the top-level path does, so extra
							// flags on a nested container do not stop it matching.
							switch (sCon.LoadState & PhotoSharing.Data.LoadState.Mask)
							{
								case PhotoSharing.Data.LoadState.None:
                                    notdownloaded++;
									break;
								case PhotoSharing.Data.LoadState.Loading:
                                    downloading++;
									break;
								case PhotoSharing.Data.LoadState.Loaded:
									downloaded++;
									break;
							}

							AlmeLor.PhotoSharing.Data.VisibilitySummary photoSummary = sCon.GetPhotoSummary();
							totalPhotos += photoSummary.TotalCount;
							hiddenPhotos += photoSummary.HiddenCount;

							if (sCon.Date.Begin < from) from = sCon.Date.Begin;
							if (sCon.Date.Begin > to) to = sCon.Date.Begin;
						}
					}
				}

				// "D" is the current culture's long date pattern, and its first letter is then
				// upper-cased.
				fromText.Text = StringUtility.ToFirstLetterTitleCase(from.ToString("D"));
				toText.Text = StringUtility.ToFirstLetterTitleCase(to.ToString("D"));
                availableText.Text = downloaded.ToString(System.Globalization.CultureInfo.CurrentUICulture);
                downloadingText.Text = downloading.ToString(System.Globalization.CultureInfo.CurrentUICulture);
                notAvailableText.Text = notdownloaded.ToString(System.Globalization.CultureInfo.CurrentUICulture);
                photosText.Text = string.Format(Messages.Message[ResContainerGroupProperties.PhotoCount], totalPhotos, hiddenPhotos);
				return true;
			}
			catch
			{
				// Labels written before the failure keep their new values, so the sheet may show a
				// partial mix of old and new data.
				return false;
			}
        }

        #region Component Designer generated code

        /// <summary>
        /// Layout, text and visibility come from the resource manager, keyed by control name. Value
        /// labels share the tooltip and trim with an ellipsis; caption labels do neither.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof( ContainerGroupPropertySheet ));
            this.infoBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.toText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.fromText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.groupText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.toLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.fromLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.groupLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.authorText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.authorLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.visibleText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.visibleLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.seenText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.seenLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.eventsBox = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
            this.downloadingText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.availableText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.eventsText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.downloadingLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.availableLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.eventsLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.notAvailableLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.notAvailableText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.photosLabel = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.photosText = new Gardatra.Windows.Forms.Themes.ThemeLabel();
            this.toolTip = new System.Windows.Forms.ToolTip( this.components );
            this.infoBox.SuspendLayout();
            this.eventsBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoBox
            // 
            this.infoBox.AccessibleDescription = resources.GetString( "infoBox.AccessibleDescription" );
            this.infoBox.AccessibleName = resources.GetString( "infoBox.AccessibleName" );
            this.infoBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "infoBox.Anchor" )));
            this.infoBox.BackColor = System.Drawing.Color.Transparent;
            this.infoBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "infoBox.BackgroundImage" )));
            this.infoBox.Controls.Add( this.toText );
            this.infoBox.Controls.Add( this.fromText );
            this.infoBox.Controls.Add( this.groupText );
            this.infoBox.Controls.Add( this.toLabel );
            this.infoBox.Controls.Add( this.fromLabel );
            this.infoBox.Controls.Add( this.groupLabel );
            this.infoBox.Controls.Add( this.authorText );
            this.infoBox.Controls.Add( this.authorLabel );
            this.infoBox.Controls.Add( this.visibleText );
            this.infoBox.Controls.Add( this.visibleLabel );
            this.infoBox.Controls.Add( this.seenText );
            this.infoBox.Controls.Add( this.seenLabel );
            this.infoBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "infoBox.Dock" )));
            this.infoBox.Enabled = ((bool)(resources.GetObject( "infoBox.Enabled" )));
            this.infoBox.Font = ((System.Drawing.Font)(resources.GetObject( "infoBox.Font" )));
            this.infoBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "infoBox.ImeMode" )));
            this.infoBox.Location = ((System.Drawing.Point)(resources.GetObject( "infoBox.Location" )));
            this.infoBox.Name = "infoBox";
            this.infoBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "infoBox.RightToLeft" )));
            this.infoBox.Size = ((System.Drawing.Size)(resources.GetObject( "infoBox.Size" )));
            this.infoBox.TabIndex = ((int)(resources.GetObject( "infoBox.TabIndex" )));
            this.infoBox.TabStop = false;
            this.infoBox.Text = resources.GetString( "infoBox.Text" );
            this.toolTip.SetToolTip( this.infoBox, resources.GetString( "infoBox.ToolTip" ) );
            this.infoBox.Visible = ((bool)(resources.GetObject( "infoBox.Visible" )));
            // 
            // toText
            // 
            this.toText.AccessibleDescription = resources.GetString( "toText.AccessibleDescription" );
            this.toText.AccessibleName = resources.GetString( "toText.AccessibleName" );
            this.toText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "toText.Anchor" )));
            this.toText.AutoSize = ((bool)(resources.GetObject( "toText.AutoSize" )));
            this.toText.BackColor = System.Drawing.Color.Transparent;
            this.toText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "toText.Dock" )));
            this.toText.Enabled = ((bool)(resources.GetObject( "toText.Enabled" )));
            this.toText.Font = ((System.Drawing.Font)(resources.GetObject( "toText.Font" )));
            this.toText.Image = ((System.Drawing.Image)(resources.GetObject( "toText.Image" )));
            this.toText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "toText.ImageAlign" )));
            this.toText.ImageIndex = ((int)(resources.GetObject( "toText.ImageIndex" )));
            this.toText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "toText.ImeMode" )));
            this.toText.Location = ((System.Drawing.Point)(resources.GetObject( "toText.Location" )));
            this.toText.Name = "toText";
            this.toText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "toText.RightToLeft" )));
            this.toText.Size = ((System.Drawing.Size)(resources.GetObject( "toText.Size" )));
            this.toText.TabIndex = ((int)(resources.GetObject( "toText.TabIndex" )));
            this.toText.Text = resources.GetString( "toText.Text" );
            this.toText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "toText.TextAlign" )));
            this.toText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.toText, resources.GetString( "toText.ToolTip" ) );
            this.toText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.toText.UseMnemonic = false;
            this.toText.Visible = ((bool)(resources.GetObject( "toText.Visible" )));
            // 
            // fromText
            // 
            this.fromText.AccessibleDescription = resources.GetString( "fromText.AccessibleDescription" );
            this.fromText.AccessibleName = resources.GetString( "fromText.AccessibleName" );
            this.fromText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "fromText.Anchor" )));
            this.fromText.AutoSize = ((bool)(resources.GetObject( "fromText.AutoSize" )));
            this.fromText.BackColor = System.Drawing.Color.Transparent;
            this.fromText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "fromText.Dock" )));
            this.fromText.Enabled = ((bool)(resources.GetObject( "fromText.Enabled" )));
            this.fromText.Font = ((System.Drawing.Font)(resources.GetObject( "fromText.Font" )));
            this.fromText.Image = ((System.Drawing.Image)(resources.GetObject( "fromText.Image" )));
            this.fromText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "fromText.ImageAlign" )));
            this.fromText.ImageIndex = ((int)(resources.GetObject( "fromText.ImageIndex" )));
            this.fromText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "fromText.ImeMode" )));
            this.fromText.Location = ((System.Drawing.Point)(resources.GetObject( "fromText.Location" )));
            this.fromText.Name = "fromText";
            this.fromText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "fromText.RightToLeft" )));
            this.fromText.Size = ((System.Drawing.Size)(resources.GetObject( "fromText.Size" )));
            this.fromText.TabIndex = ((int)(resources.GetObject( "fromText.TabIndex" )));
            this.fromText.Text = resources.GetString( "fromText.Text" );
            this.fromText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "fromText.TextAlign" )));
            this.fromText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.fromText, resources.GetString( "fromText.ToolTip" ) );
            this.fromText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.fromText.UseMnemonic = false;
            this.fromText.Visible = ((bool)(resources.GetObject( "fromText.Visible" )));
            // 
            // groupText
            // 
            this.groupText.AccessibleDescription = resources.GetString( "groupText.AccessibleDescription" );
            this.groupText.AccessibleName = resources.GetString( "groupText.AccessibleName" );
            this.groupText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "groupText.Anchor" )));
            this.groupText.AutoSize = ((bool)(resources.GetObject( "groupText.AutoSize" )));
            this.groupText.BackColor = System.Drawing.Color.Transparent;
            this.groupText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "groupText.Dock" )));
            this.groupText.Enabled = ((bool)(resources.GetObject( "groupText.Enabled" )));
            this.groupText.Font = ((System.Drawing.Font)(resources.GetObject( "groupText.Font" )));
            this.groupText.Image = ((System.Drawing.Image)(resources.GetObject( "groupText.Image" )));
            this.groupText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "groupText.ImageAlign" )));
            this.groupText.ImageIndex = ((int)(resources.GetObject( "groupText.ImageIndex" )));
            this.groupText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "groupText.ImeMode" )));
            this.groupText.Location = ((System.Drawing.Point)(resources.GetObject( "groupText.Location" )));
            this.groupText.Name = "groupText";
            this.groupText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "groupText.RightToLeft" )));
            this.groupText.Size = ((System.Drawing.Size)(resources.GetObject( "groupText.Size" )));
            this.groupText.TabIndex = ((int)(resources.GetObject( "groupText.TabIndex" )));
            this.groupText.Text = resources.GetString( "groupText.Text" );
            this.groupText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "groupText.TextAlign" )));
            this.groupText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.groupText, resources.GetString( "groupText.ToolTip" ) );
            this.groupText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.groupText.UseMnemonic = false;
            this.groupText.Visible = ((bool)(resources.GetObject( "groupText.Visible" )));
            // 
            // toLabel
            // 
            this.toLabel.AccessibleDescription = resources.GetString( "toLabel.AccessibleDescription" );
            this.toLabel.AccessibleName = resources.GetString( "toLabel.AccessibleName" );
            this.toLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "toLabel.Anchor" )));
            this.toLabel.AutoSize = ((bool)(resources.GetObject( "toLabel.AutoSize" )));
            this.toLabel.BackColor = System.Drawing.Color.Transparent;
            this.toLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "toLabel.Dock" )));
            this.toLabel.Enabled = ((bool)(resources.GetObject( "toLabel.Enabled" )));
            this.toLabel.Font = ((System.Drawing.Font)(resources.GetObject( "toLabel.Font" )));
            this.toLabel.Image = ((System.Drawing.Image)(resources.GetObject( "toLabel.Image" )));
            this.toLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "toLabel.ImageAlign" )));
            this.toLabel.ImageIndex = ((int)(resources.GetObject( "toLabel.ImageIndex" )));
            this.toLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "toLabel.ImeMode" )));
            this.toLabel.Location = ((System.Drawing.Point)(resources.GetObject( "toLabel.Location" )));
            this.toLabel.Name = "toLabel";
            this.toLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "toLabel.RightToLeft" )));
            this.toLabel.Size = ((System.Drawing.Size)(resources.GetObject( "toLabel.Size" )));
            this.toLabel.TabIndex = ((int)(resources.GetObject( "toLabel.TabIndex" )));
            this.toLabel.Text = resources.GetString( "toLabel.Text" );
            this.toLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "toLabel.TextAlign" )));
            this.toLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.toLabel, resources.GetString( "toLabel.ToolTip" ) );
            this.toLabel.Trimming = System.Drawing.StringTrimming.None;
            this.toLabel.UseMnemonic = false;
            this.toLabel.Visible = ((bool)(resources.GetObject( "toLabel.Visible" )));
            // 
            // fromLabel
            // 
            this.fromLabel.AccessibleDescription = resources.GetString( "fromLabel.AccessibleDescription" );
            this.fromLabel.AccessibleName = resources.GetString( "fromLabel.AccessibleName" );
            this.fromLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "fromLabel.Anchor" )));
            this.fromLabel.AutoSize = ((bool)(resources.GetObject( "fromLabel.AutoSize" )));
            this.fromLabel.BackColor = System.Drawing.Color.Transparent;
            this.fromLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "fromLabel.Dock" )));
            this.fromLabel.Enabled = ((bool)(resources.GetObject( "fromLabel.Enabled" )));
            this.fromLabel.Font = ((System.Drawing.Font)(resources.GetObject( "fromLabel.Font" )));
            this.fromLabel.Image = ((System.Drawing.Image)(resources.GetObject( "fromLabel.Image" )));
            this.fromLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "fromLabel.ImageAlign" )));
            this.fromLabel.ImageIndex = ((int)(resources.GetObject( "fromLabel.ImageIndex" )));
            this.fromLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "fromLabel.ImeMode" )));
            this.fromLabel.Location = ((System.Drawing.Point)(resources.GetObject( "fromLabel.Location" )));
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "fromLabel.RightToLeft" )));
            this.fromLabel.Size = ((System.Drawing.Size)(resources.GetObject( "fromLabel.Size" )));
            this.fromLabel.TabIndex = ((int)(resources.GetObject( "fromLabel.TabIndex" )));
            this.fromLabel.Text = resources.GetString( "fromLabel.Text" );
            this.fromLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "fromLabel.TextAlign" )));
            this.fromLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.fromLabel, resources.GetString( "fromLabel.ToolTip" ) );
            this.fromLabel.Trimming = System.Drawing.StringTrimming.None;
            this.fromLabel.UseMnemonic = false;
            this.fromLabel.Visible = ((bool)(resources.GetObject( "fromLabel.Visible" )));
            // 
            // groupLabel
            // 
            this.groupLabel.AccessibleDescription = resources.GetString( "groupLabel.AccessibleDescription" );
            this.groupLabel.AccessibleName = resources.GetString( "groupLabel.AccessibleName" );
            this.groupLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "groupLabel.Anchor" )));
            this.groupLabel.AutoSize = ((bool)(resources.GetObject( "groupLabel.AutoSize" )));
            this.groupLabel.BackColor = System.Drawing.Color.Transparent;
            this.groupLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "groupLabel.Dock" )));
            this.groupLabel.Enabled = ((bool)(resources.GetObject( "groupLabel.Enabled" )));
            this.groupLabel.Font = ((System.Drawing.Font)(resources.GetObject( "groupLabel.Font" )));
            this.groupLabel.Image = ((System.Drawing.Image)(resources.GetObject( "groupLabel.Image" )));
            this.groupLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "groupLabel.ImageAlign" )));
            this.groupLabel.ImageIndex = ((int)(resources.GetObject( "groupLabel.ImageIndex" )));
            this.groupLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "groupLabel.ImeMode" )));
            this.groupLabel.Location = ((System.Drawing.Point)(resources.GetObject( "groupLabel.Location" )));
            this.groupLabel.Name = "groupLabel";
            this.groupLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "groupLabel.RightToLeft" )));
            this.groupLabel.Size = ((System.Drawing.Size)(resources.GetObject( "groupLabel.Size" )));
            this.groupLabel.TabIndex = ((int)(resources.GetObject( "groupLabel.TabIndex" )));
            this.groupLabel.Text = resources.GetString( "groupLabel.Text" );
            this.groupLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "groupLabel.TextAlign" )));
            this.groupLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.groupLabel, resources.GetString( "groupLabel.ToolTip" ) );
            this.groupLabel.Trimming = System.Drawing.StringTrimming.None;
            this.groupLabel.UseMnemonic = false;
            this.groupLabel.Visible = ((bool)(resources.GetObject( "groupLabel.Visible" )));
            // 
            // authorText
            // 
            this.authorText.AccessibleDescription = resources.GetString( "authorText.AccessibleDescription" );
            this.authorText.AccessibleName = resources.GetString( "authorText.AccessibleName" );
            this.authorText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "authorText.Anchor" )));
            this.authorText.AutoSize = ((bool)(resources.GetObject( "authorText.AutoSize" )));
            this.authorText.BackColor = System.Drawing.Color.Transparent;
            this.authorText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "authorText.Dock" )));
            this.authorText.Enabled = ((bool)(resources.GetObject( "authorText.Enabled" )));
            this.authorText.Font = ((System.Drawing.Font)(resources.GetObject( "authorText.Font" )));
            this.authorText.Image = ((System.Drawing.Image)(resources.GetObject( "authorText.Image" )));
            this.authorText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "authorText.ImageAlign" )));
            this.authorText.ImageIndex = ((int)(resources.GetObject( "authorText.ImageIndex" )));
            this.authorText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "authorText.ImeMode" )));
            this.authorText.Location = ((System.Drawing.Point)(resources.GetObject( "authorText.Location" )));
            this.authorText.Name = "authorText";
            this.authorText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "authorText.RightToLeft" )));
            this.authorText.Size = ((System.Drawing.Size)(resources.GetObject( "authorText.Size" )));
            this.authorText.TabIndex = ((int)(resources.GetObject( "authorText.TabIndex" )));
            this.authorText.Text = resources.GetString( "authorText.Text" );
            this.authorText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "authorText.TextAlign" )));
            this.authorText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.authorText, resources.GetString( "authorText.ToolTip" ) );
            this.authorText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.authorText.UseMnemonic = false;
            this.authorText.Visible = ((bool)(resources.GetObject( "authorText.Visible" )));
            // 
            // authorLabel
            // 
            this.authorLabel.AccessibleDescription = resources.GetString( "authorLabel.AccessibleDescription" );
            this.authorLabel.AccessibleName = resources.GetString( "authorLabel.AccessibleName" );
            this.authorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "authorLabel.Anchor" )));
            this.authorLabel.AutoSize = ((bool)(resources.GetObject( "authorLabel.AutoSize" )));
            this.authorLabel.BackColor = System.Drawing.Color.Transparent;
            this.authorLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "authorLabel.Dock" )));
            this.authorLabel.Enabled = ((bool)(resources.GetObject( "authorLabel.Enabled" )));
            this.authorLabel.Font = ((System.Drawing.Font)(resources.GetObject( "authorLabel.Font" )));
            this.authorLabel.Image = ((System.Drawing.Image)(resources.GetObject( "authorLabel.Image" )));
            this.authorLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "authorLabel.ImageAlign" )));
            this.authorLabel.ImageIndex = ((int)(resources.GetObject( "authorLabel.ImageIndex" )));
            this.authorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "authorLabel.ImeMode" )));
            this.authorLabel.Location = ((System.Drawing.Point)(resources.GetObject( "authorLabel.Location" )));
            this.authorLabel.Name = "authorLabel";
            this.authorLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "authorLabel.RightToLeft" )));
            this.authorLabel.Size = ((System.Drawing.Size)(resources.GetObject( "authorLabel.Size" )));
            this.authorLabel.TabIndex = ((int)(resources.GetObject( "authorLabel.TabIndex" )));
            this.authorLabel.Text = resources.GetString( "authorLabel.Text" );
            this.authorLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "authorLabel.TextAlign" )));
            this.authorLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.authorLabel, resources.GetString( "authorLabel.ToolTip" ) );
            this.authorLabel.Trimming = System.Drawing.StringTrimming.None;
            this.authorLabel.UseMnemonic = false;
            this.authorLabel.Visible = ((bool)(resources.GetObject( "authorLabel.Visible" )));
            // 
            // visibleText
            // 
            this.visibleText.AccessibleDescription = resources.GetString( "visibleText.AccessibleDescription" );
            this.visibleText.AccessibleName = resources.GetString( "visibleText.AccessibleName" );
            this.visibleText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "visibleText.Anchor" )));
            this.visibleText.AutoSize = ((bool)(resources.GetObject( "visibleText.AutoSize" )));
            this.visibleText.BackColor = System.Drawing.Color.Transparent;
            this.visibleText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "visibleText.Dock" )));
            this.visibleText.Enabled = ((bool)(resources.GetObject( "visibleText.Enabled" )));
            this.visibleText.Font = ((System.Drawing.Font)(resources.GetObject( "visibleText.Font" )));
            this.visibleText.Image = ((System.Drawing.Image)(resources.GetObject( "visibleText.Image" )));
            this.visibleText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "visibleText.ImageAlign" )));
            this.visibleText.ImageIndex = ((int)(resources.GetObject( "visibleText.ImageIndex" )));
            this.visibleText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "visibleText.ImeMode" )));
            this.visibleText.Location = ((System.Drawing.Point)(resources.GetObject( "visibleText.Location" )));
            this.visibleText.Name = "visibleText";
            this.visibleText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "visibleText.RightToLeft" )));
            this.visibleText.Size = ((System.Drawing.Size)(resources.GetObject( "visibleText.Size" )));
            this.visibleText.TabIndex = ((int)(resources.GetObject( "visibleText.TabIndex" )));
            this.visibleText.Text = resources.GetString( "visibleText.Text" );
            this.visibleText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "visibleText.TextAlign" )));
            this.visibleText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.visibleText, resources.GetString( "visibleText.ToolTip" ) );
            this.visibleText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.visibleText.UseMnemonic = false;
            this.visibleText.Visible = ((bool)(resources.GetObject( "visibleText.Visible" )));
            // 
            // visibleLabel
            // 
            this.visibleLabel.AccessibleDescription = resources.GetString( "visibleLabel.AccessibleDescription" );
            this.visibleLabel.AccessibleName = resources.GetString( "visibleLabel.AccessibleName" );
            this.visibleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "visibleLabel.Anchor" )));
            this.visibleLabel.AutoSize = ((bool)(resources.GetObject( "visibleLabel.AutoSize" )));
            this.visibleLabel.BackColor = System.Drawing.Color.Transparent;
            this.visibleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "visibleLabel.Dock" )));
            this.visibleLabel.Enabled = ((bool)(resources.GetObject( "visibleLabel.Enabled" )));
            this.visibleLabel.Font = ((System.Drawing.Font)(resources.GetObject( "visibleLabel.Font" )));
            this.visibleLabel.Image = ((System.Drawing.Image)(resources.GetObject( "visibleLabel.Image" )));
            this.visibleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "visibleLabel.ImageAlign" )));
            this.visibleLabel.ImageIndex = ((int)(resources.GetObject( "visibleLabel.ImageIndex" )));
            this.visibleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "visibleLabel.ImeMode" )));
            this.visibleLabel.Location = ((System.Drawing.Point)(resources.GetObject( "visibleLabel.Location" )));
            this.visibleLabel.Name = "visibleLabel";
            this.visibleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "visibleLabel.RightToLeft" )));
            this.visibleLabel.Size = ((System.Drawing.Size)(resources.GetObject( "visibleLabel.Size" )));
            this.visibleLabel.TabIndex = ((int)(resources.GetObject( "visibleLabel.TabIndex" )));
            this.visibleLabel.Text = resources.GetString( "visibleLabel.Text" );
            this.visibleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "visibleLabel.TextAlign" )));
            this.visibleLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.visibleLabel, resources.GetString( "visibleLabel.ToolTip" ) );
            this.visibleLabel.Trimming = System.Drawing.StringTrimming.None;
            this.visibleLabel.UseMnemonic = false;
            this.visibleLabel.Visible = ((bool)(resources.GetObject( "visibleLabel.Visible" )));
            // 
            // seenText
            // 
            this.seenText.AccessibleDescription = resources.GetString( "seenText.AccessibleDescription" );
            this.seenText.AccessibleName = resources.GetString( "seenText.AccessibleName" );
            this.seenText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "seenText.Anchor" )));
            this.seenText.AutoSize = ((bool)(resources.GetObject( "seenText.AutoSize" )));
            this.seenText.BackColor = System.Drawing.Color.Transparent;
            this.seenText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "seenText.Dock" )));
            this.seenText.Enabled = ((bool)(resources.GetObject( "seenText.Enabled" )));
            this.seenText.Font = ((System.Drawing.Font)(resources.GetObject( "seenText.Font" )));
            this.seenText.Image = ((System.Drawing.Image)(resources.GetObject( "seenText.Image" )));
            this.seenText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "seenText.ImageAlign" )));
            this.seenText.ImageIndex = ((int)(resources.GetObject( "seenText.ImageIndex" )));
            this.seenText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "seenText.ImeMode" )));
            this.seenText.Location = ((System.Drawing.Point)(resources.GetObject( "seenText.Location" )));
            this.seenText.Name = "seenText";
            this.seenText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "seenText.RightToLeft" )));
            this.seenText.Size = ((System.Drawing.Size)(resources.GetObject( "seenText.Size" )));
            this.seenText.TabIndex = ((int)(resources.GetObject( "seenText.TabIndex" )));
            this.seenText.Text = resources.GetString( "seenText.Text" );
            this.seenText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "seenText.TextAlign" )));
            this.seenText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.seenText, resources.GetString( "seenText.ToolTip" ) );
            this.seenText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.seenText.UseMnemonic = false;
            this.seenText.Visible = ((bool)(resources.GetObject( "seenText.Visible" )));
            // 
            // seenLabel
            // 
            this.seenLabel.AccessibleDescription = resources.GetString( "seenLabel.AccessibleDescription" );
            this.seenLabel.AccessibleName = resources.GetString( "seenLabel.AccessibleName" );
            this.seenLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "seenLabel.Anchor" )));
            this.seenLabel.AutoSize = ((bool)(resources.GetObject( "seenLabel.AutoSize" )));
            this.seenLabel.BackColor = System.Drawing.Color.Transparent;
            this.seenLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "seenLabel.Dock" )));
            this.seenLabel.Enabled = ((bool)(resources.GetObject( "seenLabel.Enabled" )));
            this.seenLabel.Font = ((System.Drawing.Font)(resources.GetObject( "seenLabel.Font" )));
            this.seenLabel.Image = ((System.Drawing.Image)(resources.GetObject( "seenLabel.Image" )));
            this.seenLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "seenLabel.ImageAlign" )));
            this.seenLabel.ImageIndex = ((int)(resources.GetObject( "seenLabel.ImageIndex" )));
            this.seenLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "seenLabel.ImeMode" )));
            this.seenLabel.Location = ((System.Drawing.Point)(resources.GetObject( "seenLabel.Location" )));
            this.seenLabel.Name = "seenLabel";
            this.seenLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "seenLabel.RightToLeft" )));
            this.seenLabel.Size = ((System.Drawing.Size)(resources.GetObject( "seenLabel.Size" )));
            this.seenLabel.TabIndex = ((int)(resources.GetObject( "seenLabel.TabIndex" )));
            this.seenLabel.Text = resources.GetString( "seenLabel.Text" );
            this.seenLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "seenLabel.TextAlign" )));
            this.seenLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.seenLabel, resources.GetString( "seenLabel.ToolTip" ) );
            this.seenLabel.Trimming = System.Drawing.StringTrimming.None;
            this.seenLabel.UseMnemonic = false;
            this.seenLabel.Visible = ((bool)(resources.GetObject( "seenLabel.Visible" )));
            // 
            // eventsBox
            // 
            this.eventsBox.AccessibleDescription = resources.GetString( "eventsBox.AccessibleDescription" );
            this.eventsBox.AccessibleName = resources.GetString( "eventsBox.AccessibleName" );
            this.eventsBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "eventsBox.Anchor" )));
            this.eventsBox.BackColor = System.Drawing.Color.Transparent;
            this.eventsBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "eventsBox.BackgroundImage" )));
            this.eventsBox.Controls.Add( this.downloadingText );
            this.eventsBox.Controls.Add( this.availableText );
            this.eventsBox.Controls.Add( this.eventsText );
            this.eventsBox.Controls.Add( this.downloadingLabel );
            this.eventsBox.Controls.Add( this.availableLabel );
            this.eventsBox.Controls.Add( this.eventsLabel );
            this.eventsBox.Controls.Add( this.notAvailableLabel );
            this.eventsBox.Controls.Add( this.notAvailableText );
            this.eventsBox.Controls.Add( this.photosLabel );
            this.eventsBox.Controls.Add( this.photosText );
            this.eventsBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "eventsBox.Dock" )));
            this.eventsBox.Enabled = ((bool)(resources.GetObject( "eventsBox.Enabled" )));
            this.eventsBox.Font = ((System.Drawing.Font)(resources.GetObject( "eventsBox.Font" )));
            this.eventsBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "eventsBox.ImeMode" )));
            this.eventsBox.Location = ((System.Drawing.Point)(resources.GetObject( "eventsBox.Location" )));
            this.eventsBox.Name = "eventsBox";
            this.eventsBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "eventsBox.RightToLeft" )));
            this.eventsBox.Size = ((System.Drawing.Size)(resources.GetObject( "eventsBox.Size" )));
            this.eventsBox.TabIndex = ((int)(resources.GetObject( "eventsBox.TabIndex" )));
            this.eventsBox.TabStop = false;
            this.eventsBox.Text = resources.GetString( "eventsBox.Text" );
            this.toolTip.SetToolTip( this.eventsBox, resources.GetString( "eventsBox.ToolTip" ) );
            this.eventsBox.Visible = ((bool)(resources.GetObject( "eventsBox.Visible" )));
            // 
            // downloadingText
            // 
            this.downloadingText.AccessibleDescription = resources.GetString( "downloadingText.AccessibleDescription" );
            this.downloadingText.AccessibleName = resources.GetString( "downloadingText.AccessibleName" );
            this.downloadingText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "downloadingText.Anchor" )));
            this.downloadingText.AutoSize = ((bool)(resources.GetObject( "downloadingText.AutoSize" )));
            this.downloadingText.BackColor = System.Drawing.Color.Transparent;
            this.downloadingText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "downloadingText.Dock" )));
            this.downloadingText.Enabled = ((bool)(resources.GetObject( "downloadingText.Enabled" )));
            this.downloadingText.Font = ((System.Drawing.Font)(resources.GetObject( "downloadingText.Font" )));
            this.downloadingText.Image = ((System.Drawing.Image)(resources.GetObject( "downloadingText.Image" )));
            this.downloadingText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "downloadingText.ImageAlign" )));
            this.downloadingText.ImageIndex = ((int)(resources.GetObject( "downloadingText.ImageIndex" )));
            this.downloadingText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "downloadingText.ImeMode" )));
            this.downloadingText.Location = ((System.Drawing.Point)(resources.GetObject( "downloadingText.Location" )));
            this.downloadingText.Name = "downloadingText";
            this.downloadingText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "downloadingText.RightToLeft" )));
            this.downloadingText.Size = ((System.Drawing.Size)(resources.GetObject( "downloadingText.Size" )));
            this.downloadingText.TabIndex = ((int)(resources.GetObject( "downloadingText.TabIndex" )));
            this.downloadingText.Text = resources.GetString( "downloadingText.Text" );
            this.downloadingText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "downloadingText.TextAlign" )));
            this.downloadingText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.downloadingText, resources.GetString( "downloadingText.ToolTip" ) );
            this.downloadingText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.downloadingText.UseMnemonic = false;
            this.downloadingText.Visible = ((bool)(resources.GetObject( "downloadingText.Visible" )));
            // 
            // availableText
            // 
            this.availableText.AccessibleDescription = resources.GetString( "availableText.AccessibleDescription" );
            this.availableText.AccessibleName = resources.GetString( "availableText.AccessibleName" );
            this.availableText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "availableText.Anchor" )));
            this.availableText.AutoSize = ((bool)(resources.GetObject( "availableText.AutoSize" )));
            this.availableText.BackColor = System.Drawing.Color.Transparent;
            this.availableText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "availableText.Dock" )));
            this.availableText.Enabled = ((bool)(resources.GetObject( "availableText.Enabled" )));
            this.availableText.Font = ((System.Drawing.Font)(resources.GetObject( "availableText.Font" )));
            this.availableText.Image = ((System.Drawing.Image)(resources.GetObject( "availableText.Image" )));
            this.availableText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "availableText.ImageAlign" )));
            this.availableText.ImageIndex = ((int)(resources.GetObject( "availableText.ImageIndex" )));
            this.availableText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "availableText.ImeMode" )));
            this.availableText.Location = ((System.Drawing.Point)(resources.GetObject( "availableText.Location" )));
            this.availableText.Name = "availableText";
            this.availableText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "availableText.RightToLeft" )));
            this.availableText.Size = ((System.Drawing.Size)(resources.GetObject( "availableText.Size" )));
            this.availableText.TabIndex = ((int)(resources.GetObject( "availableText.TabIndex" )));
            this.availableText.Text = resources.GetString( "availableText.Text" );
            this.availableText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "availableText.TextAlign" )));
            this.availableText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.availableText, resources.GetString( "availableText.ToolTip" ) );
            this.availableText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.availableText.UseMnemonic = false;
            this.availableText.Visible = ((bool)(resources.GetObject( "availableText.Visible" )));
            // 
            // eventsText
            // 
            this.eventsText.AccessibleDescription = resources.GetString( "eventsText.AccessibleDescription" );
            this.eventsText.AccessibleName = resources.GetString( "eventsText.AccessibleName" );
            this.eventsText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "eventsText.Anchor" )));
            this.eventsText.AutoSize = ((bool)(resources.GetObject( "eventsText.AutoSize" )));
            this.eventsText.BackColor = System.Drawing.Color.Transparent;
            this.eventsText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "eventsText.Dock" )));
            this.eventsText.Enabled = ((bool)(resources.GetObject( "eventsText.Enabled" )));
            this.eventsText.Font = ((System.Drawing.Font)(resources.GetObject( "eventsText.Font" )));
            this.eventsText.Image = ((System.Drawing.Image)(resources.GetObject( "eventsText.Image" )));
            this.eventsText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "eventsText.ImageAlign" )));
            this.eventsText.ImageIndex = ((int)(resources.GetObject( "eventsText.ImageIndex" )));
            this.eventsText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "eventsText.ImeMode" )));
            this.eventsText.Location = ((System.Drawing.Point)(resources.GetObject( "eventsText.Location" )));
            this.eventsText.Name = "eventsText";
            this.eventsText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "eventsText.RightToLeft" )));
            this.eventsText.Size = ((System.Drawing.Size)(resources.GetObject( "eventsText.Size" )));
            this.eventsText.TabIndex = ((int)(resources.GetObject( "eventsText.TabIndex" )));
            this.eventsText.Text = resources.GetString( "eventsText.Text" );
            this.eventsText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "eventsText.TextAlign" )));
            this.eventsText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.eventsText, resources.GetString( "eventsText.ToolTip" ) );
            this.eventsText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.eventsText.UseMnemonic = false;
            this.eventsText.Visible = ((bool)(resources.GetObject( "eventsText.Visible" )));
            // 
            // downloadingLabel
            // 
            this.downloadingLabel.AccessibleDescription = resources.GetString( "downloadingLabel.AccessibleDescription" );
            this.downloadingLabel.AccessibleName = resources.GetString( "downloadingLabel.AccessibleName" );
            this.downloadingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "downloadingLabel.Anchor" )));
            this.downloadingLabel.AutoSize = ((bool)(resources.GetObject( "downloadingLabel.AutoSize" )));
            this.downloadingLabel.BackColor = System.Drawing.Color.Transparent;
            this.downloadingLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "downloadingLabel.Dock" )));
            this.downloadingLabel.Enabled = ((bool)(resources.GetObject( "downloadingLabel.Enabled" )));
            this.downloadingLabel.Font = ((System.Drawing.Font)(resources.GetObject( "downloadingLabel.Font" )));
            this.downloadingLabel.Image = ((System.Drawing.Image)(resources.GetObject( "downloadingLabel.Image" )));
            this.downloadingLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "downloadingLabel.ImageAlign" )));
            this.downloadingLabel.ImageIndex = ((int)(resources.GetObject( "downloadingLabel.ImageIndex" )));
            this.downloadingLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "downloadingLabel.ImeMode" )));
            this.downloadingLabel.Location = ((System.Drawing.Point)(resources.GetObject( "downloadingLabel.Location" )));
            this.downloadingLabel.Name = "downloadingLabel";
            this.downloadingLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "downloadingLabel.RightToLeft" )));
            this.downloadingLabel.Size = ((System.Drawing.Size)(resources.GetObject( "downloadingLabel.Size" )));
            this.downloadingLabel.TabIndex = ((int)(resources.GetObject( "downloadingLabel.TabIndex" )));
            this.downloadingLabel.Text = resources.GetString( "downloadingLabel.Text" );
            this.downloadingLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "downloadingLabel.TextAlign" )));
            this.downloadingLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.downloadingLabel, resources.GetString( "downloadingLabel.ToolTip" ) );
            this.downloadingLabel.Trimming = System.Drawing.StringTrimming.None;
            this.downloadingLabel.UseMnemonic = false;
            this.downloadingLabel.Visible = ((bool)(resources.GetObject( "downloadingLabel.Visible" )));
            // 
            // availableLabel
            // 
            this.availableLabel.AccessibleDescription = resources.GetString( "availableLabel.AccessibleDescription" );
            this.availableLabel.AccessibleName = resources.GetString( "availableLabel.AccessibleName" );
            this.availableLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "availableLabel.Anchor" )));
            this.availableLabel.AutoSize = ((bool)(resources.GetObject( "availableLabel.AutoSize" )));
            this.availableLabel.BackColor = System.Drawing.Color.Transparent;
            this.availableLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "availableLabel.Dock" )));
            this.availableLabel.Enabled = ((bool)(resources.GetObject( "availableLabel.Enabled" )));
            this.availableLabel.Font = ((System.Drawing.Font)(resources.GetObject( "availableLabel.Font" )));
            this.availableLabel.Image = ((System.Drawing.Image)(resources.GetObject( "availableLabel.Image" )));
            this.availableLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "availableLabel.ImageAlign" )));
            this.availableLabel.ImageIndex = ((int)(resources.GetObject( "availableLabel.ImageIndex" )));
            this.availableLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "availableLabel.ImeMode" )));
            this.availableLabel.Location = ((System.Drawing.Point)(resources.GetObject( "availableLabel.Location" )));
            this.availableLabel.Name = "availableLabel";
            this.availableLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "availableLabel.RightToLeft" )));
            this.availableLabel.Size = ((System.Drawing.Size)(resources.GetObject( "availableLabel.Size" )));
            this.availableLabel.TabIndex = ((int)(resources.GetObject( "availableLabel.TabIndex" )));
            this.availableLabel.Text = resources.GetString( "availableLabel.Text" );
            this.availableLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "availableLabel.TextAlign" )));
            this.availableLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.availableLabel, resources.GetString( "availableLabel.ToolTip" ) );
            this.availableLabel.Trimming = System.Drawing.StringTrimming.None;
            this.availableLabel.UseMnemonic = false;
            this.availableLabel.Visible = ((bool)(resources.GetObject( "availableLabel.Visible" )));
            // 
            // eventsLabel
            // 
            this.eventsLabel.AccessibleDescription = resources.GetString( "eventsLabel.AccessibleDescription" );
            this.eventsLabel.AccessibleName = resources.GetString( "eventsLabel.AccessibleName" );
            this.eventsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "eventsLabel.Anchor" )));
            this.eventsLabel.AutoSize = ((bool)(resources.GetObject( "eventsLabel.AutoSize" )));
            this.eventsLabel.BackColor = System.Drawing.Color.Transparent;
            this.eventsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "eventsLabel.Dock" )));
            this.eventsLabel.Enabled = ((bool)(resources.GetObject( "eventsLabel.Enabled" )));
            this.eventsLabel.Font = ((System.Drawing.Font)(resources.GetObject( "eventsLabel.Font" )));
            this.eventsLabel.Image = ((System.Drawing.Image)(resources.GetObject( "eventsLabel.Image" )));
            this.eventsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "eventsLabel.ImageAlign" )));
            this.eventsLabel.ImageIndex = ((int)(resources.GetObject( "eventsLabel.ImageIndex" )));
            this.eventsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "eventsLabel.ImeMode" )));
            this.eventsLabel.Location = ((System.Drawing.Point)(resources.GetObject( "eventsLabel.Location" )));
            this.eventsLabel.Name = "eventsLabel";
            this.eventsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "eventsLabel.RightToLeft" )));
            this.eventsLabel.Size = ((System.Drawing.Size)(resources.GetObject( "eventsLabel.Size" )));
            this.eventsLabel.TabIndex = ((int)(resources.GetObject( "eventsLabel.TabIndex" )));
            this.eventsLabel.Text = resources.GetString( "eventsLabel.Text" );
            this.eventsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "eventsLabel.TextAlign" )));
            this.eventsLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.eventsLabel, resources.GetString( "eventsLabel.ToolTip" ) );
            this.eventsLabel.Trimming = System.Drawing.StringTrimming.None;
            this.eventsLabel.UseMnemonic = false;
            this.eventsLabel.Visible = ((bool)(resources.GetObject( "eventsLabel.Visible" )));
            // 
            // notAvailableLabel
            // 
            this.notAvailableLabel.AccessibleDescription = resources.GetString( "notAvailableLabel.AccessibleDescription" );
            this.notAvailableLabel.AccessibleName = resources.GetString( "notAvailableLabel.AccessibleName" );
            this.notAvailableLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "notAvailableLabel.Anchor" )));
            this.notAvailableLabel.AutoSize = ((bool)(resources.GetObject( "notAvailableLabel.AutoSize" )));
            this.notAvailableLabel.BackColor = System.Drawing.Color.Transparent;
            this.notAvailableLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "notAvailableLabel.Dock" )));
            this.notAvailableLabel.Enabled = ((bool)(resources.GetObject( "notAvailableLabel.Enabled" )));
            this.notAvailableLabel.Font = ((System.Drawing.Font)(resources.GetObject( "notAvailableLabel.Font" )));
            this.notAvailableLabel.Image = ((System.Drawing.Image)(resources.GetObject( "notAvailableLabel.Image" )));
            this.notAvailableLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "notAvailableLabel.ImageAlign" )));
            this.notAvailableLabel.ImageIndex = ((int)(resources.GetObject( "notAvailableLabel.ImageIndex" )));
            this.notAvailableLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "notAvailableLabel.ImeMode" )));
            this.notAvailableLabel.Location = ((System.Drawing.Point)(resources.GetObject( "notAvailableLabel.Location" )));
            this.notAvailableLabel.Name = "notAvailableLabel";
            this.notAvailableLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "notAvailableLabel.RightToLeft" )));
            this.notAvailableLabel.Size = ((System.Drawing.Size)(resources.GetObject( "notAvailableLabel.Size" )));
            this.notAvailableLabel.TabIndex = ((int)(resources.GetObject( "notAvailableLabel.TabIndex" )));
            this.notAvailableLabel.Text = resources.GetString( "notAvailableLabel.Text" );
            this.notAvailableLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "notAvailableLabel.TextAlign" )));
            this.notAvailableLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.notAvailableLabel, resources.GetString( "notAvailableLabel.ToolTip" ) );
            this.notAvailableLabel.Trimming = System.Drawing.StringTrimming.None;
            this.notAvailableLabel.UseMnemonic = false;
            this.notAvailableLabel.Visible = ((bool)(resources.GetObject( "notAvailableLabel.Visible" )));
            // 
            // notAvailableText
            // 
            this.notAvailableText.AccessibleDescription = resources.GetString( "notAvailableText.AccessibleDescription" );
            this.notAvailableText.AccessibleName = resources.GetString( "notAvailableText.AccessibleName" );
            this.notAvailableText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "notAvailableText.Anchor" )));
            this.notAvailableText.AutoSize = ((bool)(resources.GetObject( "notAvailableText.AutoSize" )));
            this.notAvailableText.BackColor = System.Drawing.Color.Transparent;
            this.notAvailableText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "notAvailableText.Dock" )));
            this.notAvailableText.Enabled = ((bool)(resources.GetObject( "notAvailableText.Enabled" )));
            this.notAvailableText.Font = ((System.Drawing.Font)(resources.GetObject( "notAvailableText.Font" )));
            this.notAvailableText.Image = ((System.Drawing.Image)(resources.GetObject( "notAvailableText.Image" )));
            this.notAvailableText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "notAvailableText.ImageAlign" )));
            this.notAvailableText.ImageIndex = ((int)(resources.GetObject( "notAvailableText.ImageIndex" )));
            this.notAvailableText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "notAvailableText.ImeMode" )));
            this.notAvailableText.Location = ((System.Drawing.Point)(resources.GetObject( "notAvailableText.Location" )));
            this.notAvailableText.Name = "notAvailableText";
            this.notAvailableText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "notAvailableText.RightToLeft" )));
            this.notAvailableText.Size = ((System.Drawing.Size)(resources.GetObject( "notAvailableText.Size" )));
            this.notAvailableText.TabIndex = ((int)(resources.GetObject( "notAvailableText.TabIndex" )));
            this.notAvailableText.Text = resources.GetString( "notAvailableText.Text" );
            this.notAvailableText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "notAvailableText.TextAlign" )));
            this.notAvailableText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.notAvailableText, resources.GetString( "notAvailableText.ToolTip" ) );
            this.notAvailableText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.notAvailableText.UseMnemonic = false;
            this.notAvailableText.Visible = ((bool)(resources.GetObject( "notAvailableText.Visible" )));
            // 
            // photosLabel
            // 
            this.photosLabel.AccessibleDescription = resources.GetString( "photosLabel.AccessibleDescription" );
            this.photosLabel.AccessibleName = resources.GetString( "photosLabel.AccessibleName" );
            this.photosLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "photosLabel.Anchor" )));
            this.photosLabel.AutoSize = ((bool)(resources.GetObject( "photosLabel.AutoSize" )));
            this.photosLabel.BackColor = System.Drawing.Color.Transparent;
            this.photosLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "photosLabel.Dock" )));
            this.photosLabel.Enabled = ((bool)(resources.GetObject( "photosLabel.Enabled" )));
            this.photosLabel.Font = ((System.Drawing.Font)(resources.GetObject( "photosLabel.Font" )));
            this.photosLabel.Image = ((System.Drawing.Image)(resources.GetObject( "photosLabel.Image" )));
            this.photosLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "photosLabel.ImageAlign" )));
            this.photosLabel.ImageIndex = ((int)(resources.GetObject( "photosLabel.ImageIndex" )));
            this.photosLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "photosLabel.ImeMode" )));
            this.photosLabel.Location = ((System.Drawing.Point)(resources.GetObject( "photosLabel.Location" )));
            this.photosLabel.Name = "photosLabel";
            this.photosLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "photosLabel.RightToLeft" )));
            this.photosLabel.Size = ((System.Drawing.Size)(resources.GetObject( "photosLabel.Size" )));
            this.photosLabel.TabIndex = ((int)(resources.GetObject( "photosLabel.TabIndex" )));
            this.photosLabel.Text = resources.GetString( "photosLabel.Text" );
            this.photosLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "photosLabel.TextAlign" )));
            this.photosLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.photosLabel, resources.GetString( "photosLabel.ToolTip" ) );
            this.photosLabel.Trimming = System.Drawing.StringTrimming.None;
            this.photosLabel.UseMnemonic = false;
            this.photosLabel.Visible = ((bool)(resources.GetObject( "photosLabel.Visible" )));
            // 
            // photosText
            // 
            this.photosText.AccessibleDescription = resources.GetString( "photosText.AccessibleDescription" );
            this.photosText.AccessibleName = resources.GetString( "photosText.AccessibleName" );
            this.photosText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "photosText.Anchor" )));
            this.photosText.AutoSize = ((bool)(resources.GetObject( "photosText.AutoSize" )));
            this.photosText.BackColor = System.Drawing.Color.Transparent;
            this.photosText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "photosText.Dock" )));
            this.photosText.Enabled = ((bool)(resources.GetObject( "photosText.Enabled" )));
            this.photosText.Font = ((System.Drawing.Font)(resources.GetObject( "photosText.Font" )));
            this.photosText.Image = ((System.Drawing.Image)(resources.GetObject( "photosText.Image" )));
            this.photosText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "photosText.ImageAlign" )));
            this.photosText.ImageIndex = ((int)(resources.GetObject( "photosText.ImageIndex" )));
            this.photosText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "photosText.ImeMode" )));
            this.photosText.Location = ((System.Drawing.Point)(resources.GetObject( "photosText.Location" )));
            this.photosText.Name = "photosText";
            this.photosText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "photosText.RightToLeft" )));
            this.photosText.Size = ((System.Drawing.Size)(resources.GetObject( "photosText.Size" )));
            this.photosText.TabIndex = ((int)(resources.GetObject( "photosText.TabIndex" )));
            this.photosText.Text = resources.GetString( "photosText.Text" );
            this.photosText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "photosText.TextAlign" )));
            this.photosText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.photosText, resources.GetString( "photosText.ToolTip" ) );
            this.photosText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.photosText.UseMnemonic = false;
            this.photosText.Visible = ((bool)(resources.GetObject( "photosText.Visible" )));
            // 
            // ContainerGroupPropertySheet
            // 
            this.AccessibleDescription = resources.GetString( "$this.AccessibleDescription" );
            this.AccessibleName = resources.GetString( "$this.AccessibleName" );
            this.AutoScroll = ((bool)(resources.GetObject( "$this.AutoScroll" )));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject( "$this.AutoScrollMargin" )));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject( "$this.AutoScrollMinSize" )));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "$this.BackgroundImage" )));
            this.Controls.Add( this.infoBox );
            this.Controls.Add( this.eventsBox );
            this.Enabled = ((bool)(resources.GetObject( "$this.Enabled" )));
            this.Font = ((System.Drawing.Font)(resources.GetObject( "$this.Font" )));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "$this.ImeMode" )));
            this.Location = ((System.Drawing.Point)(resources.GetObject( "$this.Location" )));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject( "$this.MinimumSize" )));
            this.Name = "ContainerGroupPropertySheet";
            this.Priority = ((int)(resources.GetObject( "$this.Priority" )));
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "$this.RightToLeft" )));
            this.Size = ((System.Drawing.Size)(resources.GetObject( "$this.Size" )));
            this.Title = resources.GetString( "$this.Title" );
            this.toolTip.SetToolTip( this, resources.GetString( "$this.ToolTip" ) );
            this.infoBox.ResumeLayout( false );
            this.eventsBox.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion
	}
}
