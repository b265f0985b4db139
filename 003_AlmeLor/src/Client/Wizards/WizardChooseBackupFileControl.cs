/*
 * Lets the user choose a backup file path on a wizard page, either by typing it into a text box or
 * by picking it in a save dialog. The path travels through the wizard's shared state bag under the
 * "BackupFile" key: OnUpdateControls copies it into the text box, and OnUpdateStateBag writes the
 * text back. OnNext cancels the step when the form validator fails, and that validator runs the
 * custom path check below.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using Gardatra.IO;




namespace AlmeLor.Client.Wizards
{
	public class WizardChooseBackupFileControl: Gardatra.Windows.Forms.Wizards.WizardStandardControl
	{
		#region Components
		private System.Windows.Forms.TextBox fileText;
		private Gardatra.Windows.Forms.CustomValidator fileValidator;

		private System.Windows.Forms.Button fileButton;
		private System.Windows.Forms.Label fileLabel;
		private System.Windows.Forms.GroupBox fileBox;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private Gardatra.Windows.Forms.FormValidator validator;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Passes null, so the control is not added to any container.
		/// </summary>
		public WizardChooseBackupFileControl(): this( null )
		{

		}

		public WizardChooseBackupFileControl( System.ComponentModel.IContainer container )
		{
			// Required for Windows.Forms Class Composition Designer support
			if (container != null)
				container.Add(this);

			InitializeComponent();

			Initialize();
		}
		#endregion



		#region Methods

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				{
				if ( components != null )
					components.Dispose();
				}
			base.Dispose( disposing );
		}


		protected override void OnUpdateControls( WizardStateBagEventArgs e )
		{
			base.OnUpdateControls( e ); //always call the base

			// When the bag has no entry, the text box keeps its current text. The cast assumes any
			// stored value is a string.
			if ( e.StateBag[ "BackupFile" ] != null )
				fileText.Text = (string) e.StateBag[ "BackupFile" ];
				
			// Puts the caret after the last character of the path.
			fileText.SelectionStart = fileText.Text.Length;
		}
		

		protected override void OnUpdateStateBag( WizardStateBagEventArgs e )
		{
			base.OnUpdateStateBag( e ); //always call the base

			// Stores the text as it is, even when it is empty or invalid, because checking happens
			// only in OnNext.
			e.StateBag[ "BackupFile" ] = fileText.Text;
		}


		protected override void OnNext( WizardCancelStateBagEventArgs e )
		{
			base.OnNext( e );

			// The |= keeps a cancel already set by the base call. A failed validation adds a
			// cancel, but a pass never clears one.
			e.Cancel |= !validator.Validate();
		}
		#endregion
		#region Private methods

		private void Initialize()
		{
		}
		#endregion

		#region Event handlers
		private void fileButton_Click( object sender, System.EventArgs e )
		{
			// Seeds the dialog with the current text. If the user cancels, the text box keeps its
			// old value.
			saveFileDialog.FileName = fileText.Text;

			if ( saveFileDialog.ShowDialog( this ) == DialogResult.OK )
				{
				string filename = saveFileDialog.FileName;

				fileText.Text = filename;
				}
		}


		private void fileValidator_Validating( object sender, Gardatra.Windows.Forms.ValidationEventArgs e )
		{
			// The dialog has CheckPathExists off, so this check is where the path gets judged.
			e.IsValid = File.IsPathValid( fileText.Text );
		}
		#endregion

		#region Generated code

		/// <summary>
		///		Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardChooseBackupFileControl));
			this.fileText = new System.Windows.Forms.TextBox();
			this.fileButton = new System.Windows.Forms.Button();
			this.fileLabel = new System.Windows.Forms.Label();
			this.fileBox = new System.Windows.Forms.GroupBox();
			this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
			this.fileValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.fileBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fileValidator)).BeginInit();
			this.SuspendLayout();
			// 
			// fileText
			// 
			this.fileText.AccessibleDescription = resources.GetString("fileText.AccessibleDescription");
			this.fileText.AccessibleName = resources.GetString("fileText.AccessibleName");
			this.fileText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fileText.Anchor")));
			this.fileText.AutoSize = ((bool)(resources.GetObject("fileText.AutoSize")));
			this.fileText.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.fileText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fileText.BackgroundImage")));
			this.fileText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fileText.Dock")));
			this.fileText.Enabled = ((bool)(resources.GetObject("fileText.Enabled")));
			this.fileText.Font = ((System.Drawing.Font)(resources.GetObject("fileText.Font")));
			this.fileText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fileText.ImeMode")));
			this.fileText.Location = ((System.Drawing.Point)(resources.GetObject("fileText.Location")));
			this.fileText.MaxLength = ((int)(resources.GetObject("fileText.MaxLength")));
			this.fileText.Multiline = ((bool)(resources.GetObject("fileText.Multiline")));
			this.fileText.Name = "fileText";
			this.fileText.PasswordChar = ((char)(resources.GetObject("fileText.PasswordChar")));
			this.fileText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fileText.RightToLeft")));
			this.fileText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("fileText.ScrollBars")));
			this.fileText.Size = ((System.Drawing.Size)(resources.GetObject("fileText.Size")));
			this.fileText.TabIndex = ((int)(resources.GetObject("fileText.TabIndex")));
			this.fileText.Text = resources.GetString("fileText.Text");
			this.fileText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("fileText.TextAlign")));
			this.fileText.Visible = ((bool)(resources.GetObject("fileText.Visible")));
			this.fileText.WordWrap = ((bool)(resources.GetObject("fileText.WordWrap")));
			// 
			// fileButton
			// 
			this.fileButton.AccessibleDescription = resources.GetString("fileButton.AccessibleDescription");
			this.fileButton.AccessibleName = resources.GetString("fileButton.AccessibleName");
			this.fileButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fileButton.Anchor")));
			this.fileButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fileButton.BackgroundImage")));
			this.fileButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fileButton.Dock")));
			this.fileButton.Enabled = ((bool)(resources.GetObject("fileButton.Enabled")));
			this.fileButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("fileButton.FlatStyle")));
			this.fileButton.Font = ((System.Drawing.Font)(resources.GetObject("fileButton.Font")));
			this.fileButton.Image = ((System.Drawing.Image)(resources.GetObject("fileButton.Image")));
			this.fileButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fileButton.ImageAlign")));
			this.fileButton.ImageIndex = ((int)(resources.GetObject("fileButton.ImageIndex")));
			this.fileButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fileButton.ImeMode")));
			this.fileButton.Location = ((System.Drawing.Point)(resources.GetObject("fileButton.Location")));
			this.fileButton.Name = "fileButton";
			this.fileButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fileButton.RightToLeft")));
			this.fileButton.Size = ((System.Drawing.Size)(resources.GetObject("fileButton.Size")));
			this.fileButton.TabIndex = ((int)(resources.GetObject("fileButton.TabIndex")));
			this.fileButton.Text = resources.GetString("fileButton.Text");
			this.fileButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fileButton.TextAlign")));
			this.fileButton.Visible = ((bool)(resources.GetObject("fileButton.Visible")));
			this.fileButton.Click += new System.EventHandler(this.fileButton_Click);
			// 
			// fileLabel
			// 
			this.fileLabel.AccessibleDescription = resources.GetString("fileLabel.AccessibleDescription");
			this.fileLabel.AccessibleName = resources.GetString("fileLabel.AccessibleName");
			this.fileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fileLabel.Anchor")));
			this.fileLabel.AutoSize = ((bool)(resources.GetObject("fileLabel.AutoSize")));
			this.fileLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fileLabel.Dock")));
			this.fileLabel.Enabled = ((bool)(resources.GetObject("fileLabel.Enabled")));
			this.fileLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.fileLabel.Font = ((System.Drawing.Font)(resources.GetObject("fileLabel.Font")));
			this.fileLabel.Image = ((System.Drawing.Image)(resources.GetObject("fileLabel.Image")));
			this.fileLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fileLabel.ImageAlign")));
			this.fileLabel.ImageIndex = ((int)(resources.GetObject("fileLabel.ImageIndex")));
			this.fileLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fileLabel.ImeMode")));
			this.fileLabel.Location = ((System.Drawing.Point)(resources.GetObject("fileLabel.Location")));
			this.fileLabel.Name = "fileLabel";
			this.fileLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fileLabel.RightToLeft")));
			this.fileLabel.Size = ((System.Drawing.Size)(resources.GetObject("fileLabel.Size")));
			this.fileLabel.TabIndex = ((int)(resources.GetObject("fileLabel.TabIndex")));
			this.fileLabel.Text = resources.GetString("fileLabel.Text");
			this.fileLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fileLabel.TextAlign")));
			this.fileLabel.UseMnemonic = false;
			this.fileLabel.Visible = ((bool)(resources.GetObject("fileLabel.Visible")));
			// 
			// fileBox
			// 
			this.fileBox.AccessibleDescription = resources.GetString("fileBox.AccessibleDescription");
			this.fileBox.AccessibleName = resources.GetString("fileBox.AccessibleName");
			this.fileBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fileBox.Anchor")));
			this.fileBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fileBox.BackgroundImage")));
			this.fileBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.fileText,
																				  this.fileLabel,
																				  this.fileButton});
			this.fileBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fileBox.Dock")));
			this.fileBox.Enabled = ((bool)(resources.GetObject("fileBox.Enabled")));
			this.fileBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.fileBox.Font = ((System.Drawing.Font)(resources.GetObject("fileBox.Font")));
			this.fileBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fileBox.ImeMode")));
			this.fileBox.Location = ((System.Drawing.Point)(resources.GetObject("fileBox.Location")));
			this.fileBox.Name = "fileBox";
			this.fileBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fileBox.RightToLeft")));
			this.fileBox.Size = ((System.Drawing.Size)(resources.GetObject("fileBox.Size")));
			this.fileBox.TabIndex = ((int)(resources.GetObject("fileBox.TabIndex")));
			this.fileBox.TabStop = false;
			this.fileBox.Text = resources.GetString("fileBox.Text");
			this.fileBox.Visible = ((bool)(resources.GetObject("fileBox.Visible")));
			// 
			// validator
			// 
			this.validator.ControlToValidate = this;
			// 
			// fileValidator
			// 
			this.fileValidator.Alignment = System.Drawing.ContentAlignment.MiddleRight;
			this.fileValidator.ControlToValidate = this.fileText;
			this.fileValidator.Text = resources.GetString("fileValidator.Text");
			this.fileValidator.Title = resources.GetString("fileValidator.Title");
			this.fileValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.fileValidator_Validating);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.CheckPathExists = false;
			this.saveFileDialog.Filter = resources.GetString("saveFileDialog.Filter");
			this.saveFileDialog.Title = resources.GetString("saveFileDialog.Title");
			// 
			// WizardChooseBackupFileControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BannerResource = resources.GetString("$this.BannerResource");
			this.Controls.Add(this.fileBox);
			this.Description = resources.GetString("$this.Description");
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizardChooseBackupFileControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Title = resources.GetString("$this.Title");
			this.Controls.SetChildIndex(this.fileBox, 0);
			this.fileBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fileValidator)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
