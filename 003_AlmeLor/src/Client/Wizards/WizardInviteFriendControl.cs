/*
 * A wizard page that collects a friend's email address, an optional message and a resend flag for
 * an invitation, and keeps them in the wizard state bag under "Email", "Message" and "Resend". The
 * first key press in the email box looks up a stored setting, or asks the user, to decide whether
 * imported mail contacts may be used. Once they may, the autocomplete list is filled with contacts
 * that match on a name word, the email, or the whole "Name <email>" text. A one-second timer polls
 * until the contact list is available. Moving to the next step is cancelled unless the email
 * validator accepts the address.
 */
namespace AlmeLor.Client.Wizards {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Threading;
	using System.Globalization;
	using Gardatra;
	using Gardatra.Drawing;
	using Gardatra.Net;
	using Gardatra.Windows.Forms;
	using Gardatra.Windows.Forms.Wizards;
	using Gardatra.AlmeLor;
	using AlmeLor.PhotoSharing.Data;
	using AlmeLor.Client.Helpers;
	using AlmeLor.Configuration;
	using AlmeLor.Client.Forms;

	
	public class WizardInviteFriendControl : WizardStandardControl
	{
		
		#region Private submembers
		
		/// <summary>
		/// Format of suggestions and imported picks: the name, then the email in angle brackets.
		/// The email highlight offset in autoComplete_UpdateItems relies on the two characters "
		/// &lt;" that come after the name.
		/// </summary>
		private const string MailFormat = "{0} <{1}>";
		
		/// <summary>
		/// Stays null until ContactListHelper.MailContacts returns a list, and the timer keeps
		/// polling while it is null.
		/// </summary>
		private Gardatra.Net.MailContactCollection mailContacts = null;
		/// <summary>
		/// Comes from the stored "UseImportedContacts" setting or from the authorization form's
		/// answer. It gates both showing the autocomplete and building its items.
		/// </summary>
		private bool useImportedContacts;
		/// <summary>
		/// Set only while the authorization form is open, and cleared by its Closed handler.
		/// </summary>
		private ImportAuthorizeForm authorizeForm;
		
		#endregion Private submembers
		
		#region Designer fields
		
		private System.Windows.Forms.TextBox textEmail;
		private System.Windows.Forms.Label labelEmail;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.TextBox textMessage;
		private System.Windows.Forms.Label labelNotFoundTitle;
		private System.Windows.Forms.Label labelNext;
		private System.Windows.Forms.Label labelNotFoundMessage;
		private System.Windows.Forms.CheckBox checkSendAgainInvitation;
		private System.Windows.Forms.Button buttonImport;
		private Gardatra.Windows.Forms.AutoComplete autoComplete;
		private System.Windows.Forms.Timer timer;
		private Gardatra.Windows.Forms.FormValidator validator;
		private Gardatra.Windows.Forms.CustomValidator emailValidator;
		private System.Windows.Forms.GroupBox invitationGroup;
		private System.ComponentModel.IContainer components = null;
		
		#endregion Designer fields
		
		#region Construction
		
		public WizardInviteFriendControl() : this(null)
		{
		}
		
		public WizardInviteFriendControl(IContainer container) : base(container)
		{
			InitializeComponent();
			this.Initialize();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		#endregion Construction
		
		#region Public properties
		
		[Browsable(false)]
		public override string Title
		{
			get
			{
				return base.Title;
			}
			set
			{
				base.Title = value;
			}
		}
		
		[Browsable(false)]
		public override string Description
		{
			get
			{
				return base.Description;
			}
			set
			{
				base.Description = value;
			}
		}
		
		[Browsable(false)]
		public override Color TitleColor
		{
			get
			{
				return base.TitleColor;
			}
			set
			{
				base.TitleColor = value;
			}
		}
		
		[Browsable(false)]
		public override Color DescriptionColor
		{
			get
			{
				return base.DescriptionColor;
			}
			set
			{
				base.DescriptionColor = value;
			}
		}
		
		[Category("Wizard content")]
		[Localizable(true)]
		public string NotFoundTitle
		{
			get
			{
				return this.labelNotFoundTitle.Text;
			}
			set
			{
				this.labelNotFoundTitle.Text = value;
			}
		}
		
		[Category("Wizard content")]
		[Localizable(true)]
		public string NotFoundMessage
		{
			get
			{
				return this.labelNotFoundMessage.Text;
			}
			set
			{
				this.labelNotFoundMessage.Text = value;
			}
		}
		
		#endregion Public properties
		
		#region Protected overridable members
		
		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag (e);
			
			// These keys must match the ones read back in OnUpdateControls.
			e.StateBag["Email"] = this.textEmail.Text;
			e.StateBag["Message"] = this.textMessage.Text;
			e.StateBag["Resend"] = this.checkSendAgainInvitation.Checked;
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls(e);
			
			// A missing key keeps the current control value, such as the Resend box, which the
			// designer checks by default.
			if (e.StateBag["Email"] != null)
			{
				this.textEmail.Text = (string)e.StateBag["Email"];
			}
			
			if (e.StateBag["Message"] != null)
			{
				this.textMessage.Text = (string)e.StateBag["Message"];
			}
			
			if (e.StateBag["Resend"] != null)
			{
				this.checkSendAgainInvitation.Checked = (bool)e.StateBag["Resend"];
			}
		}
		
