/*
 * A small fixed splash window with no control box. It shows the application name in a large bold
 * label above a short description.
 */
using System.Drawing;
using System.Windows.Forms;
using AlmeLor.Configuration;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// The splash window shown while the main window is built.
	/// </summary>
	public class LoadingForm : Form
	{
		public LoadingForm()
		{
			Label title = new Label();
			title.Text = Constants.ApplicationDisplayName;
			// Uses the form's own font family at 18 points, bold.
			title.Font = new Font(this.Font.FontFamily, 18F, FontStyle.Bold);
			title.TextAlign = ContentAlignment.MiddleCenter;
			title.Dock = DockStyle.Fill;
			Label description = new Label();
			description.Text = Constants.ApplicationDescription;
			description.TextAlign = ContentAlignment.MiddleCenter;
			// The description takes a 32-pixel strip at the bottom, and the title fills what is
			// left.
			description.Dock = DockStyle.Bottom;
			description.Height = 32;
			// The title is added first, so the docking layout places the bottom label before the
			// Fill label takes the rest of the space.
			this.Controls.Add(title);
			this.Controls.Add(description);
			this.Text = Constants.ApplicationDisplayName;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(360, 140);
			this.BackColor = SystemColors.Window;
		}
	}
}
