using System;
using System.Drawing;
using System.Windows.Forms;

using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// Asks the name under which a contact is shown. HasChanged tells whether the name typed
	/// differs from the contact's present one.
	/// </summary>
	public class ChangeContactDisplayNameForm : Form
	{
		private string oldName;
		private Label nameLabel;
		private TextBox nameText;
		private Button okButton;
		private Button cancelButton;

		public ChangeContactDisplayNameForm(Contact contact)
		{
			this.nameLabel = new Label();
			this.nameText = new TextBox();
			this.okButton = new Button();
			this.cancelButton = new Button();

			this.nameLabel.Location = new Point(16, 16);
			this.nameLabel.Size = new Size(280, 20);
			this.nameLabel.Text = "&Name shown for " + contact.Nickname + ":";
			this.nameText.Location = new Point(16, 40);
			this.nameText.Size = new Size(280, 20);
			this.okButton.Location = new Point(140, 76);
			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;
			this.cancelButton.Location = new Point(221, 76);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;

			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(312, 112);
			this.Controls.AddRange(new Control[] { this.nameLabel, this.nameText, this.okButton, this.cancelButton });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Messages.Message[ResContactName.Title];

			this.oldName = contact.DisplayName;
			this.nameText.Text = this.oldName;
		}

		public string DisplayName
		{
			get { return this.nameText.Text.Trim(); }
		}

		public bool HasChanged
		{
			get { return this.DisplayName != this.oldName; }
		}
	}
}
