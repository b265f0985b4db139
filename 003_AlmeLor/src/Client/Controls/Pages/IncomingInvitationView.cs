/*
 * A WinForms user control that shows an incoming contact invitation: the sender's profile fields,
 * their message in a read-only text box, and a reply button. The layout, text and sizes come from
 * the control's resource file in InitializeComponent. A caller fills the fields through
 * SetRequestingContact. The reply click hands off to ContactListHelper and passes nothing from
 * this view.
 */
namespace AlmeLor.Client.Controls.Pages {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using AlmeLor.Client.Helpers;
    using AlmeLor.PhotoSharing.Data;
    using Gardatra.Windows.Forms;

    using ResRequestingContact = AlmeLor.Client.ResRequestingContact;
     

    public class IncomingInvitationView : System.Windows.Forms.UserControl {
        
        private System.Windows.Forms.Label labelNicknameTitle;
        private System.Windows.Forms.Label labelFirstNameTitle;
        private System.Windows.Forms.Label labelLastNameTitle;
        private System.Windows.Forms.Label labelCountryTitle;
        private System.Windows.Forms.Label labelNickname;
        private System.Windows.Forms.Label labelFirstName;
        private System.Windows.Forms.Label labelLastName;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.Button buttonReply;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelMessageTitle;
        private System.Windows.Forms.TextBox textMessage;
        private System.Windows.Forms.GroupBox groupProfile;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public IncomingInvitationView() {
            // Every label and the text box are created here, so SetRequestingContact can only be
            // called after construction.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Child components are released only on an explicit Dispose (disposing is true), not
            // during finalization.
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IncomingInvitationView));
            this.buttonReply = new System.Windows.Forms.Button();
            this.labelNicknameTitle = new System.Windows.Forms.Label();
            this.labelFirstNameTitle = new System.Windows.Forms.Label();
            this.labelLastNameTitle = new System.Windows.Forms.Label();
            this.labelCountryTitle = new System.Windows.Forms.Label();
            this.labelNickname = new System.Windows.Forms.Label();
            this.labelFirstName = new System.Windows.Forms.Label();
            this.labelLastName = new System.Windows.Forms.Label();
            this.labelCountry = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelMessageTitle = new System.Windows.Forms.Label();
            this.textMessage = new System.Windows.Forms.TextBox();
            this.groupProfile = new System.Windows.Forms.GroupBox();
            this.groupProfile.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonReply
            // 
            this.buttonReply.AccessibleDescription = resources.GetString("buttonReply.AccessibleDescription");
            this.buttonReply.AccessibleName = resources.GetString("buttonReply.AccessibleName");
            this.buttonReply.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonReply.Anchor")));
            this.buttonReply.BackColor = System.Drawing.SystemColors.Control;
            this.buttonReply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonReply.BackgroundImage")));
            this.buttonReply.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonReply.Dock")));
            this.buttonReply.Enabled = ((bool)(resources.GetObject("buttonReply.Enabled")));
            this.buttonReply.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonReply.FlatStyle")));
            this.buttonReply.Font = ((System.Drawing.Font)(resources.GetObject("buttonReply.Font")));
            this.buttonReply.Image = ((System.Drawing.Image)(resources.GetObject("buttonReply.Image")));
            this.buttonReply.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReply.ImageAlign")));
            this.buttonReply.ImageIndex = ((int)(resources.GetObject("buttonReply.ImageIndex")));
            this.buttonReply.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonReply.ImeMode")));
            this.buttonReply.Location = ((System.Drawing.Point)(resources.GetObject("buttonReply.Location")));
            this.buttonReply.Name = "buttonReply";
            this.buttonReply.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonReply.RightToLeft")));
            this.buttonReply.Size = ((System.Drawing.Size)(resources.GetObject("buttonReply.Size")));
            this.buttonReply.TabIndex = ((int)(resources.GetObject("buttonReply.TabIndex")));
            this.buttonReply.Text = resources.GetString("buttonReply.Text");
            this.buttonReply.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReply.TextAlign")));
            this.buttonReply.Visible = ((bool)(resources.GetObject("buttonReply.Visible")));
            this.buttonReply.Click += new System.EventHandler(this.buttonReply_Click);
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
            // groupProfile
            // 
            this.groupProfile.AccessibleDescription = resources.GetString("groupProfile.AccessibleDescription");
            this.groupProfile.AccessibleName = resources.GetString("groupProfile.AccessibleName");
            this.groupProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupProfile.Anchor")));
            this.groupProfile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupProfile.BackgroundImage")));
            this.groupProfile.Controls.Add(this.labelCountry);
            this.groupProfile.Controls.Add(this.labelFirstName);
            this.groupProfile.Controls.Add(this.labelMessageTitle);
            this.groupProfile.Controls.Add(this.labelNicknameTitle);
            this.groupProfile.Controls.Add(this.labelNickname);
            this.groupProfile.Controls.Add(this.textMessage);
            this.groupProfile.Controls.Add(this.labelFirstNameTitle);
            this.groupProfile.Controls.Add(this.labelLastNameTitle);
            this.groupProfile.Controls.Add(this.labelLastName);
            this.groupProfile.Controls.Add(this.labelCountryTitle);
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
            // IncomingInvitationView
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.groupProfile);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonReply);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "IncomingInvitationView";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.groupProfile.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// The view keeps no reference to the invitation; it only copies values into the controls.
        /// The invitation and its Country must be non-null, because their members are read
        /// directly. The labels have UseMnemonic off, so an "&amp;" in a name is shown as written.
        /// </summary>
        public void SetRequestingContact(IncomingInvitation invitation) {
            this.labelNickname.Text = invitation.Nickname;
            this.labelFirstName.Text = invitation.FirstName;
            this.labelLastName.Text = invitation.LastName;
            this.labelCountry.Text = invitation.Country.DisplayName;
            // A null or empty message (for example, Text of "") shows the localized
            // NoDetailsAvailable text instead of a blank box.
            if(invitation.Text == null || invitation.Text.Length == 0) {
                this.textMessage.Text = Messages.Message[ResRequestingContact.NoDetailsAvailable];
            }
            else {
                this.textMessage.Text = invitation.Text;
            }
        }

        #endregion

        #region Private event handlers

        private void buttonReply_Click(object sender, System.EventArgs e) {
            // This handler passes no invitation, so which invitation gets the reply is left to the
            // helper's own selection.
            ContactListHelper.ReplySelectedInvitation();
        }

        #endregion
    }
}
