using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// The notice that shows a message and a thumbnail for <see cref="Duration"/> milliseconds
	/// above the bottom right corner of the screen. A click on it calls its event
	/// (<see cref="NotifyDefaultAction.CallEvent"/>); left alone, or closed with its close box, it
	/// hides without it, as for <see cref="NotifyDefaultAction.Discard"/>. Only a
	/// <see cref="NotifyDefaultAction.Validate"/> notice runs its action when its time is up. A
	/// message that comes while another shows waits until that one hides.
	/// </summary>
	public class NotifyForm : Form
	{
		private System.ComponentModel.IContainer components;
		private Label messageLabel;
		private PictureBox thumbnailBox;
		private Timer timer;
		private NotifyDefaultAction defaultAction;
		private Delegate action;
		private object[] arguments;
		private Queue waiting = new Queue();

		public NotifyForm()
		{
			InitializeComponent();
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
		/// Shows <paramref name="message"/>; while another message shows, it waits until that one
		/// hides.
		/// </summary>
		public void ShowMessage(string message, Image thumbnail, NotifyDefaultAction defaultAction, Delegate action, params object[] arguments)
		{
			if (this.Visible)
			{
				this.waiting.Enqueue(new object[] { message, thumbnail, defaultAction, action, arguments });
				return;
			}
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
			object[] arguments = this.arguments;
			this.action = null;
			if (this.waiting.Count > 0)
			{
				object[] next = (object[])this.waiting.Dequeue();
				this.ShowMessage((string)next[0], (Image)next[1], (NotifyDefaultAction)next[2], (Delegate)next[3], (object[])next[4]);
			}
			if (runAction && action != null)
			{
				action.DynamicInvoke(arguments);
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

		private void NotifyForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The close box hides the notice and runs nothing; the form stays for the next message.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Close(false);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NotifyForm));
			this.messageLabel = new System.Windows.Forms.Label();
			this.thumbnailBox = new System.Windows.Forms.PictureBox();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.messageLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("messageLabel.Dock")));
			this.messageLabel.Location = ((System.Drawing.Point)(resources.GetObject("messageLabel.Location")));
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = ((System.Drawing.Size)(resources.GetObject("messageLabel.Size")));
			this.messageLabel.TabIndex = ((int)(resources.GetObject("messageLabel.TabIndex")));
			this.messageLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("messageLabel.TextAlign")));
			this.messageLabel.Click += new System.EventHandler(this.Notice_Click);
			// 
			// thumbnailBox
			// 
			this.thumbnailBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("thumbnailBox.Dock")));
			this.thumbnailBox.Location = ((System.Drawing.Point)(resources.GetObject("thumbnailBox.Location")));
			this.thumbnailBox.Name = "thumbnailBox";
			this.thumbnailBox.Size = ((System.Drawing.Size)(resources.GetObject("thumbnailBox.Size")));
			this.thumbnailBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.thumbnailBox.TabIndex = ((int)(resources.GetObject("thumbnailBox.TabIndex")));
			this.thumbnailBox.Click += new System.EventHandler(this.Notice_Click);
			// 
			// timer
			// 
			this.timer.Interval = 5000;
			this.timer.Tick += new System.EventHandler(this.Timer_Tick);
			// 
			// NotifyForm
			// 
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.messageLabel,
					this.thumbnailBox});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "NotifyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NotifyForm_FormClosing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
