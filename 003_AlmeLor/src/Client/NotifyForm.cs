using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// The notice that shows a message and a thumbnail for <see cref="Duration"/> milliseconds
	/// above the bottom right corner of the screen. A click on it runs its action; when it closes
	/// by itself the action runs only for <see cref="NotifyDefaultAction.Validate"/>.
	/// </summary>
	public class NotifyForm : Form
	{
		private Label messageLabel;
		private PictureBox thumbnailBox;
		private Timer timer;
		private NotifyDefaultAction defaultAction;
		private Delegate action;
		private object[] arguments;

		public NotifyForm()
		{
			this.thumbnailBox = new PictureBox();
			this.thumbnailBox.Dock = DockStyle.Left;
			this.thumbnailBox.Width = 64;
			this.thumbnailBox.SizeMode = PictureBoxSizeMode.Zoom;
			this.messageLabel = new Label();
			this.messageLabel.Dock = DockStyle.Fill;
			this.messageLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.messageLabel.Cursor = Cursors.Hand;
			this.messageLabel.Click += new EventHandler(this.Notice_Click);
			this.thumbnailBox.Click += new EventHandler(this.Notice_Click);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.thumbnailBox);
			this.timer = new Timer();
			this.timer.Interval = 5000;
			this.timer.Tick += new EventHandler(this.Timer_Tick);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.StartPosition = FormStartPosition.Manual;
			this.ClientSize = new Size(260, 72);
			this.BackColor = SystemColors.Info;
		}

		/// <summary>
		/// How long a message stays, in milliseconds.
		/// </summary>
		public int Duration
		{
			get { return this.timer.Interval; }
			set { this.timer.Interval = value; }
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>
		/// Shows <paramref name="message"/> in place of the message shown, if any.
		/// </summary>
		public void ShowMessage(string message, Image thumbnail, NotifyDefaultAction defaultAction, Delegate action, params object[] arguments)
		{
			this.timer.Stop();
			this.messageLabel.Text = message;
			this.thumbnailBox.Image = thumbnail;
			this.thumbnailBox.Visible = thumbnail != null;
			this.defaultAction = defaultAction;
			this.action = action;
			this.arguments = arguments;
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
			this.Visible = true;
			this.timer.Start();
		}

		private void Close(bool runAction)
		{
			this.timer.Stop();
			this.Visible = false;
			Delegate action = this.action;
			this.action = null;
			if (runAction && action != null)
			{
				action.DynamicInvoke(this.arguments);
			}
		}

		private void Notice_Click(object sender, EventArgs e)
		{
			this.Close(true);
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			this.Close(this.defaultAction == NotifyDefaultAction.Validate);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.timer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
