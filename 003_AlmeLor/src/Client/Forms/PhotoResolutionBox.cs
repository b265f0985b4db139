/*
 * Modal dialog that shows a message picked by reason and returns No for low resolution, Yes for
 * high resolution or Cancel, along with the state of its checkbox. Show builds, runs and disposes
 * the dialog in a single call.
 */
namespace AlmeLor.Client.Forms {
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class PhotoResolutionBox : Form {
		private Label labelMessage;
		private Button lowResolutionButton;
		private Button highResolutionButton;
		private Button cancelButton;
		private CheckBox checkNeverDisplay;
		private Container components = null;

		private PhotoResolutionBox(PhotoResolutionReason reason) {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Must follow InitializeComponent, which creates the label and sets its resource text
			// that this replaces.
			labelMessage.Text = Messages.Message[reason];
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private bool Checked {
			get {
				return this.checkNeverDisplay.Checked;
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PhotoResolutionBox));
			this.labelMessage = new System.Windows.Forms.Label();
			this.lowResolutionButton = new System.Windows.Forms.Button();
			this.highResolutionButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.checkNeverDisplay = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			//
			// labelMessage
			//
			this.labelMessage.AccessibleDescription = resources.GetString("labelMessage.AccessibleDescription");
			this.labelMessage.AccessibleName = resources.GetString("labelMessage.AccessibleName");
			this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMessage.Anchor")));
			this.labelMessage.AutoSize = ((bool)(resources.GetObject("labelMessage.AutoSize")));
			this.labelMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMessage.Dock")));
			this.labelMessage.Enabled = ((bool)(resources.GetObject("labelMessage.Enabled")));
			this.labelMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelMessage.Font = ((System.Drawing.Font)(resources.GetObject("labelMessage.Font")));
			this.labelMessage.Image = ((System.Drawing.Image)(resources.GetObject("labelMessage.Image")));
			this.labelMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMessage.ImageAlign")));
			this.labelMessage.ImageIndex = ((int)(resources.GetObject("labelMessage.ImageIndex")));
			this.labelMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMessage.ImeMode")));
			this.labelMessage.Location = ((System.Drawing.Point)(resources.GetObject("labelMessage.Location")));
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMessage.RightToLeft")));
			this.labelMessage.Size = ((System.Drawing.Size)(resources.GetObject("labelMessage.Size")));
			this.labelMessage.TabIndex = ((int)(resources.GetObject("labelMessage.TabIndex")));
			this.labelMessage.Text = resources.GetString("labelMessage.Text");
			this.labelMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMessage.TextAlign")));
			this.labelMessage.UseMnemonic = false;
			this.labelMessage.Visible = ((bool)(resources.GetObject("labelMessage.Visible")));
			//
			// lowResolutionButton
			//
			this.lowResolutionButton.AccessibleDescription = resources.GetString("lowResolutionButton.AccessibleDescription");
			this.lowResolutionButton.AccessibleName = resources.GetString("lowResolutionButton.AccessibleName");
			this.lowResolutionButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lowResolutionButton.Anchor")));
			this.lowResolutionButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lowResolutionButton.BackgroundImage")));
			this.lowResolutionButton.DialogResult = System.Windows.Forms.DialogResult.No;
			this.lowResolutionButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lowResolutionButton.Dock")));
			this.lowResolutionButton.Enabled = ((bool)(resources.GetObject("lowResolutionButton.Enabled")));
			this.lowResolutionButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("lowResolutionButton.FlatStyle")));
			this.lowResolutionButton.Font = ((System.Drawing.Font)(resources.GetObject("lowResolutionButton.Font")));
			this.lowResolutionButton.Image = ((System.Drawing.Image)(resources.GetObject("lowResolutionButton.Image")));
			this.lowResolutionButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lowResolutionButton.ImageAlign")));
			this.lowResolutionButton.ImageIndex = ((int)(resources.GetObject("lowResolutionButton.ImageIndex")));
			this.lowResolutionButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lowResolutionButton.ImeMode")));
			this.lowResolutionButton.Location = ((System.Drawing.Point)(resources.GetObject("lowResolutionButton.Location")));
			this.lowResolutionButton.Name = "lowResolutionButton";
			this.lowResolutionButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lowResolutionButton.RightToLeft")));
			this.lowResolutionButton.Size = ((System.Drawing.Size)(resources.GetObject("lowResolutionButton.Size")));
			this.lowResolutionButton.TabIndex = ((int)(resources.GetObject("lowResolutionButton.TabIndex")));
			this.lowResolutionButton.Text = resources.GetString("lowResolutionButton.Text");
			this.lowResolutionButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lowResolutionButton.TextAlign")));
			this.lowResolutionButton.Visible = ((bool)(resources.GetObject("lowResolutionButton.Visible")));
			//
			// highResolutionButton
			//
			this.highResolutionButton.AccessibleDescription = resources.GetString("highResolutionButton.AccessibleDescription");
			this.highResolutionButton.AccessibleName = resources.GetString("highResolutionButton.AccessibleName");
			this.highResolutionButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("highResolutionButton.Anchor")));
			this.highResolutionButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("highResolutionButton.BackgroundImage")));
			this.highResolutionButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.highResolutionButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("highResolutionButton.Dock")));
			this.highResolutionButton.Enabled = ((bool)(resources.GetObject("highResolutionButton.Enabled")));
			this.highResolutionButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("highResolutionButton.FlatStyle")));
			this.highResolutionButton.Font = ((System.Drawing.Font)(resources.GetObject("highResolutionButton.Font")));
			this.highResolutionButton.Image = ((System.Drawing.Image)(resources.GetObject("highResolutionButton.Image")));
			this.highResolutionButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("highResolutionButton.ImageAlign")));
			this.highResolutionButton.ImageIndex = ((int)(resources.GetObject("highResolutionButton.ImageIndex")));
			this.highResolutionButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("highResolutionButton.ImeMode")));
			this.highResolutionButton.Location = ((System.Drawing.Point)(resources.GetObject("highResolutionButton.Location")));
			this.highResolutionButton.Name = "highResolutionButton";
			this.highResolutionButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("highResolutionButton.RightToLeft")));
			this.highResolutionButton.Size = ((System.Drawing.Size)(resources.GetObject("highResolutionButton.Size")));
			this.highResolutionButton.TabIndex = ((int)(resources.GetObject("highResolutionButton.TabIndex")));
			this.highResolutionButton.Text = resources.GetString("highResolutionButton.Text");
			this.highResolutionButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("highResolutionButton.TextAlign")));
			this.highResolutionButton.Visible = ((bool)(resources.GetObject("highResolutionButton.Visible")));
			//
			// cancelButton
			//
			this.cancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
			this.cancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
			this.cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancelButton.Dock")));
			this.cancelButton.Enabled = ((bool)(resources.GetObject("cancelButton.Enabled")));
			this.cancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cancelButton.FlatStyle")));
			this.cancelButton.Font = ((System.Drawing.Font)(resources.GetObject("cancelButton.Font")));
			this.cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.Image")));
			this.cancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.ImageAlign")));
			this.cancelButton.ImageIndex = ((int)(resources.GetObject("cancelButton.ImageIndex")));
			this.cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancelButton.ImeMode")));
			this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancelButton.RightToLeft")));
			this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
			this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
			this.cancelButton.Text = resources.GetString("cancelButton.Text");
			this.cancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.TextAlign")));
			this.cancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
			//
			// checkNeverDisplay
			//
			this.checkNeverDisplay.AccessibleDescription = resources.GetString("checkNeverDisplay.AccessibleDescription");
			this.checkNeverDisplay.AccessibleName = resources.GetString("checkNeverDisplay.AccessibleName");
			this.checkNeverDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkNeverDisplay.Anchor")));
			this.checkNeverDisplay.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkNeverDisplay.Appearance")));
			this.checkNeverDisplay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkNeverDisplay.BackgroundImage")));
			this.checkNeverDisplay.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkNeverDisplay.CheckAlign")));
			this.checkNeverDisplay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkNeverDisplay.Dock")));
			this.checkNeverDisplay.Enabled = ((bool)(resources.GetObject("checkNeverDisplay.Enabled")));
			this.checkNeverDisplay.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkNeverDisplay.FlatStyle")));
			this.checkNeverDisplay.Font = ((System.Drawing.Font)(resources.GetObject("checkNeverDisplay.Font")));
			this.checkNeverDisplay.Image = ((System.Drawing.Image)(resources.GetObject("checkNeverDisplay.Image")));
			this.checkNeverDisplay.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkNeverDisplay.ImageAlign")));
			this.checkNeverDisplay.ImageIndex = ((int)(resources.GetObject("checkNeverDisplay.ImageIndex")));
			this.checkNeverDisplay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkNeverDisplay.ImeMode")));
			this.checkNeverDisplay.Location = ((System.Drawing.Point)(resources.GetObject("checkNeverDisplay.Location")));
			this.checkNeverDisplay.Name = "checkNeverDisplay";
			this.checkNeverDisplay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkNeverDisplay.RightToLeft")));
			this.checkNeverDisplay.Size = ((System.Drawing.Size)(resources.GetObject("checkNeverDisplay.Size")));
			this.checkNeverDisplay.TabIndex = ((int)(resources.GetObject("checkNeverDisplay.TabIndex")));
			this.checkNeverDisplay.Text = resources.GetString("checkNeverDisplay.Text");
			this.checkNeverDisplay.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkNeverDisplay.TextAlign")));
			this.checkNeverDisplay.Visible = ((bool)(resources.GetObject("checkNeverDisplay.Visible")));
			//
			// PhotoResolutionBox
			//
			this.AcceptButton = this.lowResolutionButton;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.checkNeverDisplay);
			this.Controls.Add(this.lowResolutionButton);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.highResolutionButton);
			this.Controls.Add(this.cancelButton);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PhotoResolutionBox";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Enter returns No through AcceptButton, and Escape returns Cancel.
		/// </summary>
		static public DialogResult Show(IWin32Window owner, PhotoResolutionReason reason, out bool check) {
			using (var dlg = new PhotoResolutionBox(reason)) {
				var result = dlg.ShowDialog(owner);
				// Read before the using block disposes the form.
				check = dlg.Checked;
				return result;
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			// Drawn after base painting, so the icon sits over any background image.
			e.Graphics.DrawIconUnstretched(SystemIcons.Information, new Rectangle(16, 16, 32, 32));
		}
	}
}
