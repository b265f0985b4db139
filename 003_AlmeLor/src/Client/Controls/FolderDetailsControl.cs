using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Bottom panel of the PictureBrowseFolderDialog: describes the selected folder and offers
	/// to include its subfolders.
	/// </summary>
	public class FolderDetailsControl : UserControl
	{
		private Label labelDetails;
		private CheckBox checkSubFolders;

		public FolderDetailsControl()
		{
			this.labelDetails = new Label();
			this.labelDetails.Dock = DockStyle.Fill;
			this.checkSubFolders = new CheckBox();
			this.checkSubFolders.Dock = DockStyle.Bottom;
			this.checkSubFolders.Text = "Include subfolders";
			this.Controls.Add(this.labelDetails);
			this.Controls.Add(this.checkSubFolders);
			this.Size = new Size(300, 60);
		}

		public bool SubFoldersOptionVisible
		{
			get { return this.checkSubFolders.Visible; }
			set { this.checkSubFolders.Visible = value; }
		}

		public bool IncludeSubFolders
		{
			get { return this.checkSubFolders.Checked; }
			set { this.checkSubFolders.Checked = value; }
		}

		public void SetDetails(string details)
		{
			this.labelDetails.Text = details;
		}
	}
}
