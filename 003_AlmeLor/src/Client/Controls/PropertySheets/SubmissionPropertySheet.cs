/*
 * Shows the details of a photo-sharing submission in a property-sheet page and lets the user
 * switch source access when the submission is editable. Initialize accepts any object, stores it
 * if it is a Submission, and fills the labels from it. For an EditableSubmission it fills a
 * two-item combo box, and each selection change raises OnModified. ApplyChanges later reads that
 * selection into an access-rights controller and applies it. The stored submission links the two
 * calls, so Initialize must succeed before ApplyChanges can do anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Themes;

using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client;
using Gardatra;

namespace AlmeLor.Client.Controls.PropertySheets
{
	public class SubmissionPropertySheet : PropertySheetBase
	{
        private ThemeGroupBox infoBox;
        private ThemeLabel nameLabel;
        private ThemeLabel authorLabel;
        private ThemeLabel dateLabel;
        private ThemeLabel visibleLabel;
        private ThemeLabel nameText;
        private ThemeLabel authorText;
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
        private ThemeLabel lastSeenLabel;
        private ThemeLabel lastSeenText;
        private ThemeLabel lastModifiedText;
        private ThemeLabel lastModifiedLabel;
        private ThemeLabel downloadDateText;
        private ThemeLabel downloadDateLabel;
        private ThemeLabel sourceLabel;
        private ThemeLabel sourceText;
        private ComboBox sourceList;
        private ToolTip toolTip;

        /// <summary>
        /// Set by Initialize and read by ApplyChanges; it stays null until a value passes Match.
        /// </summary>
        private Submission submission = null;

        public SubmissionPropertySheet()
            : this( null )
        {
        }

        private IContainer components = null;

		/// <summary>
		/// The parameterless constructor passes null here, which skips adding the sheet to a
		/// container.
		/// </summary>
		public SubmissionPropertySheet( IContainer container )
		{
			if( container != null )
			{
				container.Add( this );
			}
			InitializeComponent();
		}

        /// <summary>
        /// components holds the ToolTip created in InitializeComponent, so disposing it releases
        /// the tooltip as well.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

                
        /// <summary>
        /// True for Submission and any subclass such as EditableSubmission; a null value gives
        /// false.
        /// </summary>
        public static bool Match( object value )
        {
            return ( value is Submission );
        }

        /// <summary>
        /// Returns false when the value does not match, and also when any step throws, because the
        /// catch swallows it. Labels set before the failing step keep their new text.
        /// </summary>
        public override bool Initialize( object value )
        {
            try
            {
                if( Match( value ) == false )
                    return false;
                else
                {
                    submission = (Submission)value;
                    nameText.Text = submission.Event.Name;
                    authorText.Text = ContactListHelper.GetAuthorDisplayName( submission.Author );

                    // The begin and end dates are passed as argument 0 to localized format
                    // strings.
                    dateBeginText.Text = string.Format( Messages.Message[ResEvents.BeginDate], submission.Date.Begin );
                    dateEndText.Text = string.Format( Messages.Message[ResEvents.EndDate], submission.Date.End );

                    lastSeenText.Text = GetDateText( submission.LastAccess );
                    lastModifiedText.Text = GetDateText( submission.LastChange );

                    visibleText.Text = UIHelper.GetBoolText( submission.Visible );

                    photosText.Text = submission.PhotoCount.ToString();

                    // Editable submissions get the combo box, and other submissions get fixed
                    // text; only one of the two controls is made visible.
                    if( submission is EditableSubmission )
                    {
                        sourceList.Items.Add( new SourceAccess( true ) );
                        sourceList.Items.Add( new SourceAccess( false ) );
                        // A new SourceAccess selects an existing item because Equals compares only
                        // the granted value. For example, when NoSourceAccess is clear, granted is
                        // true and the first item is selected. The change of selection also runs
                        // sourceList_SelectedIndexChanged.
                        sourceList.SelectedItem = new SourceAccess( ( ( submission.Flags & Gardatra.AlmeLor.SubmissionFlags.NoSourceAccess ) == 0 ) );

                        sourceList.Visible = true;
                        sourceText.Visible = false;
                    }
                    else
                    {
                        // A clear NoSourceAccess bit means access is granted.
                        if( ( submission.Flags & Gardatra.AlmeLor.SubmissionFlags.NoSourceAccess ) == 0 )
                            sourceText.Text = Messages.Message[ResEvents.SourceAccessGranted];
                        else
                            sourceText.Text = Messages.Message[ResEvents.SourceAccessDenied];

                        sourceText.Visible = true;
                        sourceList.Visible = false;
                    }

                    thumbnailText.Text = UIHelper.GetBoolText( submission.IsThumbnailAvailable );

                    PhotoCollection collection = submission.GetPhotos();

                    // Counts the photos whose display image is available. For example, 3 such
                    // photos out of 5 give format arguments 3 and 5.
                    int displayAvailable = 0;
                    foreach( Photo photo in collection )
                    {
                        if( photo.IsDisplayAvailable )
                            displayAvailable++;
                    }

                    downloadedText.Text = string.Format( Messages.Message[ResEvents.PhotosDownloadCount], displayAvailable, collection.Count );

                    downloadDateText.Text = GetDateText( submission.LocalCreationDate );

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// DateTime.MinValue and MaxValue mean no date and show the not-available message. Any
        /// other date uses the full "F" date/time pattern of the current culture.
        /// </summary>
        private string GetDateText( DateTime date )
        {
            if( date == DateTime.MinValue || date == DateTime.MaxValue )
                return Messages.Message[ResProperties.NotAvailable];
            else
                return date.ToString( "F" );
        }

        /// <summary>
        /// Only an EditableSubmission is written back, and only when SessionHelper.EnsureIsOnline
        /// returns true; otherwise only the base method runs.
        /// </summary>
        public override void ApplyChanges()
        {
            base.ApplyChanges();

            EditableSubmission sm = submission as EditableSubmission;

            if( sm != null && SessionHelper.EnsureIsOnline() )
            {
                AlmeLor.PhotoSharing.Data.Controllers.AccessRightsController controller = sm.ModifyAccessRights();

                SourceAccess access = sourceList.SelectedItem as SourceAccess;

                if( access.Granted == true )
                {
                    // ANDing with the complement clears only NoSourceAccess and leaves the other
                    // flags intact.
                    controller.Flags &= ~Gardatra.AlmeLor.SubmissionFlags.NoSourceAccess;
                }
                else
                {
                    // Setting the bit denies access.
                    controller.Flags |= Gardatra.AlmeLor.SubmissionFlags.NoSourceAccess;
                }

                // The flag change is stored in the controller and is sent only by this Apply call.
                controller.Apply();
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Positions, sizes and texts all come from resources keyed by control name. Each ...Text
        /// value label gets the shared tooltip and ellipsis trimming, and each ...Label caption
        /// gets neither.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( SubmissionPropertySheet ) );
            this.infoBox = new ThemeGroupBox();
            this.lastSeenLabel = new ThemeLabel();
            this.lastSeenText = new ThemeLabel();
            this.dateEndText = new ThemeLabel();
            this.visibleText = new ThemeLabel();
            this.dateBeginText = new ThemeLabel();
            this.authorText = new ThemeLabel();
            this.nameText = new ThemeLabel();
            this.visibleLabel = new ThemeLabel();
            this.dateLabel = new ThemeLabel();
            this.authorLabel = new ThemeLabel();
            this.nameLabel = new ThemeLabel();
            this.photosLabel = new ThemeLabel();
            this.photosText = new ThemeLabel();
            this.lastModifiedText = new ThemeLabel();
            this.lastModifiedLabel = new ThemeLabel();
            this.availabilityBox = new ThemeGroupBox();
            this.sourceList = new ComboBox();
            this.sourceLabel = new ThemeLabel();
            this.downloadedText = new ThemeLabel();
            this.thumbnailText = new ThemeLabel();
            this.downloadedLabel = new ThemeLabel();
            this.thumbnailLabel = new ThemeLabel();
            this.downloadDateText = new ThemeLabel();
            this.downloadDateLabel = new ThemeLabel();
            this.sourceText = new ThemeLabel();
            this.toolTip = new ToolTip( this.components );
            this.infoBox.SuspendLayout();
            this.availabilityBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoBox
            // 
            this.infoBox.AccessibleDescription = resources.GetString( "infoBox.AccessibleDescription" );
            this.infoBox.AccessibleName = resources.GetString( "infoBox.AccessibleName" );
            this.infoBox.Anchor = (AnchorStyles)resources.GetObject( "infoBox.Anchor" );
            this.infoBox.BackColor = Color.Transparent;
            this.infoBox.BackgroundImage = (Image)resources.GetObject( "infoBox.BackgroundImage" );
            this.infoBox.Controls.Add( this.lastSeenLabel );
            this.infoBox.Controls.Add( this.lastSeenText );
            this.infoBox.Controls.Add( this.dateEndText );
            this.infoBox.Controls.Add( this.visibleText );
            this.infoBox.Controls.Add( this.dateBeginText );
            this.infoBox.Controls.Add( this.authorText );
            this.infoBox.Controls.Add( this.nameText );
            this.infoBox.Controls.Add( this.visibleLabel );
            this.infoBox.Controls.Add( this.dateLabel );
            this.infoBox.Controls.Add( this.authorLabel );
            this.infoBox.Controls.Add( this.nameLabel );
            this.infoBox.Controls.Add( this.photosLabel );
            this.infoBox.Controls.Add( this.photosText );
            this.infoBox.Controls.Add( this.lastModifiedText );
            this.infoBox.Controls.Add( this.lastModifiedLabel );
            this.infoBox.Dock = (DockStyle)resources.GetObject( "infoBox.Dock" );
            this.infoBox.Enabled = (bool)resources.GetObject( "infoBox.Enabled" );
            this.infoBox.Font = (Font)resources.GetObject( "infoBox.Font" );
            this.infoBox.ImeMode = (ImeMode)resources.GetObject( "infoBox.ImeMode" );
            this.infoBox.Location = (Point)resources.GetObject( "infoBox.Location" );
            this.infoBox.Name = "infoBox";
            this.infoBox.RightToLeft = (RightToLeft)resources.GetObject( "infoBox.RightToLeft" );
            this.infoBox.Size = (Size)resources.GetObject( "infoBox.Size" );
            this.infoBox.TabIndex = (int)resources.GetObject( "infoBox.TabIndex" );
            this.infoBox.TabStop = false;
            this.infoBox.Text = resources.GetString( "infoBox.Text" );
            this.toolTip.SetToolTip( this.infoBox, resources.GetString( "infoBox.ToolTip" ) );
            this.infoBox.Visible = (bool)resources.GetObject( "infoBox.Visible" );
            // 
            // lastSeenLabel
            // 
            this.lastSeenLabel.AccessibleDescription = resources.GetString( "lastSeenLabel.AccessibleDescription" );
            this.lastSeenLabel.AccessibleName = resources.GetString( "lastSeenLabel.AccessibleName" );
            this.lastSeenLabel.Anchor = (AnchorStyles)resources.GetObject( "lastSeenLabel.Anchor" );
            this.lastSeenLabel.AutoSize = (bool)resources.GetObject( "lastSeenLabel.AutoSize" );
            this.lastSeenLabel.BackColor = Color.Transparent;
            this.lastSeenLabel.Dock = (DockStyle)resources.GetObject( "lastSeenLabel.Dock" );
            this.lastSeenLabel.Enabled = (bool)resources.GetObject( "lastSeenLabel.Enabled" );
            this.lastSeenLabel.Font = (Font)resources.GetObject( "lastSeenLabel.Font" );
            this.lastSeenLabel.Image = (Image)resources.GetObject( "lastSeenLabel.Image" );
            this.lastSeenLabel.ImageAlign = (ContentAlignment)resources.GetObject( "lastSeenLabel.ImageAlign" );
            this.lastSeenLabel.ImageIndex = (int)resources.GetObject( "lastSeenLabel.ImageIndex" );
            this.lastSeenLabel.ImeMode = (ImeMode)resources.GetObject( "lastSeenLabel.ImeMode" );
            this.lastSeenLabel.Location = (Point)resources.GetObject( "lastSeenLabel.Location" );
            this.lastSeenLabel.Name = "lastSeenLabel";
            this.lastSeenLabel.RightToLeft = (RightToLeft)resources.GetObject( "lastSeenLabel.RightToLeft" );
            this.lastSeenLabel.Size = (Size)resources.GetObject( "lastSeenLabel.Size" );
            this.lastSeenLabel.TabIndex = (int)resources.GetObject( "lastSeenLabel.TabIndex" );
            this.lastSeenLabel.Text = resources.GetString( "lastSeenLabel.Text" );
            this.lastSeenLabel.TextAlign = (ContentAlignment)resources.GetObject( "lastSeenLabel.TextAlign" );
            this.lastSeenLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.lastSeenLabel, resources.GetString( "lastSeenLabel.ToolTip" ) );
            this.lastSeenLabel.Trimming = StringTrimming.None;
            this.lastSeenLabel.UseMnemonic = false;
            this.lastSeenLabel.Visible = (bool)resources.GetObject( "lastSeenLabel.Visible" );
            // 
            // lastSeenText
            // 
            this.lastSeenText.AccessibleDescription = resources.GetString( "lastSeenText.AccessibleDescription" );
            this.lastSeenText.AccessibleName = resources.GetString( "lastSeenText.AccessibleName" );
            this.lastSeenText.Anchor = (AnchorStyles)resources.GetObject( "lastSeenText.Anchor" );
            this.lastSeenText.AutoSize = (bool)resources.GetObject( "lastSeenText.AutoSize" );
            this.lastSeenText.BackColor = Color.Transparent;
            this.lastSeenText.Dock = (DockStyle)resources.GetObject( "lastSeenText.Dock" );
            this.lastSeenText.Enabled = (bool)resources.GetObject( "lastSeenText.Enabled" );
            this.lastSeenText.Font = (Font)resources.GetObject( "lastSeenText.Font" );
            this.lastSeenText.Image = (Image)resources.GetObject( "lastSeenText.Image" );
            this.lastSeenText.ImageAlign = (ContentAlignment)resources.GetObject( "lastSeenText.ImageAlign" );
            this.lastSeenText.ImageIndex = (int)resources.GetObject( "lastSeenText.ImageIndex" );
            this.lastSeenText.ImeMode = (ImeMode)resources.GetObject( "lastSeenText.ImeMode" );
            this.lastSeenText.Location = (Point)resources.GetObject( "lastSeenText.Location" );
            this.lastSeenText.Name = "lastSeenText";
            this.lastSeenText.RightToLeft = (RightToLeft)resources.GetObject( "lastSeenText.RightToLeft" );
            this.lastSeenText.Size = (Size)resources.GetObject( "lastSeenText.Size" );
            this.lastSeenText.TabIndex = (int)resources.GetObject( "lastSeenText.TabIndex" );
            this.lastSeenText.Text = resources.GetString( "lastSeenText.Text" );
            this.lastSeenText.TextAlign = (ContentAlignment)resources.GetObject( "lastSeenText.TextAlign" );
            this.lastSeenText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.lastSeenText, resources.GetString( "lastSeenText.ToolTip" ) );
            this.lastSeenText.Trimming = StringTrimming.EllipsisCharacter;
            this.lastSeenText.UseMnemonic = false;
            this.lastSeenText.Visible = (bool)resources.GetObject( "lastSeenText.Visible" );
            // 
            // dateEndText
            // 
            this.dateEndText.AccessibleDescription = resources.GetString( "dateEndText.AccessibleDescription" );
            this.dateEndText.AccessibleName = resources.GetString( "dateEndText.AccessibleName" );
            this.dateEndText.Anchor = (AnchorStyles)resources.GetObject( "dateEndText.Anchor" );
            this.dateEndText.AutoSize = (bool)resources.GetObject( "dateEndText.AutoSize" );
            this.dateEndText.BackColor = Color.Transparent;
            this.dateEndText.Dock = (DockStyle)resources.GetObject( "dateEndText.Dock" );
            this.dateEndText.Enabled = (bool)resources.GetObject( "dateEndText.Enabled" );
            this.dateEndText.Font = (Font)resources.GetObject( "dateEndText.Font" );
            this.dateEndText.Image = (Image)resources.GetObject( "dateEndText.Image" );
            this.dateEndText.ImageAlign = (ContentAlignment)resources.GetObject( "dateEndText.ImageAlign" );
            this.dateEndText.ImageIndex = (int)resources.GetObject( "dateEndText.ImageIndex" );
            this.dateEndText.ImeMode = (ImeMode)resources.GetObject( "dateEndText.ImeMode" );
            this.dateEndText.Location = (Point)resources.GetObject( "dateEndText.Location" );
            this.dateEndText.Name = "dateEndText";
            this.dateEndText.RightToLeft = (RightToLeft)resources.GetObject( "dateEndText.RightToLeft" );
            this.dateEndText.Size = (Size)resources.GetObject( "dateEndText.Size" );
            this.dateEndText.TabIndex = (int)resources.GetObject( "dateEndText.TabIndex" );
            this.dateEndText.Text = resources.GetString( "dateEndText.Text" );
            this.dateEndText.TextAlign = (ContentAlignment)resources.GetObject( "dateEndText.TextAlign" );
            this.dateEndText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.dateEndText, resources.GetString( "dateEndText.ToolTip" ) );
            this.dateEndText.Trimming = StringTrimming.EllipsisCharacter;
            this.dateEndText.UseMnemonic = false;
            this.dateEndText.Visible = (bool)resources.GetObject( "dateEndText.Visible" );
            // 
            // visibleText
            // 
            this.visibleText.AccessibleDescription = resources.GetString( "visibleText.AccessibleDescription" );
            this.visibleText.AccessibleName = resources.GetString( "visibleText.AccessibleName" );
            this.visibleText.Anchor = (AnchorStyles)resources.GetObject( "visibleText.Anchor" );
            this.visibleText.AutoSize = (bool)resources.GetObject( "visibleText.AutoSize" );
            this.visibleText.BackColor = Color.Transparent;
            this.visibleText.Dock = (DockStyle)resources.GetObject( "visibleText.Dock" );
            this.visibleText.Enabled = (bool)resources.GetObject( "visibleText.Enabled" );
            this.visibleText.Font = (Font)resources.GetObject( "visibleText.Font" );
            this.visibleText.Image = (Image)resources.GetObject( "visibleText.Image" );
            this.visibleText.ImageAlign = (ContentAlignment)resources.GetObject( "visibleText.ImageAlign" );
            this.visibleText.ImageIndex = (int)resources.GetObject( "visibleText.ImageIndex" );
            this.visibleText.ImeMode = (ImeMode)resources.GetObject( "visibleText.ImeMode" );
            this.visibleText.Location = (Point)resources.GetObject( "visibleText.Location" );
            this.visibleText.Name = "visibleText";
            this.visibleText.RightToLeft = (RightToLeft)resources.GetObject( "visibleText.RightToLeft" );
            this.visibleText.Size = (Size)resources.GetObject( "visibleText.Size" );
            this.visibleText.TabIndex = (int)resources.GetObject( "visibleText.TabIndex" );
            this.visibleText.Text = resources.GetString( "visibleText.Text" );
            this.visibleText.TextAlign = (ContentAlignment)resources.GetObject( "visibleText.TextAlign" );
            this.visibleText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.visibleText, resources.GetString( "visibleText.ToolTip" ) );
            this.visibleText.Trimming = StringTrimming.EllipsisCharacter;
            this.visibleText.UseMnemonic = false;
            this.visibleText.Visible = (bool)resources.GetObject( "visibleText.Visible" );
            // 
            // dateBeginText
            // 
            this.dateBeginText.AccessibleDescription = resources.GetString( "dateBeginText.AccessibleDescription" );
            this.dateBeginText.AccessibleName = resources.GetString( "dateBeginText.AccessibleName" );
            this.dateBeginText.Anchor = (AnchorStyles)resources.GetObject( "dateBeginText.Anchor" );
            this.dateBeginText.AutoSize = (bool)resources.GetObject( "dateBeginText.AutoSize" );
            this.dateBeginText.BackColor = Color.Transparent;
            this.dateBeginText.Dock = (DockStyle)resources.GetObject( "dateBeginText.Dock" );
            this.dateBeginText.Enabled = (bool)resources.GetObject( "dateBeginText.Enabled" );
            this.dateBeginText.Font = (Font)resources.GetObject( "dateBeginText.Font" );
            this.dateBeginText.Image = (Image)resources.GetObject( "dateBeginText.Image" );
            this.dateBeginText.ImageAlign = (ContentAlignment)resources.GetObject( "dateBeginText.ImageAlign" );
            this.dateBeginText.ImageIndex = (int)resources.GetObject( "dateBeginText.ImageIndex" );
            this.dateBeginText.ImeMode = (ImeMode)resources.GetObject( "dateBeginText.ImeMode" );
            this.dateBeginText.Location = (Point)resources.GetObject( "dateBeginText.Location" );
            this.dateBeginText.Name = "dateBeginText";
            this.dateBeginText.RightToLeft = (RightToLeft)resources.GetObject( "dateBeginText.RightToLeft" );
            this.dateBeginText.Size = (Size)resources.GetObject( "dateBeginText.Size" );
            this.dateBeginText.TabIndex = (int)resources.GetObject( "dateBeginText.TabIndex" );
            this.dateBeginText.Text = resources.GetString( "dateBeginText.Text" );
            this.dateBeginText.TextAlign = (ContentAlignment)resources.GetObject( "dateBeginText.TextAlign" );
            this.dateBeginText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.dateBeginText, resources.GetString( "dateBeginText.ToolTip" ) );
            this.dateBeginText.Trimming = StringTrimming.EllipsisCharacter;
            this.dateBeginText.UseMnemonic = false;
            this.dateBeginText.Visible = (bool)resources.GetObject( "dateBeginText.Visible" );
            // 
            // authorText
            // 
            this.authorText.AccessibleDescription = resources.GetString( "authorText.AccessibleDescription" );
            this.authorText.AccessibleName = resources.GetString( "authorText.AccessibleName" );
            this.authorText.Anchor = (AnchorStyles)resources.GetObject( "authorText.Anchor" );
            this.authorText.AutoSize = (bool)resources.GetObject( "authorText.AutoSize" );
            this.authorText.BackColor = Color.Transparent;
            this.authorText.Dock = (DockStyle)resources.GetObject( "authorText.Dock" );
            this.authorText.Enabled = (bool)resources.GetObject( "authorText.Enabled" );
            this.authorText.Font = (Font)resources.GetObject( "authorText.Font" );
            this.authorText.Image = (Image)resources.GetObject( "authorText.Image" );
            this.authorText.ImageAlign = (ContentAlignment)resources.GetObject( "authorText.ImageAlign" );
            this.authorText.ImageIndex = (int)resources.GetObject( "authorText.ImageIndex" );
            this.authorText.ImeMode = (ImeMode)resources.GetObject( "authorText.ImeMode" );
            this.authorText.Location = (Point)resources.GetObject( "authorText.Location" );
            this.authorText.Name = "authorText";
            this.authorText.RightToLeft = (RightToLeft)resources.GetObject( "authorText.RightToLeft" );
            this.authorText.Size = (Size)resources.GetObject( "authorText.Size" );
            this.authorText.TabIndex = (int)resources.GetObject( "authorText.TabIndex" );
            this.authorText.Text = resources.GetString( "authorText.Text" );
            this.authorText.TextAlign = (ContentAlignment)resources.GetObject( "authorText.TextAlign" );
            this.authorText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.authorText, resources.GetString( "authorText.ToolTip" ) );
            this.authorText.Trimming = StringTrimming.EllipsisCharacter;
            this.authorText.UseMnemonic = false;
            this.authorText.Visible = (bool)resources.GetObject( "authorText.Visible" );
            // 
            // nameText
            // 
            this.nameText.AccessibleDescription = resources.GetString( "nameText.AccessibleDescription" );
            this.nameText.AccessibleName = resources.GetString( "nameText.AccessibleName" );
            this.nameText.Anchor = (AnchorStyles)resources.GetObject( "nameText.Anchor" );
            this.nameText.AutoSize = (bool)resources.GetObject( "nameText.AutoSize" );
            this.nameText.BackColor = Color.Transparent;
            this.nameText.Dock = (DockStyle)resources.GetObject( "nameText.Dock" );
            this.nameText.Enabled = (bool)resources.GetObject( "nameText.Enabled" );
            this.nameText.Font = (Font)resources.GetObject( "nameText.Font" );
            this.nameText.Image = (Image)resources.GetObject( "nameText.Image" );
            this.nameText.ImageAlign = (ContentAlignment)resources.GetObject( "nameText.ImageAlign" );
            this.nameText.ImageIndex = (int)resources.GetObject( "nameText.ImageIndex" );
            this.nameText.ImeMode = (ImeMode)resources.GetObject( "nameText.ImeMode" );
            this.nameText.Location = (Point)resources.GetObject( "nameText.Location" );
            this.nameText.Name = "nameText";
            this.nameText.RightToLeft = (RightToLeft)resources.GetObject( "nameText.RightToLeft" );
            this.nameText.Size = (Size)resources.GetObject( "nameText.Size" );
            this.nameText.TabIndex = (int)resources.GetObject( "nameText.TabIndex" );
            this.nameText.Text = resources.GetString( "nameText.Text" );
            this.nameText.TextAlign = (ContentAlignment)resources.GetObject( "nameText.TextAlign" );
            this.nameText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.nameText, resources.GetString( "nameText.ToolTip" ) );
            this.nameText.Trimming = StringTrimming.EllipsisCharacter;
            this.nameText.UseMnemonic = false;
            this.nameText.Visible = (bool)resources.GetObject( "nameText.Visible" );
            // 
            // visibleLabel
            // 
            this.visibleLabel.AccessibleDescription = resources.GetString( "visibleLabel.AccessibleDescription" );
            this.visibleLabel.AccessibleName = resources.GetString( "visibleLabel.AccessibleName" );
            this.visibleLabel.Anchor = (AnchorStyles)resources.GetObject( "visibleLabel.Anchor" );
            this.visibleLabel.AutoSize = (bool)resources.GetObject( "visibleLabel.AutoSize" );
            this.visibleLabel.BackColor = Color.Transparent;
            this.visibleLabel.Dock = (DockStyle)resources.GetObject( "visibleLabel.Dock" );
            this.visibleLabel.Enabled = (bool)resources.GetObject( "visibleLabel.Enabled" );
            this.visibleLabel.Font = (Font)resources.GetObject( "visibleLabel.Font" );
            this.visibleLabel.Image = (Image)resources.GetObject( "visibleLabel.Image" );
            this.visibleLabel.ImageAlign = (ContentAlignment)resources.GetObject( "visibleLabel.ImageAlign" );
            this.visibleLabel.ImageIndex = (int)resources.GetObject( "visibleLabel.ImageIndex" );
            this.visibleLabel.ImeMode = (ImeMode)resources.GetObject( "visibleLabel.ImeMode" );
            this.visibleLabel.Location = (Point)resources.GetObject( "visibleLabel.Location" );
            this.visibleLabel.Name = "visibleLabel";
            this.visibleLabel.RightToLeft = (RightToLeft)resources.GetObject( "visibleLabel.RightToLeft" );
            this.visibleLabel.Size = (Size)resources.GetObject( "visibleLabel.Size" );
            this.visibleLabel.TabIndex = (int)resources.GetObject( "visibleLabel.TabIndex" );
            this.visibleLabel.Text = resources.GetString( "visibleLabel.Text" );
            this.visibleLabel.TextAlign = (ContentAlignment)resources.GetObject( "visibleLabel.TextAlign" );
            this.visibleLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.visibleLabel, resources.GetString( "visibleLabel.ToolTip" ) );
            this.visibleLabel.Trimming = StringTrimming.None;
            this.visibleLabel.UseMnemonic = false;
            this.visibleLabel.Visible = (bool)resources.GetObject( "visibleLabel.Visible" );
            // 
            // dateLabel
            // 
            this.dateLabel.AccessibleDescription = resources.GetString( "dateLabel.AccessibleDescription" );
            this.dateLabel.AccessibleName = resources.GetString( "dateLabel.AccessibleName" );
            this.dateLabel.Anchor = (AnchorStyles)resources.GetObject( "dateLabel.Anchor" );
            this.dateLabel.AutoSize = (bool)resources.GetObject( "dateLabel.AutoSize" );
            this.dateLabel.BackColor = Color.Transparent;
            this.dateLabel.Dock = (DockStyle)resources.GetObject( "dateLabel.Dock" );
            this.dateLabel.Enabled = (bool)resources.GetObject( "dateLabel.Enabled" );
            this.dateLabel.Font = (Font)resources.GetObject( "dateLabel.Font" );
            this.dateLabel.Image = (Image)resources.GetObject( "dateLabel.Image" );
            this.dateLabel.ImageAlign = (ContentAlignment)resources.GetObject( "dateLabel.ImageAlign" );
            this.dateLabel.ImageIndex = (int)resources.GetObject( "dateLabel.ImageIndex" );
            this.dateLabel.ImeMode = (ImeMode)resources.GetObject( "dateLabel.ImeMode" );
            this.dateLabel.Location = (Point)resources.GetObject( "dateLabel.Location" );
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.RightToLeft = (RightToLeft)resources.GetObject( "dateLabel.RightToLeft" );
            this.dateLabel.Size = (Size)resources.GetObject( "dateLabel.Size" );
            this.dateLabel.TabIndex = (int)resources.GetObject( "dateLabel.TabIndex" );
            this.dateLabel.Text = resources.GetString( "dateLabel.Text" );
            this.dateLabel.TextAlign = (ContentAlignment)resources.GetObject( "dateLabel.TextAlign" );
            this.dateLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.dateLabel, resources.GetString( "dateLabel.ToolTip" ) );
            this.dateLabel.Trimming = StringTrimming.None;
            this.dateLabel.UseMnemonic = false;
            this.dateLabel.Visible = (bool)resources.GetObject( "dateLabel.Visible" );
            // 
            // authorLabel
            // 
            this.authorLabel.AccessibleDescription = resources.GetString( "authorLabel.AccessibleDescription" );
            this.authorLabel.AccessibleName = resources.GetString( "authorLabel.AccessibleName" );
            this.authorLabel.Anchor = (AnchorStyles)resources.GetObject( "authorLabel.Anchor" );
            this.authorLabel.AutoSize = (bool)resources.GetObject( "authorLabel.AutoSize" );
            this.authorLabel.BackColor = Color.Transparent;
            this.authorLabel.Dock = (DockStyle)resources.GetObject( "authorLabel.Dock" );
            this.authorLabel.Enabled = (bool)resources.GetObject( "authorLabel.Enabled" );
            this.authorLabel.Font = (Font)resources.GetObject( "authorLabel.Font" );
            this.authorLabel.Image = (Image)resources.GetObject( "authorLabel.Image" );
            this.authorLabel.ImageAlign = (ContentAlignment)resources.GetObject( "authorLabel.ImageAlign" );
            this.authorLabel.ImageIndex = (int)resources.GetObject( "authorLabel.ImageIndex" );
            this.authorLabel.ImeMode = (ImeMode)resources.GetObject( "authorLabel.ImeMode" );
            this.authorLabel.Location = (Point)resources.GetObject( "authorLabel.Location" );
            this.authorLabel.Name = "authorLabel";
            this.authorLabel.RightToLeft = (RightToLeft)resources.GetObject( "authorLabel.RightToLeft" );
            this.authorLabel.Size = (Size)resources.GetObject( "authorLabel.Size" );
            this.authorLabel.TabIndex = (int)resources.GetObject( "authorLabel.TabIndex" );
            this.authorLabel.Text = resources.GetString( "authorLabel.Text" );
            this.authorLabel.TextAlign = (ContentAlignment)resources.GetObject( "authorLabel.TextAlign" );
            this.authorLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.authorLabel, resources.GetString( "authorLabel.ToolTip" ) );
            this.authorLabel.Trimming = StringTrimming.None;
            this.authorLabel.UseMnemonic = false;
            this.authorLabel.Visible = (bool)resources.GetObject( "authorLabel.Visible" );
            // 
            // nameLabel
            // 
            this.nameLabel.AccessibleDescription = resources.GetString( "nameLabel.AccessibleDescription" );
            this.nameLabel.AccessibleName = resources.GetString( "nameLabel.AccessibleName" );
            this.nameLabel.Anchor = (AnchorStyles)resources.GetObject( "nameLabel.Anchor" );
            this.nameLabel.AutoSize = (bool)resources.GetObject( "nameLabel.AutoSize" );
            this.nameLabel.BackColor = Color.Transparent;
            this.nameLabel.Dock = (DockStyle)resources.GetObject( "nameLabel.Dock" );
            this.nameLabel.Enabled = (bool)resources.GetObject( "nameLabel.Enabled" );
            this.nameLabel.Font = (Font)resources.GetObject( "nameLabel.Font" );
            this.nameLabel.Image = (Image)resources.GetObject( "nameLabel.Image" );
            this.nameLabel.ImageAlign = (ContentAlignment)resources.GetObject( "nameLabel.ImageAlign" );
            this.nameLabel.ImageIndex = (int)resources.GetObject( "nameLabel.ImageIndex" );
            this.nameLabel.ImeMode = (ImeMode)resources.GetObject( "nameLabel.ImeMode" );
            this.nameLabel.Location = (Point)resources.GetObject( "nameLabel.Location" );
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.RightToLeft = (RightToLeft)resources.GetObject( "nameLabel.RightToLeft" );
            this.nameLabel.Size = (Size)resources.GetObject( "nameLabel.Size" );
            this.nameLabel.TabIndex = (int)resources.GetObject( "nameLabel.TabIndex" );
            this.nameLabel.Text = resources.GetString( "nameLabel.Text" );
            this.nameLabel.TextAlign = (ContentAlignment)resources.GetObject( "nameLabel.TextAlign" );
            this.nameLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.nameLabel, resources.GetString( "nameLabel.ToolTip" ) );
            this.nameLabel.Trimming = StringTrimming.None;
            this.nameLabel.UseMnemonic = false;
            this.nameLabel.Visible = (bool)resources.GetObject( "nameLabel.Visible" );
            // 
            // photosLabel
            // 
            this.photosLabel.AccessibleDescription = resources.GetString( "photosLabel.AccessibleDescription" );
            this.photosLabel.AccessibleName = resources.GetString( "photosLabel.AccessibleName" );
            this.photosLabel.Anchor = (AnchorStyles)resources.GetObject( "photosLabel.Anchor" );
            this.photosLabel.AutoSize = (bool)resources.GetObject( "photosLabel.AutoSize" );
            this.photosLabel.BackColor = Color.Transparent;
            this.photosLabel.Dock = (DockStyle)resources.GetObject( "photosLabel.Dock" );
            this.photosLabel.Enabled = (bool)resources.GetObject( "photosLabel.Enabled" );
            this.photosLabel.Font = (Font)resources.GetObject( "photosLabel.Font" );
            this.photosLabel.Image = (Image)resources.GetObject( "photosLabel.Image" );
            this.photosLabel.ImageAlign = (ContentAlignment)resources.GetObject( "photosLabel.ImageAlign" );
            this.photosLabel.ImageIndex = (int)resources.GetObject( "photosLabel.ImageIndex" );
            this.photosLabel.ImeMode = (ImeMode)resources.GetObject( "photosLabel.ImeMode" );
            this.photosLabel.Location = (Point)resources.GetObject( "photosLabel.Location" );
            this.photosLabel.Name = "photosLabel";
            this.photosLabel.RightToLeft = (RightToLeft)resources.GetObject( "photosLabel.RightToLeft" );
            this.photosLabel.Size = (Size)resources.GetObject( "photosLabel.Size" );
            this.photosLabel.TabIndex = (int)resources.GetObject( "photosLabel.TabIndex" );
            this.photosLabel.Text = resources.GetString( "photosLabel.Text" );
            this.photosLabel.TextAlign = (ContentAlignment)resources.GetObject( "photosLabel.TextAlign" );
            this.photosLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.photosLabel, resources.GetString( "photosLabel.ToolTip" ) );
            this.photosLabel.Trimming = StringTrimming.None;
            this.photosLabel.UseMnemonic = false;
            this.photosLabel.Visible = (bool)resources.GetObject( "photosLabel.Visible" );
            // 
            // photosText
            // 
            this.photosText.AccessibleDescription = resources.GetString( "photosText.AccessibleDescription" );
            this.photosText.AccessibleName = resources.GetString( "photosText.AccessibleName" );
            this.photosText.Anchor = (AnchorStyles)resources.GetObject( "photosText.Anchor" );
            this.photosText.AutoSize = (bool)resources.GetObject( "photosText.AutoSize" );
            this.photosText.BackColor = Color.Transparent;
            this.photosText.Dock = (DockStyle)resources.GetObject( "photosText.Dock" );
            this.photosText.Enabled = (bool)resources.GetObject( "photosText.Enabled" );
            this.photosText.Font = (Font)resources.GetObject( "photosText.Font" );
            this.photosText.Image = (Image)resources.GetObject( "photosText.Image" );
            this.photosText.ImageAlign = (ContentAlignment)resources.GetObject( "photosText.ImageAlign" );
            this.photosText.ImageIndex = (int)resources.GetObject( "photosText.ImageIndex" );
            this.photosText.ImeMode = (ImeMode)resources.GetObject( "photosText.ImeMode" );
            this.photosText.Location = (Point)resources.GetObject( "photosText.Location" );
            this.photosText.Name = "photosText";
            this.photosText.RightToLeft = (RightToLeft)resources.GetObject( "photosText.RightToLeft" );
            this.photosText.Size = (Size)resources.GetObject( "photosText.Size" );
            this.photosText.TabIndex = (int)resources.GetObject( "photosText.TabIndex" );
            this.photosText.Text = resources.GetString( "photosText.Text" );
            this.photosText.TextAlign = (ContentAlignment)resources.GetObject( "photosText.TextAlign" );
            this.photosText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.photosText, resources.GetString( "photosText.ToolTip" ) );
            this.photosText.Trimming = StringTrimming.EllipsisCharacter;
            this.photosText.UseMnemonic = false;
            this.photosText.Visible = (bool)resources.GetObject( "photosText.Visible" );
            // 
            // lastModifiedText
            // 
            this.lastModifiedText.AccessibleDescription = resources.GetString( "lastModifiedText.AccessibleDescription" );
            this.lastModifiedText.AccessibleName = resources.GetString( "lastModifiedText.AccessibleName" );
            this.lastModifiedText.Anchor = (AnchorStyles)resources.GetObject( "lastModifiedText.Anchor" );
            this.lastModifiedText.AutoSize = (bool)resources.GetObject( "lastModifiedText.AutoSize" );
            this.lastModifiedText.BackColor = Color.Transparent;
            this.lastModifiedText.Dock = (DockStyle)resources.GetObject( "lastModifiedText.Dock" );
            this.lastModifiedText.Enabled = (bool)resources.GetObject( "lastModifiedText.Enabled" );
            this.lastModifiedText.Font = (Font)resources.GetObject( "lastModifiedText.Font" );
            this.lastModifiedText.Image = (Image)resources.GetObject( "lastModifiedText.Image" );
            this.lastModifiedText.ImageAlign = (ContentAlignment)resources.GetObject( "lastModifiedText.ImageAlign" );
            this.lastModifiedText.ImageIndex = (int)resources.GetObject( "lastModifiedText.ImageIndex" );
            this.lastModifiedText.ImeMode = (ImeMode)resources.GetObject( "lastModifiedText.ImeMode" );
            this.lastModifiedText.Location = (Point)resources.GetObject( "lastModifiedText.Location" );
            this.lastModifiedText.Name = "lastModifiedText";
            this.lastModifiedText.RightToLeft = (RightToLeft)resources.GetObject( "lastModifiedText.RightToLeft" );
            this.lastModifiedText.Size = (Size)resources.GetObject( "lastModifiedText.Size" );
            this.lastModifiedText.TabIndex = (int)resources.GetObject( "lastModifiedText.TabIndex" );
            this.lastModifiedText.Text = resources.GetString( "lastModifiedText.Text" );
            this.lastModifiedText.TextAlign = (ContentAlignment)resources.GetObject( "lastModifiedText.TextAlign" );
            this.lastModifiedText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.lastModifiedText, resources.GetString( "lastModifiedText.ToolTip" ) );
            this.lastModifiedText.Trimming = StringTrimming.EllipsisCharacter;
            this.lastModifiedText.UseMnemonic = false;
            this.lastModifiedText.Visible = (bool)resources.GetObject( "lastModifiedText.Visible" );
            // 
            // lastModifiedLabel
            // 
            this.lastModifiedLabel.AccessibleDescription = resources.GetString( "lastModifiedLabel.AccessibleDescription" );
            this.lastModifiedLabel.AccessibleName = resources.GetString( "lastModifiedLabel.AccessibleName" );
            this.lastModifiedLabel.Anchor = (AnchorStyles)resources.GetObject( "lastModifiedLabel.Anchor" );
            this.lastModifiedLabel.AutoSize = (bool)resources.GetObject( "lastModifiedLabel.AutoSize" );
            this.lastModifiedLabel.BackColor = Color.Transparent;
            this.lastModifiedLabel.Dock = (DockStyle)resources.GetObject( "lastModifiedLabel.Dock" );
            this.lastModifiedLabel.Enabled = (bool)resources.GetObject( "lastModifiedLabel.Enabled" );
            this.lastModifiedLabel.Font = (Font)resources.GetObject( "lastModifiedLabel.Font" );
            this.lastModifiedLabel.Image = (Image)resources.GetObject( "lastModifiedLabel.Image" );
            this.lastModifiedLabel.ImageAlign = (ContentAlignment)resources.GetObject( "lastModifiedLabel.ImageAlign" );
            this.lastModifiedLabel.ImageIndex = (int)resources.GetObject( "lastModifiedLabel.ImageIndex" );
            this.lastModifiedLabel.ImeMode = (ImeMode)resources.GetObject( "lastModifiedLabel.ImeMode" );
            this.lastModifiedLabel.Location = (Point)resources.GetObject( "lastModifiedLabel.Location" );
            this.lastModifiedLabel.Name = "lastModifiedLabel";
            this.lastModifiedLabel.RightToLeft = (RightToLeft)resources.GetObject( "lastModifiedLabel.RightToLeft" );
            this.lastModifiedLabel.Size = (Size)resources.GetObject( "lastModifiedLabel.Size" );
            this.lastModifiedLabel.TabIndex = (int)resources.GetObject( "lastModifiedLabel.TabIndex" );
            this.lastModifiedLabel.Text = resources.GetString( "lastModifiedLabel.Text" );
            this.lastModifiedLabel.TextAlign = (ContentAlignment)resources.GetObject( "lastModifiedLabel.TextAlign" );
            this.lastModifiedLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.lastModifiedLabel, resources.GetString( "lastModifiedLabel.ToolTip" ) );
            this.lastModifiedLabel.Trimming = StringTrimming.None;
            this.lastModifiedLabel.UseMnemonic = false;
            this.lastModifiedLabel.Visible = (bool)resources.GetObject( "lastModifiedLabel.Visible" );
            // 
            // availabilityBox
            // 
            this.availabilityBox.AccessibleDescription = resources.GetString( "availabilityBox.AccessibleDescription" );
            this.availabilityBox.AccessibleName = resources.GetString( "availabilityBox.AccessibleName" );
            this.availabilityBox.Anchor = (AnchorStyles)resources.GetObject( "availabilityBox.Anchor" );
            this.availabilityBox.BackColor = Color.Transparent;
            this.availabilityBox.BackgroundImage = (Image)resources.GetObject( "availabilityBox.BackgroundImage" );
            this.availabilityBox.Controls.Add( this.sourceLabel );
            this.availabilityBox.Controls.Add( this.downloadedText );
            this.availabilityBox.Controls.Add( this.thumbnailText );
            this.availabilityBox.Controls.Add( this.downloadedLabel );
            this.availabilityBox.Controls.Add( this.thumbnailLabel );
            this.availabilityBox.Controls.Add( this.downloadDateText );
            this.availabilityBox.Controls.Add( this.downloadDateLabel );
            this.availabilityBox.Controls.Add( this.sourceList );
            this.availabilityBox.Controls.Add( this.sourceText );
            this.availabilityBox.Dock = (DockStyle)resources.GetObject( "availabilityBox.Dock" );
            this.availabilityBox.Enabled = (bool)resources.GetObject( "availabilityBox.Enabled" );
            this.availabilityBox.Font = (Font)resources.GetObject( "availabilityBox.Font" );
            this.availabilityBox.ImeMode = (ImeMode)resources.GetObject( "availabilityBox.ImeMode" );
            this.availabilityBox.Location = (Point)resources.GetObject( "availabilityBox.Location" );
            this.availabilityBox.Name = "availabilityBox";
            this.availabilityBox.RightToLeft = (RightToLeft)resources.GetObject( "availabilityBox.RightToLeft" );
            this.availabilityBox.Size = (Size)resources.GetObject( "availabilityBox.Size" );
            this.availabilityBox.TabIndex = (int)resources.GetObject( "availabilityBox.TabIndex" );
            this.availabilityBox.TabStop = false;
            this.availabilityBox.Text = resources.GetString( "availabilityBox.Text" );
            this.toolTip.SetToolTip( this.availabilityBox, resources.GetString( "availabilityBox.ToolTip" ) );
            this.availabilityBox.Visible = (bool)resources.GetObject( "availabilityBox.Visible" );
            // 
            // sourceList
            // 
            this.sourceList.AccessibleDescription = resources.GetString( "sourceList.AccessibleDescription" );
            this.sourceList.AccessibleName = resources.GetString( "sourceList.AccessibleName" );
            this.sourceList.Anchor = (AnchorStyles)resources.GetObject( "sourceList.Anchor" );
            this.sourceList.BackgroundImage = (Image)resources.GetObject( "sourceList.BackgroundImage" );
            this.sourceList.DisplayMember = "DisplayName";
            this.sourceList.Dock = (DockStyle)resources.GetObject( "sourceList.Dock" );
            this.sourceList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sourceList.Enabled = (bool)resources.GetObject( "sourceList.Enabled" );
            this.sourceList.Font = (Font)resources.GetObject( "sourceList.Font" );
            this.sourceList.ImeMode = (ImeMode)resources.GetObject( "sourceList.ImeMode" );
            this.sourceList.IntegralHeight = (bool)resources.GetObject( "sourceList.IntegralHeight" );
            this.sourceList.ItemHeight = (int)resources.GetObject( "sourceList.ItemHeight" );
            this.sourceList.Location = (Point)resources.GetObject( "sourceList.Location" );
            this.sourceList.MaxDropDownItems = (int)resources.GetObject( "sourceList.MaxDropDownItems" );
            this.sourceList.MaxLength = (int)resources.GetObject( "sourceList.MaxLength" );
            this.sourceList.Name = "sourceList";
            this.sourceList.RightToLeft = (RightToLeft)resources.GetObject( "sourceList.RightToLeft" );
            this.sourceList.Size = (Size)resources.GetObject( "sourceList.Size" );
            this.sourceList.TabIndex = (int)resources.GetObject( "sourceList.TabIndex" );
            this.sourceList.Text = resources.GetString( "sourceList.Text" );
            this.toolTip.SetToolTip( this.sourceList, resources.GetString( "sourceList.ToolTip" ) );
            this.sourceList.Visible = (bool)resources.GetObject( "sourceList.Visible" );
            this.sourceList.SelectedIndexChanged += new EventHandler( this.sourceList_SelectedIndexChanged );
            // 
            // sourceLabel
            // 
            this.sourceLabel.AccessibleDescription = resources.GetString( "sourceLabel.AccessibleDescription" );
            this.sourceLabel.AccessibleName = resources.GetString( "sourceLabel.AccessibleName" );
            this.sourceLabel.Anchor = (AnchorStyles)resources.GetObject( "sourceLabel.Anchor" );
            this.sourceLabel.AutoSize = (bool)resources.GetObject( "sourceLabel.AutoSize" );
            this.sourceLabel.BackColor = Color.Transparent;
            this.sourceLabel.Dock = (DockStyle)resources.GetObject( "sourceLabel.Dock" );
            this.sourceLabel.Enabled = (bool)resources.GetObject( "sourceLabel.Enabled" );
            this.sourceLabel.Font = (Font)resources.GetObject( "sourceLabel.Font" );
            this.sourceLabel.Image = (Image)resources.GetObject( "sourceLabel.Image" );
            this.sourceLabel.ImageAlign = (ContentAlignment)resources.GetObject( "sourceLabel.ImageAlign" );
            this.sourceLabel.ImageIndex = (int)resources.GetObject( "sourceLabel.ImageIndex" );
            this.sourceLabel.ImeMode = (ImeMode)resources.GetObject( "sourceLabel.ImeMode" );
            this.sourceLabel.Location = (Point)resources.GetObject( "sourceLabel.Location" );
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.RightToLeft = (RightToLeft)resources.GetObject( "sourceLabel.RightToLeft" );
            this.sourceLabel.Size = (Size)resources.GetObject( "sourceLabel.Size" );
            this.sourceLabel.TabIndex = (int)resources.GetObject( "sourceLabel.TabIndex" );
            this.sourceLabel.Text = resources.GetString( "sourceLabel.Text" );
            this.sourceLabel.TextAlign = (ContentAlignment)resources.GetObject( "sourceLabel.TextAlign" );
            this.sourceLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.sourceLabel, resources.GetString( "sourceLabel.ToolTip" ) );
            this.sourceLabel.Trimming = StringTrimming.None;
            this.sourceLabel.UseMnemonic = false;
            this.sourceLabel.Visible = (bool)resources.GetObject( "sourceLabel.Visible" );
            // 
            // downloadedText
            // 
            this.downloadedText.AccessibleDescription = resources.GetString( "downloadedText.AccessibleDescription" );
            this.downloadedText.AccessibleName = resources.GetString( "downloadedText.AccessibleName" );
            this.downloadedText.Anchor = (AnchorStyles)resources.GetObject( "downloadedText.Anchor" );
            this.downloadedText.AutoSize = (bool)resources.GetObject( "downloadedText.AutoSize" );
            this.downloadedText.BackColor = Color.Transparent;
            this.downloadedText.Dock = (DockStyle)resources.GetObject( "downloadedText.Dock" );
            this.downloadedText.Enabled = (bool)resources.GetObject( "downloadedText.Enabled" );
            this.downloadedText.Font = (Font)resources.GetObject( "downloadedText.Font" );
            this.downloadedText.Image = (Image)resources.GetObject( "downloadedText.Image" );
            this.downloadedText.ImageAlign = (ContentAlignment)resources.GetObject( "downloadedText.ImageAlign" );
            this.downloadedText.ImageIndex = (int)resources.GetObject( "downloadedText.ImageIndex" );
            this.downloadedText.ImeMode = (ImeMode)resources.GetObject( "downloadedText.ImeMode" );
            this.downloadedText.Location = (Point)resources.GetObject( "downloadedText.Location" );
            this.downloadedText.Name = "downloadedText";
            this.downloadedText.RightToLeft = (RightToLeft)resources.GetObject( "downloadedText.RightToLeft" );
            this.downloadedText.Size = (Size)resources.GetObject( "downloadedText.Size" );
            this.downloadedText.TabIndex = (int)resources.GetObject( "downloadedText.TabIndex" );
            this.downloadedText.Text = resources.GetString( "downloadedText.Text" );
            this.downloadedText.TextAlign = (ContentAlignment)resources.GetObject( "downloadedText.TextAlign" );
            this.downloadedText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.downloadedText, resources.GetString( "downloadedText.ToolTip" ) );
            this.downloadedText.Trimming = StringTrimming.EllipsisCharacter;
            this.downloadedText.UseMnemonic = false;
            this.downloadedText.Visible = (bool)resources.GetObject( "downloadedText.Visible" );
            // 
            // thumbnailText
            // 
            this.thumbnailText.AccessibleDescription = resources.GetString( "thumbnailText.AccessibleDescription" );
            this.thumbnailText.AccessibleName = resources.GetString( "thumbnailText.AccessibleName" );
            this.thumbnailText.Anchor = (AnchorStyles)resources.GetObject( "thumbnailText.Anchor" );
            this.thumbnailText.AutoSize = (bool)resources.GetObject( "thumbnailText.AutoSize" );
            this.thumbnailText.BackColor = Color.Transparent;
            this.thumbnailText.Dock = (DockStyle)resources.GetObject( "thumbnailText.Dock" );
            this.thumbnailText.Enabled = (bool)resources.GetObject( "thumbnailText.Enabled" );
            this.thumbnailText.Font = (Font)resources.GetObject( "thumbnailText.Font" );
            this.thumbnailText.Image = (Image)resources.GetObject( "thumbnailText.Image" );
            this.thumbnailText.ImageAlign = (ContentAlignment)resources.GetObject( "thumbnailText.ImageAlign" );
            this.thumbnailText.ImageIndex = (int)resources.GetObject( "thumbnailText.ImageIndex" );
            this.thumbnailText.ImeMode = (ImeMode)resources.GetObject( "thumbnailText.ImeMode" );
            this.thumbnailText.Location = (Point)resources.GetObject( "thumbnailText.Location" );
            this.thumbnailText.Name = "thumbnailText";
            this.thumbnailText.RightToLeft = (RightToLeft)resources.GetObject( "thumbnailText.RightToLeft" );
            this.thumbnailText.Size = (Size)resources.GetObject( "thumbnailText.Size" );
            this.thumbnailText.TabIndex = (int)resources.GetObject( "thumbnailText.TabIndex" );
            this.thumbnailText.Text = resources.GetString( "thumbnailText.Text" );
            this.thumbnailText.TextAlign = (ContentAlignment)resources.GetObject( "thumbnailText.TextAlign" );
            this.thumbnailText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.thumbnailText, resources.GetString( "thumbnailText.ToolTip" ) );
            this.thumbnailText.Trimming = StringTrimming.EllipsisCharacter;
            this.thumbnailText.UseMnemonic = false;
            this.thumbnailText.Visible = (bool)resources.GetObject( "thumbnailText.Visible" );
            // 
            // downloadedLabel
            // 
            this.downloadedLabel.AccessibleDescription = resources.GetString( "downloadedLabel.AccessibleDescription" );
            this.downloadedLabel.AccessibleName = resources.GetString( "downloadedLabel.AccessibleName" );
            this.downloadedLabel.Anchor = (AnchorStyles)resources.GetObject( "downloadedLabel.Anchor" );
            this.downloadedLabel.AutoSize = (bool)resources.GetObject( "downloadedLabel.AutoSize" );
            this.downloadedLabel.BackColor = Color.Transparent;
            this.downloadedLabel.Dock = (DockStyle)resources.GetObject( "downloadedLabel.Dock" );
            this.downloadedLabel.Enabled = (bool)resources.GetObject( "downloadedLabel.Enabled" );
            this.downloadedLabel.Font = (Font)resources.GetObject( "downloadedLabel.Font" );
            this.downloadedLabel.Image = (Image)resources.GetObject( "downloadedLabel.Image" );
            this.downloadedLabel.ImageAlign = (ContentAlignment)resources.GetObject( "downloadedLabel.ImageAlign" );
            this.downloadedLabel.ImageIndex = (int)resources.GetObject( "downloadedLabel.ImageIndex" );
            this.downloadedLabel.ImeMode = (ImeMode)resources.GetObject( "downloadedLabel.ImeMode" );
            this.downloadedLabel.Location = (Point)resources.GetObject( "downloadedLabel.Location" );
            this.downloadedLabel.Name = "downloadedLabel";
            this.downloadedLabel.RightToLeft = (RightToLeft)resources.GetObject( "downloadedLabel.RightToLeft" );
            this.downloadedLabel.Size = (Size)resources.GetObject( "downloadedLabel.Size" );
            this.downloadedLabel.TabIndex = (int)resources.GetObject( "downloadedLabel.TabIndex" );
            this.downloadedLabel.Text = resources.GetString( "downloadedLabel.Text" );
            this.downloadedLabel.TextAlign = (ContentAlignment)resources.GetObject( "downloadedLabel.TextAlign" );
            this.downloadedLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.downloadedLabel, resources.GetString( "downloadedLabel.ToolTip" ) );
            this.downloadedLabel.Trimming = StringTrimming.None;
            this.downloadedLabel.UseMnemonic = false;
            this.downloadedLabel.Visible = (bool)resources.GetObject( "downloadedLabel.Visible" );
            // 
            // thumbnailLabel
            // 
            this.thumbnailLabel.AccessibleDescription = resources.GetString( "thumbnailLabel.AccessibleDescription" );
            this.thumbnailLabel.AccessibleName = resources.GetString( "thumbnailLabel.AccessibleName" );
            this.thumbnailLabel.Anchor = (AnchorStyles)resources.GetObject( "thumbnailLabel.Anchor" );
            this.thumbnailLabel.AutoSize = (bool)resources.GetObject( "thumbnailLabel.AutoSize" );
            this.thumbnailLabel.BackColor = Color.Transparent;
            this.thumbnailLabel.Dock = (DockStyle)resources.GetObject( "thumbnailLabel.Dock" );
            this.thumbnailLabel.Enabled = (bool)resources.GetObject( "thumbnailLabel.Enabled" );
            this.thumbnailLabel.Font = (Font)resources.GetObject( "thumbnailLabel.Font" );
            this.thumbnailLabel.Image = (Image)resources.GetObject( "thumbnailLabel.Image" );
            this.thumbnailLabel.ImageAlign = (ContentAlignment)resources.GetObject( "thumbnailLabel.ImageAlign" );
            this.thumbnailLabel.ImageIndex = (int)resources.GetObject( "thumbnailLabel.ImageIndex" );
            this.thumbnailLabel.ImeMode = (ImeMode)resources.GetObject( "thumbnailLabel.ImeMode" );
            this.thumbnailLabel.Location = (Point)resources.GetObject( "thumbnailLabel.Location" );
            this.thumbnailLabel.Name = "thumbnailLabel";
            this.thumbnailLabel.RightToLeft = (RightToLeft)resources.GetObject( "thumbnailLabel.RightToLeft" );
            this.thumbnailLabel.Size = (Size)resources.GetObject( "thumbnailLabel.Size" );
            this.thumbnailLabel.TabIndex = (int)resources.GetObject( "thumbnailLabel.TabIndex" );
            this.thumbnailLabel.Text = resources.GetString( "thumbnailLabel.Text" );
            this.thumbnailLabel.TextAlign = (ContentAlignment)resources.GetObject( "thumbnailLabel.TextAlign" );
            this.thumbnailLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.thumbnailLabel, resources.GetString( "thumbnailLabel.ToolTip" ) );
            this.thumbnailLabel.Trimming = StringTrimming.None;
            this.thumbnailLabel.UseMnemonic = false;
            this.thumbnailLabel.Visible = (bool)resources.GetObject( "thumbnailLabel.Visible" );
            // 
            // downloadDateText
            // 
            this.downloadDateText.AccessibleDescription = resources.GetString( "downloadDateText.AccessibleDescription" );
            this.downloadDateText.AccessibleName = resources.GetString( "downloadDateText.AccessibleName" );
            this.downloadDateText.Anchor = (AnchorStyles)resources.GetObject( "downloadDateText.Anchor" );
            this.downloadDateText.AutoSize = (bool)resources.GetObject( "downloadDateText.AutoSize" );
            this.downloadDateText.BackColor = Color.Transparent;
            this.downloadDateText.Dock = (DockStyle)resources.GetObject( "downloadDateText.Dock" );
            this.downloadDateText.Enabled = (bool)resources.GetObject( "downloadDateText.Enabled" );
            this.downloadDateText.Font = (Font)resources.GetObject( "downloadDateText.Font" );
            this.downloadDateText.Image = (Image)resources.GetObject( "downloadDateText.Image" );
            this.downloadDateText.ImageAlign = (ContentAlignment)resources.GetObject( "downloadDateText.ImageAlign" );
            this.downloadDateText.ImageIndex = (int)resources.GetObject( "downloadDateText.ImageIndex" );
            this.downloadDateText.ImeMode = (ImeMode)resources.GetObject( "downloadDateText.ImeMode" );
            this.downloadDateText.Location = (Point)resources.GetObject( "downloadDateText.Location" );
            this.downloadDateText.Name = "downloadDateText";
            this.downloadDateText.RightToLeft = (RightToLeft)resources.GetObject( "downloadDateText.RightToLeft" );
            this.downloadDateText.Size = (Size)resources.GetObject( "downloadDateText.Size" );
            this.downloadDateText.TabIndex = (int)resources.GetObject( "downloadDateText.TabIndex" );
            this.downloadDateText.Text = resources.GetString( "downloadDateText.Text" );
            this.downloadDateText.TextAlign = (ContentAlignment)resources.GetObject( "downloadDateText.TextAlign" );
            this.downloadDateText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.downloadDateText, resources.GetString( "downloadDateText.ToolTip" ) );
            this.downloadDateText.Trimming = StringTrimming.EllipsisCharacter;
            this.downloadDateText.UseMnemonic = false;
            this.downloadDateText.Visible = (bool)resources.GetObject( "downloadDateText.Visible" );
            // 
            // downloadDateLabel
            // 
            this.downloadDateLabel.AccessibleDescription = resources.GetString( "downloadDateLabel.AccessibleDescription" );
            this.downloadDateLabel.AccessibleName = resources.GetString( "downloadDateLabel.AccessibleName" );
            this.downloadDateLabel.Anchor = (AnchorStyles)resources.GetObject( "downloadDateLabel.Anchor" );
            this.downloadDateLabel.AutoSize = (bool)resources.GetObject( "downloadDateLabel.AutoSize" );
            this.downloadDateLabel.BackColor = Color.Transparent;
            this.downloadDateLabel.Dock = (DockStyle)resources.GetObject( "downloadDateLabel.Dock" );
            this.downloadDateLabel.Enabled = (bool)resources.GetObject( "downloadDateLabel.Enabled" );
            this.downloadDateLabel.Font = (Font)resources.GetObject( "downloadDateLabel.Font" );
            this.downloadDateLabel.Image = (Image)resources.GetObject( "downloadDateLabel.Image" );
            this.downloadDateLabel.ImageAlign = (ContentAlignment)resources.GetObject( "downloadDateLabel.ImageAlign" );
            this.downloadDateLabel.ImageIndex = (int)resources.GetObject( "downloadDateLabel.ImageIndex" );
            this.downloadDateLabel.ImeMode = (ImeMode)resources.GetObject( "downloadDateLabel.ImeMode" );
            this.downloadDateLabel.Location = (Point)resources.GetObject( "downloadDateLabel.Location" );
            this.downloadDateLabel.Name = "downloadDateLabel";
            this.downloadDateLabel.RightToLeft = (RightToLeft)resources.GetObject( "downloadDateLabel.RightToLeft" );
            this.downloadDateLabel.Size = (Size)resources.GetObject( "downloadDateLabel.Size" );
            this.downloadDateLabel.TabIndex = (int)resources.GetObject( "downloadDateLabel.TabIndex" );
            this.downloadDateLabel.Text = resources.GetString( "downloadDateLabel.Text" );
            this.downloadDateLabel.TextAlign = (ContentAlignment)resources.GetObject( "downloadDateLabel.TextAlign" );
            this.downloadDateLabel.Tooltip = null;
            this.toolTip.SetToolTip( this.downloadDateLabel, resources.GetString( "downloadDateLabel.ToolTip" ) );
            this.downloadDateLabel.Trimming = StringTrimming.None;
            this.downloadDateLabel.UseMnemonic = false;
            this.downloadDateLabel.Visible = (bool)resources.GetObject( "downloadDateLabel.Visible" );
            // 
            // sourceText
            // 
            this.sourceText.AccessibleDescription = resources.GetString( "sourceText.AccessibleDescription" );
            this.sourceText.AccessibleName = resources.GetString( "sourceText.AccessibleName" );
            this.sourceText.Anchor = (AnchorStyles)resources.GetObject( "sourceText.Anchor" );
            this.sourceText.AutoSize = (bool)resources.GetObject( "sourceText.AutoSize" );
            this.sourceText.BackColor = Color.Transparent;
            this.sourceText.Dock = (DockStyle)resources.GetObject( "sourceText.Dock" );
            this.sourceText.Enabled = (bool)resources.GetObject( "sourceText.Enabled" );
            this.sourceText.Font = (Font)resources.GetObject( "sourceText.Font" );
            this.sourceText.Image = (Image)resources.GetObject( "sourceText.Image" );
            this.sourceText.ImageAlign = (ContentAlignment)resources.GetObject( "sourceText.ImageAlign" );
            this.sourceText.ImageIndex = (int)resources.GetObject( "sourceText.ImageIndex" );
            this.sourceText.ImeMode = (ImeMode)resources.GetObject( "sourceText.ImeMode" );
            this.sourceText.Location = (Point)resources.GetObject( "sourceText.Location" );
            this.sourceText.Name = "sourceText";
            this.sourceText.RightToLeft = (RightToLeft)resources.GetObject( "sourceText.RightToLeft" );
            this.sourceText.Size = (Size)resources.GetObject( "sourceText.Size" );
            this.sourceText.TabIndex = (int)resources.GetObject( "sourceText.TabIndex" );
            this.sourceText.Text = resources.GetString( "sourceText.Text" );
            this.sourceText.TextAlign = (ContentAlignment)resources.GetObject( "sourceText.TextAlign" );
            this.sourceText.Tooltip = this.toolTip;
            this.toolTip.SetToolTip( this.sourceText, resources.GetString( "sourceText.ToolTip" ) );
            this.sourceText.Trimming = StringTrimming.EllipsisCharacter;
            this.sourceText.UseMnemonic = false;
            this.sourceText.Visible = (bool)resources.GetObject( "sourceText.Visible" );
            // 
            // SubmissionPropertySheet
            // 
            this.AccessibleDescription = resources.GetString( "$this.AccessibleDescription" );
            this.AccessibleName = resources.GetString( "$this.AccessibleName" );
            this.AutoScroll = (bool)resources.GetObject( "$this.AutoScroll" );
            this.AutoScrollMargin = (Size)resources.GetObject( "$this.AutoScrollMargin" );
            this.AutoScrollMinSize = (Size)resources.GetObject( "$this.AutoScrollMinSize" );
            this.BackgroundImage = (Image)resources.GetObject( "$this.BackgroundImage" );
            this.Controls.Add( this.availabilityBox );
            this.Controls.Add( this.infoBox );
            this.Enabled = (bool)resources.GetObject( "$this.Enabled" );
            this.Font = (Font)resources.GetObject( "$this.Font" );
            this.ImeMode = (ImeMode)resources.GetObject( "$this.ImeMode" );
            this.Location = (Point)resources.GetObject( "$this.Location" );
            this.MinimumSize = (Size)resources.GetObject( "$this.MinimumSize" );
            this.Name = "SubmissionPropertySheet";
            this.Priority = (int)resources.GetObject( "$this.Priority" );
            this.RightToLeft = (RightToLeft)resources.GetObject( "$this.RightToLeft" );
            this.Size = (Size)resources.GetObject( "$this.Size" );
            this.Title = resources.GetString( "$this.Title" );
            this.toolTip.SetToolTip( this, resources.GetString( "$this.ToolTip" ) );
            this.infoBox.ResumeLayout( false );
            this.availabilityBox.ResumeLayout( false );
            this.ResumeLayout( false );
        }
        #endregion

        /// <summary>
        /// Every selection change marks the sheet as modified, including the one made by
        /// Initialize.
        /// </summary>
        private void sourceList_SelectedIndexChanged( object sender, EventArgs e )
        {
            OnModified( EventArgs.Empty );
        }



        /// <summary>
        /// Combo-box item wrapping one bool. InitializeComponent sets the combo's DisplayMember to
        /// DisplayName, and value equality lets a fresh instance match an item already in the list.
        /// </summary>
        private class SourceAccess
        {
            private bool granted;

            public SourceAccess( bool granted )
            {
                this.granted = granted;
            }

            public bool Granted
            {
                get { return granted; }
            }

            public string DisplayName
            {
                get 
                {
                    if( granted )
                        return Messages.Message[ResEvents.SourceAccessGranted];
                    else
                        return Messages.Message[ResEvents.SourceAccessDenied];
                }
            }

            /// <summary>
            /// Two instances are equal exactly when their granted values match, whatever object
            /// they are.
            /// </summary>
            public override bool Equals( object obj )
            {
                return ( obj is SourceAccess ) && this.granted.Equals( ( (SourceAccess)obj ).Granted );
            }

            public override int GetHashCode()
            {
                return granted.GetHashCode();
            }

            /// <summary>
            /// Both operators go through Equals on x, so they compare granted values.
            /// </summary>
            public static bool operator == ( SourceAccess x, SourceAccess y )
            {
                return x.Equals( y );
            }

            public static bool operator !=( SourceAccess x, SourceAccess y )
            {
                return !x.Equals( y );
            }
        }
	}
}
