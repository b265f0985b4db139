/*
 * Shows a license agreement in a read-only rich text box with accept and refuse radio buttons,
 * with refuse checked at start. Each time the wizard updates this page the license text is
 * reloaded, and moving to the next page is blocked until accept is checked.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;

namespace AlmeLor.SetupWizard {
	public class WizardAcceptLicenseControl : WizardStandardControl {
		#region Attributes

		private System.Windows.Forms.RichTextBox textLicence;
		private System.Windows.Forms.RadioButton radioAccept;
		private Gardatra.Windows.Forms.FormValidator validator;
		private Gardatra.Windows.Forms.CustomValidator acceptValidator;
		private System.Windows.Forms.RadioButton radioRefuse;

		#endregion Attributes

		#region Constructors ////

		public WizardAcceptLicenseControl() : this(( IContainer ) null) {
		}

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// A non-null container takes ownership, so it disposes this control along with its own
		/// components.
		/// </summary>
		public WizardAcceptLicenseControl(IContainer container) {
			if ( container != null ) {
				container.Add(this);
			}
			InitializeComponent();

			Initialize();
		}

		#region Utils

		private void Initialize() {
			Title = Messages.Message[ResWizardAcceptLicence.Title];
		}

		#endregion Utils

		#region Dispose

		protected override void Dispose(
			bool disposing
		) {
			if ( disposing ) {
				if ( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Component Designer generated code

		
		#region Inicialize
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardAcceptLicenseControl));
			this.textLicence = new System.Windows.Forms.RichTextBox();
			this.radioAccept = new System.Windows.Forms.RadioButton();
			this.radioRefuse = new System.Windows.Forms.RadioButton();
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.acceptValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.acceptValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// textLicence
			// 
			this.textLicence.AccessibleDescription = ((string)(resources.GetObject("textLicence.AccessibleDescription")));
			this.textLicence.AccessibleName = ((string)(resources.GetObject("textLicence.AccessibleName")));
			this.textLicence.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textLicence.Anchor")));
			this.textLicence.AutoSize = ((bool)(resources.GetObject("textLicence.AutoSize")));
			this.textLicence.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textLicence.BackgroundImage")));
			this.textLicence.BulletIndent = ((int)(resources.GetObject("textLicence.BulletIndent")));
			this.textLicence.Cursor = System.Windows.Forms.Cursors.Default;
			this.textLicence.DetectUrls = false;
			this.textLicence.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textLicence.Dock")));
			this.textLicence.Enabled = ((bool)(resources.GetObject("textLicence.Enabled")));
			this.textLicence.Font = ((System.Drawing.Font)(resources.GetObject("textLicence.Font")));
			this.textLicence.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textLicence.ImeMode")));
			this.textLicence.Location = ((System.Drawing.Point)(resources.GetObject("textLicence.Location")));
			this.textLicence.MaxLength = ((int)(resources.GetObject("textLicence.MaxLength")));
			this.textLicence.Multiline = ((bool)(resources.GetObject("textLicence.Multiline")));
			this.textLicence.Name = "textLicence";
			this.textLicence.ReadOnly = true;
			this.textLicence.RightMargin = ((int)(resources.GetObject("textLicence.RightMargin")));
			this.textLicence.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textLicence.RightToLeft")));
			this.textLicence.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("textLicence.ScrollBars")));
			this.textLicence.Size = ((System.Drawing.Size)(resources.GetObject("textLicence.Size")));
			this.textLicence.TabIndex = ((int)(resources.GetObject("textLicence.TabIndex")));
			this.textLicence.TabStop = false;
			this.textLicence.Text = resources.GetString("textLicence.Text");
			this.textLicence.Visible = ((bool)(resources.GetObject("textLicence.Visible")));
			this.textLicence.WordWrap = ((bool)(resources.GetObject("textLicence.WordWrap")));
			this.textLicence.ZoomFactor = ((float)(resources.GetObject("textLicence.ZoomFactor")));
			// 
			// radioAccept
			// 
			this.radioAccept.AccessibleDescription = ((string)(resources.GetObject("radioAccept.AccessibleDescription")));
			this.radioAccept.AccessibleName = ((string)(resources.GetObject("radioAccept.AccessibleName")));
			this.radioAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioAccept.Anchor")));
			this.radioAccept.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioAccept.Appearance")));
			this.radioAccept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioAccept.BackgroundImage")));
			this.radioAccept.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAccept.CheckAlign")));
			this.radioAccept.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioAccept.Dock")));
			this.radioAccept.Enabled = ((bool)(resources.GetObject("radioAccept.Enabled")));
			this.radioAccept.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioAccept.FlatStyle")));
			this.radioAccept.Font = ((System.Drawing.Font)(resources.GetObject("radioAccept.Font")));
			this.radioAccept.Image = ((System.Drawing.Image)(resources.GetObject("radioAccept.Image")));
			this.radioAccept.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAccept.ImageAlign")));
			this.radioAccept.ImageIndex = ((int)(resources.GetObject("radioAccept.ImageIndex")));
			this.radioAccept.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioAccept.ImeMode")));
			this.radioAccept.Location = ((System.Drawing.Point)(resources.GetObject("radioAccept.Location")));
			this.radioAccept.Name = "radioAccept";
			this.radioAccept.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioAccept.RightToLeft")));
			this.radioAccept.Size = ((System.Drawing.Size)(resources.GetObject("radioAccept.Size")));
			this.radioAccept.TabIndex = ((int)(resources.GetObject("radioAccept.TabIndex")));
			this.radioAccept.Text = resources.GetString("radioAccept.Text");
			this.radioAccept.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioAccept.TextAlign")));
			this.radioAccept.Visible = ((bool)(resources.GetObject("radioAccept.Visible")));
			// 
			// radioRefuse
			// 
			this.radioRefuse.AccessibleDescription = ((string)(resources.GetObject("radioRefuse.AccessibleDescription")));
			this.radioRefuse.AccessibleName = ((string)(resources.GetObject("radioRefuse.AccessibleName")));
			this.radioRefuse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioRefuse.Anchor")));
			this.radioRefuse.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioRefuse.Appearance")));
			this.radioRefuse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioRefuse.BackgroundImage")));
			this.radioRefuse.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRefuse.CheckAlign")));
			this.radioRefuse.Checked = true;
			this.radioRefuse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioRefuse.Dock")));
			this.radioRefuse.Enabled = ((bool)(resources.GetObject("radioRefuse.Enabled")));
			this.radioRefuse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioRefuse.FlatStyle")));
			this.radioRefuse.Font = ((System.Drawing.Font)(resources.GetObject("radioRefuse.Font")));
			this.radioRefuse.Image = ((System.Drawing.Image)(resources.GetObject("radioRefuse.Image")));
			this.radioRefuse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRefuse.ImageAlign")));
			this.radioRefuse.ImageIndex = ((int)(resources.GetObject("radioRefuse.ImageIndex")));
			this.radioRefuse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioRefuse.ImeMode")));
			this.radioRefuse.Location = ((System.Drawing.Point)(resources.GetObject("radioRefuse.Location")));
			this.radioRefuse.Name = "radioRefuse";
			this.radioRefuse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioRefuse.RightToLeft")));
			this.radioRefuse.Size = ((System.Drawing.Size)(resources.GetObject("radioRefuse.Size")));
			this.radioRefuse.TabIndex = ((int)(resources.GetObject("radioRefuse.TabIndex")));
			this.radioRefuse.TabStop = true;
			this.radioRefuse.Text = resources.GetString("radioRefuse.Text");
			this.radioRefuse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioRefuse.TextAlign")));
			this.radioRefuse.Visible = ((bool)(resources.GetObject("radioRefuse.Visible")));
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// acceptValidator
			// 
			this.acceptValidator.ControlToValidate = this.radioAccept;
			this.acceptValidator.Text = resources.GetString("acceptValidator.Text");
			this.acceptValidator.Title = resources.GetString("acceptValidator.Title");
			this.acceptValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.acceptValidator_Validating);
			// 
			// WizardAcceptLicenseControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.radioRefuse);
			this.Controls.Add(this.radioAccept);
			this.Controls.Add(this.textLicence);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardAcceptLicenseControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.textLicence, 0);
			this.Controls.SetChildIndex(this.radioAccept, 0);
			this.Controls.SetChildIndex(this.radioRefuse, 0);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.acceptValidator)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion Component Designer generated code

		#endregion Constructors

		#region Events Handles

		protected override void OnNext(
			WizardCancelStateBagEventArgs e
		) {
			base.OnNext(e);
			// The |= keeps any cancel already set by the base handler. The page's validator runs
			// the accept check and cancels when it fails.
			e.Cancel |= ! validator.Validate();
		}

		protected override void OnUpdateControls(
			WizardStateBagEventArgs e
		) {
			base.OnUpdateControls(e);

			// Loads license text
			string licenseText = Messages.Message[ResWizardAcceptLicence.LicenceAgreement];
			using( MemoryStream stream = new MemoryStream(licenseText.Length) ) {
				using( StreamWriter writer = new StreamWriter(stream) ) {
					writer.Write(licenseText);
					writer.Flush();
					// Flush pushes the buffered characters into the stream, and rewinding lets
					// LoadFile read from the start.
					stream.Position = 0;
					// RichText mode needs the message to be RTF markup.
					textLicence.LoadFile(stream, RichTextBoxStreamType.RichText);
				}
			}
		}

		private void acceptValidator_Validating(object sender, ValidationEventArgs e) {
			// Validation passes only while the accept button is checked.
			e.IsValid = radioAccept.Checked;
		}

		#endregion Events Hanldes
	} /* class class WizardAcceptLicenseControl */
}
