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

		private InformationBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			this.iconPicture = new PictureBox();
			this.textLabel = new Label();
			this.dontShowCheck = new CheckBox();
			this.buttonPanel = new FlowLayoutPanel();

			this.iconPicture.Location = new Point(12, 12);
			this.iconPicture.Size = new Size(32, 32);
			this.iconPicture.Image = GetIcon(icon);
			this.textLabel.Location = new Point(56, 12);
			this.textLabel.Size = new Size(320, 64);
			this.textLabel.Text = text;
			this.dontShowCheck.Location = new Point(56, 82);
			this.dontShowCheck.Size = new Size(320, 20);
			this.dontShowCheck.Text = "&Do not show this message again";
			this.buttonPanel.Location = new Point(12, 108);
			this.buttonPanel.Size = new Size(364, 32);
			this.buttonPanel.FlowDirection = FlowDirection.RightToLeft;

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

			this.ClientSize = new Size(388, 152);
			this.Controls.AddRange(new Control[] { this.iconPicture, this.textLabel, this.dontShowCheck, this.buttonPanel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = caption;
		}

		/// <summary>Adds one button per result, the first being the default one.</summary>
		private void AddButtons(DialogResult[] results)
		{
			// The panel flows right to left, so the buttons are added last first.
			for (int i = results.Length - 1; i >= 0; i--)
			{
				Button button = new Button();
				button.Text = results[i].ToString();
				button.DialogResult = results[i];
				this.buttonPanel.Controls.Add(button);
				if (i == 0) this.AcceptButton = button;
				if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No || results.Length == 1) this.CancelButton = button;
			}
		}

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
			using (InformationBox box = new InformationBox(text, caption, buttons, icon))
			{
				DialogResult result = box.ShowDialog(owner);
				alert = box.dontShowCheck.Checked;
				return result;
			}
		}
	}
}