		protected override void OnNext(WizardCancelStateBagEventArgs e)
		{
			base.OnNext (e);
			
			// OR-ing keeps any cancel that base already set. A failed validation cancels, and a
			// passing one never undoes a cancel.
			e.Cancel |= !this.validator.Validate();
		}
		
		#endregion Protected overridable members
		
		#region Private utility members
		
		private void Initialize()
		{
			// The handler unsubscribes itself, so the setting check runs on the first key press
			// only.
			this.textEmail.KeyPress += new KeyPressEventHandler(this.textEmail_KeyPress);
			
			this.DefaultTitle = Messages.Message[ResWizardInviteFriend.Title];
			
			this.textEmail.MaxLength = 80;
			this.textMessage.MaxLength = 512;
		}
		
		private void CheckAutoComplete(bool forceShowAutoComplete)
		{
			if (this.mailContacts == null)
			{
				this.mailContacts = ContactListHelper.MailContacts;
			}
			
			// Only the timer passes true. This shows the list once the contacts arrive, but only
			// if the user is still in the email box and has opted in.
			if ((forceShowAutoComplete) && (this.textEmail.Focused) && (this.useImportedContacts))
			{
				this.autoComplete.Show();
			}
			
			// The timer runs only while contacts are missing, so the first check that finds them
			// stops it.
			this.timer.Enabled = (this.mailContacts == null);
		}
		
		#endregion Private utility members
		
		#region Private event handlers

		private void autoComplete_UpdateItems(object sender, System.EventArgs e)
		{
			this.CheckAutoComplete(false);
			
			if ((this.useImportedContacts) && (this.mailContacts != null))
			{
				this.autoComplete.Items.Clear();
				
				string input = this.textEmail.Text;

				MailContact[] mailContacts;
				
				// The lock is held only while the collection is copied into an array, and matching
				// then works on that copy.
				lock (this.mailContacts.SyncRoot)
				{
					mailContacts = new MailContact[this.mailContacts.Count];
					this.mailContacts.CopyTo(mailContacts, 0);
				}
				
				foreach (MailContact mailContact in mailContacts)
				{
					string value = string.Format(WizardInviteFriendControl.MailFormat, mailContact.Name, mailContact.Email);
					
					AutoCompleteItem item = null;
					
					// With a simplified name "ann lee cruz", startPoints becomes ["ann lee", "lee
					// cruz", "cruz"]. Input can then match from any word and span at most two
					// words.
					string[] parts = StringUtility.Simplify(mailContact.Name, SimplifyOptions.All).Split(' ');
					string[] startPoints = new string[parts.Length];
					
					startPoints[startPoints.Length - 1] = parts[startPoints.Length - 1];
					
					for (int i = startPoints.Length - 2; i >= 0; i--)
						startPoints[i] = parts[i] + " " + parts[i + 1];
					
					// offset is the start of parts[i] in the simplified name: 0, 4 and 8 in the
					// example above.
					int offset = 0;
					for (int i = 0; i < startPoints.Length; i++)
					{
						// For example, input "lee c" matches "lee cruz" at i = 1, which highlights
						// 5 characters starting at offset 4.
						if (string.Compare(StringUtility.Simplify(input, SimplifyOptions.All), 0, startPoints[i], 0, input.Length, true, CultureInfo.CurrentUICulture) == 0)
						{
							item = new AutoCompleteItem(value, offset, input.Length);
							break;
						}

						offset += 1 + parts[i].Length;
					}
					
					// This is tried only if no name word matched. For name "Ann", the highlight
					// starts at 5, just after "Ann <".
					if ((item == null) && (string.Compare(input, 0, mailContact.Email, 0, input.Length, true, CultureInfo.CurrentUICulture) == 0))
					{
						item = new AutoCompleteItem(value, 2 + mailContact.Name.Length, input.Length);
					}

					// As a last resort, a prefix of the whole formatted entry is highlighted from
					// position 0.
					if ((item == null) && (string.Compare(input, 0, value, 0, input.Length, true, CultureInfo.CurrentUICulture) == 0))
					{
						item = new AutoCompleteItem(value, 0, input.Length);
					}
					
					if (item != null)
					{
						this.autoComplete.Items.Add(item);
					}
				}
			}
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			this.CheckAutoComplete(true);
		}
		
