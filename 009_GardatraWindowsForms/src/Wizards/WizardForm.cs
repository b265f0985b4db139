using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms.Wizards {
	/// <summary>
	/// The dialog that a Wizard shows: the content of the current step above a row of Help, Back,
	/// Next, Finish and Cancel buttons. It holds the state bag of one run, and raises LeaveStep
	/// before Back, Next and Finish so that the step's values are in the bag by then.
	/// </summary>
	internal class WizardForm : Form {
		private Wizard wizard;
		private WizardStateBag stateBag = new WizardStateBag();
		private WizardButtons buttons = WizardButtons.None;
		private WizardControl content;
		private Uri helpUri;
		/// <summary>
		/// Set once the Wizard has chosen the dialog result, so that closing is not a cancel.
		/// </summary>
		private bool closing;

		private Panel contentPanel;
		private Label separator;
		private Button helpButton;
		private Button backButton;
		private Button nextButton;
		private Button finishButton;
		private Button cancelButton;

		public event EventHandler Back;
		public event EventHandler Next;
		public event EventHandler Finish;
		public event EventHandler Cancel;
		public event EventHandler LeaveStep;

		public WizardForm(Wizard wizard) {
			this.wizard = wizard;
			InitializeComponent();
			// Escape goes through the Cancel button, with its confirmation; the button itself sets
			// no dialog result (Mono gives it one when it becomes the CancelButton).
			cancelButton.DialogResult = DialogResult.None;
			Buttons = WizardButtons.None;
		}

		public WizardStateBag StateBag {
			get { return stateBag; }
		}

		public WizardButtons Buttons {
			get { return buttons; }
			set {
				buttons = value;
				backButton.Enabled = (buttons & WizardButtons.Back) != 0;
				nextButton.Enabled = (buttons & WizardButtons.Next) != 0;
				finishButton.Enabled = (buttons & WizardButtons.Finish) != 0;
				cancelButton.Enabled = (buttons & WizardButtons.Cancel) != 0;
				// Enter goes to Next where it is offered, else to Finish.
				AcceptButton = nextButton.Enabled ? nextButton : (finishButton.Enabled ? finishButton : null);
			}
		}

		/// <summary>
		/// Shows the content of a step (or nothing), with its buttons and help.
		/// </summary>
		public void UpdateContent(WizardControl content, WizardButtons buttons, Uri helpUri) {
			if (this.content != content) {
				if (this.content != null) {
					contentPanel.Controls.Remove(this.content);
				}
				this.content = content;
				if (content != null) {
					content.Dock = DockStyle.Fill;
					contentPanel.Controls.Add(content);
				}
			}
			this.helpUri = helpUri;
			helpButton.Visible = helpUri != null;
			Buttons = buttons;
			if (content != null) {
				content.Focus();
			} else if (wizard.CurrentStep == null) {
				// A wizard left with no step has ended: it finishes with no step, so its Finish
				// handlers still run (an update without its end page launches the program there).
				closing = true;
				OnEvent(Finish);
			}
		}

		private void OnEvent(EventHandler handler) {
			if (handler != null) {
				handler(this, EventArgs.Empty);
			}
		}

		private void backButton_Click(object sender, EventArgs e) {
			OnEvent(LeaveStep);
			OnEvent(Back);
		}

		private void nextButton_Click(object sender, EventArgs e) {
			OnEvent(LeaveStep);
			OnEvent(Next);
		}

		private void finishButton_Click(object sender, EventArgs e) {
			OnEvent(LeaveStep);
			closing = true;
			OnEvent(Finish);
		}

		private void cancelButton_Click(object sender, EventArgs e) {
			if (ConfirmCancel()) {
				closing = true;
				OnEvent(Cancel);
			}
		}

		/// <summary>
		/// Asks the user first when the current step wants it; the step is paused meanwhile.
		/// </summary>
		private bool ConfirmCancel() {
			WizardStep step = wizard.CurrentStep;
			if (step == null || !step.ConfirmCancel) {
				return true;
			}
			string message = wizard.ConfirmCancelMessage;
			if (message == null || message.Length == 0) {
				message = Messages.Message[ResWizardWindow.ConfirmCancel];
			}
			if (step.Content != null) {
				step.Content.Pause();
			}
			bool cancel = MessageBox.Show(this, message, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
			if (!cancel && step.Content != null) {
				step.Content.Resume();
			}
			return cancel;
		}

		private void helpButton_Click(object sender, EventArgs e) {
			if (helpUri != null) {
				try {
					Process.Start(helpUri.AbsoluteUri);
				} catch (Exception ex) {
					MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		protected override void OnClosing(CancelEventArgs e) {
			base.OnClosing(e);
			// Closing the window from its title bar counts as the Cancel button.
			if (!closing && !e.Cancel) {
				e.Cancel = true;
				if (cancelButton.Enabled) {
					cancelButton_Click(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The content of a step belongs to its wizard, which shows it again in a later run: it
		/// leaves the form before the form's controls are disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && content != null) {
				contentPanel.Controls.Remove(content);
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizardForm));
			this.contentPanel = new System.Windows.Forms.Panel();
			this.separator = new System.Windows.Forms.Label();
			this.helpButton = new System.Windows.Forms.Button();
			this.backButton = new System.Windows.Forms.Button();
			this.nextButton = new System.Windows.Forms.Button();
			this.finishButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contentPanel.Anchor")));
			this.contentPanel.BackColor = System.Drawing.Color.White;
			this.contentPanel.Location = ((System.Drawing.Point)(resources.GetObject("contentPanel.Location")));
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject("contentPanel.Size")));
			this.contentPanel.TabIndex = ((int)(resources.GetObject("contentPanel.TabIndex")));
			// 
			// separator
			// 
			this.separator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("separator.Anchor")));
			this.separator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.separator.Location = ((System.Drawing.Point)(resources.GetObject("separator.Location")));
			this.separator.Name = "separator";
			this.separator.Size = ((System.Drawing.Size)(resources.GetObject("separator.Size")));
			this.separator.TabIndex = ((int)(resources.GetObject("separator.TabIndex")));
			// 
			// helpButton
			// 
			this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("helpButton.Anchor")));
			this.helpButton.Location = ((System.Drawing.Point)(resources.GetObject("helpButton.Location")));
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = ((System.Drawing.Size)(resources.GetObject("helpButton.Size")));
			this.helpButton.TabIndex = ((int)(resources.GetObject("helpButton.TabIndex")));
			this.helpButton.Text = resources.GetString("helpButton.Text");
			this.helpButton.Visible = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// backButton
			// 
			this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("backButton.Anchor")));
			this.backButton.Location = ((System.Drawing.Point)(resources.GetObject("backButton.Location")));
			this.backButton.Name = "backButton";
			this.backButton.Size = ((System.Drawing.Size)(resources.GetObject("backButton.Size")));
			this.backButton.TabIndex = ((int)(resources.GetObject("backButton.TabIndex")));
			this.backButton.Text = resources.GetString("backButton.Text");
			this.backButton.Click += new System.EventHandler(this.backButton_Click);
			// 
			// nextButton
			// 
			this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nextButton.Anchor")));
			this.nextButton.Location = ((System.Drawing.Point)(resources.GetObject("nextButton.Location")));
			this.nextButton.Name = "nextButton";
			this.nextButton.Size = ((System.Drawing.Size)(resources.GetObject("nextButton.Size")));
			this.nextButton.TabIndex = ((int)(resources.GetObject("nextButton.TabIndex")));
			this.nextButton.Text = resources.GetString("nextButton.Text");
			this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
			// 
			// finishButton
			// 
			this.finishButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("finishButton.Anchor")));
			this.finishButton.Location = ((System.Drawing.Point)(resources.GetObject("finishButton.Location")));
			this.finishButton.Name = "finishButton";
			this.finishButton.Size = ((System.Drawing.Size)(resources.GetObject("finishButton.Size")));
			this.finishButton.TabIndex = ((int)(resources.GetObject("finishButton.TabIndex")));
			this.finishButton.Text = resources.GetString("finishButton.Text");
			this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
			this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
			this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
			this.cancelButton.Text = resources.GetString("cancelButton.Text");
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// WizardForm
			// 
			this.CancelButton = this.cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.contentPanel,
					this.separator,
					this.helpButton,
					this.backButton,
					this.nextButton,
					this.finishButton,
					this.cancelButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WizardForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
