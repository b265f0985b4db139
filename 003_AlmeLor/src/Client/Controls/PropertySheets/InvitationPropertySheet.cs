/*
 * Shows the details of one invitation in one of two panels. Pending and incoming invitations fill
 * a contact panel with nickname, first and last name, country and message. Mail invitations fill a
 * mail panel with the address and message. The constructor builds every control through
 * InitializeComponent, taking layout and text from this class's resources. Initialize then uses
 * Match to check the value, shows the right panel and fills it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Themes;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Controls.PropertySheets
{
	public class InvitationPropertySheet : PropertySheetBase
	{
		private ThemeLabel labelMessageTitle;
		private System.Windows.Forms.TextBox textMessage;
		private ThemeLabel labelCountry;
		private ThemeLabel labelNickname;
		private ThemeLabel labelFirstNameTitle;
		private ThemeLabel labelLastNameTitle;
		private ThemeLabel labelCountryTitle;
		private ThemeLabel labelFirstName;
		private ThemeLabel labelLastName;
		private ThemeLabel labelNicknameTitle;
		private ThemeGroupBox mailProfileGroup;
		private ThemeLabel labelEmailMessageTitle;
		private System.Windows.Forms.TextBox textEmailMessage;
		private ThemeLabel labelEmailTitle;
		private ThemeLabel labelEmail;
		private ThemeGroupBox contactProfileGroup;
		private System.Windows.Forms.ToolTip toolTip;

		public InvitationPropertySheet() : this(null)
		{
		}
		/// <summary>
		/// Holds the tooltip, which is created with this container, so Dispose releases it along
		/// with the sheet.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Registering with a container lets that container dispose this sheet. InitializeComponent
		/// must run before Initialize, because it creates the controls that Initialize writes into.
		/// </summary>
		public InvitationPropertySheet(System.ComponentModel.IContainer container)
		{
			if(container != null)
			{
				container.Add(this);
			}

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

			// Must be called at the very end
			base.Dispose(disposing);
		}

		/// <summary>
		/// True only for instances of the three invitation types; a null value fails all three `is`
		/// tests and returns false.
		/// </summary>
		public static bool Match(object value)
		{
			return value is AlmeLor.PhotoSharing.Data.PendingInvitation
				|| value is AlmeLor.PhotoSharing.Data.IncomingInvitation
				|| value is AlmeLor.PhotoSharing.Data.MailInvitation;
		}

		/// <summary>
		/// Returns false when the value does not match or when filling throws. For example, a null
		/// Country makes `.DisplayName` throw, which the catch turns into false. By then the panel
		/// visibility and some labels may already have changed.
		/// </summary>
		public override bool Initialize(object value)
		{
			try
			{
				if(!Match(value)) return false;

				AlmeLor.PhotoSharing.Data.PendingInvitation	pendingInvitation	= value as AlmeLor.PhotoSharing.Data.PendingInvitation;
				AlmeLor.PhotoSharing.Data.IncomingInvitation	incomingInvitation	= value as AlmeLor.PhotoSharing.Data.IncomingInvitation;
				AlmeLor.PhotoSharing.Data.MailInvitation		mailInvitation		= value as AlmeLor.PhotoSharing.Data.MailInvitation;

				// Activate Contact sheet if PendingInvitation or IncomingInvitation
				this.contactProfileGroup.Visible = (pendingInvitation != null || incomingInvitation != null);

				// Activate Mail sheet if MailInvitation
				this.mailProfileGroup.Visible = (mailInvitation != null);

				// The branches are tested in order, so a value that matches more than one type is
				// filled by the first matching branch.
				if(pendingInvitation != null)
				{
					this.labelNickname.Text						= pendingInvitation.Nickname;
					this.labelFirstName.Text					= pendingInvitation.FirstName;
					this.labelLastName.Text						= pendingInvitation.LastName;
					this.labelCountry.Text						= pendingInvitation.Country.DisplayName;

					// A null or empty Text is replaced by a localized fallback message looked up
					// in Messages.
					if(pendingInvitation.Text == null || pendingInvitation.Text.Length == 0)
					{
						this.textMessage.Text					= Messages.Message[ResPendingInvitation.NoDetailsAvailable];
					}
					else
					{
						this.textMessage.Text					= pendingInvitation.Text;
					}
				}
				else if(incomingInvitation != null)
				{
					this.labelNickname.Text						= incomingInvitation.Nickname;
					this.labelFirstName.Text					= incomingInvitation.FirstName;
					this.labelLastName.Text						= incomingInvitation.LastName;
					this.labelCountry.Text						= incomingInvitation.Country.DisplayName;

					if(incomingInvitation.Text == null || incomingInvitation.Text.Length == 0)
					{
						this.textMessage.Text					= Messages.Message[ResRequestingContact.NoDetailsAvailable];
					}
					else
					{
						this.textMessage.Text					= incomingInvitation.Text;
					}
				}
				else if(mailInvitation != null)
				{
					this.labelEmail.Text						= mailInvitation.Email;

					if(mailInvitation.Text == null || mailInvitation.Text.Length == 0)
					{
						this.textEmailMessage.Text				= Messages.Message[ResPendingInvitation.NoDetailsAvailable];
					}
					else
					{
						this.textEmailMessage.Text				= mailInvitation.Text;
					}
				}
				else
				{
					// Error, match condition was not coherent
					return false;
				}

				return true;
			}
			catch
			{
				return false;
			}
		}


		/// <summary>
		/// Every layout value is read from the resource manager under a "control.Property" key.
		/// Value labels share the sheet's toolTip, while title labels set Tooltip to null. Layout
		/// is suspended until all controls are added.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InvitationPropertySheet));
			this.contactProfileGroup = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
			this.labelMessageTitle = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.textMessage = new System.Windows.Forms.TextBox();
			this.labelCountry = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.labelNickname = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.labelFirstNameTitle = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.labelLastNameTitle = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.labelCountryTitle = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.labelFirstName = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.labelLastName = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.labelNicknameTitle = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.mailProfileGroup = new Gardatra.Windows.Forms.Themes.ThemeGroupBox();
			this.labelEmailMessageTitle = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.textEmailMessage = new System.Windows.Forms.TextBox();
			this.labelEmailTitle = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.labelEmail = new Gardatra.Windows.Forms.Themes.ThemeLabel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.contactProfileGroup.SuspendLayout();
			this.mailProfileGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// contactProfileGroup
			// 
			this.contactProfileGroup.AccessibleDescription = resources.GetString("contactProfileGroup.AccessibleDescription");
			this.contactProfileGroup.AccessibleName = resources.GetString("contactProfileGroup.AccessibleName");
			this.contactProfileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contactProfileGroup.Anchor")));
			this.contactProfileGroup.BackColor = System.Drawing.Color.Transparent;
			this.contactProfileGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("contactProfileGroup.BackgroundImage")));
			this.contactProfileGroup.Controls.Add(this.labelMessageTitle);
			this.contactProfileGroup.Controls.Add(this.textMessage);
			this.contactProfileGroup.Controls.Add(this.labelCountry);
			this.contactProfileGroup.Controls.Add(this.labelNickname);
			this.contactProfileGroup.Controls.Add(this.labelFirstNameTitle);
			this.contactProfileGroup.Controls.Add(this.labelLastNameTitle);
			this.contactProfileGroup.Controls.Add(this.labelCountryTitle);
			this.contactProfileGroup.Controls.Add(this.labelFirstName);
			this.contactProfileGroup.Controls.Add(this.labelLastName);
			this.contactProfileGroup.Controls.Add(this.labelNicknameTitle);
			this.contactProfileGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("contactProfileGroup.Dock")));
			this.contactProfileGroup.Enabled = ((bool)(resources.GetObject("contactProfileGroup.Enabled")));
			this.contactProfileGroup.Font = ((System.Drawing.Font)(resources.GetObject("contactProfileGroup.Font")));
			this.contactProfileGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("contactProfileGroup.ImeMode")));
			this.contactProfileGroup.Location = ((System.Drawing.Point)(resources.GetObject("contactProfileGroup.Location")));
			this.contactProfileGroup.Name = "contactProfileGroup";
			this.contactProfileGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactProfileGroup.RightToLeft")));
			this.contactProfileGroup.Size = ((System.Drawing.Size)(resources.GetObject("contactProfileGroup.Size")));
			this.contactProfileGroup.TabIndex = ((int)(resources.GetObject("contactProfileGroup.TabIndex")));
			this.contactProfileGroup.TabStop = false;
			this.contactProfileGroup.Text = resources.GetString("contactProfileGroup.Text");
			this.toolTip.SetToolTip(this.contactProfileGroup, resources.GetString("contactProfileGroup.ToolTip"));
			this.contactProfileGroup.Visible = ((bool)(resources.GetObject("contactProfileGroup.Visible")));
			// 
			// labelMessageTitle
			// 
			this.labelMessageTitle.AccessibleDescription = resources.GetString("labelMessageTitle.AccessibleDescription");
			this.labelMessageTitle.AccessibleName = resources.GetString("labelMessageTitle.AccessibleName");
			this.labelMessageTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMessageTitle.Anchor")));
			this.labelMessageTitle.AutoSize = ((bool)(resources.GetObject("labelMessageTitle.AutoSize")));
			this.labelMessageTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelMessageTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMessageTitle.Dock")));
			this.labelMessageTitle.Enabled = ((bool)(resources.GetObject("labelMessageTitle.Enabled")));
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
			this.labelMessageTitle.Tooltip = null;
			this.toolTip.SetToolTip(this.labelMessageTitle, resources.GetString("labelMessageTitle.ToolTip"));
			this.labelMessageTitle.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelMessageTitle.Trimming")));
			this.labelMessageTitle.UseMnemonic = false;
			this.labelMessageTitle.Visible = ((bool)(resources.GetObject("labelMessageTitle.Visible")));
			// 
			// textMessage
			// 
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
			this.toolTip.SetToolTip(this.textMessage, resources.GetString("textMessage.ToolTip"));
			this.textMessage.Visible = ((bool)(resources.GetObject("textMessage.Visible")));
			this.textMessage.WordWrap = ((bool)(resources.GetObject("textMessage.WordWrap")));
			// 
			// labelCountry
			// 
			this.labelCountry.AccessibleDescription = resources.GetString("labelCountry.AccessibleDescription");
			this.labelCountry.AccessibleName = resources.GetString("labelCountry.AccessibleName");
			this.labelCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCountry.Anchor")));
			this.labelCountry.AutoSize = ((bool)(resources.GetObject("labelCountry.AutoSize")));
			this.labelCountry.BackColor = System.Drawing.Color.Transparent;
			this.labelCountry.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCountry.Dock")));
			this.labelCountry.Enabled = ((bool)(resources.GetObject("labelCountry.Enabled")));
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
			this.labelCountry.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.labelCountry, resources.GetString("labelCountry.ToolTip"));
			this.labelCountry.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelCountry.Trimming")));
			this.labelCountry.UseMnemonic = false;
			this.labelCountry.Visible = ((bool)(resources.GetObject("labelCountry.Visible")));
			// 
			// labelNickname
			// 
			this.labelNickname.AccessibleDescription = resources.GetString("labelNickname.AccessibleDescription");
			this.labelNickname.AccessibleName = resources.GetString("labelNickname.AccessibleName");
			this.labelNickname.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNickname.Anchor")));
			this.labelNickname.AutoSize = ((bool)(resources.GetObject("labelNickname.AutoSize")));
			this.labelNickname.BackColor = System.Drawing.Color.Transparent;
			this.labelNickname.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNickname.Dock")));
			this.labelNickname.Enabled = ((bool)(resources.GetObject("labelNickname.Enabled")));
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
			this.labelNickname.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.labelNickname, resources.GetString("labelNickname.ToolTip"));
			this.labelNickname.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelNickname.Trimming")));
			this.labelNickname.UseMnemonic = false;
			this.labelNickname.Visible = ((bool)(resources.GetObject("labelNickname.Visible")));
			// 
			// labelFirstNameTitle
			// 
			this.labelFirstNameTitle.AccessibleDescription = resources.GetString("labelFirstNameTitle.AccessibleDescription");
			this.labelFirstNameTitle.AccessibleName = resources.GetString("labelFirstNameTitle.AccessibleName");
			this.labelFirstNameTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFirstNameTitle.Anchor")));
			this.labelFirstNameTitle.AutoSize = ((bool)(resources.GetObject("labelFirstNameTitle.AutoSize")));
			this.labelFirstNameTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelFirstNameTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFirstNameTitle.Dock")));
			this.labelFirstNameTitle.Enabled = ((bool)(resources.GetObject("labelFirstNameTitle.Enabled")));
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
			this.labelFirstNameTitle.Tooltip = null;
			this.toolTip.SetToolTip(this.labelFirstNameTitle, resources.GetString("labelFirstNameTitle.ToolTip"));
			this.labelFirstNameTitle.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelFirstNameTitle.Trimming")));
			this.labelFirstNameTitle.UseMnemonic = false;
			this.labelFirstNameTitle.Visible = ((bool)(resources.GetObject("labelFirstNameTitle.Visible")));
			// 
			// labelLastNameTitle
			// 
			this.labelLastNameTitle.AccessibleDescription = resources.GetString("labelLastNameTitle.AccessibleDescription");
			this.labelLastNameTitle.AccessibleName = resources.GetString("labelLastNameTitle.AccessibleName");
			this.labelLastNameTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLastNameTitle.Anchor")));
			this.labelLastNameTitle.AutoSize = ((bool)(resources.GetObject("labelLastNameTitle.AutoSize")));
			this.labelLastNameTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelLastNameTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLastNameTitle.Dock")));
			this.labelLastNameTitle.Enabled = ((bool)(resources.GetObject("labelLastNameTitle.Enabled")));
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
			this.labelLastNameTitle.Tooltip = null;
			this.toolTip.SetToolTip(this.labelLastNameTitle, resources.GetString("labelLastNameTitle.ToolTip"));
			this.labelLastNameTitle.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelLastNameTitle.Trimming")));
			this.labelLastNameTitle.UseMnemonic = false;
			this.labelLastNameTitle.Visible = ((bool)(resources.GetObject("labelLastNameTitle.Visible")));
			// 
			// labelCountryTitle
			// 
			this.labelCountryTitle.AccessibleDescription = resources.GetString("labelCountryTitle.AccessibleDescription");
			this.labelCountryTitle.AccessibleName = resources.GetString("labelCountryTitle.AccessibleName");
			this.labelCountryTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCountryTitle.Anchor")));
			this.labelCountryTitle.AutoSize = ((bool)(resources.GetObject("labelCountryTitle.AutoSize")));
			this.labelCountryTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelCountryTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCountryTitle.Dock")));
			this.labelCountryTitle.Enabled = ((bool)(resources.GetObject("labelCountryTitle.Enabled")));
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
			this.labelCountryTitle.Tooltip = null;
			this.toolTip.SetToolTip(this.labelCountryTitle, resources.GetString("labelCountryTitle.ToolTip"));
			this.labelCountryTitle.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelCountryTitle.Trimming")));
			this.labelCountryTitle.UseMnemonic = false;
			this.labelCountryTitle.Visible = ((bool)(resources.GetObject("labelCountryTitle.Visible")));
			// 
			// labelFirstName
			// 
			this.labelFirstName.AccessibleDescription = resources.GetString("labelFirstName.AccessibleDescription");
			this.labelFirstName.AccessibleName = resources.GetString("labelFirstName.AccessibleName");
			this.labelFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelFirstName.Anchor")));
			this.labelFirstName.AutoSize = ((bool)(resources.GetObject("labelFirstName.AutoSize")));
			this.labelFirstName.BackColor = System.Drawing.Color.Transparent;
			this.labelFirstName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelFirstName.Dock")));
			this.labelFirstName.Enabled = ((bool)(resources.GetObject("labelFirstName.Enabled")));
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
			this.labelFirstName.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.labelFirstName, resources.GetString("labelFirstName.ToolTip"));
			this.labelFirstName.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelFirstName.Trimming")));
			this.labelFirstName.UseMnemonic = false;
			this.labelFirstName.Visible = ((bool)(resources.GetObject("labelFirstName.Visible")));
			// 
			// labelLastName
			// 
			this.labelLastName.AccessibleDescription = resources.GetString("labelLastName.AccessibleDescription");
			this.labelLastName.AccessibleName = resources.GetString("labelLastName.AccessibleName");
			this.labelLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLastName.Anchor")));
			this.labelLastName.AutoSize = ((bool)(resources.GetObject("labelLastName.AutoSize")));
			this.labelLastName.BackColor = System.Drawing.Color.Transparent;
			this.labelLastName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLastName.Dock")));
			this.labelLastName.Enabled = ((bool)(resources.GetObject("labelLastName.Enabled")));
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
			this.labelLastName.Tooltip = this.toolTip;
			this.toolTip.SetToolTip(this.labelLastName, resources.GetString("labelLastName.ToolTip"));
			this.labelLastName.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelLastName.Trimming")));
			this.labelLastName.UseMnemonic = false;
			this.labelLastName.Visible = ((bool)(resources.GetObject("labelLastName.Visible")));
			// 
			// labelNicknameTitle
			// 
			this.labelNicknameTitle.AccessibleDescription = resources.GetString("labelNicknameTitle.AccessibleDescription");
			this.labelNicknameTitle.AccessibleName = resources.GetString("labelNicknameTitle.AccessibleName");
			this.labelNicknameTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelNicknameTitle.Anchor")));
			this.labelNicknameTitle.AutoSize = ((bool)(resources.GetObject("labelNicknameTitle.AutoSize")));
			this.labelNicknameTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelNicknameTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelNicknameTitle.Dock")));
			this.labelNicknameTitle.Enabled = ((bool)(resources.GetObject("labelNicknameTitle.Enabled")));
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
			this.labelNicknameTitle.Tooltip = null;
			this.toolTip.SetToolTip(this.labelNicknameTitle, resources.GetString("labelNicknameTitle.ToolTip"));
			this.labelNicknameTitle.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelNicknameTitle.Trimming")));
			this.labelNicknameTitle.UseMnemonic = false;
			this.labelNicknameTitle.Visible = ((bool)(resources.GetObject("labelNicknameTitle.Visible")));
			// 
			// mailProfileGroup
			// 
			this.mailProfileGroup.AccessibleDescription = resources.GetString("mailProfileGroup.AccessibleDescription");
			this.mailProfileGroup.AccessibleName = resources.GetString("mailProfileGroup.AccessibleName");
			this.mailProfileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mailProfileGroup.Anchor")));
			this.mailProfileGroup.BackColor = System.Drawing.Color.Transparent;
			this.mailProfileGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mailProfileGroup.BackgroundImage")));
			this.mailProfileGroup.Controls.Add(this.labelEmailMessageTitle);
			this.mailProfileGroup.Controls.Add(this.textEmailMessage);
			this.mailProfileGroup.Controls.Add(this.labelEmailTitle);
			this.mailProfileGroup.Controls.Add(this.labelEmail);
			this.mailProfileGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mailProfileGroup.Dock")));
			this.mailProfileGroup.Enabled = ((bool)(resources.GetObject("mailProfileGroup.Enabled")));
			this.mailProfileGroup.Font = ((System.Drawing.Font)(resources.GetObject("mailProfileGroup.Font")));
			this.mailProfileGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mailProfileGroup.ImeMode")));
			this.mailProfileGroup.Location = ((System.Drawing.Point)(resources.GetObject("mailProfileGroup.Location")));
			this.mailProfileGroup.Name = "mailProfileGroup";
			this.mailProfileGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mailProfileGroup.RightToLeft")));
			this.mailProfileGroup.Size = ((System.Drawing.Size)(resources.GetObject("mailProfileGroup.Size")));
			this.mailProfileGroup.TabIndex = ((int)(resources.GetObject("mailProfileGroup.TabIndex")));
			this.mailProfileGroup.TabStop = false;
			this.mailProfileGroup.Text = resources.GetString("mailProfileGroup.Text");
			this.toolTip.SetToolTip(this.mailProfileGroup, resources.GetString("mailProfileGroup.ToolTip"));
			this.mailProfileGroup.Visible = ((bool)(resources.GetObject("mailProfileGroup.Visible")));
			// 
			// labelEmailMessageTitle
			// 
			this.labelEmailMessageTitle.AccessibleDescription = resources.GetString("labelEmailMessageTitle.AccessibleDescription");
			this.labelEmailMessageTitle.AccessibleName = resources.GetString("labelEmailMessageTitle.AccessibleName");
			this.labelEmailMessageTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEmailMessageTitle.Anchor")));
			this.labelEmailMessageTitle.AutoSize = ((bool)(resources.GetObject("labelEmailMessageTitle.AutoSize")));
			this.labelEmailMessageTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelEmailMessageTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelEmailMessageTitle.Dock")));
			this.labelEmailMessageTitle.Enabled = ((bool)(resources.GetObject("labelEmailMessageTitle.Enabled")));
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
			this.labelEmailMessageTitle.Tooltip = null;
			this.toolTip.SetToolTip(this.labelEmailMessageTitle, resources.GetString("labelEmailMessageTitle.ToolTip"));
			this.labelEmailMessageTitle.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelEmailMessageTitle.Trimming")));
			this.labelEmailMessageTitle.UseMnemonic = false;
			this.labelEmailMessageTitle.Visible = ((bool)(resources.GetObject("labelEmailMessageTitle.Visible")));
			// 
			// textEmailMessage
			// 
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
			this.toolTip.SetToolTip(this.textEmailMessage, resources.GetString("textEmailMessage.ToolTip"));
			this.textEmailMessage.Visible = ((bool)(resources.GetObject("textEmailMessage.Visible")));
			this.textEmailMessage.WordWrap = ((bool)(resources.GetObject("textEmailMessage.WordWrap")));
			// 
			// labelEmailTitle
			// 
			this.labelEmailTitle.AccessibleDescription = resources.GetString("labelEmailTitle.AccessibleDescription");
			this.labelEmailTitle.AccessibleName = resources.GetString("labelEmailTitle.AccessibleName");
			this.labelEmailTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEmailTitle.Anchor")));
			this.labelEmailTitle.AutoSize = ((bool)(resources.GetObject("labelEmailTitle.AutoSize")));
			this.labelEmailTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelEmailTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelEmailTitle.Dock")));
			this.labelEmailTitle.Enabled = ((bool)(resources.GetObject("labelEmailTitle.Enabled")));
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
			this.labelEmailTitle.Tooltip = null;
			this.toolTip.SetToolTip(this.labelEmailTitle, resources.GetString("labelEmailTitle.ToolTip"));
			this.labelEmailTitle.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelEmailTitle.Trimming")));
			this.labelEmailTitle.UseMnemonic = false;
			this.labelEmailTitle.Visible = ((bool)(resources.GetObject("labelEmailTitle.Visible")));
			// 
			// labelEmail
			// 
			this.labelEmail.AccessibleDescription = resources.GetString("labelEmail.AccessibleDescription");
			this.labelEmail.AccessibleName = resources.GetString("labelEmail.AccessibleName");
			this.labelEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEmail.Anchor")));
			this.labelEmail.AutoSize = ((bool)(resources.GetObject("labelEmail.AutoSize")));
			this.labelEmail.BackColor = System.Drawing.Color.Transparent;
			this.labelEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelEmail.Dock")));
			this.labelEmail.Enabled = ((bool)(resources.GetObject("labelEmail.Enabled")));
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
			this.labelEmail.Tooltip = null;
			this.toolTip.SetToolTip(this.labelEmail, resources.GetString("labelEmail.ToolTip"));
			this.labelEmail.Trimming = ((System.Drawing.StringTrimming)(resources.GetObject("labelEmail.Trimming")));
			this.labelEmail.UseMnemonic = false;
			this.labelEmail.Visible = ((bool)(resources.GetObject("labelEmail.Visible")));
			// 
			// InvitationPropertySheet
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.contactProfileGroup);
			this.Controls.Add(this.mailProfileGroup);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "InvitationPropertySheet";
			this.Priority = ((int)(resources.GetObject("$this.Priority")));
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.contactProfileGroup.ResumeLayout(false);
			this.mailProfileGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