		private void emailValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
		{
			// The checks run in order and stop at the first failure. Each one sets the text the
			// validator displays.
			if (this.textEmail.Text.Trim().Length == 0)
			{
				this.emailValidator.Text = Messages.Message[ResWizardInviteFriend.NoEmailAddress];
				e.IsValid = false;
				return;
			}

			if (!UrlUtility.IsEmailValid(this.textEmail.Text))
			{
				this.emailValidator.Text = Messages.Message[ResWizardInviteFriend.InvalidEmailAddress];
				e.IsValid = false;
				return;
			}
			
			// The raw typed text is compared, so an address already in MailInvitations blocks a
			// second invitation.
			if (Context.Current.Session.ContactList.MailInvitations.Contains(this.textEmail.Text))
			{
				this.emailValidator.Text = Messages.Message[ResWizardInviteFriend.RequestAlreadySent];
				e.IsValid = false;
			}
		}
		
		private void textEmail_KeyPress(object sender, KeyPressEventArgs e)
		{
			Settings settings = Settings.Handler;
			
			// A stored answer is used directly. Otherwise the form asks, and authorizeForm_Closed
			// sets the flag later.
			if (settings.Contains("UseImportedContacts"))
			{
				this.useImportedContacts = settings.GetBoolValue("UseImportedContacts");
			}
			else
			{
				this.authorizeForm = new ImportAuthorizeForm();
				this.authorizeForm.Closed += new EventHandler(this.authorizeForm_Closed);
				this.authorizeForm.Show(this.textEmail);
			}

			this.textEmail.KeyPress -= new KeyPressEventHandler(this.textEmail_KeyPress);
		}
		
		private void buttonImport_Click(object sender, EventArgs e)
		{
			// Autocomplete is off while the modal dialog is open, and the finally block turns it
			// back on even if the dialog throws.
			this.autoComplete.Enabled = false;
			
			try
			{
				using (ImportContactsForm importContactsForm = new ImportContactsForm(this.mailContacts))
				{
					// Only OK with a selected contact fills the box, in the same format the
					// suggestions use.
					if ((importContactsForm.ShowDialog(this) == DialogResult.OK) && (importContactsForm.SelectedContact != null))
					{
						MailContact mailContact = importContactsForm.SelectedContact;
						this.textEmail.Text = string.Format(MailFormat, mailContact.Name, mailContact.Email);
					}
				}
			}
			finally
			{
				this.autoComplete.Enabled = true;
			}
		}
		
		private void authorizeForm_Closed(object sender, EventArgs e)
		{
			Settings settings = Settings.Handler;
			
			// Only Yes and No are saved. Any other result leaves the setting unset, so a new
			// instance of this control asks again.
			switch (this.authorizeForm.Result)
			{
				case DialogResult.Yes:
				
					this.useImportedContacts = true;
					settings.SetBoolValue("UseImportedContacts", this.useImportedContacts);
					
					// The list is shown straight away. If the contacts are not loaded yet, the
					// timer keeps checking for them.
					ContactListHelper.LoadMailContacts(true);
					
					this.autoComplete.Show();
					
					break;
					
				case DialogResult.No:
				
					this.useImportedContacts = false;
					settings.SetBoolValue("UseImportedContacts", this.useImportedContacts);
					
					break;
					
				default:
				
					this.useImportedContacts = false;
					break;
			}
			
			// Detaching the handler and dropping the reference lets the closed form be collected.
			this.authorizeForm.Closed -= new EventHandler(this.authorizeForm_Closed);
			this.authorizeForm = null;
		}

		#endregion Private event handlers

		#region Designer generated code
		
