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

		public WizardReplyRequestControl(IContainer container) : base(container)
		{
			InitializeComponent();
		}

		public WizardReplyRequestControl() : this(null)
		{
		}

		protected override void OnUpdateControls(WizardStateBagEventArgs e)
		{
			base.OnUpdateControls(e);

			IncomingInvitation invitation = e.StateBag["RequestingContact"] as IncomingInvitation;
			if (invitation != null)
			{
				this.requestLabel.Text = string.Format(CultureInfo.CurrentUICulture, "{0} ({1} {2}) asks to become your contact.",
					invitation.Nickname, invitation.FirstName, invitation.LastName);
				this.messageText.Text = (invitation.Text != null && invitation.Text.Length != 0) ? invitation.Text : Messages.Message[ResRequestingContact.NoDetailsAvailable];
			}
			// Each request starts with accept checked.
			this.acceptRadio.Checked = true;
		}

		protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
		{
			base.OnUpdateStateBag(e);

			if (this.acceptRadio.Checked)
				e.StateBag["ReplyResult"] = 1;
			else if (this.refuseRadio.Checked)
				e.StateBag["ReplyResult"] = 2;
			else
				e.StateBag["ReplyResult"] = 0;
		}

		private void InitializeComponent()
		{
			this.requestLabel = new Label();
			this.messageText = new TextBox();
			this.acceptRadio = new RadioButton();
			this.refuseRadio = new RadioButton();
			this.laterRadio = new RadioButton();

			this.requestLabel.Location = new Point(42, 88);
			this.requestLabel.Size = new Size(430, 32);
			this.messageText.Location = new Point(42, 124);
			this.messageText.Size = new Size(430, 72);
			this.messageText.Multiline = true;
			this.messageText.ReadOnly = true;
			this.messageText.ScrollBars = ScrollBars.Vertical;
			this.acceptRadio.Location = new Point(42, 208);
			this.acceptRadio.Size = new Size(430, 24);
			this.acceptRadio.Text = "&Accept: this person becomes one of my contacts";
			this.acceptRadio.Checked = true;
			this.refuseRadio.Location = new Point(42, 236);
			this.refuseRadio.Size = new Size(430, 24);
			this.refuseRadio.Text = "&Refuse the request";
			this.laterRadio.Location = new Point(42, 264);
			this.laterRadio.Size = new Size(430, 24);
			this.laterRadio.Text = "Answer &later";

			this.Controls.AddRange(new Control[] { this.requestLabel, this.messageText, this.acceptRadio, this.refuseRadio, this.laterRadio });
			this.Name = "WizardReplyRequestControl";
		}
	}
}
