/*
 * A wizard page for answering a contact request. When shown, OnUpdateControls reads the
 * IncomingInvitation from the state bag under "RequestingContact" and fills the request line and
 * the message box. It also resets the choice to accept. When the wizard collects the page,
 * OnUpdateStateBag writes the chosen reply as an int under "ReplyResult". The two methods share
 * state only through the state bag that the wizard passes in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Gardatra.Windows.Forms.Wizards;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Wizards
{
	/// <summary>
	/// Wizard step showing the invitation in "RequestingContact" and storing the reply in
	/// "ReplyResult": 0 to answer later, 1 to accept, 2 to refuse.
	/// </summary>
	public class WizardReplyRequestControl : WizardStandardControl
	{
		private Label requestLabel;
		private TextBox messageText;
		private RadioButton acceptRadio;
		private RadioButton refuseRadio;
		private RadioButton laterRadio;

		/// <summary>
		/// The default title is a localized message and is set after the controls are built.
		/// </summary>
		public WizardReplyRequestControl(IContainer container) : base(container)
		{
			InitializeComponent();

			DefaultTitle = Messages.Message[ResRequestingContact.AcceptMessage];
		}

		/// <summary>
		/// The parameterless constructor passes a null container to the base class.
		/// </summary>
		public WizardReplyRequestControl() : this(null)
		{
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls(e);

			// If the state bag holds no IncomingInvitation, the label and the message keep their
			// previous text, but the choice is still reset below.
			IncomingInvitation invitation = e.StateBag["RequestingContact"] as IncomingInvitation;
			if (invitation != null)
			{
				this.requestLabel.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResRequestingContact.AsksToBecomeContact],
					invitation.Nickname, invitation.FirstName, invitation.LastName);
				// A null or empty invitation text is replaced by a localized "no details" message,
				// so the read-only box is never blank.
				this.messageText.Text = (invitation.Text != null && invitation.Text.Length != 0) ? invitation.Text : Messages.Message[ResRequestingContact.NoDetailsAvailable];
			}
			// Each request starts with accept checked.
			this.acceptRadio.Checked = true;
		}

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag(e);

			// Accept gives 1 and refuse gives 2. Any other state, meaning the later radio button,
			// gives 0.
			if (this.acceptRadio.Checked)
				e.StateBag["ReplyResult"] = 1;
			else if (this.refuseRadio.Checked)
				e.StateBag["ReplyResult"] = 2;
			else
				e.StateBag["ReplyResult"] = 0;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardReplyRequestControl));
			this.requestLabel = new System.Windows.Forms.Label();
			this.messageText = new System.Windows.Forms.TextBox();
			this.acceptRadio = new System.Windows.Forms.RadioButton();
			this.refuseRadio = new System.Windows.Forms.RadioButton();
			this.laterRadio = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// requestLabel
			// 
			this.requestLabel.Location = ((System.Drawing.Point)(resources.GetObject("requestLabel.Location")));
			this.requestLabel.Name = "requestLabel";
			this.requestLabel.Size = ((System.Drawing.Size)(resources.GetObject("requestLabel.Size")));
			this.requestLabel.TabIndex = ((int)(resources.GetObject("requestLabel.TabIndex")));
			// 
			// messageText
			// 
			this.messageText.Location = ((System.Drawing.Point)(resources.GetObject("messageText.Location")));
			this.messageText.Size = ((System.Drawing.Size)(resources.GetObject("messageText.Size")));
			// Under Mono a multiline box wraps at the width it has when it becomes multiline.
			this.messageText.Multiline = true;
			this.messageText.Name = "messageText";
			this.messageText.ReadOnly = true;
			this.messageText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.messageText.TabIndex = ((int)(resources.GetObject("messageText.TabIndex")));
			// 
			// acceptRadio
			// 
			this.acceptRadio.Checked = true;
			this.acceptRadio.Location = ((System.Drawing.Point)(resources.GetObject("acceptRadio.Location")));
			this.acceptRadio.Name = "acceptRadio";
			this.acceptRadio.Size = ((System.Drawing.Size)(resources.GetObject("acceptRadio.Size")));
			this.acceptRadio.TabIndex = ((int)(resources.GetObject("acceptRadio.TabIndex")));
			this.acceptRadio.Text = resources.GetString("acceptRadio.Text");
			// 
			// refuseRadio
			// 
			this.refuseRadio.Location = ((System.Drawing.Point)(resources.GetObject("refuseRadio.Location")));
			this.refuseRadio.Name = "refuseRadio";
			this.refuseRadio.Size = ((System.Drawing.Size)(resources.GetObject("refuseRadio.Size")));
			this.refuseRadio.TabIndex = ((int)(resources.GetObject("refuseRadio.TabIndex")));
			this.refuseRadio.Text = resources.GetString("refuseRadio.Text");
			// 
			// laterRadio
			// 
			this.laterRadio.Location = ((System.Drawing.Point)(resources.GetObject("laterRadio.Location")));
			this.laterRadio.Name = "laterRadio";
			this.laterRadio.Size = ((System.Drawing.Size)(resources.GetObject("laterRadio.Size")));
			this.laterRadio.TabIndex = ((int)(resources.GetObject("laterRadio.TabIndex")));
			this.laterRadio.Text = resources.GetString("laterRadio.Text");
			// 
			// WizardReplyRequestControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.requestLabel,
					this.messageText,
					this.acceptRadio,
					this.refuseRadio,
					this.laterRadio});
			this.Name = "WizardReplyRequestControl";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
