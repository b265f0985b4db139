using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Panel shown while a long task runs: a picture, the text of the task and a progress bar
	/// whose position is a fraction from 0 to 1.
	/// </summary>
	public class WaitingControl : UserControl
	{
		private PictureBox picture;
		private Label textLabel;
		private ProgressBar progressBar;

		public WaitingControl(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}

			this.picture = new PictureBox();
			this.textLabel = new Label();
			this.progressBar = new ProgressBar();

			this.picture.Location = new Point(8, 8);
			this.picture.Size = new Size(32, 32);
			this.textLabel.Location = new Point(48, 8);
			this.textLabel.Size = new Size(this.Width - 56, 32);
			this.textLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.progressBar.Location = new Point(48, 44);
			this.progressBar.Size = new Size(this.Width - 56, 16);
			this.progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.progressBar.Maximum = 100;

			this.Controls.Add(this.picture);
			this.Controls.Add(this.textLabel);
			this.Controls.Add(this.progressBar);
		}

		public WaitingControl() : this(null)
		{
		}

		/// <summary>Gets or sets the text of the task that is running.</summary>
		[Browsable(true)]
		public override string Text
		{
			get { return this.textLabel.Text; }
			set { this.textLabel.Text = value; }
		}

		/// <summary>Gets or sets the progress as a fraction from 0 to 1.</summary>
		[DefaultValue(0F)]
		public float ProgressBarPosition
		{
			get { return this.progressBar.Value / 100F; }
			set
			{
				int position = (int)(value * 100F);
				if (position < 0) position = 0;
				if (position > 100) position = 100;
				this.progressBar.Value = position;
			}
		}

		[DefaultValue(true)]
		public bool ProgressBarVisible
		{
			get { return this.progressBar.Visible; }
			set { this.progressBar.Visible = value; }
		}

		[DefaultValue(true)]
		public bool PictureVisible
		{
			get { return this.picture.Visible; }
			set { this.picture.Visible = value; }
		}

		/// <summary>Gets or sets the picture shown beside the text.</summary>
		public Image Picture
		{
			get { return this.picture.Image; }
			set { this.picture.Image = value; }
		}
	}
}