		/// <summary>
		/// The autocomplete is bound to textEmail with AutoAppend off. The timer ticks every 1000
		/// ms. The form validator covers the whole control, and emailValidator covers textEmail.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardInviteFriendControl));
			this.textEmail = new System.Windows.Forms.TextBox();
			this.labelEmail = new System.Windows.Forms.Label();
			this.labelMessage = new System.Windows.Forms.Label();
			this.textMessage = new System.Windows.Forms.TextBox();
			this.labelNext = new System.Windows.Forms.Label();
			this.labelNotFoundTitle = new System.Windows.Forms.Label();
			this.labelNotFoundMessage = new System.Windows.Forms.Label();
			this.checkSendAgainInvitation = new System.Windows.Forms.CheckBox();
			this.buttonImport = new System.Windows.Forms.Button();
			this.autoComplete = new Gardatra.Windows.Forms.AutoComplete(this.components);
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.emailValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.invitationGroup = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.autoComplete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailValidator)).BeginInit();
			this.invitationGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// textEmail
			// 
			resources.ApplyResources(this.textEmail, "textEmail");
			this.textEmail.Name = "textEmail";
			// 
			// labelEmail
			// 
			resources.ApplyResources(this.labelEmail, "labelEmail");
			this.labelEmail.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelEmail.Name = "labelEmail";
			this.labelEmail.UseMnemonic = false;
			// 
			// labelMessage
			// 
			resources.ApplyResources(this.labelMessage, "labelMessage");
			this.labelMessage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.UseMnemonic = false;
			// 
			// textMessage
			// 
			resources.ApplyResources(this.textMessage, "textMessage");
			this.textMessage.Name = "textMessage";
			// 
			// labelNext
			// 
			resources.ApplyResources(this.labelNext, "labelNext");
			this.labelNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelNext.Name = "labelNext";
			this.labelNext.UseMnemonic = false;
			// 
			// labelNotFoundTitle
			// 
			resources.ApplyResources(this.labelNotFoundTitle, "labelNotFoundTitle");
			this.labelNotFoundTitle.Name = "labelNotFoundTitle";
			this.labelNotFoundTitle.UseMnemonic = false;
			// 
			// labelNotFoundMessage
			// 
			resources.ApplyResources(this.labelNotFoundMessage, "labelNotFoundMessage");
			this.labelNotFoundMessage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelNotFoundMessage.ForeColor = System.Drawing.Color.Teal;
			this.labelNotFoundMessage.Name = "labelNotFoundMessage";
			this.labelNotFoundMessage.UseMnemonic = false;
			// 
			// checkSendAgainInvitation
			// 
			resources.ApplyResources(this.checkSendAgainInvitation, "checkSendAgainInvitation");
			this.checkSendAgainInvitation.Checked = true;
			this.checkSendAgainInvitation.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkSendAgainInvitation.Name = "checkSendAgainInvitation";
			// 
			// buttonImport
			// 
			resources.ApplyResources(this.buttonImport, "buttonImport");
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
			// 
			// autoComplete
			// 
			this.autoComplete.AutoAppend = false;
			this.autoComplete.HighlightFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.autoComplete.TextBox = this.textEmail;
			this.autoComplete.UpdateItems += new System.EventHandler(this.autoComplete_UpdateItems);
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// emailValidator
			// 
			this.emailValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			this.emailValidator.ControlToValidate = this.textEmail;
			resources.ApplyResources(this.emailValidator, "emailValidator");
			this.emailValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.emailValidator_Validating);
			// 
			// invitationGroup
			// 
			this.invitationGroup.Controls.Add(this.buttonImport);
			this.invitationGroup.Controls.Add(this.checkSendAgainInvitation);
			this.invitationGroup.Controls.Add(this.textEmail);
			this.invitationGroup.Controls.Add(this.labelMessage);
			this.invitationGroup.Controls.Add(this.labelEmail);
			this.invitationGroup.Controls.Add(this.textMessage);
			resources.ApplyResources(this.invitationGroup, "invitationGroup");
			this.invitationGroup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.invitationGroup.Name = "invitationGroup";
			this.invitationGroup.TabStop = false;
            // 
            // WizardInviteFriendControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.invitationGroup);
            this.Controls.Add(this.labelNotFoundMessage);
            this.Controls.Add(this.labelNotFoundTitle);
            this.Controls.Add(this.labelNext);
            this.Name = "WizardInviteFriendControl";
            this.Controls.SetChildIndex(this.labelNext, 0);
            this.Controls.SetChildIndex(this.labelNotFoundTitle, 0);
            this.Controls.SetChildIndex(this.labelNotFoundMessage, 0);
            this.Controls.SetChildIndex(this.invitationGroup, 0);
            ((System.ComponentModel.ISupportInitialize)(this.autoComplete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailValidator)).EndInit();
            this.invitationGroup.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion Designer generated code

	}
}
