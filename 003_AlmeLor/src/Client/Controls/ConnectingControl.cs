/*
 * User control that shows a connecting message above a picture, with its layout and appearance
 * loaded from the control's resources; each resize recentres the two vertically.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Gardatra.Windows.Forms;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client.Forms;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Summary description for ConnectingControl.
	/// </summary>
	public class ConnectingControl : System.Windows.Forms.UserControl
	{		
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Label labelConnecting;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ConnectingControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			// Stacks the label directly over the picture and centres the pair: with a height of
			// 200, a 20-pixel label and a 60-pixel picture, the label goes to 60 and the picture
			// to 80; horizontal positions stay as loaded.
			int imageHeight = this.labelConnecting.Height + this.pictureBox.Height;
			int y = (this.Height - imageHeight) / 2;
			this.labelConnecting.Top = y;
			this.pictureBox.Top = y + this.labelConnecting.Height;
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectingControl));
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.labelConnecting = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.AccessibleDescription = resources.GetString("pictureBox.AccessibleDescription");
			this.pictureBox.AccessibleName = resources.GetString("pictureBox.AccessibleName");
			this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox.Anchor")));
			this.pictureBox.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox.BackgroundImage")));
			this.pictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox.Dock")));
			this.pictureBox.Enabled = ((bool)(resources.GetObject("pictureBox.Enabled")));
			this.pictureBox.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox.Font")));
			this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
			this.pictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox.ImeMode")));
			this.pictureBox.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox.Location")));
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox.RightToLeft")));
			this.pictureBox.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox.Size")));
			this.pictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox.SizeMode")));
			this.pictureBox.TabIndex = ((int)(resources.GetObject("pictureBox.TabIndex")));
			this.pictureBox.TabStop = false;
			this.pictureBox.Text = resources.GetString("pictureBox.Text");
			this.pictureBox.Visible = ((bool)(resources.GetObject("pictureBox.Visible")));
			// 
			// labelConnecting
			// 
			this.labelConnecting.AccessibleDescription = resources.GetString("labelConnecting.AccessibleDescription");
			this.labelConnecting.AccessibleName = resources.GetString("labelConnecting.AccessibleName");
			this.labelConnecting.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelConnecting.Anchor")));
			this.labelConnecting.AutoSize = ((bool)(resources.GetObject("labelConnecting.AutoSize")));
			this.labelConnecting.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelConnecting.Dock")));
			this.labelConnecting.Enabled = ((bool)(resources.GetObject("labelConnecting.Enabled")));
			this.labelConnecting.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelConnecting.Font = ((System.Drawing.Font)(resources.GetObject("labelConnecting.Font")));
			this.labelConnecting.Image = ((System.Drawing.Image)(resources.GetObject("labelConnecting.Image")));
			this.labelConnecting.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelConnecting.ImageAlign")));
			this.labelConnecting.ImageIndex = ((int)(resources.GetObject("labelConnecting.ImageIndex")));
			this.labelConnecting.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelConnecting.ImeMode")));
			this.labelConnecting.Location = ((System.Drawing.Point)(resources.GetObject("labelConnecting.Location")));
			this.labelConnecting.Name = "labelConnecting";
			this.labelConnecting.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelConnecting.RightToLeft")));
			this.labelConnecting.Size = ((System.Drawing.Size)(resources.GetObject("labelConnecting.Size")));
			this.labelConnecting.TabIndex = ((int)(resources.GetObject("labelConnecting.TabIndex")));
			this.labelConnecting.Text = resources.GetString("labelConnecting.Text");
			this.labelConnecting.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelConnecting.TextAlign")));
			this.labelConnecting.UseMnemonic = false;
			this.labelConnecting.Visible = ((bool)(resources.GetObject("labelConnecting.Visible")));
			// 
			// ConnectingControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Window;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.labelConnecting);
			this.Controls.Add(this.pictureBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ConnectingControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion
	}
}
