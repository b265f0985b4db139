/*
 * Small user control that shows a line of text about a folder and a check box for including
 * subfolders. Callers set the text with SetDetails, choose whether the check box is shown, and
 * read or set its state. Layout and texts come from the resource file through the designer code.
 */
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
			InitializeComponent();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FolderDetailsControl));
			this.labelDetails = new System.Windows.Forms.Label();
			this.checkSubFolders = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// labelDetails
			// 
			this.labelDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDetails.Dock")));
			this.labelDetails.Name = "labelDetails";
			this.labelDetails.TabIndex = ((int)(resources.GetObject("labelDetails.TabIndex")));
			// 
			// checkSubFolders
			// 
			this.checkSubFolders.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkSubFolders.Dock")));
			this.checkSubFolders.Name = "checkSubFolders";
			this.checkSubFolders.TabIndex = ((int)(resources.GetObject("checkSubFolders.TabIndex")));
			this.checkSubFolders.Text = resources.GetString("checkSubFolders.Text");
			// 
			// FolderDetailsControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.labelDetails,
					this.checkSubFolders});
			this.Name = "FolderDetailsControl";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion
	}
}
