/*
 * A modal message box with a check box under the text. Show builds the form and shows it over the
 * owner. After the dialog closes, Show copies the check box state into the caller's ref flag while
 * the form still exists, then returns the button result. The constructor sets the icon, the text
 * and the caption, and turns the MessageBoxButtons value into a list of results. AddButtons makes
 * one button per result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// Message box with a "Do not show this message again" check box. The flag passed in comes
	/// back true when the user ticks the box; callers store the alert setting inverted from it.
	/// </summary>
	public class InformationBox : Form
	{
		private PictureBox iconPicture;
		private Label textLabel;
		private CheckBox dontShowCheck;
		private FlowLayoutPanel buttonPanel;

		/// <summary>
		/// The constructor is private, so Show is the only way to open the box. InitializeComponent
		/// must run first, because before it the control fields are null.
		/// </summary>
		private InformationBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			InitializeComponent();

			this.iconPicture.Image = GetIcon(icon);
			this.textLabel.Text = text;
			this.Text = caption;

			// Any value not listed, MessageBoxButtons.OK included, falls to the default case and
			// gets a single OK button.
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel:
					AddButtons(new DialogResult[] { DialogResult.OK, DialogResult.Cancel });
					break;
				case MessageBoxButtons.YesNo:
					AddButtons(new DialogResult[] { DialogResult.Yes, DialogResult.No });
					break;
				case MessageBoxButtons.YesNoCancel:
					AddButtons(new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel });
					break;
				case MessageBoxButtons.RetryCancel:
					AddButtons(new DialogResult[] { DialogResult.Retry, DialogResult.Cancel });
					break;
				case MessageBoxButtons.AbortRetryIgnore:
					AddButtons(new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore });
					break;
				default:
					AddButtons(new DialogResult[] { DialogResult.OK });
					break;
			}
		}

		/// <summary>Adds one button per result, the first being the default one.</summary>
		private void AddButtons(DialogResult[] results)
		{
			// The panel flows right to left, so the buttons are added last first.
			for (int i = results.Length - 1; i >= 0; i--)
			{
				// The button caption is the enum name of the result, such as "Yes" or "Cancel", so
				// it is not localized.
				Button button = new Button();
				button.Text = results[i].ToString();
				button.DialogResult = results[i];
				this.buttonPanel.Controls.Add(button);
				if (i == 0) this.AcceptButton = button;
				// Because the loop runs from the last result down, a later match replaces an
				// earlier one. With Yes, No, Cancel the Cancel button is set first and the No
				// button after it. With a single result, that one button is both the accept button
				// and the cancel button, so Escape also returns OK.
				if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No || results.Length == 1) this.CancelButton = button;
			}
		}

		/// <summary>
		/// Returns null for None and for other unlisted values, and the picture box then stays
		/// empty. Each call makes a new bitmap from the system icon.
		/// </summary>
		private static Image GetIcon(MessageBoxIcon icon)
		{
			switch (icon)
			{
				case MessageBoxIcon.Error: return SystemIcons.Error.ToBitmap();
				case MessageBoxIcon.Warning: return SystemIcons.Warning.ToBitmap();
				case MessageBoxIcon.Question: return SystemIcons.Question.ToBitmap();
				case MessageBoxIcon.Information: return SystemIcons.Information.ToBitmap();
				default: return null;
			}
		}

		/// <summary>
		/// Shows the message; alert becomes true when the user asks not to see it again.
		/// </summary>
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, ref bool alert)
		{
			// The using block disposes the form once the result and the flag have been read.
			using (InformationBox box = new InformationBox(text, caption, buttons, icon))
			{
				DialogResult result = box.ShowDialog(owner);
				// This runs after ShowDialog returns but before Dispose, so the check box still
				// holds the user's choice.
				alert = box.dontShowCheck.Checked;
				return result;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InformationBox));
			this.iconPicture = new System.Windows.Forms.PictureBox();
			this.textLabel = new System.Windows.Forms.Label();
			this.dontShowCheck = new System.Windows.Forms.CheckBox();
			this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// iconPicture
			// 
			this.iconPicture.Location = ((System.Drawing.Point)(resources.GetObject("iconPicture.Location")));
			this.iconPicture.Name = "iconPicture";
			this.iconPicture.Size = ((System.Drawing.Size)(resources.GetObject("iconPicture.Size")));
			this.iconPicture.TabIndex = ((int)(resources.GetObject("iconPicture.TabIndex")));
			// 
			// textLabel
			// 
			this.textLabel.Location = ((System.Drawing.Point)(resources.GetObject("textLabel.Location")));
			this.textLabel.Name = "textLabel";
			this.textLabel.Size = ((System.Drawing.Size)(resources.GetObject("textLabel.Size")));
			this.textLabel.TabIndex = ((int)(resources.GetObject("textLabel.TabIndex")));
			// 
			// dontShowCheck
			// 
			this.dontShowCheck.Location = ((System.Drawing.Point)(resources.GetObject("dontShowCheck.Location")));
			this.dontShowCheck.Name = "dontShowCheck";
			this.dontShowCheck.Size = ((System.Drawing.Size)(resources.GetObject("dontShowCheck.Size")));
			this.dontShowCheck.TabIndex = ((int)(resources.GetObject("dontShowCheck.TabIndex")));
			this.dontShowCheck.Text = resources.GetString("dontShowCheck.Text");
			// 
			// buttonPanel
			// 
			this.buttonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.buttonPanel.Location = ((System.Drawing.Point)(resources.GetObject("buttonPanel.Location")));
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = ((System.Drawing.Size)(resources.GetObject("buttonPanel.Size")));
			this.buttonPanel.TabIndex = ((int)(resources.GetObject("buttonPanel.TabIndex")));
			// 
			// InformationBox
			// 
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.iconPicture,
					this.textLabel,
					this.dontShowCheck,
					this.buttonPanel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InformationBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
