/*
 * Shows a fixed about dialog whose text and layout come from resources, except the version line,
 * which is built at run time from the client assembly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// About box: the product name and the version of the running client.
	/// </summary>
	public class AboutForm : Form
	{
		private Label productLabel;
		private Label versionLabel;
		private Button okButton;

		public AboutForm()
		{
			InitializeComponent();

			this.productLabel.Font = new Font(this.Font, FontStyle.Bold);
			this.versionLabel.Text = Messages.Message[ResAbout.Version] + " " + typeof(AboutForm).Assembly.GetName().Version.ToString();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
			this.productLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// productLabel
			// 
			this.productLabel.Location = ((System.Drawing.Point)(resources.GetObject("productLabel.Location")));
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = ((System.Drawing.Size)(resources.GetObject("productLabel.Size")));
			this.productLabel.TabIndex = ((int)(resources.GetObject("productLabel.TabIndex")));
			this.productLabel.Text = resources.GetString("productLabel.Text");
			// 
			// versionLabel
			// 
			this.versionLabel.Location = ((System.Drawing.Point)(resources.GetObject("versionLabel.Location")));
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = ((System.Drawing.Size)(resources.GetObject("versionLabel.Size")));
			this.versionLabel.TabIndex = ((int)(resources.GetObject("versionLabel.TabIndex")));
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
			this.okButton.Name = "okButton";
			this.okButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
			this.okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
			this.okButton.Text = resources.GetString("okButton.Text");
			// 
			// AboutForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.okButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.productLabel,
					this.versionLabel,
					this.okButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion
	}
}
