/*
 * Shows the details of one pending invitation in either a mail panel (email address and message)
 * or a profile panel (nickname, first and last name, country and message). Each SetInvitation
 * overload makes its own panel visible, hides the other, and then fills in the labels. A null or
 * empty message is replaced with a localized placeholder. Both cancel buttons call the same helper
 * with no argument, so the view keeps no reference to the invitation it shows. The constructor
 * must run InitializeComponent before either setter is called, because that method creates the
 * controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using AlmeLor.Client.Helpers;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls.Pages
{
	public class PendingInvitationView : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Panel panelPendingRequest;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.Label labelCountry;
		private System.Windows.Forms.Label labelLastName;
		private System.Windows.Forms.Label labelFirstName;
		private System.Windows.Forms.Label labelNickname;
		private System.Windows.Forms.Label labelCountryTitle;
		private System.Windows.Forms.Label labelLastNameTitle;
		private System.Windows.Forms.Label labelFirstNameTitle;
		private System.Windows.Forms.Label labelNicknameTitle;
		private System.Windows.Forms.Panel panelMailRequest;
		private System.Windows.Forms.Label labelEmail;
		private System.Windows.Forms.Label labelEmailTitle;
		private System.Windows.Forms.Button buttonCancelMail;
		private System.Windows.Forms.Label labelDescriptionEmail;
		private System.Windows.Forms.GroupBox groupProfile;
		private System.Windows.Forms.GroupBox groupMailProfile;
		private System.Windows.Forms.Label labelMessageTitle;
		private System.Windows.Forms.TextBox textMessage;
		private System.Windows.Forms.Label labelEmailMessageTitle;
		private System.Windows.Forms.TextBox textEmailMessage;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PendingInvitationView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is released only when Dispose is called explicitly, not on the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Public methods

		/// <summary>
		/// The profile labels keep whatever an earlier call wrote into them, but they stay hidden
		/// while this panel is shown.
		/// </summary>
		public void SetInvitation(MailInvitation invitation)
		{
			panelMailRequest.Visible = true;
			panelPendingRequest.Visible = false;

			labelEmail.Text = invitation.Email;			

			// Null and zero-length Text both fall back to the placeholder, while whitespace-only
			// text is shown as it is.
			if (invitation.Text == null || invitation.Text.Length == 0)
				this.textEmailMessage.Text = Messages.Message[ResPendingInvitation.NoDetailsAvailable];
			else
				this.textEmailMessage.Text = invitation.Text;
		}

		public void SetInvitation(PendingInvitation invitation)
		{
			panelMailRequest.Visible = false;
			panelPendingRequest.Visible = true;

			labelNickname.Text = invitation.Nickname;
			labelFirstName.Text = invitation.FirstName;
			labelLastName.Text = invitation.LastName;
			// Country is dereferenced, so a null Country throws before the message box is updated.
			labelCountry.Text = invitation.Country.DisplayName;
			
			if (invitation.Text == null || invitation.Text.Length == 0)
				this.textMessage.Text = Messages.Message[ResPendingInvitation.NoDetailsAvailable];
			else
				this.textMessage.Text = invitation.Text;
		}

		#endregion Public methods

		#region Event Handlers

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// The helper receives nothing from this view, so what gets cancelled depends on its
			// own selection state.
			ContactListHelper.CancelSelectedInvitation();
		}

		private void buttonCancelMail_Click(object sender, System.EventArgs e)
		{
			ContactListHelper.CancelSelectedInvitation();			
		}

		#endregion Event Handlers

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PendingInvitationView));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelPendingRequest = new System.Windows.Forms.Panel();
			this.labelDescription = new System.Windows.Forms.Label();
			this.groupProfile = new System.Windows.Forms.GroupBox();
			this.labelMessageTitle = new System.Windows.Forms.Label();
			this.textMessage = new System.Windows.Forms.TextBox();
			this.labelCountry = new System.Windows.Forms.Label();
			this.labelNickname = new System.Windows.Forms.Label();
			this.labelFirstNameTitle = new System.Windows.Forms.Label();
			this.labelLastNameTitle = new System.Windows.Forms.Label();
			this.labelCountryTitle = new System.Windows.Forms.Label();
			this.labelFirstName = new System.Windows.Forms.Label();
			this.labelLastName = new System.Windows.Forms.Label();
			this.labelNicknameTitle = new System.Windows.Forms.Label();
			this.panelMailRequest = new System.Windows.Forms.Panel();
			this.groupMailProfile = new System.Windows.Forms.GroupBox();
			this.labelEmailMessageTitle = new System.Windows.Forms.Label();
			this.textEmailMessage = new System.Windows.Forms.TextBox();
			this.labelEmailTitle = new System.Windows.Forms.Label();
			this.labelEmail = new System.Windows.Forms.Label();
			this.labelDescriptionEmail = new System.Windows.Forms.Label();
			this.buttonCancelMail = new System.Windows.Forms.Button();
			this.panelPendingRequest.SuspendLayout();
			this.groupProfile.SuspendLayout();
			this.panelMailRequest.SuspendLayout();
			this.groupMailProfile.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// panelPendingRequest
			// 
			this.panelPendingRequest.AccessibleDescription = resources.GetString("panelPendingRequest.AccessibleDescription");
			this.panelPendingRequest.AccessibleName = resources.GetString("panelPendingRequest.AccessibleName");
			this.panelPendingRequest.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelPendingRequest.Anchor")));
			this.panelPendingRequest.AutoScroll = ((bool)(resources.GetObject("panelPendingRequest.AutoScroll")));
			this.panelPendingRequest.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelPendingRequest.AutoScrollMargin")));
			this.panelPendingRequest.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelPendingRequest.AutoScrollMinSize")));
			this.panelPendingRequest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelPendingRequest.BackgroundImage")));
			this.panelPendingRequest.Controls.Add(this.buttonCancel);
			this.panelPendingRequest.Controls.Add(this.labelDescription);
			this.panelPendingRequest.Controls.Add(this.groupProfile);
			this.panelPendingRequest.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelPendingRequest.Dock")));
			this.panelPendingRequest.Enabled = ((bool)(resources.GetObject("panelPendingRequest.Enabled")));
			this.panelPendingRequest.Font = ((System.Drawing.Font)(resources.GetObject("panelPendingRequest.Font")));
			this.panelPendingRequest.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelPendingRequest.ImeMode")));
			this.panelPendingRequest.Location = ((System.Drawing.Point)(resources.GetObject("panelPendingRequest.Location")));
			this.panelPendingRequest.Name = "panelPendingRequest";
			this.panelPendingRequest.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelPendingRequest.RightToLeft")));
			this.panelPendingRequest.Size = ((System.Drawing.Size)(resources.GetObject("panelPendingRequest.Size")));
			this.panelPendingRequest.TabIndex = ((int)(resources.GetObject("panelPendingRequest.TabIndex")));
			this.panelPendingRequest.Text = resources.GetString("panelPendingRequest.Text");
			this.panelPendingRequest.Visible = ((bool)(resources.GetObject("panelPendingRequest.Visible")));
			// 
			// labelDescription
			// 
			this.labelDescription.AccessibleDescription = resources.GetString("labelDescription.AccessibleDescription");
			this.labelDescription.AccessibleName = resources.GetString("labelDescription.AccessibleName");
			this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDescription.Anchor")));
			this.labelDescription.AutoSize = ((bool)(resources.GetObject("labelDescription.AutoSize")));
			this.labelDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDescription.Dock")));
			this.labelDescription.Enabled = ((bool)(resources.GetObject("labelDescription.Enabled")));
			this.labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDescription.Font = ((System.Drawing.Font)(resources.GetObject("labelDescription.Font")));
			this.labelDescription.Image = ((System.Drawing.Image)(resources.GetObject("labelDescription.Image")));
			this.labelDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescription.ImageAlign")));
			this.labelDescription.ImageIndex = ((int)(resources.GetObject("labelDescription.ImageIndex")));
			this.labelDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDescription.ImeMode")));
			this.labelDescription.Location = ((System.Drawing.Point)(resources.GetObject("labelDescription.Location")));
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDescription.RightToLeft")));
			this.labelDescription.Size = ((System.Drawing.Size)(resources.GetObject("labelDescription.Size")));
			this.labelDescription.TabIndex = ((int)(resources.GetObject("labelDescription.TabIndex")));
			this.labelDescription.Text = resources.GetString("labelDescription.Text");
			this.labelDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescription.TextAlign")));
			this.labelDescription.UseMnemonic = false;
			this.labelDescription.Visible = ((bool)(resources.GetObject("labelDescription.Visible")));
			// 
			// groupProfile
			// 
			this.groupProfile.AccessibleDescription = resources.GetString("groupProfile.AccessibleDescription");
			this.groupProfile.AccessibleName = resources.GetString("groupProfile.AccessibleName");
			this.groupProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupProfile.Anchor")));
			this.groupProfile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupProfile.BackgroundImage")));
			this.groupProfile.Controls.Add(this.labelMessageTitle);
			this.groupProfile.Controls.Add(this.textMessage);
			this.groupProfile.Controls.Add(this.labelCountry);
			this.groupProfile.Controls.Add(this.labelNickname);
			this.groupProfile.Controls.Add(this.labelFirstNameTitle);
			this.groupProfile.Controls.Add(this.labelLastNameTitle);
			this.groupProfile.Controls.Add(this.labelCountryTitle);
			this.groupProfile.Controls.Add(this.labelFirstName);
			this.groupProfile.Controls.Add(this.labelLastName);
			this.groupProfile.Controls.Add(this.labelNicknameTitle);
			this.groupProfile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupProfile.Dock")));
			this.groupProfile.Enabled = ((bool)(resources.GetObject("groupProfile.Enabled")));
			this.groupProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupProfile.Font = ((System.Drawing.Font)(resources.GetObject("groupProfile.Font")));
			this.groupProfile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupProfile.ImeMode")));
			this.groupProfile.Location = ((System.Drawing.Point)(resources.GetObject("groupProfile.Location")));
			this.groupProfile.Name = "groupProfile";
			this.groupProfile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupProfile.RightToLeft")));
			this.groupProfile.Size = ((System.Drawing.Size)(resources.GetObject("groupProfile.Size")));
			this.groupProfile.TabIndex = ((int)(resources.GetObject("groupProfile.TabIndex")));
			this.groupProfile.TabStop = false;
			this.groupProfile.Text = resources.GetString("groupProfile.Text");
			this.groupProfile.Visible = ((bool)(resources.GetObject("groupProfile.Visible")));
			// 
			// labelMessageTitle
			// 
			this.labelMessageTitle.AccessibleDescription = resources.GetString("labelMessageTitle.AccessibleDescription");
			this.labelMessageTitle.AccessibleName = resources.GetString("labelMessageTitle.AccessibleName");
			this.labelMessageTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMessageTitle.Anchor")));
			this.labelMessageTitle.AutoSize = ((bool)(resources.GetObject("labelMessageTitle.AutoSize")));
			this.labelMessageTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMessageTitle.Dock")));
			this.labelMessageTitle.Enabled = ((bool)(resources.GetObject("labelMessageTitle.Enabled")));
			this.labelMessageTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelMessageTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelMessageTitle.Font")));
			this.labelMessageTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelMessageTitle.Image")));
			this.labelMessageTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMessageTitle.ImageAlign")));
			this.labelMessageTitle.ImageIndex = ((int)(resources.GetObject("labelMessageTitle.ImageIndex")));
			this.labelMessageTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMessageTitle.ImeMode")));
			this.labelMessageTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelMessageTitle.Location")));
			this.labelMessageTitle.Name = "labelMessageTitle";
			this.labelMessageTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMessageTitle.RightToLeft")));
			this.labelMessageTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelMessageTitle.Size")));
			this.labelMessageTitle.TabIndex = ((int)(resources.GetObject("labelMessageTitle.TabIndex")));
			this.labelMessageTitle.Text = resources.GetString("labelMessageTitle.Text");
			this.labelMessageTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMessageTitle.TextAlign")));
			this.labelMessageTitle.UseMnemonic = false;
			this.labelMessageTitle.Visible = ((bool)(resources.GetObject("labelMessageTitle.Visible")));
			// 
			// textMessage
			// 
			this.textMessage.AcceptsReturn = true;
			this.textMessage.AcceptsTab = true;
			this.textMessage.AccessibleDescription = resources.GetString("textMessage.AccessibleDescription");
			this.textMessage.AccessibleName = resources.GetString("textMessage.AccessibleName");
			this.textMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textMessage.Anchor")));
			this.textMessage.AutoSize = ((bool)(resources.GetObject("textMessage.AutoSize")));
			this.textMessage.BackColor = System.Drawing.SystemColors.Window;
			this.textMessage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textMessage.BackgroundImage")));
			this.textMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textMessage.Dock")));
			this.textMessage.Enabled = ((bool)(resources.GetObject("textMessage.Enabled")));
			this.textMessage.Font = ((System.Drawing.Font)(resources.GetObject("textMessage.Font")));
			this.textMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textMessage.ImeMode")));
			this.textMessage.Location = ((System.Drawing.Point)(resources.GetObject("textMessage.Location")));
			this.textMessage.MaxLength = ((int)(resources.GetObject("textMessage.MaxLength")));
			this.textMessage.Multiline = ((bool)(resources.GetObject("textMessage.Multiline")));
			this.textMessage.Name = "textMessage";
			this.textMessage.PasswordChar = ((char)(resources.GetObject("textMessage.PasswordChar")));
			this.textMessage.ReadOnly = true;
			this.textMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textMessage.RightToLeft")));
			this.textMessage.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textMessage.ScrollBars")));
			this.textMessage.Size = ((System.Drawing.Size)(resources.GetObject("textMessage.Size")));
			this.textMessage.TabIndex = ((int)(resources.GetObject("textMessage.TabIndex")));
			this.textMessage.Text = resources.GetString("textMessage.Text");
			this.textMessage.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textMessage.TextAlign")));
			this.textMessage.Visible = ((bool)(resources.GetObject("textMessage.Visible")));
			this.textMessage.WordWrap = ((bool)(resources.GetObject("textMessage.WordWrap")));
			// 
			// labelCountry
			// 
			this.labelCountry.AccessibleDescription = resources.GetString("labelCountry.AccessibleDescription");
			this.labelCountry.AccessibleName = resources.GetString("labelCountry.AccessibleName");
			this.labelCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCountry.Anchor")));
			this.labelCountry.AutoSize = ((bool)(resources.GetObject("labelCountry.AutoSize")));
			this.labelCountry.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCountry.Dock")));
			this.labelCountry.Enabled = ((bool)(resources.GetObject("labelCountry.Enabled")));
			this.labelCountry.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCountry.Font = ((System.Drawing.Font)(resources.GetObject("labelCountry.Font")));
			this.labelCountry.Image = ((System.Drawing.Image)(resources.GetObject("labelCountry.Image")));
			this.labelCountry.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCountry.ImageAlign")));
			this.labelCountry.ImageIndex = ((int)(resources.GetObject("labelCountry.ImageIndex")));
			this.labelCountry.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCountry.ImeMode")));
			this.labelCountry.Location = ((System.Drawing.Point)(resources.GetObject("labelCountry.Location")));
			this.labelCountry.Name = "labelCountry";
			this.labelCountry.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCountry.RightToLeft")));
			this.labelCountry.Size = ((System.Drawing.Size)(resources.GetObject("labelCountry.Size")));
			this.labelCountry.TabIndex = ((int)(resources.GetObject("labelCountry.TabIndex")));
			this.labelCountry.Text = resources.GetString("labelCountry.Text");
			this.labelCountry.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCountry.TextAlign")));
			this.labelCountry.UseMnemonic = false;
			this.labelCountry.Visible = ((bool)(resources.GetObject("labelCountry.Visible")));
			// 
			// labelNickname
			// 
			this.labelNickname.AccessibleDescription = resources.GetString("labelNickname.AccessibleDescription");
			this.labelNickname.AccessibleName = resources.GetString("labelNickname.AccessibleName");
			this.labelNickname.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNickname.Anchor")));
			this.labelNickname.AutoSize = ((bool)(resources.GetObject("labelNickname.AutoSize")));
			this.labelNickname.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNickname.Dock")));
			this.labelNickname.Enabled = ((bool)(resources.GetObject("labelNickname.Enabled")));
			this.labelNickname.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNickname.Font = ((System.Drawing.Font)(resources.GetObject("labelNickname.Font")));
			this.labelNickname.Image = ((System.Drawing.Image)(resources.GetObject("labelNickname.Image")));
			this.labelNickname.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNickname.ImageAlign")));
			this.labelNickname.ImageIndex = ((int)(resources.GetObject("labelNickname.ImageIndex")));
			this.labelNickname.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNickname.ImeMode")));
			this.labelNickname.Location = ((System.Drawing.Point)(resources.GetObject("labelNickname.Location")));
			this.labelNickname.Name = "labelNickname";
			this.labelNickname.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNickname.RightToLeft")));
			this.labelNickname.Size = ((System.Drawing.Size)(resources.GetObject("labelNickname.Size")));
			this.labelNickname.TabIndex = ((int)(resources.GetObject("labelNickname.TabIndex")));
			this.labelNickname.Text = resources.GetString("labelNickname.Text");
			this.labelNickname.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNickname.TextAlign")));
			this.labelNickname.UseMnemonic = false;
			this.labelNickname.Visible = ((bool)(resources.GetObject("labelNickname.Visible")));
			// 
			// labelFirstNameTitle
			// 
			this.labelFirstNameTitle.AccessibleDescription = resources.GetString("labelFirstNameTitle.AccessibleDescription");
			this.labelFirstNameTitle.AccessibleName = resources.GetString("labelFirstNameTitle.AccessibleName");
			this.labelFirstNameTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFirstNameTitle.Anchor")));
			this.labelFirstNameTitle.AutoSize = ((bool)(resources.GetObject("labelFirstNameTitle.AutoSize")));
			this.labelFirstNameTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFirstNameTitle.Dock")));
			this.labelFirstNameTitle.Enabled = ((bool)(resources.GetObject("labelFirstNameTitle.Enabled")));
			this.labelFirstNameTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFirstNameTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelFirstNameTitle.Font")));
			this.labelFirstNameTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelFirstNameTitle.Image")));
			this.labelFirstNameTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirstNameTitle.ImageAlign")));
			this.labelFirstNameTitle.ImageIndex = ((int)(resources.GetObject("labelFirstNameTitle.ImageIndex")));
			this.labelFirstNameTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFirstNameTitle.ImeMode")));
			this.labelFirstNameTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelFirstNameTitle.Location")));
			this.labelFirstNameTitle.Name = "labelFirstNameTitle";
			this.labelFirstNameTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFirstNameTitle.RightToLeft")));
			this.labelFirstNameTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelFirstNameTitle.Size")));
			this.labelFirstNameTitle.TabIndex = ((int)(resources.GetObject("labelFirstNameTitle.TabIndex")));
			this.labelFirstNameTitle.Text = resources.GetString("labelFirstNameTitle.Text");
			this.labelFirstNameTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirstNameTitle.TextAlign")));
			this.labelFirstNameTitle.UseMnemonic = false;
			this.labelFirstNameTitle.Visible = ((bool)(resources.GetObject("labelFirstNameTitle.Visible")));
			// 
			// labelLastNameTitle
			// 
			this.labelLastNameTitle.AccessibleDescription = resources.GetString("labelLastNameTitle.AccessibleDescription");
			this.labelLastNameTitle.AccessibleName = resources.GetString("labelLastNameTitle.AccessibleName");
			this.labelLastNameTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLastNameTitle.Anchor")));
			this.labelLastNameTitle.AutoSize = ((bool)(resources.GetObject("labelLastNameTitle.AutoSize")));
			this.labelLastNameTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLastNameTitle.Dock")));
			this.labelLastNameTitle.Enabled = ((bool)(resources.GetObject("labelLastNameTitle.Enabled")));
			this.labelLastNameTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLastNameTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelLastNameTitle.Font")));
			this.labelLastNameTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelLastNameTitle.Image")));
			this.labelLastNameTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastNameTitle.ImageAlign")));
			this.labelLastNameTitle.ImageIndex = ((int)(resources.GetObject("labelLastNameTitle.ImageIndex")));
			this.labelLastNameTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLastNameTitle.ImeMode")));
			this.labelLastNameTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelLastNameTitle.Location")));
			this.labelLastNameTitle.Name = "labelLastNameTitle";
			this.labelLastNameTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLastNameTitle.RightToLeft")));
			this.labelLastNameTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelLastNameTitle.Size")));
			this.labelLastNameTitle.TabIndex = ((int)(resources.GetObject("labelLastNameTitle.TabIndex")));
			this.labelLastNameTitle.Text = resources.GetString("labelLastNameTitle.Text");
			this.labelLastNameTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastNameTitle.TextAlign")));
			this.labelLastNameTitle.UseMnemonic = false;
			this.labelLastNameTitle.Visible = ((bool)(resources.GetObject("labelLastNameTitle.Visible")));
			// 
			// labelCountryTitle
			// 
			this.labelCountryTitle.AccessibleDescription = resources.GetString("labelCountryTitle.AccessibleDescription");
			this.labelCountryTitle.AccessibleName = resources.GetString("labelCountryTitle.AccessibleName");
			this.labelCountryTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCountryTitle.Anchor")));
			this.labelCountryTitle.AutoSize = ((bool)(resources.GetObject("labelCountryTitle.AutoSize")));
			this.labelCountryTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCountryTitle.Dock")));
			this.labelCountryTitle.Enabled = ((bool)(resources.GetObject("labelCountryTitle.Enabled")));
			this.labelCountryTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCountryTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelCountryTitle.Font")));
			this.labelCountryTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelCountryTitle.Image")));
			this.labelCountryTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCountryTitle.ImageAlign")));
			this.labelCountryTitle.ImageIndex = ((int)(resources.GetObject("labelCountryTitle.ImageIndex")));
			this.labelCountryTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCountryTitle.ImeMode")));
			this.labelCountryTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelCountryTitle.Location")));
			this.labelCountryTitle.Name = "labelCountryTitle";
			this.labelCountryTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCountryTitle.RightToLeft")));
			this.labelCountryTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelCountryTitle.Size")));
			this.labelCountryTitle.TabIndex = ((int)(resources.GetObject("labelCountryTitle.TabIndex")));
			this.labelCountryTitle.Text = resources.GetString("labelCountryTitle.Text");
			this.labelCountryTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCountryTitle.TextAlign")));
			this.labelCountryTitle.UseMnemonic = false;
			this.labelCountryTitle.Visible = ((bool)(resources.GetObject("labelCountryTitle.Visible")));
			// 
			// labelFirstName
			// 
			this.labelFirstName.AccessibleDescription = resources.GetString("labelFirstName.AccessibleDescription");
			this.labelFirstName.AccessibleName = resources.GetString("labelFirstName.AccessibleName");
			this.labelFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFirstName.Anchor")));
			this.labelFirstName.AutoSize = ((bool)(resources.GetObject("labelFirstName.AutoSize")));
			this.labelFirstName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFirstName.Dock")));
			this.labelFirstName.Enabled = ((bool)(resources.GetObject("labelFirstName.Enabled")));
			this.labelFirstName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFirstName.Font = ((System.Drawing.Font)(resources.GetObject("labelFirstName.Font")));
			this.labelFirstName.Image = ((System.Drawing.Image)(resources.GetObject("labelFirstName.Image")));
			this.labelFirstName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirstName.ImageAlign")));
			this.labelFirstName.ImageIndex = ((int)(resources.GetObject("labelFirstName.ImageIndex")));
			this.labelFirstName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelFirstName.ImeMode")));
			this.labelFirstName.Location = ((System.Drawing.Point)(resources.GetObject("labelFirstName.Location")));
			this.labelFirstName.Name = "labelFirstName";
			this.labelFirstName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelFirstName.RightToLeft")));
			this.labelFirstName.Size = ((System.Drawing.Size)(resources.GetObject("labelFirstName.Size")));
			this.labelFirstName.TabIndex = ((int)(resources.GetObject("labelFirstName.TabIndex")));
			this.labelFirstName.Text = resources.GetString("labelFirstName.Text");
			this.labelFirstName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelFirstName.TextAlign")));
			this.labelFirstName.UseMnemonic = false;
			this.labelFirstName.Visible = ((bool)(resources.GetObject("labelFirstName.Visible")));
			// 
			// labelLastName
			// 
			this.labelLastName.AccessibleDescription = resources.GetString("labelLastName.AccessibleDescription");
			this.labelLastName.AccessibleName = resources.GetString("labelLastName.AccessibleName");
			this.labelLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLastName.Anchor")));
			this.labelLastName.AutoSize = ((bool)(resources.GetObject("labelLastName.AutoSize")));
			this.labelLastName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLastName.Dock")));
			this.labelLastName.Enabled = ((bool)(resources.GetObject("labelLastName.Enabled")));
			this.labelLastName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLastName.Font = ((System.Drawing.Font)(resources.GetObject("labelLastName.Font")));
			this.labelLastName.Image = ((System.Drawing.Image)(resources.GetObject("labelLastName.Image")));
			this.labelLastName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastName.ImageAlign")));
			this.labelLastName.ImageIndex = ((int)(resources.GetObject("labelLastName.ImageIndex")));
			this.labelLastName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLastName.ImeMode")));
			this.labelLastName.Location = ((System.Drawing.Point)(resources.GetObject("labelLastName.Location")));
			this.labelLastName.Name = "labelLastName";
			this.labelLastName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLastName.RightToLeft")));
			this.labelLastName.Size = ((System.Drawing.Size)(resources.GetObject("labelLastName.Size")));
			this.labelLastName.TabIndex = ((int)(resources.GetObject("labelLastName.TabIndex")));
			this.labelLastName.Text = resources.GetString("labelLastName.Text");
			this.labelLastName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLastName.TextAlign")));
			this.labelLastName.UseMnemonic = false;
			this.labelLastName.Visible = ((bool)(resources.GetObject("labelLastName.Visible")));
			// 
			// labelNicknameTitle
			// 
			this.labelNicknameTitle.AccessibleDescription = resources.GetString("labelNicknameTitle.AccessibleDescription");
			this.labelNicknameTitle.AccessibleName = resources.GetString("labelNicknameTitle.AccessibleName");
			this.labelNicknameTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNicknameTitle.Anchor")));
			this.labelNicknameTitle.AutoSize = ((bool)(resources.GetObject("labelNicknameTitle.AutoSize")));
			this.labelNicknameTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNicknameTitle.Dock")));
			this.labelNicknameTitle.Enabled = ((bool)(resources.GetObject("labelNicknameTitle.Enabled")));
			this.labelNicknameTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNicknameTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelNicknameTitle.Font")));
			this.labelNicknameTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelNicknameTitle.Image")));
			this.labelNicknameTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNicknameTitle.ImageAlign")));
			this.labelNicknameTitle.ImageIndex = ((int)(resources.GetObject("labelNicknameTitle.ImageIndex")));
			this.labelNicknameTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelNicknameTitle.ImeMode")));
			this.labelNicknameTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelNicknameTitle.Location")));
			this.labelNicknameTitle.Name = "labelNicknameTitle";
			this.labelNicknameTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelNicknameTitle.RightToLeft")));
			this.labelNicknameTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelNicknameTitle.Size")));
			this.labelNicknameTitle.TabIndex = ((int)(resources.GetObject("labelNicknameTitle.TabIndex")));
			this.labelNicknameTitle.Text = resources.GetString("labelNicknameTitle.Text");
			this.labelNicknameTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelNicknameTitle.TextAlign")));
			this.labelNicknameTitle.UseMnemonic = false;
			this.labelNicknameTitle.Visible = ((bool)(resources.GetObject("labelNicknameTitle.Visible")));
			// 
			// panelMailRequest
			// 
			this.panelMailRequest.AccessibleDescription = resources.GetString("panelMailRequest.AccessibleDescription");
			this.panelMailRequest.AccessibleName = resources.GetString("panelMailRequest.AccessibleName");
			this.panelMailRequest.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelMailRequest.Anchor")));
			this.panelMailRequest.AutoScroll = ((bool)(resources.GetObject("panelMailRequest.AutoScroll")));
			this.panelMailRequest.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelMailRequest.AutoScrollMargin")));
			this.panelMailRequest.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelMailRequest.AutoScrollMinSize")));
			this.panelMailRequest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelMailRequest.BackgroundImage")));
			this.panelMailRequest.Controls.Add(this.groupMailProfile);
			this.panelMailRequest.Controls.Add(this.labelDescriptionEmail);
			this.panelMailRequest.Controls.Add(this.buttonCancelMail);
			this.panelMailRequest.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelMailRequest.Dock")));
			this.panelMailRequest.Enabled = ((bool)(resources.GetObject("panelMailRequest.Enabled")));
			this.panelMailRequest.Font = ((System.Drawing.Font)(resources.GetObject("panelMailRequest.Font")));
			this.panelMailRequest.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelMailRequest.ImeMode")));
			this.panelMailRequest.Location = ((System.Drawing.Point)(resources.GetObject("panelMailRequest.Location")));
			this.panelMailRequest.Name = "panelMailRequest";
			this.panelMailRequest.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelMailRequest.RightToLeft")));
			this.panelMailRequest.Size = ((System.Drawing.Size)(resources.GetObject("panelMailRequest.Size")));
			this.panelMailRequest.TabIndex = ((int)(resources.GetObject("panelMailRequest.TabIndex")));
			this.panelMailRequest.Text = resources.GetString("panelMailRequest.Text");
			this.panelMailRequest.Visible = ((bool)(resources.GetObject("panelMailRequest.Visible")));
			// 
			// groupMailProfile
			// 
			this.groupMailProfile.AccessibleDescription = resources.GetString("groupMailProfile.AccessibleDescription");
			this.groupMailProfile.AccessibleName = resources.GetString("groupMailProfile.AccessibleName");
			this.groupMailProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupMailProfile.Anchor")));
			this.groupMailProfile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupMailProfile.BackgroundImage")));
			this.groupMailProfile.Controls.Add(this.labelEmailMessageTitle);
			this.groupMailProfile.Controls.Add(this.textEmailMessage);
			this.groupMailProfile.Controls.Add(this.labelEmailTitle);
			this.groupMailProfile.Controls.Add(this.labelEmail);
			this.groupMailProfile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupMailProfile.Dock")));
			this.groupMailProfile.Enabled = ((bool)(resources.GetObject("groupMailProfile.Enabled")));
			this.groupMailProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupMailProfile.Font = ((System.Drawing.Font)(resources.GetObject("groupMailProfile.Font")));
			this.groupMailProfile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupMailProfile.ImeMode")));
			this.groupMailProfile.Location = ((System.Drawing.Point)(resources.GetObject("groupMailProfile.Location")));
			this.groupMailProfile.Name = "groupMailProfile";
			this.groupMailProfile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupMailProfile.RightToLeft")));
			this.groupMailProfile.Size = ((System.Drawing.Size)(resources.GetObject("groupMailProfile.Size")));
			this.groupMailProfile.TabIndex = ((int)(resources.GetObject("groupMailProfile.TabIndex")));
			this.groupMailProfile.TabStop = false;
			this.groupMailProfile.Text = resources.GetString("groupMailProfile.Text");
			this.groupMailProfile.Visible = ((bool)(resources.GetObject("groupMailProfile.Visible")));
			// 
			// labelEmailMessageTitle
			// 
			this.labelEmailMessageTitle.AccessibleDescription = resources.GetString("labelEmailMessageTitle.AccessibleDescription");
			this.labelEmailMessageTitle.AccessibleName = resources.GetString("labelEmailMessageTitle.AccessibleName");
			this.labelEmailMessageTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEmailMessageTitle.Anchor")));
			this.labelEmailMessageTitle.AutoSize = ((bool)(resources.GetObject("labelEmailMessageTitle.AutoSize")));
			this.labelEmailMessageTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelEmailMessageTitle.Dock")));
			this.labelEmailMessageTitle.Enabled = ((bool)(resources.GetObject("labelEmailMessageTitle.Enabled")));
			this.labelEmailMessageTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelEmailMessageTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelEmailMessageTitle.Font")));
			this.labelEmailMessageTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelEmailMessageTitle.Image")));
			this.labelEmailMessageTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEmailMessageTitle.ImageAlign")));
			this.labelEmailMessageTitle.ImageIndex = ((int)(resources.GetObject("labelEmailMessageTitle.ImageIndex")));
			this.labelEmailMessageTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelEmailMessageTitle.ImeMode")));
			this.labelEmailMessageTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelEmailMessageTitle.Location")));
			this.labelEmailMessageTitle.Name = "labelEmailMessageTitle";
			this.labelEmailMessageTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelEmailMessageTitle.RightToLeft")));
			this.labelEmailMessageTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelEmailMessageTitle.Size")));
			this.labelEmailMessageTitle.TabIndex = ((int)(resources.GetObject("labelEmailMessageTitle.TabIndex")));
			this.labelEmailMessageTitle.Text = resources.GetString("labelEmailMessageTitle.Text");
			this.labelEmailMessageTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEmailMessageTitle.TextAlign")));
			this.labelEmailMessageTitle.UseMnemonic = false;
			this.labelEmailMessageTitle.Visible = ((bool)(resources.GetObject("labelEmailMessageTitle.Visible")));
			// 
			// textEmailMessage
			// 
			this.textEmailMessage.AcceptsReturn = true;
			this.textEmailMessage.AcceptsTab = true;
			this.textEmailMessage.AccessibleDescription = resources.GetString("textEmailMessage.AccessibleDescription");
			this.textEmailMessage.AccessibleName = resources.GetString("textEmailMessage.AccessibleName");
			this.textEmailMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textEmailMessage.Anchor")));
			this.textEmailMessage.AutoSize = ((bool)(resources.GetObject("textEmailMessage.AutoSize")));
			this.textEmailMessage.BackColor = System.Drawing.SystemColors.Window;
			this.textEmailMessage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textEmailMessage.BackgroundImage")));
			this.textEmailMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textEmailMessage.Dock")));
			this.textEmailMessage.Enabled = ((bool)(resources.GetObject("textEmailMessage.Enabled")));
			this.textEmailMessage.Font = ((System.Drawing.Font)(resources.GetObject("textEmailMessage.Font")));
			this.textEmailMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textEmailMessage.ImeMode")));
			this.textEmailMessage.Location = ((System.Drawing.Point)(resources.GetObject("textEmailMessage.Location")));
			this.textEmailMessage.MaxLength = ((int)(resources.GetObject("textEmailMessage.MaxLength")));
			this.textEmailMessage.Multiline = ((bool)(resources.GetObject("textEmailMessage.Multiline")));
			this.textEmailMessage.Name = "textEmailMessage";
			this.textEmailMessage.PasswordChar = ((char)(resources.GetObject("textEmailMessage.PasswordChar")));
			this.textEmailMessage.ReadOnly = true;
			this.textEmailMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textEmailMessage.RightToLeft")));
			this.textEmailMessage.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textEmailMessage.ScrollBars")));
			this.textEmailMessage.Size = ((System.Drawing.Size)(resources.GetObject("textEmailMessage.Size")));
			this.textEmailMessage.TabIndex = ((int)(resources.GetObject("textEmailMessage.TabIndex")));
			this.textEmailMessage.Text = resources.GetString("textEmailMessage.Text");
			this.textEmailMessage.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textEmailMessage.TextAlign")));
			this.textEmailMessage.Visible = ((bool)(resources.GetObject("textEmailMessage.Visible")));
			this.textEmailMessage.WordWrap = ((bool)(resources.GetObject("textEmailMessage.WordWrap")));
			// 
			// labelEmailTitle
			// 
			this.labelEmailTitle.AccessibleDescription = resources.GetString("labelEmailTitle.AccessibleDescription");
			this.labelEmailTitle.AccessibleName = resources.GetString("labelEmailTitle.AccessibleName");
			this.labelEmailTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEmailTitle.Anchor")));
			this.labelEmailTitle.AutoSize = ((bool)(resources.GetObject("labelEmailTitle.AutoSize")));
			this.labelEmailTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelEmailTitle.Dock")));
			this.labelEmailTitle.Enabled = ((bool)(resources.GetObject("labelEmailTitle.Enabled")));
			this.labelEmailTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelEmailTitle.Font = ((System.Drawing.Font)(resources.GetObject("labelEmailTitle.Font")));
			this.labelEmailTitle.Image = ((System.Drawing.Image)(resources.GetObject("labelEmailTitle.Image")));
			this.labelEmailTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEmailTitle.ImageAlign")));
			this.labelEmailTitle.ImageIndex = ((int)(resources.GetObject("labelEmailTitle.ImageIndex")));
			this.labelEmailTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelEmailTitle.ImeMode")));
			this.labelEmailTitle.Location = ((System.Drawing.Point)(resources.GetObject("labelEmailTitle.Location")));
			this.labelEmailTitle.Name = "labelEmailTitle";
			this.labelEmailTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelEmailTitle.RightToLeft")));
			this.labelEmailTitle.Size = ((System.Drawing.Size)(resources.GetObject("labelEmailTitle.Size")));
			this.labelEmailTitle.TabIndex = ((int)(resources.GetObject("labelEmailTitle.TabIndex")));
			this.labelEmailTitle.Text = resources.GetString("labelEmailTitle.Text");
			this.labelEmailTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEmailTitle.TextAlign")));
			this.labelEmailTitle.UseMnemonic = false;
			this.labelEmailTitle.Visible = ((bool)(resources.GetObject("labelEmailTitle.Visible")));
			// 
			// labelEmail
			// 
			this.labelEmail.AccessibleDescription = resources.GetString("labelEmail.AccessibleDescription");
			this.labelEmail.AccessibleName = resources.GetString("labelEmail.AccessibleName");
			this.labelEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEmail.Anchor")));
			this.labelEmail.AutoSize = ((bool)(resources.GetObject("labelEmail.AutoSize")));
			this.labelEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelEmail.Dock")));
			this.labelEmail.Enabled = ((bool)(resources.GetObject("labelEmail.Enabled")));
			this.labelEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelEmail.Font = ((System.Drawing.Font)(resources.GetObject("labelEmail.Font")));
			this.labelEmail.Image = ((System.Drawing.Image)(resources.GetObject("labelEmail.Image")));
			this.labelEmail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEmail.ImageAlign")));
			this.labelEmail.ImageIndex = ((int)(resources.GetObject("labelEmail.ImageIndex")));
			this.labelEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelEmail.ImeMode")));
			this.labelEmail.Location = ((System.Drawing.Point)(resources.GetObject("labelEmail.Location")));
			this.labelEmail.Name = "labelEmail";
			this.labelEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelEmail.RightToLeft")));
			this.labelEmail.Size = ((System.Drawing.Size)(resources.GetObject("labelEmail.Size")));
			this.labelEmail.TabIndex = ((int)(resources.GetObject("labelEmail.TabIndex")));
			this.labelEmail.Text = resources.GetString("labelEmail.Text");
			this.labelEmail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEmail.TextAlign")));
			this.labelEmail.UseMnemonic = false;
			this.labelEmail.Visible = ((bool)(resources.GetObject("labelEmail.Visible")));
			// 
			// labelDescriptionEmail
			// 
			this.labelDescriptionEmail.AccessibleDescription = resources.GetString("labelDescriptionEmail.AccessibleDescription");
			this.labelDescriptionEmail.AccessibleName = resources.GetString("labelDescriptionEmail.AccessibleName");
			this.labelDescriptionEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDescriptionEmail.Anchor")));
			this.labelDescriptionEmail.AutoSize = ((bool)(resources.GetObject("labelDescriptionEmail.AutoSize")));
			this.labelDescriptionEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDescriptionEmail.Dock")));
			this.labelDescriptionEmail.Enabled = ((bool)(resources.GetObject("labelDescriptionEmail.Enabled")));
			this.labelDescriptionEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDescriptionEmail.Font = ((System.Drawing.Font)(resources.GetObject("labelDescriptionEmail.Font")));
			this.labelDescriptionEmail.Image = ((System.Drawing.Image)(resources.GetObject("labelDescriptionEmail.Image")));
			this.labelDescriptionEmail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescriptionEmail.ImageAlign")));
			this.labelDescriptionEmail.ImageIndex = ((int)(resources.GetObject("labelDescriptionEmail.ImageIndex")));
			this.labelDescriptionEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDescriptionEmail.ImeMode")));
			this.labelDescriptionEmail.Location = ((System.Drawing.Point)(resources.GetObject("labelDescriptionEmail.Location")));
			this.labelDescriptionEmail.Name = "labelDescriptionEmail";
			this.labelDescriptionEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDescriptionEmail.RightToLeft")));
			this.labelDescriptionEmail.Size = ((System.Drawing.Size)(resources.GetObject("labelDescriptionEmail.Size")));
			this.labelDescriptionEmail.TabIndex = ((int)(resources.GetObject("labelDescriptionEmail.TabIndex")));
			this.labelDescriptionEmail.Text = resources.GetString("labelDescriptionEmail.Text");
			this.labelDescriptionEmail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescriptionEmail.TextAlign")));
			this.labelDescriptionEmail.UseMnemonic = false;
			this.labelDescriptionEmail.Visible = ((bool)(resources.GetObject("labelDescriptionEmail.Visible")));
			// 
			// buttonCancelMail
			// 
			this.buttonCancelMail.AccessibleDescription = resources.GetString("buttonCancelMail.AccessibleDescription");
			this.buttonCancelMail.AccessibleName = resources.GetString("buttonCancelMail.AccessibleName");
			this.buttonCancelMail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancelMail.Anchor")));
			this.buttonCancelMail.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCancelMail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancelMail.BackgroundImage")));
			this.buttonCancelMail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancelMail.Dock")));
			this.buttonCancelMail.Enabled = ((bool)(resources.GetObject("buttonCancelMail.Enabled")));
			this.buttonCancelMail.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancelMail.FlatStyle")));
			this.buttonCancelMail.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancelMail.Font")));
			this.buttonCancelMail.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancelMail.Image")));
			this.buttonCancelMail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancelMail.ImageAlign")));
			this.buttonCancelMail.ImageIndex = ((int)(resources.GetObject("buttonCancelMail.ImageIndex")));
			this.buttonCancelMail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancelMail.ImeMode")));
			this.buttonCancelMail.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancelMail.Location")));
			this.buttonCancelMail.Name = "buttonCancelMail";
			this.buttonCancelMail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancelMail.RightToLeft")));
			this.buttonCancelMail.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancelMail.Size")));
			this.buttonCancelMail.TabIndex = ((int)(resources.GetObject("buttonCancelMail.TabIndex")));
			this.buttonCancelMail.Text = resources.GetString("buttonCancelMail.Text");
			this.buttonCancelMail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancelMail.TextAlign")));
			this.buttonCancelMail.Visible = ((bool)(resources.GetObject("buttonCancelMail.Visible")));
			this.buttonCancelMail.Click += new System.EventHandler(this.buttonCancelMail_Click);
			// 
			// PendingInvitationView
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Window;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.panelMailRequest);
			this.Controls.Add(this.panelPendingRequest);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PendingInvitationView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.panelPendingRequest.ResumeLayout(false);
			this.groupProfile.ResumeLayout(false);
			this.panelMailRequest.ResumeLayout(false);
			this.groupMailProfile.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
