/*
 * Builds a wizard page with four check boxes: invitation alerts, submission alerts, camera drops
 * and newsletter. It keeps each box in step with one bit of the UserFlags value on an
 * IProfileController taken from the wizard state bag. OnUpdateControls fetches the controller and
 * sets the boxes from its flags, and OnUpdateStateBag writes the boxes back as a new flags value.
 * OnUpdateControls must run first, because it is the only place the controller field is assigned.
 */
using System;
using Gardatra.AlmeLor;
using Gardatra.Windows.Forms.Wizards;
using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.Client.Wizards
{
	#region Class WizardEditProfileOptionsControl

	/// <summary>
	/// Summary description for WizardEditProfileOptionsControl.
	/// </summary>
	public class WizardEditProfileOptionsControl : WizardStandardControl
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public WizardEditProfileOptionsControl() : this( null ) {}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="container">Owner container.</param>
		public WizardEditProfileOptionsControl( System.ComponentModel.IContainer container ) : base( container )
		{
			//Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
			// Runs after InitializeComponent so the default title is set once the designer-built
			// layout exists.
			Initialize();
		}

		#endregion

		#region Variables

		private System.Windows.Forms.Label alertsLabel;
		private System.Windows.Forms.GroupBox alertsGroup;
		private System.Windows.Forms.GroupBox cameraGroup;
		private System.Windows.Forms.CheckBox cameraCheck;
		private System.Windows.Forms.GroupBox newletterGroup;
		private System.Windows.Forms.CheckBox newsletterCheck;
		private System.Windows.Forms.CheckBox submissionAlertCheck;
		private System.Windows.Forms.CheckBox invitationAlertCheck;
		private System.Windows.Forms.Label labelInfoCamera;

		#endregion

		#region Fields

		/// <summary>
		/// Stays null until OnUpdateControls assigns it from the state bag entry "Controller".
		/// </summary>
		private IProfileController profileController;

		#endregion

		#region Class Code

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardEditProfileOptionsControl));
			this.alertsGroup = new System.Windows.Forms.GroupBox();
			this.alertsLabel = new System.Windows.Forms.Label();
			this.submissionAlertCheck = new System.Windows.Forms.CheckBox();
			this.invitationAlertCheck = new System.Windows.Forms.CheckBox();
			this.cameraGroup = new System.Windows.Forms.GroupBox();
			this.labelInfoCamera = new System.Windows.Forms.Label();
			this.cameraCheck = new System.Windows.Forms.CheckBox();
			this.newletterGroup = new System.Windows.Forms.GroupBox();
			this.newsletterCheck = new System.Windows.Forms.CheckBox();
			this.alertsGroup.SuspendLayout();
			this.cameraGroup.SuspendLayout();
			this.newletterGroup.SuspendLayout();
			this.SuspendLayout();
			//
			// alertsGroup
			//
			this.alertsGroup.AccessibleDescription = resources.GetString("alertsGroup.AccessibleDescription");
			this.alertsGroup.AccessibleName = resources.GetString("alertsGroup.AccessibleName");
			this.alertsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("alertsGroup.Anchor")));
			this.alertsGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("alertsGroup.BackgroundImage")));
			this.alertsGroup.Controls.Add(this.alertsLabel);
			this.alertsGroup.Controls.Add(this.submissionAlertCheck);
			this.alertsGroup.Controls.Add(this.invitationAlertCheck);
			this.alertsGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("alertsGroup.Dock")));
			this.alertsGroup.Enabled = ((bool)(resources.GetObject("alertsGroup.Enabled")));
			this.alertsGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.alertsGroup.Font = ((System.Drawing.Font)(resources.GetObject("alertsGroup.Font")));
			this.alertsGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("alertsGroup.ImeMode")));
			this.alertsGroup.Location = ((System.Drawing.Point)(resources.GetObject("alertsGroup.Location")));
			this.alertsGroup.Name = "alertsGroup";
			this.alertsGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("alertsGroup.RightToLeft")));
			this.alertsGroup.Size = ((System.Drawing.Size)(resources.GetObject("alertsGroup.Size")));
			this.alertsGroup.TabIndex = ((int)(resources.GetObject("alertsGroup.TabIndex")));
			this.alertsGroup.TabStop = false;
			this.alertsGroup.Text = resources.GetString("alertsGroup.Text");
			this.alertsGroup.Visible = ((bool)(resources.GetObject("alertsGroup.Visible")));
			//
			// alertsLabel
			//
			this.alertsLabel.AccessibleDescription = resources.GetString("alertsLabel.AccessibleDescription");
			this.alertsLabel.AccessibleName = resources.GetString("alertsLabel.AccessibleName");
			this.alertsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("alertsLabel.Anchor")));
			this.alertsLabel.AutoSize = ((bool)(resources.GetObject("alertsLabel.AutoSize")));
			this.alertsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("alertsLabel.Dock")));
			this.alertsLabel.Enabled = ((bool)(resources.GetObject("alertsLabel.Enabled")));
			this.alertsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.alertsLabel.Font = ((System.Drawing.Font)(resources.GetObject("alertsLabel.Font")));
			this.alertsLabel.Image = ((System.Drawing.Image)(resources.GetObject("alertsLabel.Image")));
			this.alertsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("alertsLabel.ImageAlign")));
			this.alertsLabel.ImageIndex = ((int)(resources.GetObject("alertsLabel.ImageIndex")));
			this.alertsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("alertsLabel.ImeMode")));
			this.alertsLabel.Location = ((System.Drawing.Point)(resources.GetObject("alertsLabel.Location")));
			this.alertsLabel.Name = "alertsLabel";
			this.alertsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("alertsLabel.RightToLeft")));
			this.alertsLabel.Size = ((System.Drawing.Size)(resources.GetObject("alertsLabel.Size")));
			this.alertsLabel.TabIndex = ((int)(resources.GetObject("alertsLabel.TabIndex")));
			this.alertsLabel.Text = resources.GetString("alertsLabel.Text");
			this.alertsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("alertsLabel.TextAlign")));
			this.alertsLabel.UseMnemonic = false;
			this.alertsLabel.Visible = ((bool)(resources.GetObject("alertsLabel.Visible")));
			//
			// submissionAlertCheck
			//
			this.submissionAlertCheck.AccessibleDescription = resources.GetString("submissionAlertCheck.AccessibleDescription");
			this.submissionAlertCheck.AccessibleName = resources.GetString("submissionAlertCheck.AccessibleName");
			this.submissionAlertCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("submissionAlertCheck.Anchor")));
			this.submissionAlertCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("submissionAlertCheck.Appearance")));
			this.submissionAlertCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("submissionAlertCheck.BackgroundImage")));
			this.submissionAlertCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("submissionAlertCheck.CheckAlign")));
			this.submissionAlertCheck.Checked = true;
			this.submissionAlertCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.submissionAlertCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("submissionAlertCheck.Dock")));
			this.submissionAlertCheck.Enabled = ((bool)(resources.GetObject("submissionAlertCheck.Enabled")));
			this.submissionAlertCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("submissionAlertCheck.FlatStyle")));
			this.submissionAlertCheck.Font = ((System.Drawing.Font)(resources.GetObject("submissionAlertCheck.Font")));
			this.submissionAlertCheck.Image = ((System.Drawing.Image)(resources.GetObject("submissionAlertCheck.Image")));
			this.submissionAlertCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("submissionAlertCheck.ImageAlign")));
			this.submissionAlertCheck.ImageIndex = ((int)(resources.GetObject("submissionAlertCheck.ImageIndex")));
			this.submissionAlertCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("submissionAlertCheck.ImeMode")));
			this.submissionAlertCheck.Location = ((System.Drawing.Point)(resources.GetObject("submissionAlertCheck.Location")));
			this.submissionAlertCheck.Name = "submissionAlertCheck";
			this.submissionAlertCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("submissionAlertCheck.RightToLeft")));
			this.submissionAlertCheck.Size = ((System.Drawing.Size)(resources.GetObject("submissionAlertCheck.Size")));
			this.submissionAlertCheck.TabIndex = ((int)(resources.GetObject("submissionAlertCheck.TabIndex")));
			this.submissionAlertCheck.Text = resources.GetString("submissionAlertCheck.Text");
			this.submissionAlertCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("submissionAlertCheck.TextAlign")));
			this.submissionAlertCheck.Visible = ((bool)(resources.GetObject("submissionAlertCheck.Visible")));
			//
			// invitationAlertCheck
			//
			this.invitationAlertCheck.AccessibleDescription = resources.GetString("invitationAlertCheck.AccessibleDescription");
			this.invitationAlertCheck.AccessibleName = resources.GetString("invitationAlertCheck.AccessibleName");
			this.invitationAlertCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("invitationAlertCheck.Anchor")));
			this.invitationAlertCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("invitationAlertCheck.Appearance")));
			this.invitationAlertCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("invitationAlertCheck.BackgroundImage")));
			this.invitationAlertCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("invitationAlertCheck.CheckAlign")));
			this.invitationAlertCheck.Checked = true;
			this.invitationAlertCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.invitationAlertCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("invitationAlertCheck.Dock")));
			this.invitationAlertCheck.Enabled = ((bool)(resources.GetObject("invitationAlertCheck.Enabled")));
			this.invitationAlertCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("invitationAlertCheck.FlatStyle")));
			this.invitationAlertCheck.Font = ((System.Drawing.Font)(resources.GetObject("invitationAlertCheck.Font")));
			this.invitationAlertCheck.Image = ((System.Drawing.Image)(resources.GetObject("invitationAlertCheck.Image")));
			this.invitationAlertCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("invitationAlertCheck.ImageAlign")));
			this.invitationAlertCheck.ImageIndex = ((int)(resources.GetObject("invitationAlertCheck.ImageIndex")));
			this.invitationAlertCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("invitationAlertCheck.ImeMode")));
			this.invitationAlertCheck.Location = ((System.Drawing.Point)(resources.GetObject("invitationAlertCheck.Location")));
			this.invitationAlertCheck.Name = "invitationAlertCheck";
			this.invitationAlertCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("invitationAlertCheck.RightToLeft")));
			this.invitationAlertCheck.Size = ((System.Drawing.Size)(resources.GetObject("invitationAlertCheck.Size")));
			this.invitationAlertCheck.TabIndex = ((int)(resources.GetObject("invitationAlertCheck.TabIndex")));
			this.invitationAlertCheck.Text = resources.GetString("invitationAlertCheck.Text");
			this.invitationAlertCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("invitationAlertCheck.TextAlign")));
			this.invitationAlertCheck.Visible = ((bool)(resources.GetObject("invitationAlertCheck.Visible")));
			//
			// cameraGroup
			//
			this.cameraGroup.AccessibleDescription = resources.GetString("cameraGroup.AccessibleDescription");
			this.cameraGroup.AccessibleName = resources.GetString("cameraGroup.AccessibleName");
			this.cameraGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cameraGroup.Anchor")));
			this.cameraGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cameraGroup.BackgroundImage")));
			this.cameraGroup.Controls.Add(this.labelInfoCamera);
			this.cameraGroup.Controls.Add(this.cameraCheck);
			this.cameraGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cameraGroup.Dock")));
			this.cameraGroup.Enabled = ((bool)(resources.GetObject("cameraGroup.Enabled")));
			this.cameraGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cameraGroup.Font = ((System.Drawing.Font)(resources.GetObject("cameraGroup.Font")));
			this.cameraGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cameraGroup.ImeMode")));
			this.cameraGroup.Location = ((System.Drawing.Point)(resources.GetObject("cameraGroup.Location")));
			this.cameraGroup.Name = "cameraGroup";
			this.cameraGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cameraGroup.RightToLeft")));
			this.cameraGroup.Size = ((System.Drawing.Size)(resources.GetObject("cameraGroup.Size")));
			this.cameraGroup.TabIndex = ((int)(resources.GetObject("cameraGroup.TabIndex")));
			this.cameraGroup.TabStop = false;
			this.cameraGroup.Text = resources.GetString("cameraGroup.Text");
			this.cameraGroup.Visible = ((bool)(resources.GetObject("cameraGroup.Visible")));
			//
			// labelInfoCamera
			//
			this.labelInfoCamera.AccessibleDescription = resources.GetString("labelInfoCamera.AccessibleDescription");
			this.labelInfoCamera.AccessibleName = resources.GetString("labelInfoCamera.AccessibleName");
			this.labelInfoCamera.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInfoCamera.Anchor")));
			this.labelInfoCamera.AutoSize = ((bool)(resources.GetObject("labelInfoCamera.AutoSize")));
			this.labelInfoCamera.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInfoCamera.Dock")));
			this.labelInfoCamera.Enabled = ((bool)(resources.GetObject("labelInfoCamera.Enabled")));
			this.labelInfoCamera.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelInfoCamera.Font = ((System.Drawing.Font)(resources.GetObject("labelInfoCamera.Font")));
			this.labelInfoCamera.ForeColor = System.Drawing.Color.Teal;
			this.labelInfoCamera.Image = ((System.Drawing.Image)(resources.GetObject("labelInfoCamera.Image")));
			this.labelInfoCamera.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoCamera.ImageAlign")));
			this.labelInfoCamera.ImageIndex = ((int)(resources.GetObject("labelInfoCamera.ImageIndex")));
			this.labelInfoCamera.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInfoCamera.ImeMode")));
			this.labelInfoCamera.Location = ((System.Drawing.Point)(resources.GetObject("labelInfoCamera.Location")));
			this.labelInfoCamera.Name = "labelInfoCamera";
			this.labelInfoCamera.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInfoCamera.RightToLeft")));
			this.labelInfoCamera.Size = ((System.Drawing.Size)(resources.GetObject("labelInfoCamera.Size")));
			this.labelInfoCamera.TabIndex = ((int)(resources.GetObject("labelInfoCamera.TabIndex")));
			this.labelInfoCamera.Text = resources.GetString("labelInfoCamera.Text");
			this.labelInfoCamera.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoCamera.TextAlign")));
			this.labelInfoCamera.UseMnemonic = false;
			this.labelInfoCamera.Visible = ((bool)(resources.GetObject("labelInfoCamera.Visible")));
			//
			// cameraCheck
			//
			this.cameraCheck.AccessibleDescription = resources.GetString("cameraCheck.AccessibleDescription");
			this.cameraCheck.AccessibleName = resources.GetString("cameraCheck.AccessibleName");
			this.cameraCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cameraCheck.Anchor")));
			this.cameraCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cameraCheck.Appearance")));
			this.cameraCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cameraCheck.BackgroundImage")));
			this.cameraCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cameraCheck.CheckAlign")));
			this.cameraCheck.Checked = true;
			this.cameraCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cameraCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cameraCheck.Dock")));
			this.cameraCheck.Enabled = ((bool)(resources.GetObject("cameraCheck.Enabled")));
			this.cameraCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cameraCheck.FlatStyle")));
			this.cameraCheck.Font = ((System.Drawing.Font)(resources.GetObject("cameraCheck.Font")));
			this.cameraCheck.Image = ((System.Drawing.Image)(resources.GetObject("cameraCheck.Image")));
			this.cameraCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cameraCheck.ImageAlign")));
			this.cameraCheck.ImageIndex = ((int)(resources.GetObject("cameraCheck.ImageIndex")));
			this.cameraCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cameraCheck.ImeMode")));
			this.cameraCheck.Location = ((System.Drawing.Point)(resources.GetObject("cameraCheck.Location")));
			this.cameraCheck.Name = "cameraCheck";
			this.cameraCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cameraCheck.RightToLeft")));
			this.cameraCheck.Size = ((System.Drawing.Size)(resources.GetObject("cameraCheck.Size")));
			this.cameraCheck.TabIndex = ((int)(resources.GetObject("cameraCheck.TabIndex")));
			this.cameraCheck.Text = resources.GetString("cameraCheck.Text");
			this.cameraCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cameraCheck.TextAlign")));
			this.cameraCheck.Visible = ((bool)(resources.GetObject("cameraCheck.Visible")));
			//
			// newletterGroup
			//
			this.newletterGroup.AccessibleDescription = resources.GetString("newletterGroup.AccessibleDescription");
			this.newletterGroup.AccessibleName = resources.GetString("newletterGroup.AccessibleName");
			this.newletterGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newletterGroup.Anchor")));
			this.newletterGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newletterGroup.BackgroundImage")));
			this.newletterGroup.Controls.Add(this.newsletterCheck);
			this.newletterGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newletterGroup.Dock")));
			this.newletterGroup.Enabled = ((bool)(resources.GetObject("newletterGroup.Enabled")));
			this.newletterGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.newletterGroup.Font = ((System.Drawing.Font)(resources.GetObject("newletterGroup.Font")));
			this.newletterGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newletterGroup.ImeMode")));
			this.newletterGroup.Location = ((System.Drawing.Point)(resources.GetObject("newletterGroup.Location")));
			this.newletterGroup.Name = "newletterGroup";
			this.newletterGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newletterGroup.RightToLeft")));
			this.newletterGroup.Size = ((System.Drawing.Size)(resources.GetObject("newletterGroup.Size")));
			this.newletterGroup.TabIndex = ((int)(resources.GetObject("newletterGroup.TabIndex")));
			this.newletterGroup.TabStop = false;
			this.newletterGroup.Text = resources.GetString("newletterGroup.Text");
			this.newletterGroup.Visible = ((bool)(resources.GetObject("newletterGroup.Visible")));
			//
			// newsletterCheck
			//
			this.newsletterCheck.AccessibleDescription = resources.GetString("newsletterCheck.AccessibleDescription");
			this.newsletterCheck.AccessibleName = resources.GetString("newsletterCheck.AccessibleName");
			this.newsletterCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newsletterCheck.Anchor")));
			this.newsletterCheck.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("newsletterCheck.Appearance")));
			this.newsletterCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newsletterCheck.BackgroundImage")));
			this.newsletterCheck.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newsletterCheck.CheckAlign")));
			this.newsletterCheck.Checked = true;
			this.newsletterCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.newsletterCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newsletterCheck.Dock")));
			this.newsletterCheck.Enabled = ((bool)(resources.GetObject("newsletterCheck.Enabled")));
			this.newsletterCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("newsletterCheck.FlatStyle")));
			this.newsletterCheck.Font = ((System.Drawing.Font)(resources.GetObject("newsletterCheck.Font")));
			this.newsletterCheck.Image = ((System.Drawing.Image)(resources.GetObject("newsletterCheck.Image")));
			this.newsletterCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newsletterCheck.ImageAlign")));
			this.newsletterCheck.ImageIndex = ((int)(resources.GetObject("newsletterCheck.ImageIndex")));
			this.newsletterCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newsletterCheck.ImeMode")));
			this.newsletterCheck.Location = ((System.Drawing.Point)(resources.GetObject("newsletterCheck.Location")));
			this.newsletterCheck.Name = "newsletterCheck";
			this.newsletterCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newsletterCheck.RightToLeft")));
			this.newsletterCheck.Size = ((System.Drawing.Size)(resources.GetObject("newsletterCheck.Size")));
			this.newsletterCheck.TabIndex = ((int)(resources.GetObject("newsletterCheck.TabIndex")));
			this.newsletterCheck.Text = resources.GetString("newsletterCheck.Text");
			this.newsletterCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newsletterCheck.TextAlign")));
			this.newsletterCheck.Visible = ((bool)(resources.GetObject("newsletterCheck.Visible")));
			//
			// WizardEditProfileOptionsControl
			//
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.newletterGroup);
			this.Controls.Add(this.cameraGroup);
			this.Controls.Add(this.alertsGroup);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardEditProfileOptionsControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.alertsGroup, 0);
			this.Controls.SetChildIndex(this.cameraGroup, 0);
			this.Controls.SetChildIndex(this.newletterGroup, 0);
			this.alertsGroup.ResumeLayout(false);
			this.cameraGroup.ResumeLayout(false);
			this.newletterGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets title label text.
		/// </summary>
		/// <remarks>
		/// If set to an empty string, the default Title will be restored.
		/// </remarks>
		[System.ComponentModel.Browsable( false )]
		public override string Title
		{
			// Only forwards to the base; the override exists so Browsable(false) hides the
			// property from the designer's property grid.
			get { return base.Title; }
			set { base.Title = value; }
		}

		/// <summary>
		/// Gets or sets description label text.
		/// </summary>
		/// <remarks>
		/// If set to an empty string, the default Description will be restored.
		/// </remarks>
		[System.ComponentModel.Browsable( false )]
		public override string Description
		{
			get { return base.Description; }
			set { base.Description = value; }
		}

		/// <summary>
		/// Gets or sets the foreground color of the title label.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public override System.Drawing.Color TitleColor
		{
			get { return base.TitleColor; }
			set { base.TitleColor = value; }
		}

		/// <summary>
		/// Gets or sets the foreground color of the description label.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public override System.Drawing.Color DescriptionColor
		{
			get { return base.DescriptionColor; }
			set { base.DescriptionColor = value; }
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Overrided method
		/// </summary>
		protected override void OnUpdateStateBag( WizardStateBagEventArgs e )
		{
			base.OnUpdateStateBag(e);

			// Starting from zero means an unchecked box clears its bit, and the result replaces
			// the controller's whole Flags value, so any other bits it held are dropped. For
			// example, with invitation and newsletter checked, the flags become AlertInvitation |
			// Newsletter.
			UserFlags flags = 0;
			if ( invitationAlertCheck.Checked ) flags |= UserFlags.AlertInvitation;
			if ( submissionAlertCheck.Checked ) flags |= UserFlags.AlertSubmission;
			if ( cameraCheck.Checked ) flags |= UserFlags.ReceiveCameraDrops;
			if ( newsletterCheck.Checked ) flags |= UserFlags.Newsletter;

			// Throws a NullReferenceException if OnUpdateControls has not assigned the controller
			// yet.
			this.profileController.Flags = flags;
		}

		/// <summary>
		/// Overrided method
		/// </summary>
		protected override void OnUpdateControls( WizardStateBagEventArgs e )
		{
			base.OnUpdateControls( e );

			// The as cast yields null when the entry is missing or is not an IProfileController,
			// and the next line would then throw.
			this.profileController = e.StateBag["Controller"] as IProfileController;
			UserFlags flags = this.profileController.Flags;

			// A box is checked only when its bit is set; with flags equal to AlertSubmission, only
			// the submission box ends up checked.
			invitationAlertCheck.Checked = ( ( flags & UserFlags.AlertInvitation ) != 0 );
			submissionAlertCheck.Checked = ( ( flags & UserFlags.AlertSubmission ) != 0 );
			cameraCheck.Checked = ( ( flags & UserFlags.ReceiveCameraDrops ) != 0 );
			newsletterCheck.Checked = ( ( flags & UserFlags.Newsletter ) != 0 );
		}

		#endregion

		#region Methods

		private void Initialize() 
		{
			// Supplies the title the base falls back to when Title is set to an empty string.
			base.DefaultTitle = Messages.Message[ResWizardProfileOptions.Title];
		}

		#endregion

		#endregion
	}

	#endregion
}
