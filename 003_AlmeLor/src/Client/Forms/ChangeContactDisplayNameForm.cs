/*
 * Lets the user edit the name a contact is shown under, starting from the present display name;
 * the caller reads DisplayName and HasChanged after the dialog closes.
 */
using System;
using System.Drawing;
using System.Globalization;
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
			InitializeComponent();

			this.nameLabel.Text = string.Format(CultureInfo.CurrentUICulture, Messages.Message[ResContactName.NameShownFor], contact.Nickname);
			this.Text = Messages.Message[ResContactName.Title];

			// Kept so HasChanged compares against the name the dialog opened with.
			this.oldName = contact.DisplayName;
			this.nameText.Text = this.oldName;
		}

		public string DisplayName
		{
			// Trimmed, so "  x " gives "x" and blank input gives an empty name.
			get { return this.nameText.Text.Trim(); }
		}

		public bool HasChanged
		{
			// Spaces added around an unchanged name do not count as a change.
			get { return this.DisplayName != this.oldName; }
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChangeContactDisplayNameForm));
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameText = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			this.nameLabel.Location = ((System.Drawing.Point)(resources.GetObject("nameLabel.Location")));
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = ((System.Drawing.Size)(resources.GetObject("nameLabel.Size")));
			this.nameLabel.TabIndex = ((int)(resources.GetObject("nameLabel.TabIndex")));
			// 
			// nameText
			// 
			this.nameText.Location = ((System.Drawing.Point)(resources.GetObject("nameText.Location")));
			this.nameText.Name = "nameText";
			this.nameText.Size = ((System.Drawing.Size)(resources.GetObject("nameText.Size")));
			this.nameText.TabIndex = ((int)(resources.GetObject("nameText.TabIndex")));
			this.nameText.Text = resources.GetString("nameText.Text");
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
			this.okButton.Name = "okButton";
			this.okButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
			this.okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
			this.okButton.Text = resources.GetString("okButton.Text");
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
			this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
			this.cancelButton.Text = resources.GetString("cancelButton.Text");
			// 
			// ChangeContactDisplayNameForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.nameLabel,
					this.nameText,
					this.okButton,
					this.cancelButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeContactDisplayNameForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
